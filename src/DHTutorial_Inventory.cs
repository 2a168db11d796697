using UnityEngine;
using System.Collections;
using DungeonDLL;

/// <summary>
/// Inventory tutorial, written as the world map's helper messages are. While "Inventory_tutor" is not
/// set, Sara opens the inventory with the first line of the inventory tutorial text and says the line
/// of each INVEN_* step that the inventory posts through "OnInGameTalk"; a tap closes the message. The
/// last step, INVENT_TOUCH_STRONG_BUTTON_END, sets "Inventory_tutor".
/// </summary>
public class DHTutorial_Inventory : MonoBehaviour
{
	public UISprite	m_sprSara	; // 유니티 상태.
	public GameObject m_objBG;
	public UILabel	m_PubTalk	; // 유니티 상태.

	DHTutorialInventoryLoadText m_DHTutorialInventoryLoadText;

	void Start ()
	{
		m_DHTutorialInventoryLoadText = GetComponent<DHTutorialInventoryLoadText>();
		OnCloseMessage();
		if( TPlayerPrefs.GetBool( "Inventory_tutor" , false ) ) return;

		// This observer is removed in OnDestroy.
		DHNotificationCenter.instance.AddObserver( this , OnInGameTalk , "OnInGameTalk" );
		OnShowMessage( 0 );
	}

	void OnDestroy()
	{
		DHNotificationCenter.instance.RemoveObserver( this , "OnInGameTalk" );
	}

	void OnInGameTalk( object Inobjec )
	{
		InGameTalk InMessage	= (InGameTalk)((int)Inobjec)	;
		if( InMessage < InGameTalk.INVEN_TOUCH_GUILIST_END || InMessage > InGameTalk.INVENT_TOUCH_STRONG_BUTTON_END ) return;

		// Line 0 opens the tutorial; the steps follow it in the order of InGameTalk.
		OnShowMessage( InMessage - InGameTalk.CAMERA_FX_MOVE_END );
		if( InMessage == InGameTalk.INVENT_TOUCH_STRONG_BUTTON_END )
			TPlayerPrefs.SetBool( "Inventory_tutor" , true );
	}

	void OnShowMessage( int nLine )
	{
		m_PubTalk.text = m_DHTutorialInventoryLoadText.GetList( nLine ).Replace( "\\n" , "\n" );
		Debug.Log( "InMessage:" + nLine + " " + m_PubTalk.text );
		m_objBG.SetActive(true) ;
		m_sprSara.enabled = true;
		m_PubTalk.enabled = true;
	}

	void OnCloseMessage()
	{
		m_objBG.SetActive(false) ;
		m_sprSara.enabled = false;
		m_PubTalk.enabled = false;
	}

	void Update()
	{
		if( m_objBG.activeSelf && Input.GetMouseButtonUp(0) ) OnCloseMessage();
	}
}
