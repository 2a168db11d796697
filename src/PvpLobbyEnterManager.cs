/*
 * Runs the PvP entry screen for the current character: it shows the player's own stats, helmet and
 * model on the left, finds an opponent, shows that opponent on the right and, after a countdown,
 * loads the battle scene. Start launches IETakeMySimilarLv, which posts a level or attack value to
 * the server depending on the win streak and picks a random record from the '$'-separated reply.
 * IEGetSelectedPlayer then fetches that player's full record; any network or data failure sends
 * control to LoadPlayerListFromClient, which picks from the bundled PVPPlayerTable instead. Every
 * path fills the shared Rank array and calls SetEquipment, which saves the opponent under "pvp_"
 * prefs keys, builds the opponent model and starts IEDoneGotoBattle. OnExitToLobby stops the
 * running coroutines, adds one to the stored entry key and returns to the lobby.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using DungeonDLL;

/// <summary>
/// Expects a DHPvPRankLoadText on the same GameObject; Start fetches it, and SetEquipment fetches
/// it again if it is still null.
/// </summary>
public class PvpLobbyEnterManager : MonoBehaviour
{
	/// <summary>
	/// Sets the game mode in Awake so it is already in place before any Start runs.
	/// </summary>
	private void Awake ()
	{
		SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.PVP_LOBBY;
	}

    /// <summary>
    /// Pairs with the AddListener in Start so the "OnExitToLobby" registration does not outlive
    /// this object.
    /// </summary>
    void OnDestroy()
    {
        LVEventListener.RemoveListener("OnExitToLobby", this);
    }

	void Start () 
	{
        // Registering by name and this object lets the event system call OnExitToLobby when that
        // event fires.
        LVEventListener.AddListener("OnExitToLobby", this);

		m_DHPvPRankLoadText = this.GetComponent<DHPvPRankLoadText>();

		// The level is read from the anti-cheat prefs under a key suffixed with the character
		// index, and the same value feeds both matchmaking and MyInfo.
		int iMylv = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("p_lv_"+(int)DHGlobal.g_CurrentPlayerIndex);
		// Started by name so StopAllCoroutines in OnExitToLobby can end it. The coroutine runs up
		// to its first yield right away, and no atlas is used before that yield, so creating the
		// atlases below is still in time.
		StartCoroutine("IETakeMySimilarLv", iMylv);
		

		// Warrior stats live under "W_" keys; every other character uses keys suffixed with its
		// index.
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			m_uiPvpMyAtk.text = TPlayerPrefs.GetFloat("W_TotalAtk", 0).ToString();
			m_uiPvpMyDef.text =TPlayerPrefs.GetFloat("W_TotalDef", 0).ToString();
		}
		else
		{
			m_uiPvpMyAtk.text = TPlayerPrefs.GetFloat("total_atk_"+(int)DHGlobal.g_CurrentPlayerIndex, 0).ToString();
			m_uiPvpMyDef.text = TPlayerPrefs.GetFloat("total_def_"+(int)DHGlobal.g_CurrentPlayerIndex, 0).ToString();
		}


		

		// MyInfo and SetEquipment assign these atlases to face sprites, so they must exist before
		// MyInfo runs at the end of Start.
		m_uiAtlas_Warrior = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/Helmet_Server"))).GetComponent<UIAtlas>();
		m_uiAtlas_FemaleArcher = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIAtlas/Helmet_Server_Archer"))).GetComponent<UIAtlas>();


    	// A sound manager is only created when none named "UISoundManager" exists, so returning to
    	// this scene does not stack a second one.
    	GameObject objSound = GameObject.Find("UISoundManager");
		if(objSound == null)
		{
			OnCreateSound();
		}
		
		MyInfo(iMylv);

		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
	}
    
    protected void OnCreateSound()
    {
        // The instance is renamed to "UISoundManager" so that the GameObject.Find check in Start
        // finds it next time.
        GameObject obj = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UISoundManager"), Vector3.zero, Quaternion.identity));
        DHUISoundManager soundManager = obj.GetComponent<DHUISoundManager>();
        soundManager.ChangeBGM("Sound/BGM/epic-explorers");
        obj.name = "UISoundManager";
        soundManager.CreateEF();
    }

    /// <summary>
    /// Wraps the event type and this GameObject in a Noti_Player and posts it as
    /// "PLAYER_NOTIFICATION"; the button press and each countdown tick go through here.
    /// </summary>
    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        Noti_Player val_notify = new Noti_Player();
        val_notify.player = base.gameObject;
        val_notify.playerEvent = DHPlayerEvent.Create(EventType);

        DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", val_notify);
    }

	void OnExitToLobby()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		// The key comes back, so the matchmaking and its countdown to the battle stop.
		StopAllCoroutines();

		// The warrior's count uses the plain "enterkey" key and the others use "enterkey_" plus
		// the index. A stored negative count is raised to 0 before the increment, so -3 is saved
		// as 1.
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			int iCurPVPEnterKey = TPlayerPrefs.GetInt("enterkey", 0);
			if( iCurPVPEnterKey < 0 )
				iCurPVPEnterKey = 0;

			iCurPVPEnterKey ++;
			TPlayerPrefs.SetInt("enterkey", iCurPVPEnterKey);
		}
		else
		{
			int iCurPVPEnterKey = TPlayerPrefs.GetInt("enterkey_"+(int)DHGlobal.g_CurrentPlayerIndex, 0);
			if( iCurPVPEnterKey < 0 )
				iCurPVPEnterKey = 0;

			iCurPVPEnterKey ++;
			TPlayerPrefs.SetInt("enterkey_"+(int)DHGlobal.g_CurrentPlayerIndex, iCurPVPEnterKey);
		}
		
		
		this.MoveScene("PVP_LobbyScene");
	}

	/// <summary>
	/// Does nothing while DHGlobal.g_bSceneLoading is set. Otherwise it records this scene as the
	/// previous one and the target as the one to load, then loads the short loader scene additively
	/// on top of the current one.
	/// </summary>
	private void MoveScene(string SceneName)
	{
		if(DHGlobal.g_bSceneLoading)
			return;

		if(string.IsNullOrEmpty(DHGlobal.m_LoadingSceneName))
		{
			DHGlobal.m_LoadingSceneName = "PVP_LobbyScene";
		}

		DHGlobal.m_PrevLoadingSceneName = "PVP_EnterScene";
		DHGlobal.m_LoadingSceneName = SceneName;
		SceneManager.LoadScene("DHShortLoaderScene", LoadSceneMode.Additive);
	}

	/// <summary>
	/// Fills the left-hand panel from prefs: level label, name, helmet icon, grade frame, country
	/// flag and a display model parented under m_Left_transform.
	/// </summary>
	private void MyInfo(int lv)
	{
		m_uiMyLv.text = m_DHPvPRankLoadText.GetList(ePvpRankList.LV) + lv.ToString();
		string strName= null;
		int iCurHelmet = 0;

		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			strName = TPlayerPrefs.GetString("PlayerName", string.Empty);
			iCurHelmet = TPlayerPrefs.GetInt("W_HM_Index", 0);
			m_sprMyFace.atlas = m_uiAtlas_Warrior;
		}
		else
		{
			strName = TPlayerPrefs.GetString("curPlayername_"+(int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
			iCurHelmet = TPlayerPrefs.GetInt("hm_index_"+(int)DHGlobal.g_CurrentPlayerIndex, 0);
			m_sprMyFace.atlas = m_uiAtlas_FemaleArcher;
		}

		m_uiMyName.text = strName;
		// Helmet index 0 means no helmet, so the icon shows the "NONE" sprite rather than a table
		// row.
		if(iCurHelmet == 0)
		{
			m_sprMyFace.spriteName = "NONE";
		}
		else
		{
			string strIconName= DHGlobal.s_ScriptCSVPool.ItemHelmet[iCurHelmet].strUIName;
			m_sprMyFace.spriteName = strIconName;
		}
		
		// The grade frame still needs a table row, so a missing helmet (0 or less) is treated as
		// row 1 only for the grade lookup below.
		if(iCurHelmet <= 0)
			iCurHelmet = 1;

		string strgrade = DHGlobal.s_ScriptCSVPool.ItemHelmet[iCurHelmet].strGrade;
		eItemClass iClass = DHReInforce.GetEnumClass(strgrade);
		
		m_sprMyFaceLevelOfBG.spriteName = DHReInforce.GetSprClassName(iClass, false);
		
		m_sprLeftCountry.enabled = true;
		// The country code string doubles as the flag sprite name; an empty stored code gives an
		// empty sprite name.
		m_sprLeftCountry.spriteName = TPlayerPrefs.GetString("countrycode", string.Empty);
		
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			// Both branches create a display prefab, let DHPlayerEquiptment dress it, and zero its
			// local position and rotation under the left anchor so it sits exactly on that anchor.
			GameObject currentPlayer = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/display_warrior"), Vector3.zero, Quaternion.identity));
			currentPlayer.GetComponent<DHPlayerEquiptment>().SetEquipment();
			currentPlayer.transform.parent = m_Left_transform;
			currentPlayer.transform.localPosition = Vector3.zero;
			currentPlayer.transform.localRotation = Quaternion.identity;
		}
		else
		{
			GameObject currentPlayer = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/display_female_archer"), Vector3.zero, Quaternion.identity));
			currentPlayer.GetComponent<DHPlayerEquiptment>().SetEquipment();
			currentPlayer.transform.parent = m_Left_transform;
			currentPlayer.transform.localPosition = Vector3.zero;
			currentPlayer.transform.localRotation = Quaternion.identity;
		}

		
	}

	/// <summary>
	/// Matchmaking coroutine. It picks a server query from the win streak and level, animates the
	/// slider while it waits, and hands the chosen name to IEGetSelectedPlayer, or falls back to
	/// LoadPlayerListFromClient.
	/// </summary>
	private IEnumerator IETakeMySimilarLv(int mylv)
	{
		// The opponent widgets stay hidden until SetEquipment turns them on, and the ready timer
		// stays hidden until IEDoneGotoBattle.
		m_sprLevelOfBg.enabled = false;
		m_sprFace.enabled = false;
		m_ShowLevel.enabled = false;
		m_uiName.enabled = false;
		m_sprRightCountry.enabled = false;
		m_uiReadyTimer.enabled = false;

		yield return new WaitForEndOfFrame();
		
		string[]	strReceveData = null;
		WWWForm 	form = new WWWForm();
		WWW 		receive_data = null;

		// The streak comes from plain prefs but the level is read again from the anti-cheat prefs,
		// so the branch choice uses the stored level rather than the argument.
		int WINS = TPlayerPrefs.GetInt("pvp_"+(int)DHGlobal.g_CurrentPlayerIndex+"_wins_streak", 0);
		int mylvIs = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("p_lv_"+(int)DHGlobal.g_CurrentPlayerIndex);

		m_uiwins.text = WINS.ToString();

		// Branch choice, for example: 12 wins at level 40 skips the server and uses the client
		// table with InWin10 true; 5 wins at level 25 posts the attack value; 2 wins at level 10
		// posts the level.
		if( WINS >= 2 )
		{
			if( WINS > 10 && mylvIs >= 38)
			{
				receive_data = null;
				StartCoroutine("LoadPlayerListFromClient", true);
				yield break;
			}
			else if( WINS > 3 && mylvIs >= 20)
			{
				int fmyAttackValue = 0;
				if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
				{
					// The stored float attack is truncated to an int before it is posted.
					fmyAttackValue = (int)TPlayerPrefs.GetFloat("W_TotalAtk", 0);
				}
				else
				{
					fmyAttackValue = (int)TPlayerPrefs.GetFloat("total_atk_"+(int)DHGlobal.g_CurrentPlayerIndex, 0);
				}

				form.AddField("Attack", fmyAttackValue);
				receive_data = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.SEND_MY_ATTACK_VALEU_PVP), form);
			}
			else
			{
				form.AddField("mylv", mylv);
				receive_data = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.SEND_MYLV_PVP), form);
			}
		}
		else 
		{
			// With fewer than 2 wins and the "_tlose" flag set, the query uses a level 7 lower.
			// Level 10 posts 3; level 5 gives -2, which is replaced by 2.
			bool bLose = TPlayerPrefs.GetBool("pvp_"+(int)DHGlobal.g_CurrentPlayerIndex+"_tlose", false);
			if( bLose == true )
			{
				int lowLv = mylv - 7;
				if(lowLv <= 0)
					lowLv = 2;
				form.AddField("mylv", lowLv);
				receive_data = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.SEND_MYLV_PVP), form);
			}
			else
			{
				form.AddField("mylv", mylv);
				receive_data = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.SEND_MYLV_PVP), form);
			}
		}

		
		m_uiLoading.text = m_DHPvPRankLoadText.GetList(ePvpRankList.LOADING_PLAYER);
		m_uiLoading.enabled = true;
        float fTime = Time.time + 1.0f;
        float fMount = 0f;
		float fT= 0;
		// Mathf.Lerp clamps its t, so each slider pass climbs from 0 to 1 over one second of
		// summed frame time and then holds at 1.
		m_slider.value = 0;
		
		yield return null;
		fTime = Time.time + 1.0f;
        while(fTime-Time.time > 0)
        {
	        fT += Time.deltaTime;
	        fMount =  Mathf.Lerp( 0, 1, fT);
	        m_slider.value = fMount;
	        yield return null;
    	}
		fMount = 0; fT = 0;
		m_slider.value = 0;
		yield return null;
		
		if(receive_data != null)
		{
			while (!receive_data.isDone && fTime-Time.time > 0)
	        {
		        fT += Time.deltaTime;
		        fMount =  Mathf.Lerp( 0, 1, fT);
		        m_slider.value = fMount;
		        yield return null;
	    	}
		}
		
		// Yielding a WWW suspends the coroutine until the download finishes; with a null request
		// it resumes on the next frame.
		yield return receive_data;
		fMount = 0; fT = 0;
		m_slider.value = 0;
		yield return null;
		
		// Two more one-second slider passes run after the reply has arrived, so the search takes
		// at least about three seconds even on a fast network.
		fTime = Time.time + 1.0f;
        while(fTime-Time.time > 0)
        {
	        fT += Time.deltaTime;
	        fMount =  Mathf.Lerp( 0, 1, fT);
	        m_slider.value = fMount;
	        yield return null;
    	}
		
		fMount = 0; fT = 0;
		m_slider.value = 0;
		yield return null;
		fTime = Time.time + 1.0f;
        while(fTime-Time.time > 0)
        {
	        fT += Time.deltaTime;
	        fMount =  Mathf.Lerp( 0, 1, fT);
	        m_slider.value = fMount;
	        yield return null;
    	}

		// A missing request, a non-empty error or a zero-size reply all lead to the same red
		// message and the client-table fallback, with InWin10 false.
		bool m_bError = false;
		if(receive_data != null )
		{
			if(!string.IsNullOrEmpty(receive_data.error))
			{
				Debug.Log("---------------------------break---------err------------------" + receive_data.error);
				m_bError = true;
			}
		}
		else
			m_bError = true;
		
		if(m_bError == true || receive_data.size <= 0)
		{
			m_uiLoading.color = new Color(1,0,0,1);
			m_uiLoading.enabled = true;
			m_uiLoading.text = "network error try later !";

			StartCoroutine("LoadPlayerListFromClient", false);
		}
		else if(receive_data.error != null)
		{
			m_uiLoading.color = new Color(1,0,0,1);
			m_uiLoading.enabled = true;
			m_uiLoading.text = "network error try later !";

			StartCoroutine("LoadPlayerListFromClient", false);
		}
		else
		{
			// The reply is a list of records joined by '$', each record a ':'-separated field list
			// with the name first and the level second. Record 0 is never chosen, because every
			// draw below starts at 1.
			strReceveData = receive_data.text.Split('$');
			
			int ncount = strReceveData.Length;
			
			if( ncount <= 1)
			{
				// bad data
				StartCoroutine("LoadPlayerListFromClient", false);
			}
			else
			{
				// Only the last of these draws is kept, with a frame between each. Random.Range
				// with ints excludes its upper bound, so with ncount 4 the pick is 1 or 2.
				int rnd = UnityEngine.Random.Range(1, ncount-1);
				yield return new WaitForEndOfFrame();
				
				for(int i = 0 ; i < 5 ; i++  )
				{
					rnd = UnityEngine.Random.Range(1, ncount-1);
					yield return new WaitForEndOfFrame();
				}
				
				Rank = strReceveData[rnd].Split(':');
				
				string Myname = null;
				if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
				{
					Myname = TPlayerPrefs.GetString("PlayerName", string.Empty);
				}
				else
				{
					Myname = TPlayerPrefs.GetString("curPlayername_"+(int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
				}
				if(Myname == Rank[0] && ncount <= 2)
				{
					// The only record is the player's own, so the bundled table supplies the opponent.
					StartCoroutine("LoadPlayerListFromClient", false);
				}
				else if(Myname == Rank[0])
				{
					int temp_rnd = rnd;
					for(int i = 0 ; i < 10 ; i++  )
					{
						rnd = UnityEngine.Random.Range(1, ncount);
						yield return new WaitForEndOfFrame();
					}
					while(temp_rnd == rnd)
					{
						rnd = UnityEngine.Random.Range(1, ncount);
						yield return new WaitForEndOfFrame();
					}
					
					Rank = strReceveData[rnd].Split(':');
					m_uiName.enabled = true;
					m_uiName.text = Rank[0];	

					TPlayerPrefs.SetString("pvp_nm_lv", Rank[0]);
					// A level field that is not a number makes int.Parse throw, and that ends this
					// coroutine before the opponent is shown.
					TPlayerPrefs.SetInt("pvp_lv", int.Parse(Rank[1]));
					StartCoroutine( "IEGetSelectedPlayer", Rank[0] );
				}
				else
				{
					m_uiName.enabled = true;
					m_uiName.text = Rank[0];
					
					TPlayerPrefs.SetString("pvp_nm_lv", Rank[0]);
					TPlayerPrefs.SetInt("pvp_lv", int.Parse(Rank[1]));
					StartCoroutine( "IEGetSelectedPlayer", Rank[0] );
				}
			}
			yield return new WaitForSeconds(0.1f);
		}

		// The request is disposed only after every branch has read from it.
		if(receive_data != null)
			receive_data.Dispose();

		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Posts the chosen name and takes the first '$' record of the reply as the opponent's full
	/// field list in Rank. On failure it uses the client table instead.
	/// </summary>
	private IEnumerator IEGetSelectedPlayer(string name)
	{
		yield return new WaitForEndOfFrame();
		string[] strReceveData = null;
		WWWForm form = new WWWForm();
		form.AddField("name", name);
		WWW receive_data = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.SELECT_PVP_PLAYER), form);
		m_uiLoading.text = m_DHPvPRankLoadText.GetList(ePvpRankList.LOADING_PLAYER);
		m_uiLoading.enabled = true;
		float fTime = Time.time + 1.0f;
        float fMount = 0f;
		float fT= 0;
		
        // The slider moves at most one second here; the yield below it does the actual wait for
        // completion.
        while (!receive_data.isDone && fTime-Time.time > 0)
        {
	        fT += Time.deltaTime;
	        fMount =  Mathf.Lerp( 0, 1, fT);
	        m_slider.value = fMount;
	        yield return null;
    	}
		yield return receive_data;

		bool m_bError = false;
		if(!string.IsNullOrEmpty(receive_data.error))
		{
			Debug.Log("---------------------------break---------err------------------" + receive_data.error);
			m_bError = true;
		}
		
		if(m_bError == true || receive_data.size <= 0)
		{
			m_uiLoading.color = new Color(1,0,0,1);
			m_uiLoading.enabled = true;
			m_uiLoading.text = "network error try later !";

			StartCoroutine("LoadPlayerListFromClient", false);
		}
		else
		{
			if(receive_data.error != null)
			{
				m_uiLoading.color = new Color(1,0,0,1);
				m_uiLoading.enabled = true;
				m_uiLoading.text = "network error try later !";

				StartCoroutine("LoadPlayerListFromClient", false);
			}
			else
			{
				strReceveData = receive_data.text.Split('$');
				// This Rank replaces the short record from matchmaking, and SetEquipment reads its
				// fields by fixed position, from 1 through 16.
				Rank = strReceveData[0].Split(':');

				SetEquipment();
			}
			yield return new WaitForSeconds(0.1f);
		}
		receive_data.Dispose();
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Calls the banner teardown, then waits 2 seconds, for as long as 5 seconds have not passed
	/// since the start. That comes to three calls, at about 0, 2 and 4 seconds.
	/// </summary>
	private IEnumerator OnHideAds()
	{
		float fTime = Time.time + 5.0f;
        while(fTime-Time.time > 0)
        {
			SingltonBase<DHGlobal>.Instance.DestoryAdMobBanner();

			yield return new WaitForSeconds(2);
    	}
	}

	//위닝값이 타켓을 놓쳤거나 기존 매칭 범위안에서 서버에서 매칭되는 사람이 없을 경우에 매칭값을 클라에서 넣어준다.
	IEnumerator LoadPlayerListFromClient(bool InWin10 = false)
	{
		// Builds a list of table names whose level is above mylv-5 and at most mylv+5, skipping
		// the player's own name. For level 20 that keeps rows with levels 16 to 25.
		Debug.Log("========================LoadPlayerListFromClient===================");
		int count = DHGlobal.s_ScriptCSVPool.PVPPlayerTable.Info_Row;
		string[] nameList = new string[count + 1];

		int mylv = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("p_lv_"+(int)DHGlobal.g_CurrentPlayerIndex);
		int min = mylv - 5;
		int max = mylv + 5;
		
		string Myname = null;

		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			Myname = TPlayerPrefs.GetString("PlayerName", string.Empty);
		}
		else
		{
			Myname = TPlayerPrefs.GetString("curPlayername_"+(int)DHGlobal.g_CurrentPlayerIndex, string.Empty);
		}
		if(mylv < 1)
			mylv = 1;
		if(max > 80)
			mylv = 80;

		int nstrCount = 0;		
		float fMount = 0;
		float fT= 0;
		int iresult_select = 0;

		
		if(InWin10 == false)
		{
			for (int i = 1; i < count; ++i)
			{
				int lv = DHGlobal.s_ScriptCSVPool.PVPPlayerTable[i].iPlayerLv;
				m_uiLoading.text = m_DHPvPRankLoadText.GetList(ePvpRankList.LOADING_PLAYER);
				if (min < lv && lv <= max)
				{
				    if (DHGlobal.s_ScriptCSVPool.PVPPlayerTable[i].name != Myname)
				    {
				    	nameList[nstrCount] = DHGlobal.s_ScriptCSVPool.PVPPlayerTable[i].name;
						nstrCount++;
				    }
				}
				
				fT += Time.deltaTime;
		        fMount =  Mathf.Lerp( 0, 1, fT);
		        m_slider.value = fMount;
		        if(fMount >= 1)
				{
		        	fT = 0;
		        	fMount = 0;
				}
		        // Each table row costs one frame, so a table of N rows takes N frames to scan, and
		        // the slider wraps back to 0 every time it reaches 1.
		        yield return new WaitForEndOfFrame();
			}
			
			Debug.Log("nstrCount>>>>>>>>>>>>>>>>>>" + nstrCount);
			int iselect = UnityEngine.Random.Range(1,nstrCount);
			iresult_select = 0;
			
			// The second scan finds the table row whose name matches the chosen list entry, and
			// stops at the first match.
			for (int i = 1; i < count; ++i)
			{
				if(nameList[iselect] == DHGlobal.s_ScriptCSVPool.PVPPlayerTable[i].name)
				{
					iresult_select = i;
					break;
				}
				
				fT += Time.deltaTime;
		        fMount =  Mathf.Lerp( 0, 1, fT);
		        m_slider.value = fMount;
		        if(fMount >= 1)
				{
		        	fT = 0;
		        	fMount = 0;
				}
		        yield return new WaitForEndOfFrame();
			}
		}
		else
		{
			// With InWin10 set, the name scan is skipped. For one second a row index from 490 to
			// 499 is drawn on each frame, and the last draw is kept.
			fT = 0;
	        float fTime = Time.time + 1.0f;
	        while(fTime-Time.time > 0)
	        {
		        fT += Time.deltaTime;
		        fMount =  Mathf.Lerp( 0, 1, fT);
		        m_slider.value = fMount;
		        if(fMount >= 1)
				{
		        	fT = 0;
		        	fMount = 0;
				}
				iresult_select = UnityEngine.Random.Range(490, 500);
		        yield return new WaitForEndOfFrame();
	    	}
			
		}
		
		// If no row was chosen, any row from 1 to count-1 is taken, so an opponent is always
		// produced.
		if( iresult_select <= 0 )
		{
			iresult_select = UnityEngine.Random.Range(1, count);
			Debug.Log("iresult_select 관련 데이타 없어서 강제로 뽑았다."+iresult_select);
		}
		// if nothing
		m_uiLoading.text = m_DHPvPRankLoadText.GetList(ePvpRankList.LOADING_PLAYER);
		Rank = null;
		// The table row is copied into the same 17-slot layout the server records use. Slots 6, 7
		// and 13 stay null, and SetEquipment never reads them.
		Rank = new string[17];
		Rank[0] = DHGlobal.s_ScriptCSVPool.PVPPlayerTable[iresult_select].name;
		Rank[1] = DHGlobal.s_ScriptCSVPool.PVPPlayerTable[iresult_select].ihm_lv.ToString();
		Rank[2] = DHGlobal.s_ScriptCSVPool.PVPPlayerTable[iresult_select].ish_lv.ToString();
		Rank[3] = DHGlobal.s_ScriptCSVPool.PVPPlayerTable[iresult_select].ipt_lv.ToString();
		Rank[4] = DHGlobal.s_ScriptCSVPool.PVPPlayerTable[iresult_select].isd_lv.ToString();
		Rank[5] = DHGlobal.s_ScriptCSVPool.PVPPlayerTable[iresult_select].ipt_lv.ToString();
		Rank[8] = DHGlobal.s_ScriptCSVPool.PVPPlayerTable[iresult_select].wp_lv.ToString();
		Rank[9] = DHGlobal.s_ScriptCSVPool.PVPPlayerTable[iresult_select].iPlayerLv.ToString();
		Rank[10] = DHGlobal.s_ScriptCSVPool.PVPPlayerTable[iresult_select].iatk_score.ToString();
		Rank[11] = DHGlobal.s_ScriptCSVPool.PVPPlayerTable[iresult_select].idef_score.ToString();
		Rank[12] = DHGlobal.s_ScriptCSVPool.PVPPlayerTable[iresult_select].ihp.ToString();
		Rank[14] = DHGlobal.s_ScriptCSVPool.PVPPlayerTable[iresult_select].wg_lv.ToString();
		Rank[16] = DHGlobal.s_ScriptCSVPool.PVPPlayerTable[iresult_select].player_type.ToString();
		Debug.Log(" Rank[0] >>>>>>>>>>>>>>>>" + Rank[0]);
		m_uiName.enabled = true;
		m_uiName.text = Rank[0];
		Rank[15] = DHGlobal.s_ScriptCSVPool.PVPPlayerTable[iresult_select].coutnry_code;

		m_uiLoading.text = m_DHPvPRankLoadText.GetList(ePvpRankList.LOADING_PLAYER);
		
		SetEquipment();
	}

	/// <summary>
	/// Shows the opponent held in Rank and saves its fields to prefs. A null Rank, a null name or a
	/// field list with one entry or fewer returns early and leaves the widgets hidden.
	/// </summary>
	private void SetEquipment()
	{
		if(Rank == null || Rank[0] == null)
			return;
		if(Rank.Length <= 1)
			return;

		if(m_DHPvPRankLoadText == null)
		{
			m_DHPvPRankLoadText = this.GetComponent<DHPvPRankLoadText>();
		}

		// The slider is forced full and the loading label hidden, because the search is over once
		// a valid Rank arrives.
		m_slider.value = 1;
		m_uiLoading.enabled = false;
		m_ShowLevel.enabled = true;
		m_sprLevelOfBg.enabled = true;
		m_sprFace.enabled = true;
		m_sprRightCountry.enabled = true;	
		
		m_sprRightCountry.spriteName = Rank[15];

			
		// The opponent is stored under "pvp_" keys, and the code below reads these same keys back,
		// so each value must parse as an int. Attack and defence are parsed as ints and stored as
		// floats.
		TPlayerPrefs.SetInt("pvp_hm_lv", int.Parse(Rank[1]));
		TPlayerPrefs.SetInt("pvp_sh_lv", int.Parse(Rank[2]));
		TPlayerPrefs.SetInt("pvp_pt_lv", int.Parse(Rank[3]));
		TPlayerPrefs.SetInt("pvp_sd_lv", int.Parse(Rank[4]));
		TPlayerPrefs.SetInt("pvp_ft_lv", int.Parse(Rank[5]));
		TPlayerPrefs.SetInt("pvp_wp_lv", int.Parse(Rank[8]));
		TPlayerPrefs.SetInt("pvp_wg_lv", int.Parse(Rank[14]));
		TPlayerPrefs.SetInt("pvp_hp_lv", int.Parse(Rank[12]));

		TPlayerPrefs.SetFloat("pvp_total_atk", int.Parse(Rank[10]));
		TPlayerPrefs.SetFloat("pvp_total_def", int.Parse(Rank[11]));

		TPlayerPrefs.SetInt("pvp_lv", 	int.Parse(Rank[9]));
		TPlayerPrefs.SetInt("pvplayer_type", int.Parse(Rank[16]));


		// The type is read back from prefs: 0 builds the warrior prefab and warrior atlas, and any
		// other value builds the female archer ones.
		int ioption = TPlayerPrefs.GetInt("pvplayer_type", 0);
		GameObject currentPlayer_other = null;
		if(ioption == 0)	 // warrior
		{
			currentPlayer_other = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/PVPPlayer"), Vector3.zero, Quaternion.identity));
			m_sprFace.atlas = m_uiAtlas_Warrior;
		}
		else	 // female archer
		{
			currentPlayer_other = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/PVPPlayer_Female_Archer"), Vector3.zero, Quaternion.identity));
			m_sprFace.atlas = m_uiAtlas_FemaleArcher;
		}
		currentPlayer_other.transform.parent = m_Right_transform;
		currentPlayer_other.transform.localPosition = Vector3.zero;
		currentPlayer_other.transform.localRotation = Quaternion.identity;

		m_uiPvpAtk.text = TPlayerPrefs.GetFloat("pvp_total_atk", 0).ToString();
		m_uiPvpDef.text = TPlayerPrefs.GetFloat("pvp_total_def", 0).ToString();
		m_ShowLevel.text = m_DHPvPRankLoadText.GetList(ePvpRankList.LV) + "[ffffff]" + "   " + Rank[9];
		string strIconName = null;
		string strEqupName = null;
		
		// Each part below uses the same rule: a positive value is a row index into that part's
		// item table, and 0 or less removes the part. The weapon and shield are the exception;
		// they pass icon "0" with class and effect 0.
		int i = TPlayerPrefs.GetInt("pvp_hm_lv", 0);
		if( i > 0 )
		{
			strIconName = DHGlobal.s_ScriptCSVPool.ItemHelmet[i].strUIName;
			strEqupName = DHGlobal.s_ScriptCSVPool.ItemHelmet[i].strNormalName;
			m_sprFace.spriteName = strIconName;
			
			string strgrade = DHGlobal.s_ScriptCSVPool.ItemHelmet[i].strGrade;
			eItemClass iClass = DHReInforce.GetEnumClass(strgrade);
			
		
			m_sprLevelOfBg.spriteName = DHReInforce.GetSprClassName(iClass, false);

			// Helmet, shoulder, weapon and shield pass their grade class and the table's iZone
			// value. Foot, pants and wing pass 0 for both.
			int nClass = (int)iClass;
			int ieffectID = DHGlobal.s_ScriptCSVPool.ItemHelmet[i].iZone;
			currentPlayer_other.GetComponent<PVPPlayerManager>().OnChangeParts(eParts.HELMET, strIconName, strEqupName, true, nClass, ieffectID, ioption);
			
			
		}
		else
		{
			m_sprFace.spriteName = "NONE";
			string strName = DHReInforce.GetSprClassName(eItemClass.C, true);
			m_sprLevelOfBg.spriteName = strName;
			
			currentPlayer_other.GetComponent<PVPPlayerManager>().removeCurrentEqument(eParts.HELMET);
		}
		

		i = TPlayerPrefs.GetInt("pvp_sh_lv", 0);
		if( i > 0 )
		{
			strIconName = DHGlobal.s_ScriptCSVPool.ItemShoulder[i].strUIName;
			strEqupName = DHGlobal.s_ScriptCSVPool.ItemShoulder[i].strNormalName;
			
			string strgrade = DHGlobal.s_ScriptCSVPool.ItemShoulder[i].strGrade;
			eItemClass iClass = DHReInforce.GetEnumClass(strgrade);
			int nClass = (int)iClass;
			int ieffectID = DHGlobal.s_ScriptCSVPool.ItemShoulder[i].iZone;
			
			currentPlayer_other.GetComponent<PVPPlayerManager>().OnChangeParts(eParts.SHOULDER, strIconName, strEqupName, true, nClass, ieffectID, ioption);
		}
		else
		{
			currentPlayer_other.GetComponent<PVPPlayerManager>().removeCurrentEqument(eParts.SHOULDER);
		}
		
		i = TPlayerPrefs.GetInt("pvp_wp_lv", 0);
		if( i > 0 )
		{
			strIconName = DHGlobal.s_ScriptCSVPool.ItemWP[i].strUIName;
			strEqupName = DHGlobal.s_ScriptCSVPool.ItemWP[i].strNormalName;
			
			string strgrade = DHGlobal.s_ScriptCSVPool.ItemWP[i].strGrade;
			eItemClass iClass = DHReInforce.GetEnumClass(strgrade);
			int nClass = (int)iClass;
			int ieffectID = DHGlobal.s_ScriptCSVPool.ItemWP[i].iZone;
			
			currentPlayer_other.GetComponent<PVPPlayerManager>().OnChangeParts(eParts.WEAPON, strIconName, strEqupName, true, nClass, ieffectID, ioption);
		}
		else
		{
			currentPlayer_other.GetComponent<PVPPlayerManager>().OnChangeParts(eParts.WEAPON, "0", strEqupName, true, 0, 0, ioption);
		}
		
		i = TPlayerPrefs.GetInt("pvp_sd_lv", 0);
		if( i > 0 )
		{
			// Shields take their icon from a separate column for the archer type.
			if(ioption == 0)
				strIconName = DHGlobal.s_ScriptCSVPool.ItemShield[i].strUIName;
			else
				strIconName = DHGlobal.s_ScriptCSVPool.ItemShield[i].strArcher_UIName;
			
			strEqupName = DHGlobal.s_ScriptCSVPool.ItemShield[i].strNormalName;
			
			string strgrade = DHGlobal.s_ScriptCSVPool.ItemShield[i].strGrade;
			eItemClass iClass = DHReInforce.GetEnumClass(strgrade);
			int nClass = (int)iClass;
			int ieffectID = DHGlobal.s_ScriptCSVPool.ItemShield[i].iZone;
			
			currentPlayer_other.GetComponent<PVPPlayerManager>().OnChangeParts(eParts.SHIELD, strIconName, strEqupName, true, nClass, ieffectID, ioption);
		}
		else
		{
			currentPlayer_other.GetComponent<PVPPlayerManager>().OnChangeParts(eParts.SHIELD, "0", strEqupName, true, 0, 0, ioption);
		}
		
		i = TPlayerPrefs.GetInt("pvp_ft_lv", 0);
		if( i > 0 )
		{
			strIconName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[i].strUIName;
			strEqupName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[i].strNormalName;
			
			currentPlayer_other.GetComponent<PVPPlayerManager>().OnChangeParts(eParts.FOOT, strIconName, strEqupName, true, 0, 0, ioption);
		}
		else
		{
			currentPlayer_other.GetComponent<PVPPlayerManager>().removeCurrentEqument(eParts.FOOT);
		}
		
		i = TPlayerPrefs.GetInt("pvp_pt_lv", 0);
		if( i > 0 )
		{
			strIconName = DHGlobal.s_ScriptCSVPool.ItemPants[i].strUIName;
			strEqupName = DHGlobal.s_ScriptCSVPool.ItemPants[i].strNormalName;
			
			currentPlayer_other.GetComponent<PVPPlayerManager>().OnChangeParts(eParts.ARMOR, strIconName, strEqupName, true, 0, 0, ioption);
		}
		else
		{
			currentPlayer_other.GetComponent<PVPPlayerManager>().removeCurrentEqument(eParts.ARMOR);
		}
		
		i = TPlayerPrefs.GetInt("pvp_wg_lv", 0);
		if( i > 0 )
		{
			strIconName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[i].strUIName;
			strEqupName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[i].strNormalName;
			
			currentPlayer_other.GetComponent<PVPPlayerManager>().OnChangeParts(eParts.WING, strIconName, strEqupName, true, 0, 0, ioption);
		}
		else
		{
			currentPlayer_other.GetComponent<PVPPlayerManager>().removeCurrentEqument(eParts.WING);
		}

		// Started by name, so OnExitToLobby's StopAllCoroutines can still cancel the countdown.
		StartCoroutine("IEDoneGotoBattle");
	}

	/// <summary>
	/// Counts down about three seconds, showing 3, then 2 and 1. Each time more than one second has
	/// built up, the whole seconds are taken off the label, the sum is reset, and a WORLDMAP_ARROW
	/// event is posted.
	/// </summary>
	private IEnumerator IEDoneGotoBattle()
	{
		m_uiReadyTimer.enabled = true;
		int iTime = 3;
        float fTime = Time.time + iTime;
		float ft = 0;
		m_uiReadyTimer.text = "3";
		OnSendMessageToEventProcess(DHPlayerEvent.Type.WORLDMAP_ARROW);
        while(fTime-Time.time > 0)
        {
			ft += Time.deltaTime;
			
			if(ft > 1)
			{
				// Casting to int takes whole seconds only; with a frame rate above 1 fps, ft just
				// over 1 gives 1, so the label drops by one per tick.
				int ift = (int)ft;
				iTime = iTime - ift;
				m_uiReadyTimer.text = iTime.ToString();
				ft = 0;
				OnSendMessageToEventProcess(DHPlayerEvent.Type.WORLDMAP_ARROW);
			}
			
			yield return new WaitForEndOfFrame();
    	}
		m_uiReadyTimer.gameObject.SetActive(false);
		DHNotificationCenter.instance.PostNotification("CractOfTimeState", eID.CRACK_OF_TIME_START);
		// Loading without an additive mode replaces the current scenes with the battle scene.
		SceneManager.LoadScene("PVP_BattleScene");
		
		yield return new WaitForEndOfFrame();
	}

	void Update () 
	{
	
	}


	/// <summary>
	/// Shows the stored win streak for the current character.
	/// </summary>
	public UILabel					m_uiwins;
	// my stat
	public UILabel					m_uiPvpMyAtk;
	public UILabel					m_uiPvpMyDef;
	// select user
	public UILabel					m_uiPvpAtk;
	public UILabel					m_uiPvpDef;
	//current Reay state
	public UILabel					m_uiReadyTimer;
	// screen
	public UISprite					m_sprLeftCountry;
	public UISprite					m_sprRightCountry;
	/// <summary>
	/// Shows the search status, and turns red with an error text when a request fails.
	/// </summary>
	public UILabel					m_uiLoading;
	/// <summary>
	/// Progress bar that IETakeMySimilarLv, IEGetSelectedPlayer and LoadPlayerListFromClient
	/// animate; SetEquipment sets it to full.
	/// </summary>
	public UISlider					m_slider;
	public UILabel					m_ShowLevel;
	public UISprite					m_sprFace;
	public UISprite					m_sprLevelOfBg;
 	public UILabel					m_uiName;
	/// <summary>
	/// Parent anchors: the player's display model goes under the left one and the opponent model
	/// under the right one.
	/// </summary>
	public Transform				m_Left_transform;
	public Transform				m_Right_transform;

	private DHPvPRankLoadText		m_DHPvPRankLoadText;

	/// <summary>
	/// Opponent fields by position: 0 name, 1 helmet, 2 shoulder, 3 pants, 4 shield, 5 foot, 8
	/// weapon, 9 level, 10 attack, 11 defence, 12 hp, 14 wing, 15 country and 16 type. The
	/// matchmaking, client-table and SetEquipment steps all share this array.
	/// </summary>
	private string[]				Rank;

	// my stat
	public UILabel					m_uiMyLv;
	public UILabel					m_uiMyName;
	public UISprite					m_sprMyFace;
	public UISprite					m_sprMyFaceLevelOfBG;

	/// <summary>
	/// Created once in Start and shared by the left face sprite and the opponent face sprite.
	/// </summary>
	private UIAtlas					m_uiAtlas_FemaleArcher;
	private UIAtlas					m_uiAtlas_Warrior;
}
