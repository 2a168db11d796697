/*
 * A rank list row type that adds nothing to the fields it inherits from DHRankListBase.
 */
using UnityEngine;

using DungeonDLL;

public class DHInfiteRank : DHRankListBase 
{
	
}
