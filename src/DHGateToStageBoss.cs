/*
 * A trigger that posts OnMoveToBossStage with the portal value when an object tagged Player
 * enters. It posts only if m_ePortal is GATE_BOSS_STAGE; any other value does nothing.
 */
using UnityEngine;

using DungeonDLL;

public class DHGateToStageBoss : MonoBehaviour {

	public ePortal m_ePortal;

	void Start () 
	{
	}

	void OnTriggerEnter(Collider other) 
	{
		if (other.tag == "Player") 
		{
			MoveToNewWorldPrefabe(m_ePortal);
		}
	}

	void OnTriggerStay(Collider other) 
	{
	}

	void OnTriggerExit(Collider other) 
	{
	}

	void MoveToNewWorldPrefabe(ePortal Inportal)
	{
		if(Inportal == ePortal.GATE_BOSS_STAGE)
			DHNotificationCenter.instance.PostNotification("OnMoveToBossStage", Inportal);
	}

}
