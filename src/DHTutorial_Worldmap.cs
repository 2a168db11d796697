/*
 * Shows world-map dialogue in two modes. A notification starts a paged stage tutorial coroutine
 * that advances by tap through Tutorial1. OnShowMessage opens a single helper message that Update
 * closes on the next tap. m_bHelperTap decides which mode Update serves. The paged mode also
 * shares m_bTalkFinish with the notification handler, which at page 1 waits for a camera event
 * rather than a tap. Closing a pet-shop helper message loads the pet store scene through a short
 * loader scene.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;


public class DHTutorial_Worldmap : MonoBehaviour 
{
	public UISprite	m_sprPet	; // 유니티 상태. 	
	public UISprite	m_sprSara	; // 유니티 상태.
	public GameObject m_objBG;
	 
	public UILabel	m_PubTalk	; // 유니티 상태.
	/// <summary>
	/// Handshake flag. True means the page is waiting, and a tap in Tutorial1 clears it to advance.
	/// </summary>
	bool m_bTalkFinish;
	public UILabel	m_sprPressAniKey ; // 유니티 상태.
	
	private eWorldMapSara m_eWorldMapSara;
	
	protected float m_touchlength ;
	string[] strTalk ;
	int nIndexNext;
	int m_End_Page;
	bool m_bTutorialBegin ;
	
	DHWorldMapTutorialLoadTxt m_DHWorldMapTutorialLoadTxt;	
	public GameObject m_Manager;
	
	/// <summary>
	/// While true, Update serves the helper message instead of the paged tutorial.
	/// </summary>
	bool m_bHelperTap ;
	
	void Start ()
	{		
		DHNotificationCenter.instance.AddObserver( this , OnInGameTalk , "OnInGameTalk" );
	
		m_DHWorldMapTutorialLoadTxt = GetComponent<DHWorldMapTutorialLoadTxt>();
		m_sprSara.enabled = false;	
		m_PubTalk.enabled = false;
		m_bTalkFinish = false;
		
		m_sprPressAniKey.enabled = false;
		
		m_sprPet.enabled = false;
		// Entry 3 of the loaded text is used as the key-prompt label.
		m_sprPressAniKey.text = m_DHWorldMapTutorialLoadTxt.GetList( 3 );
	}
	
	void OnDestroy()
	{		
		DHNotificationCenter.instance.RemoveObserver( this , "OnInGameTalk" );
		
		m_sprPet = null;
		m_sprSara = null;
		m_objBG = null;
		m_PubTalk =null;
		m_sprPressAniKey = null;
		strTalk = null;
		m_DHWorldMapTutorialLoadTxt = null;
		m_Manager = null;
	}
	
	void OnInGameTalk( object Inobjec )
	{
		// The payload must be a boxed int, or the unboxing cast throws.
		InGameTalk InMessage	= (InGameTalk)((int)Inobjec)	;
		m_sprPet.enabled = false;
		switch( InMessage )
		{
			case InGameTalk.STAGE_BOSS_CHAP_BEGIN 		: 
				StartCoroutine( "OnStartTutotial_Stage1" );	
			break;
			case InGameTalk.CAMERA_FX_MOVE_END			: 
				// Releases the wait on page 1 of OnStartTutotial_Stage1, which shows the page
				// until this event arrives.
				m_bTalkFinish = true;
				break;
		}
	}
	
	
	public void OnShowMessage( eWorldMapSara InMessage , int nCount  )
	{
		// m_bHelperTap sends Update into the helper-message branch. It is cleared when the
		// message is closed with a tap.
		m_bHelperTap = true;
		m_sprPet.enabled = false;
		Debug.Log( "InMessage:" + InMessage );
		m_PubTalk.text =null;
		
		m_eWorldMapSara = InMessage;
		
		
		// Loaded lazily because this method can be called before Start has run.
		if( m_DHWorldMapTutorialLoadTxt == null) m_DHWorldMapTutorialLoadTxt = GetComponent<DHWorldMapTutorialLoadTxt>();
		
		switch( InMessage )
		{			
			case eWorldMapSara.GOTO_INVENTORY		:	
			case eWorldMapSara.GOTO_SKILL_SHOP		:	
			case eWorldMapSara.GOTO_ITEMSHOP		:	
			case eWorldMapSara.CELEBRATE_LEVEL_UP	:	
			case eWorldMapSara.TAKE_HEAL_POTION		:	
			case eWorldMapSara.GOTO_PREVSTAGE		:
				// For these cases the enum's integer value is used directly as the text index, so
				// the enum order must match the order of the text list.
				m_PubTalk.text = m_DHWorldMapTutorialLoadTxt.GetList( (int)InMessage ).Replace( "\\n" , "\n" );
				
				break;
			case eWorldMapSara.GOTO_PETSHOP			:		
				m_sprPet.enabled = true;
				Debug.Log( "m_DHWorldMapTutorialLoadTxt:" + m_DHWorldMapTutorialLoadTxt );
				Debug.Log( "InMessage:" + InMessage );
				m_PubTalk.text = m_DHWorldMapTutorialLoadTxt.GetList( (int)InMessage ).Replace( "\\n" , "\n" );
				break;	
			case eWorldMapSara.GET_HEAL_POTION		:
				// '@' is replaced by the potion count. For example, a count of 3 turns "@ potions"
				// into "3 potions".
				string strTalk = m_DHWorldMapTutorialLoadTxt.GetList( 8 ).Replace( "@" , nCount.ToString() )  ;
				m_PubTalk.text = strTalk.Replace( "\\n" , "\n" );
				break;
				
			case eWorldMapSara.GET_FREE_ITEM		:
				m_PubTalk.text = m_DHWorldMapTutorialLoadTxt.GetList( 9 ).Replace( "\\n" , "\n" );
				break;
				
			case eWorldMapSara.GOTO_PETSHOP_LEARN		:
				m_PubTalk.text = m_DHWorldMapTutorialLoadTxt.GetList(  (int)InMessage ).Replace( "\\n" , "\n" );
				 
				 break;
		}
		
		// Text is set before the panel opens. An enum value with no case here leaves the label
		// empty.
		StartCoroutine( "OpenMessage" );
	}
	
	IEnumerator OpenMessage()
	{
		m_objBG.SetActive(true) ;
		
		float fTime = Time.time + 0.5f;
		float fscale = 0f;
		float ft = 0f;
		// The background grows vertically from 0 to full height: ft rises by 2·deltaTime, so it
		// reaches 1 at 0.5 s, and the scale is then snapped to exactly 1.
		while( fTime - Time.time > 0f )
		{					
			ft += Time.deltaTime * 2f;
			fscale = Mathf.Lerp( 0f , 1f , ft );
			m_objBG.transform.localScale = new Vector3( 1f , fscale , 1f );
			yield return new WaitForEndOfFrame();	
		}
		m_objBG.transform.localScale = new Vector3( 1f , 1f , 1f );
		
		
		m_sprSara.enabled = true;
		
		m_sprPressAniKey.enabled = true;
		m_PubTalk.enabled = true;
	}
	
	void Update()
	{
		// Without a helper message, taps go to the paged tutorial.
		if( !m_bHelperTap )Tutorial1();	
		else
		{
			Fade( m_sprPressAniKey );	
			if( Input.GetMouseButtonUp(0) )
			{
				
				m_bHelperTap = false;
				m_sprSara.enabled = false;
				m_objBG.SetActive(false);
				
				
				m_sprPressAniKey.enabled = false;
				m_PubTalk.enabled = false;
				// Tells the UI manager that the helper message is finished before any scene change
				// starts.
				DHNotificationCenter.instance.PostNotification("OnMessageToUIManager" , eID.HELPER_FINISH );
				
				if( m_eWorldMapSara == eWorldMapSara.GOTO_PETSHOP || m_eWorldMapSara == eWorldMapSara.GOTO_PETSHOP_LEARN )
				{
					MoveScene( "BWPetStoreScene" );	
				}
			}
		}
		
		
	}
	
	private void MoveScene( string SceneName )
	{
		// Records the world map as the previous scene and the requested scene as the one to load,
		// then adds the loader scene on top of the current one.
		if( string.IsNullOrEmpty(DHGlobal.m_LoadingSceneName) )	DHGlobal.m_LoadingSceneName = "DHWorldMap";
		DHGlobal.m_PrevLoadingSceneName = "DHWorldMap";
		
		DHGlobal.m_LoadingSceneName				= SceneName;		
		UnityEngine.SceneManagement.SceneManager.LoadScene( "DHShortLoaderScene" , UnityEngine.SceneManagement.LoadSceneMode.Additive );	
	}

	
	
	void Tutorial1()
	{
		if( m_bTalkFinish && Input.GetMouseButtonUp(0) )
		{
			m_bTalkFinish = false;
			
			nIndexNext++;
			// Thirteen pages (0 to 12). The tap after page 12 hides the dialogue. The coroutine
			// then finishes its fade-out, sees m_bTutorialBegin false and exits.
			if( nIndexNext >= 13 )
			{
				m_bTutorialBegin = false;
				
				nIndexNext = m_End_Page;
				
				m_sprSara.enabled = false;
				
				m_objBG.SetActive(false) ;				
				m_sprPressAniKey.enabled = false;
				m_PubTalk.enabled = false;
			}
			
			
		}
	}
	
	
	/// <summary>
	/// Shows text entry 2 as a single page. The loop body runs once, because it ends by clearing
	/// m_bTutorialBegin. The wait ends when a tap in Tutorial1 clears m_bTalkFinish.
	/// </summary>
	protected IEnumerator OnLimitEnter()
	{
		yield return new WaitForEndOfFrame();
		string strTalk = m_DHWorldMapTutorialLoadTxt.GetList( 2 ).Replace( "\\n" , "\n" );
		
		m_objBG.SetActive(true) ;
		m_PubTalk.enabled = true;
		m_bTutorialBegin = true;
		m_sprSara.enabled = true;
		
		m_sprSara.color = new Color( 1f , 1f , 1f , 0f );
		while(m_bTutorialBegin)
		{
			float fLeftAlpha = 0f;
			float fLeftTime = 0f;
			float fTime_Right = Time.time + 0.2f;
			
			m_PubTalk.text = strTalk;
			
			// The loop yields twice per pass, so the fade advances every other frame and the
			// portrait lags the label by one frame.
			while( fTime_Right - Time.time > 0f )
			{
				fLeftTime += Time.deltaTime * 5f ;
				fLeftAlpha = Mathf.Lerp( 0f , 1f , fLeftTime );
				m_PubTalk.color = new Color( 1f , 1f , 1f , fLeftAlpha );
				
				yield return new WaitForEndOfFrame();
				
				m_sprSara.color = new Color( 1f , 1f , 1f , fLeftAlpha );	
				
				yield return new WaitForEndOfFrame();
			}
			
			m_sprSara.color = new Color( 1f , 1f , 1f , 1f );
			m_PubTalk.color = new Color( 1f , 1f , 1f , 1f );
			
			m_bTalkFinish = true;	
			m_sprSara.color = new Color( 1f , 1f , 1f , 1f );
			// After the fade-in the text is recolored orange-ish while the page waits for the tap.
			m_PubTalk.color = new Color( 1f , 0.6f , 0.2f , 1f );
			while( m_bTalkFinish )
			{
				yield return new WaitForEndOfFrame();				
			}		
			
			fTime_Right = Time.time + 0.2f;
			fLeftTime = 0f;
			while( fTime_Right - Time.time > 0f )
			{
				fLeftTime += Time.deltaTime * 5f ;
				fLeftAlpha = Mathf.Lerp( 1f , 0f , fLeftTime );
				m_PubTalk.color = new Color( 1f , 1f , 1f , fLeftAlpha );
				m_sprPressAniKey.color = new Color( 1f , 1f , 1f , fLeftAlpha );
				yield return new WaitForEndOfFrame();
				
				if( m_sprSara.enabled == true )
				{
					m_sprSara.color = new Color( 1f , 1f , 1f , fLeftAlpha );	
				}	
			}
			
			m_sprPressAniKey.enabled = false;
			m_bTutorialBegin = false;
			
		}
	}
	
	
	protected IEnumerator OnStartTutotial_Stage1()
	{
		yield return new WaitForEndOfFrame();
		int nCountLg = m_DHWorldMapTutorialLoadTxt.GetLength(); 
		m_bTalkFinish = false;		
		
		m_sprPressAniKey.enabled = false;
		
		Debug.Log( "nCountLg:" + nCountLg );
		// One more slot than entries. Tutorial1 stops at index 12, so the page count must exceed
		// 12.
		strTalk = new string[ nCountLg + 1];
		for( int i = 0 ; i < nCountLg ; i++ )			
		{
			strTalk[i] = m_DHWorldMapTutorialLoadTxt.GetList( i ).Replace( "\\n" , "\n" );
			if( strTalk[i].Contains("GAME_BEGIN")== true ) m_End_Page = i;
		}
		nIndexNext = 0 ;
		
		m_objBG.SetActive(true) ;
		m_PubTalk.enabled = true;
		m_bTutorialBegin = true;
		while(m_bTutorialBegin)
		{
			m_sprSara.enabled = true;
			m_sprSara.color = new Color( 1f , 1f , 1f , 0f );
			m_PubTalk.text = strTalk[nIndexNext];
			
			float fLeftAlpha = 0f;
			float fLeftTime = 0f;
			float fTime_Right = Time.time + 0.2f;
			
			m_PubTalk.text = strTalk[nIndexNext];
			
			// Page 1 starts the map's tutorial ring and then waits for CAMERA_FX_MOVE_END before
			// the press-key stage.
			if( nIndexNext == 1  )
			{
				m_Manager.GetComponent<DHWorldMapManager>().OnTutorialRing();
				
				while( fTime_Right - Time.time > 0f )
				{
					fLeftTime += Time.deltaTime * 5f ;
					fLeftAlpha = Mathf.Lerp( 0f , 1f , fLeftTime );
					m_PubTalk.color = new Color( 1f , 1f , 1f , fLeftAlpha );
					
					yield return new WaitForEndOfFrame();
					
					m_sprSara.color = new Color( 1f , 1f , 1f , fLeftAlpha );	
					
					yield return new WaitForEndOfFrame();
				}
				
				m_sprSara.color = new Color( 1f , 1f , 1f , 1f );
				m_PubTalk.color = new Color( 1f , 1f , 1f , 1f );
				while( !m_bTalkFinish )	yield return new WaitForEndOfFrame();	
				
				
			}			
			else
			{
				while( fTime_Right - Time.time > 0f )
				{
					fLeftTime += Time.deltaTime * 5f ;
					fLeftAlpha = Mathf.Lerp( 0f , 1f , fLeftTime );
					m_PubTalk.color = new Color( 1f , 1f , 1f , fLeftAlpha );
					
					yield return new WaitForEndOfFrame();
					
					if( m_sprSara.enabled == true )
					{
						m_sprSara.color = new Color( 1f , 1f , 1f , fLeftAlpha );	
					}	
				}
			}
				
			
				
			// Every page ends by waiting for a tap. The key prompt pulses until Tutorial1 clears
			// this flag.
			m_bTalkFinish = true;
			
			m_sprPressAniKey.enabled = true;
			
			m_sprSara.color = new Color( 1f , 1f , 1f , 1f );
			m_PubTalk.color = new Color( 1f , 1f , 1f , 1f );
			
			while( m_bTalkFinish )
			{
				Fade( m_sprPressAniKey );				
				yield return new WaitForEndOfFrame();
			}
			
			
			fTime_Right = Time.time + 0.2f;
			fLeftTime = 0f;
			while( fTime_Right - Time.time > 0f )
			{
				fLeftTime += Time.deltaTime * 5f ;
				fLeftAlpha = Mathf.Lerp( 1f , 0f , fLeftTime );
				m_PubTalk.color = new Color( 1f , 1f , 1f , fLeftAlpha );
				m_sprPressAniKey.color = new Color( 1f , 1f , 1f , fLeftAlpha );
				yield return new WaitForEndOfFrame();
				if( m_sprSara.enabled == true )
				{
					m_sprSara.color = new Color( 1f , 1f , 1f , fLeftAlpha );	
				}				
			}
			m_sprPressAniKey.enabled = false;
			
		}
	}	
	
	
	private bool bOrder = false  ;
	float ft = 0f;
	float fAlpha = 0f;
	/// <summary>
	/// Same ping-pong pulse as the town tutorial: 0.5 s per direction, applying the alpha computed
	/// on the previous call.
	/// </summary>
	protected void Fade( UILabel m_InSprite )
	{
		
		// ui 오브젝트 알파 조절.
		m_InSprite.alpha = fAlpha;
		if(bOrder == true)
		{
			fAlpha = Mathf.Lerp( 1f , 0f , ft += Time.deltaTime *2f ) ;
			
			if( ft >= 1.0f )
			{
				ft = 0f;	bOrder = false;
			}
		}
		else
		{				
			fAlpha = Mathf.Lerp( 0f , 1f , ft += Time.deltaTime *2f ) ;
			if( ft >= 1.0f )
			{
				ft = 0f;	bOrder = true;
			}
		}
	}
}
