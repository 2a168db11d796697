/*
 * World-map trigger: a Player entering sets g_gInsideWorldmap and asks the player object to open
 * the world-map popup; leaving clears the flag and m_bJustBackOut and tells the UI manager to
 * close it.
 */
using UnityEngine;
using DungeonDLL;

public class DHGotoWorldMap : MonoBehaviour {

	void OnTriggerEnter( Collider other ) 
	{
		if( other.tag == "Player" ) 
		{
			SingltonBase<DHGlobal>.Instance.g_gInsideWorldmap = true;
			
			MoveScene( true );
		}
	}

	void OnTriggerStay( Collider other ) 
	{
	}

	void OnTriggerExit( Collider other ) 
	{
		if( other.tag == "Player" ) 
		{
			SingltonBase<DHGlobal>.Instance.g_gInsideWorldmap = false;
			DHGlobal.m_bJustBackOut = false;
			
			MoveScene( false );
		}
	}
	
	void MoveScene( bool InbEnter ) 
	{
		if( InbEnter )
			DHNotificationCenter.instance.PostNotification( "OnMessageToPlayer" , eID.WORLDMAP_POPUP_OPEN );
        else
            DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.WORLDMAP_POPUP_CLOSE);           
	}
}
