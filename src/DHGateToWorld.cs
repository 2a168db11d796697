/*
 * A portal trigger. When the player enters, it sets DHGlobal's inside-mode flag and posts a zoom
 * notification and a player message, both with PORTAL_GAME_OPEN. When the player leaves, it clears
 * the flag and posts only the PROTAL_GAME_CLOSE message.
 */
using UnityEngine;
using DungeonDLL;

public class DHGateToWorld : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if (other.tag == "Player") 
		{
			// The flag is updated before MoveScene posts, so it already holds the new value when
			// the notifications go out.
			SingltonBase<DHGlobal>.Instance.g_bInsideMode = true;
			MoveScene(true);
		}
	}
	
	void OnTriggerStay(Collider other) 
	{

	}
	
	void OnTriggerExit(Collider other) 
	{
		if (other.tag == "Player") 
		{
			SingltonBase<DHGlobal>.Instance.g_bInsideMode = false;
			MoveScene(false);

		}
	}

	void MoveScene(bool InbEnter)
	{
		if (InbEnter)
		{
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.PORTAL_GAME_OPEN);
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.PORTAL_GAME_OPEN);
		}
		else
		{

			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.PROTAL_GAME_CLOSE);
		}
	}
}
