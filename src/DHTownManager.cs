/*
 * Runs the town scene. On load it marks the global game mode as town and registers named UI
 * events, each matching a handler method below. Depending on which scene came before, it either
 * syncs login data and reports finished mission sets, or uploads character data. Once the town
 * tutorial is done it also polls two server endpoints for gifts, turning gem or equipment replies
 * into mailbox entries plus a MissionComplete notification. The navigation handlers share the
 * DHGlobal inside-place flags: if the player already stands at a place they open it, otherwise
 * they start auto-navigation to that place's Transform.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHTownManager : MonoBehaviour {
	/// <summary>
	/// Only touched in OnDestroy here, which reads its Length, so it must be assigned (it may be
	/// empty).
	/// </summary>
	public GameObject[] m_ObjVillages;
	/// <summary>
	/// Must carry a BWMissionLoadText component; Start fetches it, and UpdateLanguageText and the
	/// equipment gift mails read it.
	/// </summary>
	public GameObject m_objMissionlanguage;
	protected BWMissionLoadText m_BWMissionLoadText;
	/// <summary>
	/// Navigation targets: a Goto...Nav handler posts its point with OnUseNavTown when the player
	/// is not yet at that place.
	/// </summary>
	public Transform m_ItemShopPoint;
	public Transform m_GacharShopPoint;
	public Transform m_InventoryPoint;
	public Transform m_PortalPoint;
	public Transform m_StartPoint;
	public Transform m_PetStorePoint;
	public Transform m_GateToWorld;
	public Transform m_PostOfficePoint;
	public Transform m_MissionPoint;
	public Transform m_GacharPoint;
	
	
	
	/// <summary>
	/// The current mode is copied to g_ePrevGameMode before it is overwritten, so the mode the
	/// player came from stays readable after TOWN is set.
	/// </summary>
	void Awake()
	{
		SingltonBase<DHGlobal>.Instance.g_ePrevGameMode = SingltonBase<DHGlobal>.Instance.g_eGameMode;
		SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.TOWN;
	}
	
	void Start () 
	{
		// Each registered name equals a handler method of this class; OnDestroy removes these
		// names again.
		LVEventListener.AddListener("OpenChat", this);
		
		LVEventListener.AddListener("OnGotoRenrevia", this);
		
		LVEventListener.AddListener("OnExitMailBoxList", this);
		
		LVEventListener.AddListener("OnExitMissionList", this);
		
		LVEventListener.AddListener("GotoItemShopNav", this);
		LVEventListener.AddListener("GotoPetStoreNav", this);
		LVEventListener.AddListener("GotoPortalNav", this);
		LVEventListener.AddListener("GotoPostOfficeNav", this);
		LVEventListener.AddListener("GotoInvetoryNav", this);		
		LVEventListener.AddListener("GotoMissionNav", this);		
		LVEventListener.AddListener("GotoWorldMapNav", this);
		LVEventListener.AddListener("GotoHeroRank", this);
		LVEventListener.AddListener("GotoDefenceMode", this);
		
		SingltonBase<DHGlobal>.Instance.m_bGameExit = false;
		
		// 처음에만 들어오게 구현
		if(TPlayerPrefs.GetBool("tutor_town", false))
		{
			// Gift polling only happens once the town tutorial flag is set. NetReceiveDone stays
			// false until IEHaveRewardItem gets an error-free reply, so that check repeats on
			// every town entry until then.
			if(TPlayerPrefs.GetBool("NetReceiveDone", false) == false)
			{
				StartCoroutine( "IEHaveRewardItem" );
			}
			// IEPushGiftCheck clears PushEventchk only after it adds a mail; it waits 1.5 s first,
			// by which time m_BWMissionLoadText below has been assigned.
			if(TPlayerPrefs.GetBool("PushEventchk", false))
			{
				StartCoroutine( "IEPushGiftCheck" );
			}
		}

		TPlayerPrefs.SetBool("ExplodeWorking", false);
		// Coming from lobby, intro or tutorial is handled as a fresh login: stored data is sent
		// with argument 2 and finished mission sets are reported. Any other previous scene only
		// uploads character data, and only when GetCheck allows it.
		if(DHGlobal.m_PrevLoadingSceneName == "DHLobby" || DHGlobal.m_PrevLoadingSceneName == "DHIntroScene" || DHGlobal.m_PrevLoadingSceneName == "TUTORIAL")
		{
			StartCoroutine(SingltonBase<DHGlobal>.Instance.OnLoginStoreDataToServer( 2 ));
			OnCheckMission();
		}
		else
		{
			OnSaveDataToServer();
		}

		// Assigned after the coroutines are started; IEHaveRewardItem never reads it, and
		// IEPushGiftCheck yields before it does.
		m_BWMissionLoadText = m_objMissionlanguage.GetComponent<BWMissionLoadText>();

		
		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
	}
	
	/// <summary>
	/// Reloads the mission texts; m_BWMissionLoadText is only set in Start, so calling this before
	/// Start dereferences null.
	/// </summary>
	public void UpdateLanguageText()
	{
		m_BWMissionLoadText.OnUpdateLoad();
	}

	/// <summary>
	/// Reads three per-player counters keyed "ms_all_&lt;n&gt;_&lt;player index&gt;" and sends one
	/// server notice per counter that reached its threshold. The tests are independent, so one call
	/// can start up to three coroutines. Example: player index 1 with ms_all_8_1 = 4 and ms_all_4_1
	/// = 2 sends only IENotiToServerMissoinDone(2).
	/// </summary>
	void OnCheckMission()
	{
		int iCurPlayer = (int)DHGlobal.g_CurrentPlayerIndex;
		bool bMissionDone = false;
		// the "clear all" counters follow the daily, weekly and monthly missions done so far
		DHMissionManager.OnDayMissionCheck();
		DHMissionManager.OnWeekMissionCheck();
		DHMissionManager.OnMonthMissionCheck();

		// Absent counters read as 0, so a player with no stored counters sends nothing.
		if(TPlayerPrefs.GetInt("ms_all_"+ 4+ "_"+ iCurPlayer,0) >= 3)
		{
			bMissionDone = true;
		}

		if(TPlayerPrefs.GetInt("ms_all_"+ 8+ "_"+ iCurPlayer,0) >= 4)
		{
			bMissionDone = true;
		}
		if(TPlayerPrefs.GetInt("ms_all_"+ 13+ "_"+ iCurPlayer,0) >= 4)
		{
			bMissionDone = true;
		}

		// The same tests are repeated here to pick which notices to send; the flag only records
		// whether any test passed.
		if(bMissionDone == true)
		{
			if(TPlayerPrefs.GetInt("ms_all_"+ 4+ "_"+ iCurPlayer,0) >= 3)
			{
				StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(1));
			}
			if(TPlayerPrefs.GetInt("ms_all_"+ 8+ "_"+ iCurPlayer,0) >= 4)
			{
				StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(2));
			}
			if(TPlayerPrefs.GetInt("ms_all_"+ 13+ "_"+ iCurPlayer,0) >= 4)
			{
				StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(3));
			}
		}
	}

	IEnumerator OnHideAds()
	{
		float	fTime = Time.time + 4.0f;
        while( fTime - Time.time > 0.0f )
        {
			yield return new WaitForSeconds(0.25f);
		}

		if(DHGlobal.m_PrevLoadingSceneName == "DHLobby" || DHGlobal.m_PrevLoadingSceneName == "DHIntroScene" || DHGlobal.m_PrevLoadingSceneName == "TUTORIAL")
		{
			SingltonBase<DHGlobal>.Instance.DestoryAdMobBanner();
		}
	}

	/// <summary>
	/// Compares the stored reached chapter and best score against their "_last" copies. Returns
	/// true when the chapter is unchanged and the best score did not rise, or when the chapter went
	/// up. Example: last chapter 5 best 120; now chapter 5 best 100 gives true, chapter 5 best 130
	/// gives false, chapter 6 gives true whatever the scores, chapter 4 gives false.
	/// </summary>
	bool GetCheck()
	{
		int iLastReachChapter = TPlayerPrefs.GetInt("Reachchpter_last", 0);
		int iLastBestScore = TPlayerPrefs.GetInt("best_second_last", 0);
		
		int iReachChapter = TPlayerPrefs.GetInt("Reachchpter", 0);
		int iBestScore = TPlayerPrefs.GetInt("best_second", 0);
		
		if(iLastReachChapter == iReachChapter && iLastBestScore >= iBestScore) // 최고기록이 아닐때
		{
			return true;
		}
		else if(iReachChapter > iLastReachChapter) // 이전 정보보다 더 높을때
		{
			return true;
		}

		return false;
	}	
	
	
	// 캐릭터 데이터 서버 보냄
	void OnSaveDataToServer()
	{
		// Character and skill data go out in two parallel coroutines; nothing here waits for
		// either to finish.
		if(GetCheck() == true)
		{
			StartCoroutine(SingltonBase<DHGlobal>.Instance.IESaveDataToServer());
			StartCoroutine(SingltonBase<DHGlobal>.Instance.OnSendSkillDataToSever());
		}
	}
	
	/// <summary>
	/// Asks the server whether a gift is waiting for this member and, on a reply starting with
	/// "gem", queues a gem mail. A missing mem_id reads as 0, and then no request is made.
	/// </summary>
	IEnumerator IEHaveRewardItem()
	{

		int imem_id = TPlayerPrefs.GetInt("mem_id", 0);

		if(imem_id > 0)
		{
			System.DateTime now = System.DateTime.Now.ToLocalTime();
		
			// Whole seconds elapsed since a fixed reference moment; the int cast drops the
			// fraction. Mail start times below are offsets on this same scale.
			System.TimeSpan span = (now - new System.DateTime(2015, 1, 1, 0, 0, 0, 0).ToLocalTime());
			int timestamp = (int)span.TotalSeconds;
			int iDat = timestamp/3600/24;
			int iHours = timestamp/3600;
			if(iDat == 2)
			{
				iHours = 0;
			}
			else if(iDat == 1)
			{
				iHours = iHours-24;
			}
			WWWForm form = new WWWForm();	
			yield return new WaitForEndOfFrame();
			string name = null;
			if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
			{
				name = TPlayerPrefs.GetString("PlayerName", string.Empty);	
			}
			else
			{
				name = TPlayerPrefs.GetString("curPlayername_"+ (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);					
			}
			form.AddField("name", name );
			form.AddField("member_id", imem_id);
			// Sends the display name of the current slot (or the shared PlayerName for the first
			// hero) with the member id; a blank name is sent when none is stored.
			WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.GIFT_ITEM_CHECK), form);
			// Yielding the WWW already waits until it finishes, so the 3 s loop below normally
			// exits at once; it only caps a further wait while isDone is still false.
			yield return webRequest;
			
			float ftime = Time.time + 3.0f;
			while( !webRequest.isDone && ftime - Time.time > 0.0f  )
			{
				yield return null;
			}					
			
			if (webRequest.error != null)
			{
				Debug.Log("Add Rank Error: " + webRequest.error);
				
			}
			else
			{
				Debug.Log("Success:" + webRequest.text);
				
				// The reply is split on both '&' and '=', so "gem=50" gives ["gem","50"] and Value
				// 50; only the first pair is read.
				string[] keyAndValue = webRequest.text.Split('&', '=');

				if(keyAndValue[0] == "gem")
				{
					int Value = int.Parse(keyAndValue[1]);
					
					MailBox_Element PostGift = new MailBox_Element();
					PostGift.MissionName = eMISSION_NAME.PUSH_GIFT_GEM;
					PostGift.RewardType = ePostRewardType.GEM;
					PostGift.iVlaue = Value;
					// Start time is one day (86400 s) after the current timestamp.
					PostGift.iStartTime = timestamp+ 86400;
					PostGift.Msg = string.Empty;
					
					yield return new WaitForSeconds(1.05f);

					SingltonBase<DHGlobal>.Instance.g_MailBoxList.g_MailBoxElementList.Add(PostGift);
					
					// The notification carries COUPONE_REWARD_SPECIAL_NOR rather than the mail's
					// own mission name.
					DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", eMISSION_NAME.COUPONE_REWARD_SPECIAL_NOR);
				}

			}
			
			// Set only after a successful reply, so a failed request is tried again on a later
			// town entry; it is also skipped when mem_id is 0 or parsing throws.
			if (webRequest.error == null)
				TPlayerPrefs.SetBool("NetReceiveDone", true);
			webRequest.Dispose();
		}
	}	

	/// <summary>
	/// Same request pattern as IEHaveRewardItem but against the push gift endpoint, after a 1.5 s
	/// delay. A "g" reply queues a gem mail; an "e" reply queues one equipment mail chosen by its
	/// number.
	/// </summary>
	IEnumerator IEPushGiftCheck()
	{
		yield return new WaitForSeconds(1.5f);
		int imem_id = TPlayerPrefs.GetInt("mem_id", 0);

		if(imem_id > 0)
		{
			System.DateTime now = System.DateTime.Now.ToLocalTime();
		
			System.TimeSpan span = (now - new System.DateTime(2015, 1, 1, 0, 0, 0, 0).ToLocalTime());
			int timestamp = (int)span.TotalSeconds;
			int iDat = timestamp/3600/24;
			int iHours = timestamp/3600;
			if(iDat == 2)
			{
				iHours = 0;
			}
			else if(iDat == 1)
			{
				iHours = iHours-24;
			}
			WWWForm form = new WWWForm();	
			yield return new WaitForEndOfFrame();
			string name = null;
			if( DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR )
			{
				name = TPlayerPrefs.GetString("PlayerName", string.Empty);	
			}
			else
			{
				name = TPlayerPrefs.GetString("curPlayername_"+ (int)DHGlobal.g_CurrentPlayerIndex, string.Empty);					
			}
			form.AddField("name", name );
			form.AddField("member_id", imem_id);
			WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.CHECK_PUSH_GIFT), form);
			yield return webRequest;
			
			float ftime = Time.time + 3.0f;
			while( !webRequest.isDone && ftime - Time.time > 0.0f  )
			{
				yield return null;
			}					
			
			if (webRequest.error != null)
			{
				Debug.Log("Add Rank Error: " + webRequest.error);
				
			}
			else
			{
				Debug.Log("Success:" + webRequest.text);
				
				// For "e=3" the tokens are ["e","3"], Value 3, so the weapon A_C mail is built
				// below.
				string[] keyAndValue = webRequest.text.Split('&', '=');

				if(keyAndValue[0] == "g")
				{
					int Value = int.Parse(keyAndValue[1]);
					
					MailBox_Element PostGift = new MailBox_Element();
					PostGift.MissionName = eMISSION_NAME.PUSH_GIFT_GEM;
					PostGift.RewardType = ePostRewardType.GEM;
					PostGift.iVlaue = Value;
					// The gem branch clears PushEventchk once the mail is added, so the check does
					// not repeat on the next town entry.
					PostGift.iStartTime = timestamp+ 86400;
					PostGift.Msg = string.Empty;
					
					yield return new WaitForSeconds(1.05f);
					
					SingltonBase<DHGlobal>.Instance.g_MailBoxList.g_MailBoxElementList.Add(PostGift);
					
					TPlayerPrefs.SetBool("PushEventchk", false);
					DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", eMISSION_NAME.COUPONE_REWARD_SPECIAL_NOR);
				}
				else if(keyAndValue[0] == "e")
				{
					int Value = int.Parse(keyAndValue[1]);
					
					MailBox_Element PostGift = null;
					
					// Values 1 to 4 pick armor A_C, armor S, weapon A_C and weapon S. Each mail
					// starts two days (172800 s) ahead and takes its text from the
					// EQUIPMENT_ARRIVE entry.
					if(Value == 1)
					{
						PostGift = new MailBox_Element();
						PostGift.MissionName = eMISSION_NAME.PUSH_ARMOR_A_C;
						PostGift.RewardType = ePostRewardType.ARMOR_A_C;
						PostGift.iVlaue = 1;
						PostGift.iStartTime = timestamp+ 172800;
						PostGift.Msg = m_BWMissionLoadText.GetList(eMISSION_NAME.EQUIPMENT_ARRIVE);
					}
					else if(Value == 2)
					{
						PostGift = new MailBox_Element();
						PostGift.MissionName = eMISSION_NAME.PUSH_ARMOR_S;
						PostGift.RewardType = ePostRewardType.ARMOR_S;
						PostGift.iVlaue = 1;
						PostGift.iStartTime = timestamp+ 172800;
						PostGift.Msg = m_BWMissionLoadText.GetList(eMISSION_NAME.EQUIPMENT_ARRIVE);
					}
					else if(Value == 3)
					{
						PostGift = new MailBox_Element();
						PostGift.MissionName = eMISSION_NAME.PUSH_WP_A_C;
						PostGift.RewardType = ePostRewardType.WP_A_C;
						PostGift.iVlaue = 1;
						PostGift.iStartTime = timestamp+ 172800;
						PostGift.Msg = m_BWMissionLoadText.GetList(eMISSION_NAME.EQUIPMENT_ARRIVE);
					}
					else if(Value == 4)
					{
						PostGift = new MailBox_Element();
						PostGift.MissionName = eMISSION_NAME.PUSH_WP_S;
						PostGift.RewardType = ePostRewardType.WP_S;
						PostGift.iVlaue = 1;
						PostGift.iStartTime = timestamp+ 172800;
						PostGift.Msg = m_BWMissionLoadText.GetList(eMISSION_NAME.EQUIPMENT_ARRIVE);
					}
					
					yield return new WaitForSeconds(0.5f);
					
					// Any other number leaves PostGift null, so no mail is added and PushEventchk
					// stays true, making the check run again on the next town entry; an unknown
					// first key has the same effect.
					if(PostGift != null)
					{
						TPlayerPrefs.SetBool("PushEventchk", false);
						SingltonBase<DHGlobal>.Instance.g_MailBoxList.g_MailBoxElementList.Add(PostGift);
						DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", eMISSION_NAME.COUPONE_REWARD_SPECIAL_NOR);
					}
				}
			}
			
			webRequest.Dispose();
		}
	}		
	
	/// <summary>
	/// Unregisters the event names and drops the references this component holds.
	/// </summary>
	void OnDestroy()
	{
		LVEventListener.RemoveListener("OpenChat", this);
		LVEventListener.RemoveListener("OnGotoRenrevia", this);
		LVEventListener.RemoveListener("OnExitMailBoxList", this);
		LVEventListener.RemoveListener("OnExitMissionList", this);
		LVEventListener.RemoveListener("OnBuyManaItem", this);

		LVEventListener.RemoveListener("GotoItemShopNav", this);
		LVEventListener.RemoveListener("GotoPetStoreNav", this);
		LVEventListener.RemoveListener("GotoPortalNav", this);
		LVEventListener.RemoveListener("GotoPostOfficeNav", this);
		LVEventListener.RemoveListener("GotoInvetoryNav", this);		
		LVEventListener.RemoveListener("GotoMissionNav", this);		
		LVEventListener.RemoveListener("GotoWorldMapNav", this);
		LVEventListener.RemoveListener("GotoHeroRank", this);
		LVEventListener.RemoveListener("GotoDefenceMode", this);

		m_objMissionlanguage = null;
		m_BWMissionLoadText = null;
		m_ItemShopPoint		= null;
		m_GacharShopPoint	= null;
		m_InventoryPoint	= null;
		m_PortalPoint		= null;
		m_StartPoint		= null;
		m_PetStorePoint		= null;
		m_GateToWorld		= null;
		m_PostOfficePoint	= null;
		m_MissionPoint		= null;
		m_GacharPoint		= null;
		
		for(int i = 0, nSize = m_ObjVillages.Length; i < nSize; ++i)
		{
			if(m_ObjVillages[i] != null)
			{
				m_ObjVillages[i] = null;
			}
		}
	}
	
	/// <summary>
	/// m_bJustBackOut is set before the close message is posted, so a receiver of MISSIONT_CLOSE
	/// can already see it.
	/// </summary>
	void OnExitMissionList()
	{
		DHGlobal.m_bJustBackOut = true;
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MISSIONT_CLOSE);
	}
	
	void OnExitMailBoxList()
	{
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MAIL_BOX_CLOSE);
	}
	
	/// <summary>
	/// Opens an external web page in the device browser; nothing in the town changes.
	/// </summary>
	void OnGotoRenrevia()
	{
		Application.OpenURL("https://www.facebook.com/SampleStudio/?fref=ts");
	}
	
	
	/// <summary>
	/// Two-step navigation shared by every Goto...Nav handler: when DHGlobal already marks the
	/// player as inside this place, the other inside flags are cleared and the place is opened;
	/// otherwise auto-navigation starts toward the place's point. The tutorial talk is posted in
	/// both cases while tutor_town is still false.
	/// </summary>
	void GotoItemShopNav()
	{
		// g_bInsideItemShop itself is left set; only the other places' flags are cleared.
		if( SingltonBase<DHGlobal>.Instance.g_bInsideItemShop )
		{
			SingltonBase<DHGlobal>.Instance.g_gInsideWorldmap		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsidePetStore		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideMailBox		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideMode			= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideMission		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideInventory		= false;
			
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.WANT_TO_SHOP);		
			DungeonDLL.DHNotificationCenter.instance.PostNotification("ONMessageToNPC", eID.WANT_TO_SHOP);
		}
		else
		{
			// g_bAutoGotoTarget and m_eTownPos record where auto-navigation is heading;
			// GotoPetStoreNav reads both once the player is inside the pet store.
			SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget = true;
			SingltonBase<DHGlobal>.Instance.m_eTownPos			= TOWN_POS.ITEM_SHOP;
			// Transform.transform returns the same Transform, so the point itself is sent.
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnUseNavTown", m_ItemShopPoint.transform);	
		}

		if(!TPlayerPrefs.GetBool("tutor_town", false))
		{
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk", InTownTalk.SARA_TOUCH_ITEMSHOP_ICON);	
		}
	}
	
	void GotoPetStoreNav()
	{
		if( SingltonBase<DHGlobal>.Instance.g_bInsidePetStore )
		{
			SingltonBase<DHGlobal>.Instance.g_gInsideWorldmap		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideMailBox		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideMode			= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideMission		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideItemShop		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideInventory		= false;
			
			// Pet store only: if auto-navigation was heading here, the player is also sent
			// RELEASE_KEY before the popup opens.
			if( SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget )
			{
				if( SingltonBase<DHGlobal>.Instance.m_eTownPos == TOWN_POS.PET_SHOP )
				{
					DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.RELEASE_KEY);
				}
			}
			
			// Unlike the other places, the pet store opens through the UI manager channel instead
			// of the player channel.
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.PETSTORE_POPUP_OPEN);	
		}
		else
		{
			SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget = true;
			SingltonBase<DHGlobal>.Instance.m_eTownPos			= TOWN_POS.PET_SHOP;
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnUseNavTown", m_PetStorePoint.transform);	
		}
		if(!TPlayerPrefs.GetBool("tutor_town", false))
		{
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk", InTownTalk.SARA_TOUCH_PET_SHOP);	
		}
	}
	
	void GotoPortalNav()
	{
		// g_bInsideMode is the flag this handler uses for the portal spot.
		if( SingltonBase<DHGlobal>.Instance.g_bInsideMode )
		{
			SingltonBase<DHGlobal>.Instance.g_gInsideWorldmap		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsidePetStore		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideMailBox		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideMission		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideItemShop		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideInventory		= false;
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.PORTAL_GAME_OPEN);		
		}
		else
		{
			SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget = true;
			SingltonBase<DHGlobal>.Instance.m_eTownPos			= TOWN_POS.PORTAL;
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnUseNavTown", m_PortalPoint.transform);	
		}

		if(!TPlayerPrefs.GetBool("tutor_town", false))
		{
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk", InTownTalk.SARA_TOUCH_PORTAL_ICON);	
		}
	}
	
	void GotoPostOfficeNav()
	{
		if( SingltonBase<DHGlobal>.Instance.g_bInsideMailBox )
		{
			SingltonBase<DHGlobal>.Instance.g_gInsideWorldmap		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsidePetStore		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideMode			= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideMission		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideItemShop		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideInventory		= false;
			
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MAIL_BOX_OPEN);		
		}
		else
		{
			SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget = true;
			SingltonBase<DHGlobal>.Instance.m_eTownPos			= TOWN_POS.MAIL_BOX;
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnUseNavTown", m_PostOfficePoint.transform);	
		}
		if(!TPlayerPrefs.GetBool("tutor_town", false))
		{
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk", InTownTalk.SARA_TOUCH_MAIL_BOX);	
		}
	}
	
	void GotoInvetoryNav()
	{
		if( SingltonBase<DHGlobal>.Instance.g_bInsideInventory )
		{
			SingltonBase<DHGlobal>.Instance.g_gInsideWorldmap		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsidePetStore		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideMailBox		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideMode			= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideMission		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideItemShop		= false;

			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.WANT_TO_INVENTORY);		
			DungeonDLL.DHNotificationCenter.instance.PostNotification("ONMessageToNPC", eID.WANT_TO_INVENTORY);
		}
		else
		{
			SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget = true;
			SingltonBase<DHGlobal>.Instance.m_eTownPos			= TOWN_POS.INVENTORY_SHOP;
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnUseNavTown", m_InventoryPoint.transform);	
		}

		if(!TPlayerPrefs.GetBool("tutor_town", false))
		{
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk", InTownTalk.SARA_TOUCH_INVETORY);	
		}
	}	
	
	void GotoMissionNav()
	{
		if( SingltonBase<DHGlobal>.Instance.g_bInsideMission )
		{
			SingltonBase<DHGlobal>.Instance.g_gInsideWorldmap		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsidePetStore		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideMailBox		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideMode			= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideItemShop		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideInventory		= false;

			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MISSSION_OPEN);		
		}
		else
		{
			SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget = true;
			SingltonBase<DHGlobal>.Instance.m_eTownPos			= TOWN_POS.MISSOIN;
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnUseNavTown", m_MissionPoint.transform);	
		}

		if(!TPlayerPrefs.GetBool("tutor_town", false))
		{
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk", InTownTalk.SARA_TOUCH_INVETORY);	
		}
	}	
	
	void GotoWorldMapNav()
	{
		// g_gInsideWorldmap is the one inside flag not cleared here, following the same rule of
		// leaving the current place's flag set.
		if( SingltonBase<DHGlobal>.Instance.g_gInsideWorldmap )
		{
			SingltonBase<DHGlobal>.Instance.g_bInsidePetStore		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideMailBox		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideMode			= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideMission		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideItemShop		= false;
			SingltonBase<DHGlobal>.Instance.g_bInsideInventory		= false;

			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.WORLDMAP_POPUP_OPEN);		
		}
		else
		{
			SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget = true;
			SingltonBase<DHGlobal>.Instance.m_eTownPos			= TOWN_POS.WORLD_MAP;
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnUseNavTown", m_GateToWorld.transform);	
		}
		if(!TPlayerPrefs.GetBool("tutor_town", false))
		{
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk", InTownTalk.SARA_TOUCH_WORLMAP);	
		}
	}
	/// <summary>
	/// The town menu's HERO_RANK entry: the ranking, which comes back to the town.
	/// </summary>
	void GotoHeroRank()
	{
		MoveScene("DHRankScene");
	}

	/// <summary>
	/// The town menu's DEFENCE_MODE entry: the defence battlefield's stage list (GDStageManager).
	/// </summary>
	void GotoDefenceMode()
	{
		MoveScene("DefStageListScene");
	}

	/// <summary>
	/// The old target moves to m_PrevLoadingSceneName before the new one is stored, which is the
	/// value Start compares against when the town loads; DHLoaderScene is loaded in both cases.
	/// </summary>
	void MoveScene(string SceneName)
	{
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		DHGlobal.m_LoadingSceneName = SceneName;
		UnityEngine.SceneManagement.SceneManager.LoadScene("DHLoaderScene");
	}

	IEnumerator OnStarGet(Vector3 InVec)
	{
		yield return new WaitForEndOfFrame();
		bool Working = true;
		
		do
		{
			
			
		}while(Working);
		
		
	}
	
	
	/// <summary>
	/// Posts CHAT_OPEN on the player channel; registered in Start under this method's name.
	/// </summary>
	void OpenChat()
	{
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.CHAT_OPEN);		
	}
}
