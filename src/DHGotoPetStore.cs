/*
 * Pet-store entrance trigger. When a collider tagged "Player" enters, it sets g_bInsidePetStore on
 * the DHGlobal singleton and posts the camera-zoom and popup-open notifications. When the player
 * leaves, it clears that flag and m_bJustBackOut and asks the UI manager to close the popup.
 */
using UnityEngine;
using DungeonDLL;

public class DHGotoPetStore : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter( Collider other ) 
	{
		if( other.tag == "Player" ) 
		{
			SingltonBase<DHGlobal>.Instance.g_bInsidePetStore = true;
			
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
			SingltonBase<DHGlobal>.Instance.g_bInsidePetStore = false;
			DHGlobal.m_bJustBackOut = false;
			
			MoveScene( false );
		}
	}
	
	void MoveScene( bool InbEnter ) 
	{
		if( InbEnter ) {
			// The player is told to release its key first only when auto-travel is on and its
			// destination is the pet shop.
			if( SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget == true && SingltonBase<DHGlobal>.Instance.m_eTownPos == TOWN_POS.PET_SHOP )
			{
				DHNotificationCenter.instance.PostNotification( "OnMessageToPlayer" , eID.RELEASE_KEY );
			}
			
			DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.PETSTORE_POPUP_OPEN);
			DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.PETSTORE_POPUP_OPEN);
		}
		else
		{
			DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.PETSTORE_POPUP_CLOSE);
		}
	}

	void OnClick()
	{
	}
}
