/*
 * Slot storage component adding an empty OnSelectedSlot handler.
 */
using UnityEngine;
using DungeonDLL;

public class DHSlotStorage : DHSlotStorageBase
{
	public DHSlotStorage()
	{
	}


	public void OnSelectedSlot(eID InID)
	{
	}
}
