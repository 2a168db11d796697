/*
 * A rank list type that adds nothing to DHRankListBase.
 */
using UnityEngine;

public class DHExploreRank : DHRankListBase 
{
	
}
