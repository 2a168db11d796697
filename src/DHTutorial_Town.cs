/*
 * Runs the town tutorial as a paged dialogue. A notification starts a coroutine that loads and
 * localizes every page, then shows one page at a time: it picks a portrait, fades the page in,
 * waits for a tap or a game event, and fades it out. The coroutine, Update/Tutorial1 and the
 * notification handler share three values: nIndexNext (the current page), m_bTalkFinish (a
 * handshake flag) and m_bTalkPermit (whether taps count). Certain pages call into DHTownUIManager
 * to open UI elements or disable icon colliders.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHTutorial_Town : MonoBehaviour
{		
	public GameObject m_ObjTutorialManger ;
	/// <summary>
	/// Resolved in Start from m_ObjTutorialManger, so that object must carry a DHTownUIManager
	/// before the tutorial starts.
	/// </summary>
	private DHTownUIManager m_DhuiTutorialManger ;
	protected DTutorialTownLoadText m_dTutorialTownLoadText;
	
	public UISprite	m_sprWarrior	; // 유니티 상태.		
	public UISprite	m_sprSara		; // 유니티 상태.	
	
	public GameObject m_BG;
	public UILabel	m_sprPressAniKey ; // 유니티 상태. 
	
	/// <summary>
	/// Last message received. It is stored but only read by the switch that follows it.
	/// </summary>
	protected InTownTalk m_TalkSate;
	/// <summary>
	/// Handshake flag: while a page waits for input it stays true until a tap (Tutorial1) or a
	/// notification sets it false, which lets the coroutine fade the page out and move on.
	/// </summary>
	protected bool		 m_bTalkFinish;
	string[] strTalk ;
	public UILabel	m_PubTalk	; // 유니티 상태.
	int m_End_Page;
	int nIndexNext;
	/// <summary>
	/// Keeps the coroutine's page loop alive. Tutorial1 clears it after page 25.
	/// </summary>
	private bool m_bTownTutorial_Begin ;
	string strpPerson;
	
	public GameObject	m_AnimOffset	; // 유니티 상태.
	
	/// <summary>
	/// True only while the coroutine shows the "press key" label, so Update forwards taps to
	/// Tutorial1 only in that window.
	/// </summary>
	public bool m_bTalkPermit;
	
	void OnDestroy()
	{
		// Pairs with the AddObserver in Start so the notification center stops calling a destroyed
		// component.
		DHNotificationCenter.instance.RemoveObserver( this , "OnTownTutorialTalk" );
	}
	
	void Start ()
	{		
		DHNotificationCenter.instance.AddObserver( this , OnTownTutorialTalk , "OnTownTutorialTalk" );
		m_dTutorialTownLoadText = GetComponent<DTutorialTownLoadText>();	
		m_DhuiTutorialManger	= m_ObjTutorialManger.GetComponent<DHTownUIManager>();
	
		m_sprWarrior.enabled	= false;
		m_sprSara.enabled		= false;
		
		m_BG.SetActive(false) ;
		m_sprPressAniKey.enabled	= false ;
		
	}
	
	void OnTownTutorialTalk( object Inobjec )
	{
		// The payload must be a boxed int. Unboxing any other type throws InvalidCastException.
		InTownTalk InMessage	= (InTownTalk)((int)Inobjec)	;
		m_TalkSate				= InMessage	;
		switch( m_TalkSate )
		{
			case InTownTalk.SARA_TOWN_TALK_START		:	
				StartCoroutine( "OnStartTutotial_Town" );
			break;
			// Action pages wait in the loop at 238 until m_bTalkFinish turns true. This event sets
			// it for page 1, after the player touches the item shop icon.
			case InTownTalk.SARA_TOUCH_ITEMSHOP_ICON	:		
				nIndexNext			= 1 ;
				m_bTalkFinish = true;
			break;
			case InTownTalk.SARA_TOUCH_ITEMSHOP_ICON2	:	
				// Setting nIndexNext and clearing m_bTalkFinish ends the press-key wait at 293, so
				// the coroutine jumps to page 2 without a tap. The later ARRIVE cases jump the
				// same way to 4, 12, 16, 18, 21 and 25.
				m_bTalkFinish		= false ;
				nIndexNext			= 2 ;
			break;
			case InTownTalk.SARA_TOUCH_PORTAL_ICON		:	
				m_bTalkFinish = true;
			break;
			case InTownTalk.SARA_OPEN_PORTAL_GATE		:	
				nIndexNext			= 4 ;
				m_bTalkFinish		= false ;
			break;			
			case InTownTalk.SARA_TOUCH_PET_SHOP		:	
				m_bTalkFinish = true;
			break;
			case InTownTalk.SARA_ARRIVE_PET_SHOP		:	
				nIndexNext			= 12 ;
				m_bTalkFinish		= false ;
			break;			
			case InTownTalk.SARA_TOUCH_MAIL_BOX		:	
				m_bTalkFinish = true;
			break;
			case InTownTalk.SARA_ARRIVE_MAIL_BOX		:	
				nIndexNext			= 16 ;
				m_bTalkFinish		= false ;
			break;
			case InTownTalk.SARA_TOUCH_INVETORY		:	
				m_bTalkFinish = true;
			break;
			case InTownTalk.SARA_ARRIVE_INVETORY		:	
				nIndexNext			= 18 ;
				m_bTalkFinish		= false ;
			break;
			case InTownTalk.SARA_TOUCH_MISSION		:	
				m_bTalkFinish = true;
			break;
			case InTownTalk.SARA_ARRIVE_MISSION		:	
				nIndexNext			= 21 ;
				m_bTalkFinish		= false ;
			break;
			case InTownTalk.SARA_TOUCH_LIST		:	
				
				nIndexNext			= 22 ;
				m_bTalkFinish		= false ;
				
				// Shifts the dialogue background to x = -455, keeping y and z. Pages 22 and 23
				// apply the same shift at 212 and 216.
				m_BG.transform.localPosition = new Vector3( -455f , m_BG.transform.localPosition.y , m_BG.transform.localPosition.z );
				
			break;
			case InTownTalk.SARA_TOUCH_WORLMAP		:	
				m_bTalkFinish = true;
			break;
			case InTownTalk.SARA__ARRIVE_WORLDMAP		:	
				nIndexNext			= 25 ;
				m_bTalkFinish		= false ;
			break;
			
		}
	}
	
	public void PreAnyKeyTxt( string strPrss )
	{
		// any key 텍스트 선 셋팅.
		m_sprPressAniKey.text = strPrss;	
	}
	
	IEnumerator OnStartTutotial_Town()
	{
		yield return new WaitForEndOfFrame();
		
		int nCountLg = m_dTutorialTownLoadText.GetLength(); 
		m_bTalkFinish = false;		
		
		m_sprPressAniKey.enabled = false;
		
		// '@' in each page is replaced by the player name. The female archer reads a per-class key
		// built from its enum value.
		string name = TPlayerPrefs.GetString( "PlayerName" , string.Empty );
		if( DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER )
		{
			name = TPlayerPrefs.GetString( "curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex , string.Empty );
		}
		
		// Holds one more slot than there are pages. The loop fills indices 0 to nCountLg-1.
		strTalk = new string[ nCountLg + 1];
		for( int i = 0 ; i < nCountLg ; i++ )			
		{
			strTalk[i] = m_dTutorialTownLoadText.GetList( i ).Replace("\\n" , "\n");
			
			strTalk[i] = strTalk[i].Replace("@" , name);
	
			// Keeps the last page index that contains "GAME_BEGIN". Tutorial1 jumps there when the
			// tutorial ends.
			if( strTalk[i].Contains("GAME_BEGIN")== true ) m_End_Page = i;
		}
		nIndexNext = 0 ;
		
		m_BG.SetActive(true) ;
		
		
		m_bTownTutorial_Begin = true;
		while(m_bTownTutorial_Begin)
		{
			// The first 14 characters pick the speaker, so every page must be at least 14
			// characters long or Substring throws. If neither name set matches, the portrait flags
			// from the previous page stay as they are.
			strpPerson = strTalk[nIndexNext].Substring( 0 , 14 ) ;	
			
			if(  strpPerson.Contains("사라") ==  true ||
				 strpPerson.Contains("Sara") ==  true ||
				 strpPerson.Contains("Сара") ==  true ||
				 strpPerson.Contains("萨拉") ==  true ||
				 strpPerson.Contains("サラ") ==  true )
			{
				m_sprWarrior.enabled = false;
				m_sprSara.enabled = true;				
			}
			else if( strpPerson.Contains("전사") ==  true ||
				 	 strpPerson.Contains("Warr") ==  true ||
					 strpPerson.Contains("Воин") ==  true ||
				 	 strpPerson.Contains("战士") ==  true ||
				 	 strpPerson.Contains("ウォーリア") ==  true ||
				 	 strpPerson.Contains("Guerre") ==  true )
			{
				m_sprWarrior.enabled = true;
				m_sprSara.enabled = false;
				
			}
			
			// Both portraits start transparent. The fade-in loop below raises only the enabled
			// one.
			m_sprWarrior.color = new Color( 1f , 1f , 1f , 0f );
			m_sprSara.color = new Color( 1f , 1f , 1f , 0f );
			m_PubTalk.text = strTalk[nIndexNext];
			
			float fLeftAlpha = 0f;
			float fLeftTime = 0f;
			float fTime_Right = Time.time + 0.2f;
			
			m_PubTalk.text = strTalk[nIndexNext];
			
			// On arrival pages the icon that led there has its collider turned off.
			if( nIndexNext == 2 )		{	m_DhuiTutorialManger.OffColliderItemShopIcon();}
			else if( nIndexNext == 12 )	{	m_DhuiTutorialManger.OffColliderPetIcon();}
			else if( nIndexNext == 16 )	{	m_DhuiTutorialManger.OffColliderMailBoxIcon();}
			else if( nIndexNext == 18 )	{	m_DhuiTutorialManger.OffCollideInventoryIcon();}
			else if( nIndexNext == 21 )	{	m_DhuiTutorialManger.OffCollideMissioIcon();}
				
			// Action pages. Each first triggers a UI step, then, after fading in, waits for
			// m_bTalkFinish (set by a notification or by the checks at 240-264) before the
			// press-key stage.
			if( nIndexNext == 1	||	nIndexNext == 3		||	nIndexNext == 6 ||	nIndexNext == 7	||
				nIndexNext == 9	||	nIndexNext == 11	||	nIndexNext == 15||	nIndexNext == 17|| 
				nIndexNext == 20||	nIndexNext == 22	||	nIndexNext == 23	)
			{
				if(nIndexNext == 1  )	{	m_DhuiTutorialManger.Tutorial_OnItemShop();		}
				if(nIndexNext == 3  )	{	m_DhuiTutorialManger.Tutorial_OnPortalEnter();	}
				if(nIndexNext == 6  )	{	m_DhuiTutorialManger.Tutorial_OntimeAttackMode();	}
				if(nIndexNext == 7  )	{	m_DhuiTutorialManger.Tutorial_OnExploreMode();	}
				if(nIndexNext == 9  )	{	m_DhuiTutorialManger.Tutorial_OnBossRaidMode();	}
				if(nIndexNext == 11 )	{	m_DhuiTutorialManger.Tutorial_OnPetShopEnter();	}
				if(nIndexNext == 15 )	{	m_DhuiTutorialManger.Tutorial_OnMailBox();		}				
				if(nIndexNext == 17 )	{	m_DhuiTutorialManger.Tutorial_Inventory();		}
				if(nIndexNext == 20 )	{	m_DhuiTutorialManger.Tutorial_MissionList();	}				
				if(nIndexNext == 22 )	{	
					m_BG.transform.localPosition = new Vector3( -455f , m_BG.transform.localPosition.y , m_BG.transform.localPosition.z );
					m_DhuiTutorialManger.Tutorial_MissionListMove();	
					}
				if(nIndexNext == 23 )	{	
					m_BG.transform.localPosition = new Vector3( -455f , m_BG.transform.localPosition.y , m_BG.transform.localPosition.z );
					m_DhuiTutorialManger.Tutorial_GotoWorlMode();		
					}
				
				
				// Fade-in over 0.2 s: fLeftTime grows by 5·deltaTime, so at 30 fps it rises by
				// about 0.167 per frame and Lerp reaches 1 after about 6 frames. The portrait lags
				// the label by one frame.
				while( fTime_Right - Time.time > 0f )
				{
					fLeftTime += Time.deltaTime * 5f ;
					fLeftAlpha = Mathf.Lerp( 0f , 1f , fLeftTime );
					m_PubTalk.color = new Color( 1f , 1f , 1f , fLeftAlpha );
					yield return new WaitForEndOfFrame();
					
					if( m_sprWarrior.enabled== true )
					{
						m_sprWarrior.color = new Color( 1f , 1f , 1f , fLeftAlpha );	
					}
					else if( m_sprSara.enabled == true )
					{
						m_sprSara.color = new Color( 1f , 1f , 1f , fLeftAlpha );	
					}
					
				}	
				while( !m_bTalkFinish )
				{
					if( nIndexNext == 6 )
					{
						m_bTalkFinish = true;			
					}
					else if( nIndexNext == 7 )
					{
						m_bTalkFinish = true;			
					}
					else if( nIndexNext == 9 )
					{
						m_bTalkFinish = true;			
					}
					else if( nIndexNext == 21 )
					{
						m_bTalkFinish = true;			
					}
					else if( nIndexNext == 22 )
					{
						m_bTalkFinish = true;			
					}
					else if( nIndexNext == 25 )
					{
						m_bTalkFinish = true;			
					}
					if( nIndexNext == 4 )			m_bTalkFinish = true;			
					yield return new WaitForEndOfFrame();					
				}
			}
			else
			{
				while( fTime_Right - Time.time > 0f )
				{
					fLeftTime += Time.deltaTime * 5f ;
					fLeftAlpha = Mathf.Lerp( 0f , 1f , fLeftTime );
					m_PubTalk.color = new Color( 1f , 1f , 1f , fLeftAlpha );
					
					yield return new WaitForEndOfFrame();
					
					if( m_sprWarrior.enabled== true )
					{
						m_sprWarrior.color = new Color( 1f , 1f , 1f , fLeftAlpha );	
					}
					else if( m_sprSara.enabled == true )
					{
						m_sprSara.color = new Color( 1f , 1f , 1f , fLeftAlpha );	
					}
					
				}
			}
			
			// Common end of every page: show the pulsing key label and accept taps until
			// m_bTalkFinish is cleared.
			m_bTalkFinish = true;
			m_sprPressAniKey.enabled = true;
			m_bTalkPermit = true;
			while( m_bTalkFinish )
			{
				Fade( m_sprPressAniKey );				
				yield return new WaitForEndOfFrame();
			}		
			
			m_bTalkPermit = false;
	
			// Fades the label, key prompt and portrait out over 0.2 s before the next page.
			fTime_Right = Time.time + 0.2f;
			fLeftTime = 0f;
			while( fTime_Right - Time.time > 0f )
			{
				fLeftTime += Time.deltaTime * 5f ;
				fLeftAlpha = Mathf.Lerp( 1f , 0f , fLeftTime );
				m_PubTalk.color = new Color( 1f , 1f , 1f , fLeftAlpha );
				m_sprPressAniKey.color = new Color( 1f , 1f , 1f , fLeftAlpha );
				yield return new WaitForEndOfFrame();
				if( m_sprWarrior.enabled== true )
				{
					m_sprWarrior.color = new Color( 1f , 1f , 1f , fLeftAlpha );	
				}
				else if( m_sprSara.enabled == true )
				{
					m_sprSara.color = new Color( 1f , 1f , 1f , fLeftAlpha );	
				}
			}
			m_sprPressAniKey.enabled = false;
			
		}
	}
	
	void Tutorial1()
	{
		// On pages 15, 17 and 20 taps are ignored. Only the matching ARRIVE notification moves the
		// page forward.
		if( nIndexNext == 15 ) return;
		if( nIndexNext == 17 ) return;
		if( nIndexNext == 20 ) return;
		
	
		if( m_bTalkFinish && Input.GetMouseButtonUp(0) )
		{
			m_bTalkFinish = false;
			nIndexNext++;
			// Page 25 is the last one: the next tap hides the dialogue, stops the coroutine loop
			// and sends the manager to the world map.
			if( nIndexNext >= 26 )
			{
				m_bTownTutorial_Begin = false;
				nIndexNext = m_End_Page;
				
				m_sprWarrior.enabled = false;
				m_sprSara.enabled = false;	
				
				m_BG.SetActive(false) ;				
				m_sprPressAniKey.enabled = false;
				m_DhuiTutorialManger.OnGotoWorldMap();
			}
		}
	}
	
	void Update()
	{
		if( m_bTalkPermit) Tutorial1();
	}
	
	float fAlpha = 0f;
	/// <summary>
	/// Pulses the label's alpha between 0 and 1. ft grows by 2·deltaTime, so each direction takes
	/// 0.5 s. The alpha applied is the one computed on the previous call.
	/// </summary>
	protected void Fade( UILabel m_InSprite )
	{
		
		// ui 오브젝트 알파 조절.
		m_InSprite.alpha = fAlpha;
		// bOrder true means fading out. When ft reaches 1, it resets to 0 and the direction flips.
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
	
	
	
	/// <summary>
	/// Fade state shared across calls and pages, so the pulse continues from where the previous
	/// page left it.
	/// </summary>
	float ft = 0f;
	bool bOrder	= false  ;
	

}
