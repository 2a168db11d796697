/*
 * Pairs a player eID with the parts items currently attached to that player.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharactorEquipment
{
	public eID	eidPlayer;
	public List<PartsItem>Attached_PartsItem = new List<PartsItem>();
	
	public CharactorEquipment( eID InPlayer )
	{
		eidPlayer = InPlayer;
	}
}
