/*
 * Uploads the current character's progress to game server endpoints and sets up per-character
 * local state. Each upload coroutine reads values from TPlayerPrefs and ObscuredPrefs, posts a
 * WWWForm, waits, then disposes the request. Values come from unsuffixed keys for PLAYER.WARRIOR
 * and from keys suffixed with the player index for other characters. The ad methods share the
 * interstitial and bannerView fields with the DHAdsManager wrappers. The setup helpers branch on
 * g_bSetUpDone for the warrior and on g_bSetupArcher for other characters: a first run writes
 * defaults, and later runs read the saved values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

public partial class DHGlobal : SingltonBase<DHGlobal>
{
	/// <summary>
	/// Posts a login snapshot of the current character to the lobby URL: device model, currencies,
	/// progress, level, the ad-removal flag and a country index. The LoginStatus field carries
	/// Application.systemLanguage cast to int.
	/// </summary>
	public IEnumerator OnLoginStoreDataToServer(int InStatus)
	{
		string device = SystemInfo.deviceModel;
		int InStateGame = 0;
		InStateGame = (int)Application.systemLanguage;
		yield return new WaitForEndOfFrame();
		string strUrl = GetURL(eURLMode.LOBBY_MODE);
		WWWForm form = new WWWForm();
		// Records whether the social user is authenticated; the UseLogin value read back and sent
		// below comes from this step.
		if (Authenticated)
		{
			TPlayerPrefs.SetInt("UseLogin", 1);
		}
		else
		{
			TPlayerPrefs.SetInt("UseLogin", 0);
		}
		string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
		// With no stored uuid, a logged-in user's social id is written to prefs, but the local
		// uuid stays empty for this send. Otherwise a generated id is used for this form only and
		// is not stored here.
		if (string.IsNullOrEmpty(uuid))
		{
			if (TPlayerPrefs.GetInt("UseLogin", 0) == 1)
			{
				TPlayerPrefs.SetString("uuid", Social.localUser.id);
			}
			else
			{
				uuid = GetUniqueID();
			}
		}
		int player_type = (int)g_CurrentPlayerIndex;
		string name = null;
		int currntChapeter = 1;
		int currntStage = 1;
		int m_currentEnterCard = 0;
		// The warrior keeps its data under unsuffixed keys; other characters use the same names
		// plus an underscore and the player index, so a player index of 2 reads cur_chap_normal_2.
		if (g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			name = TPlayerPrefs.GetString("PlayerName", string.Empty);
			currntChapeter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
			currntStage = TPlayerPrefs.GetInt("cur_stag_normal", 0);
			m_currentEnterCard = TPlayerPrefs.GetInt("enterkey", 0);
		}
		else
		{
			name = TPlayerPrefs.GetString("curPlayername_" + (int)g_CurrentPlayerIndex, string.Empty);
			currntChapeter = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)g_CurrentPlayerIndex, 0);
			currntStage = TPlayerPrefs.GetInt("cur_stag_normal_" + (int)g_CurrentPlayerIndex, 0);
			m_currentEnterCard = TPlayerPrefs.GetInt("enterkey_" + (int)g_CurrentPlayerIndex, 0);
		}
		int currenLv = ObscuredPrefs.GetInt("p_lv_" + (int)g_CurrentPlayerIndex);
		int m_CurrentGem = TPlayerPrefs.GetEncryptGem();
		int currentMoney = TPlayerPrefs.GetEncryptGold();
		int m_checkgem = TPlayerPrefs.GetInt("checkgem", 0);
		int strVerstion = 14008;
		form.AddField("uuid", uuid);
		form.AddField("name", name);
		form.AddField("phone_num", device);
		form.AddField("mygem", m_CurrentGem);
		form.AddField("mygold", currentMoney);
		form.AddField("enter_key", m_currentEnterCard);
		form.AddField("UseLogin", TPlayerPrefs.GetInt("UseLogin", 0));
		form.AddField("LoginStatus", InStateGame);
		form.AddField("lv", currenLv);
		form.AddField("current_chap", currntChapeter);
		form.AddField("currentStage", currntStage);
		form.AddField("MaxStage", strVerstion);
		form.AddField("player_type", player_type);
		form.AddField("check_gem", m_checkgem);
		// Sent as 1 when ad removal has been bought (noadsok), else 0.
		int iads = 0;
		iads = ((!TPlayerPrefs.GetBool("noadsok", false)) ? 0 : 1);
		form.AddField("ads", iads);
		int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
		// mem_id is only sent once a positive member id has been stored.
		if (imem_id > 0)
		{
			form.AddField("mem_id", imem_id);
		}
		string county_code = TPlayerPrefs.GetString("countrycode", string.Empty);
		int iindex = DHCountry.GetCountryIndex(county_code);
		form.AddField("destroy", iindex);
		WWW webRequest = new WWW(strUrl, form);
		// Polls for up to about one second of game time. The following yield on the WWW object
		// still waits for completion before Dispose, so the timeout only bounds the polling, and
		// the response is never read.
		float ftime = Time.time + 1f;
		while (!webRequest.isDone && ftime - Time.time > 0f)
		{
			yield return null;
		}
		yield return webRequest;
		webRequest.Dispose();
	}

	/// <summary>
	/// Posts the current character's currencies, stones, five active skill ids and passive skill
	/// levels to the skill table URL. It waits like the login upload, but with a 1.5 second polling
	/// window.
	/// </summary>
	public IEnumerator OnSendSkillDataToSever()
	{
		WWWForm form = new WWWForm();
		int player_type = (int)g_CurrentPlayerIndex;
		string name = null;
		string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
		int skill_1 = 0;
		int skill_2 = 0;
		int skill_3 = 0;
		int skill_4 = 0;
		int skill_5 = 0;
		int psv_atklv = 0;
		int psv_critical = 0;
		int psv_criti_dmg_lv = 0;
		int psv_speed_lv = 0;
		int psv_hpup_lv = 0;
		int psv_armor_lv = 0;
		int psv_mp_lv = 0;
		int iCurrentPlayer = (int)g_CurrentPlayerIndex;
		if (g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			name = TPlayerPrefs.GetString("PlayerName", string.Empty);
			skill_1 = ObscuredPrefs.GetInt("act_skill_1");
			skill_2 = ObscuredPrefs.GetInt("act_skill_2");
			skill_3 = ObscuredPrefs.GetInt("act_skill_3");
			skill_4 = ObscuredPrefs.GetInt("act_skill_4");
			skill_5 = ObscuredPrefs.GetInt("act_skill_5");
			psv_atklv = ObscuredPrefs.GetInt("psv_atklv");
			psv_critical = ObscuredPrefs.GetInt("psv_criti_ratio_lv");
			psv_criti_dmg_lv = ObscuredPrefs.GetInt("psv_criti_dmg_lv");
			psv_speed_lv = ObscuredPrefs.GetInt("psv_speed_lv");
			psv_hpup_lv = ObscuredPrefs.GetInt("psv_hpup_lv");
			psv_armor_lv = ObscuredPrefs.GetInt("psv_armor_lv");
			psv_mp_lv = ObscuredPrefs.GetInt("psv_mp_lv");
		}
		else
		{
			// Other characters use differently spelled keys, not just a suffix: psv_criti_ratio_lv
			// becomes psv_cri_ratio_lv_, psv_speed_lv becomes psv_spd_lv_, and act_skill_1 becomes
			// act_skill1_.
			name = TPlayerPrefs.GetString("curPlayername_" + (int)g_CurrentPlayerIndex, string.Empty);
			skill_1 = ObscuredPrefs.GetInt("act_skill1_" + iCurrentPlayer);
			skill_2 = ObscuredPrefs.GetInt("act_skill2_" + iCurrentPlayer);
			skill_3 = ObscuredPrefs.GetInt("act_skill3_" + iCurrentPlayer);
			skill_4 = ObscuredPrefs.GetInt("act_skill4_" + iCurrentPlayer);
			skill_5 = ObscuredPrefs.GetInt("act_skill5_" + iCurrentPlayer);
			psv_atklv = ObscuredPrefs.GetInt("psv_atklv_" + iCurrentPlayer);
			psv_critical = ObscuredPrefs.GetInt("psv_cri_ratio_lv_" + iCurrentPlayer);
			psv_criti_dmg_lv = ObscuredPrefs.GetInt("psv_cri_dmg_lv_" + iCurrentPlayer);
			psv_speed_lv = ObscuredPrefs.GetInt("psv_spd_lv_" + iCurrentPlayer);
			psv_hpup_lv = ObscuredPrefs.GetInt("psv_hpup_lv_" + iCurrentPlayer);
			psv_armor_lv = ObscuredPrefs.GetInt("psv_armor_lv_" + iCurrentPlayer);
			psv_mp_lv = ObscuredPrefs.GetInt("psv_mp_lv_" + iCurrentPlayer);
		}
		int iCurrentGem = TPlayerPrefs.GetEncryptGem();
		int iCurrentGold = TPlayerPrefs.GetEncryptGold();
		// The enter key count is read from the unsuffixed key for every character, unlike the
		// skill values above.
		int iCurrentEnterkey = TPlayerPrefs.GetInt("enterkey", 0);
		int iGreenStone = TPlayerPrefs.GetInt("mystone", 0);
		int iSoulStone = TPlayerPrefs.GetInt("crackdiamond", 0);
		form.AddField("gem", iCurrentGem);
		form.AddField("gold", iCurrentGold);
		form.AddField("enterkey", iCurrentEnterkey);
		form.AddField("green_stone", iGreenStone);
		form.AddField("soul_stone", iSoulStone);
		form.AddField("act_skill_1", skill_1);
		form.AddField("act_skill_2", skill_2);
		form.AddField("act_skill_3", skill_3);
		form.AddField("act_skill_4", skill_4);
		form.AddField("act_skill_5", skill_5);
		form.AddField("p_atk", psv_atklv);
		form.AddField("p_critical_ratio", psv_critical);
		form.AddField("p_criti_dmg", psv_criti_dmg_lv);
		form.AddField("p_spd", psv_speed_lv);
		form.AddField("p_hpup", psv_hpup_lv);
		form.AddField("p_armor", psv_armor_lv);
		form.AddField("p_mp_lv", psv_mp_lv);
		form.AddField("uuid", uuid);
		form.AddField("name", name);
		form.AddField("player_type", player_type);
		WWW webRequest = null;
		webRequest = new WWW(GetURL(eURLMode.SKILL_TABLE), form);
		float fTime = Time.time + 1.5f;
		while (!webRequest.isDone && fTime - Time.time > 0f)
		{
			yield return null;
		}
		yield return webRequest;
		webRequest.Dispose();
	}

	/// <summary>
	/// Saves a finished run. InTimeAttack true posts to the time attack endpoint and then moves to
	/// the town scene; false posts explore data and stays in the current scene. Before posting it
	/// stores the kill count, the last played level and, for explore runs, the total time from
	/// DHGameTimer.
	/// </summary>
	public IEnumerator OnSendDataToServer(bool InTimeAttack = true)
	{
		int currentPlayerOrder = (int)g_CurrentPlayerIndex;
		int player_type = currentPlayerOrder;
		WWWForm form = new WWWForm();
		string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
		int gameLv = 1;
		string name = null;
		int add_gem = 0;
		int hm_index = 1;
		int sh_index = 1;
		int sd_index = 1;
		int pt_index = 1;
		int ft_index = 1;
		int rg_index = 1;
		int nk_index = 1;
		int wg_index = 1;
		int wp_index = 1;
		int total_atk = 1;
		int total_def = 1;
		int total_hp = 1;
		if (g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			gameLv = TPlayerPrefs.GetInt("TimeAtkLv", 0);
			name = TPlayerPrefs.GetString("PlayerName", string.Empty);
			if (InTimeAttack)
			{
				TPlayerPrefs.SetInt("tm_killcount", m_CountOfMonsterKill);
				gameLv = TPlayerPrefs.GetInt("TimeAtkLv", 0);
				TPlayerPrefs.SetInt("TimeAtkLv_Last", gameLv);
			}
			else
			{
				gameLv = TPlayerPrefs.GetInt("ExploreLv", 0);
				TPlayerPrefs.SetInt("ExploreLv_Last", gameLv);
				TPlayerPrefs.SetInt("ExClearTime", DHGameTimer.GetTotalTime());
			}
			add_gem = TPlayerPrefs.GetInt("tt_cr_gem", 0);
			hm_index = TPlayerPrefs.GetInt("W_HM_Index", 0);
			sh_index = TPlayerPrefs.GetInt("W_SH_Index", 0);
			sd_index = TPlayerPrefs.GetInt("W_SD_Index", 0);
			pt_index = TPlayerPrefs.GetInt("W_PT_Index", 0);
			ft_index = TPlayerPrefs.GetInt("W_FT_Index", 0);
			rg_index = TPlayerPrefs.GetInt("W_RG_Index", 0);
			nk_index = TPlayerPrefs.GetInt("W_NK_Index", 0);
			wg_index = TPlayerPrefs.GetInt("W_WG_Index", 0);
			wp_index = TPlayerPrefs.GetInt("W_WP_Index", 0);
			// Totals are stored as floats and truncated toward zero for the form, so 1234.9 is
			// sent as 1234.
			total_atk = (int)TPlayerPrefs.GetFloat("W_TotalAtk", 0f);
			total_def = (int)TPlayerPrefs.GetFloat("W_TotalDef", 0f);
			total_hp = (int)TPlayerPrefs.GetFloat("W_TotalHealth", 0f);
		}
		else
		{
			gameLv = TPlayerPrefs.GetInt("TimeAtkLv_" + currentPlayerOrder, 0);
			name = TPlayerPrefs.GetString("curPlayername_" + currentPlayerOrder, string.Empty);
			if (InTimeAttack)
			{
				TPlayerPrefs.SetInt("tm_killcount_" + currentPlayerOrder, m_CountOfMonsterKill);
				gameLv = TPlayerPrefs.GetInt("TimeAtkLv_" + currentPlayerOrder, 0);
				TPlayerPrefs.SetInt("TimeAtkLv_Last_" + currentPlayerOrder, gameLv);
			}
			else
			{
				// Unlike the time attack keys, the explore level is read from the unsuffixed
				// ExploreLv key for every character; only the _Last and ExClearTime copies are
				// suffixed.
				gameLv = TPlayerPrefs.GetInt("ExploreLv", 0);
				TPlayerPrefs.SetInt("ExploreLv_Last_" + currentPlayerOrder, gameLv);
				TPlayerPrefs.SetInt("ExClearTime_" + currentPlayerOrder, DHGameTimer.GetTotalTime());
			}
			add_gem = TPlayerPrefs.GetInt("tt_cr_gem_" + currentPlayerOrder, 0);
			hm_index = TPlayerPrefs.GetInt("hm_index_" + currentPlayerOrder, 0);
			sh_index = TPlayerPrefs.GetInt("sh_index_" + currentPlayerOrder, 0);
			// For other characters the sd_lv field is filled from the bow_index_ key.
			sd_index = TPlayerPrefs.GetInt("bow_index_" + currentPlayerOrder, 0);
			pt_index = TPlayerPrefs.GetInt("pt_index_" + currentPlayerOrder, 0);
			ft_index = TPlayerPrefs.GetInt("ft_index_" + currentPlayerOrder, 0);
			rg_index = TPlayerPrefs.GetInt("rg_index_" + currentPlayerOrder, 0);
			nk_index = TPlayerPrefs.GetInt("nk_index_" + currentPlayerOrder, 0);
			wg_index = TPlayerPrefs.GetInt("wg_index_" + currentPlayerOrder, 0);
			wp_index = TPlayerPrefs.GetInt("wp_index_" + currentPlayerOrder, 0);
			total_atk = (int)TPlayerPrefs.GetFloat("total_atk_" + currentPlayerOrder, 0f);
			total_def = (int)TPlayerPrefs.GetFloat("total_def_" + currentPlayerOrder, 0f);
			total_hp = (int)TPlayerPrefs.GetFloat("total_hp_" + currentPlayerOrder, 0f);
		}
		form.AddField("uuid", uuid);
		form.AddField("name", name);
		form.AddField("kill_count", m_CountOfMonsterKill);
		form.AddField("total_gem", add_gem);
		form.AddField("hm_lv", hm_index);
		form.AddField("sh_lv", sh_index);
		form.AddField("pt_lv", pt_index);
		form.AddField("sd_lv", sd_index);
		form.AddField("ft_lv", ft_index);
		form.AddField("rg_lv", rg_index);
		form.AddField("nk_lv", nk_index);
		form.AddField("wp_lv", wp_index);
		form.AddField("wg_lv", wg_index);
		form.AddField("player_lv", ObscuredPrefs.GetInt("p_lv_" + currentPlayerOrder));
		form.AddField("atk_score", total_atk);
		form.AddField("def_score", total_def);
		form.AddField("hp", total_hp);
		form.AddField("country_code", TPlayerPrefs.GetString("countrycode", string.Empty));
		// cleartime is only added for explore runs, reading back the ExClearTime value stored just
		// above.
		if (g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			if (InTimeAttack)
			{
				form.AddField("chpter", TPlayerPrefs.GetInt("TimeAtkLv", 0));
			}
			else
			{
				form.AddField("chpter", TPlayerPrefs.GetInt("ExploreLv", 0));
				form.AddField("cleartime", TPlayerPrefs.GetInt("ExClearTime", 0));
			}
		}
		else if (InTimeAttack)
		{
			form.AddField("chpter", TPlayerPrefs.GetInt("TimeAtkLv_" + currentPlayerOrder, 0));
		}
		else
		{
			form.AddField("chpter", TPlayerPrefs.GetInt("ExploreLv", 0));
			form.AddField("cleartime", TPlayerPrefs.GetInt("ExClearTime_" + currentPlayerOrder, 0));
		}
		form.AddField("player_type", player_type);
		// Maps the prefab name of each pet in the selected party to a numeric id. If several pets
		// are selected, the last match in list order wins. An unlisted name keeps the previous
		// value, and 0 is sent when nothing matches.
		int pet_index = 0;
		for (int i = 0; i < PetStoreSlot.Count; i++)
		{
			if (!PetStoreSlot[i].bSelectedParty)
			{
				continue;
			}
			string strPath = PetStoreSlot[i].Ui_Prefabe_Name;
			switch (strPath)
			{
			case "bear_1":
				pet_index = 1;
				break;
			case "boar_1":
				pet_index = 2;
				break;
			case "crocodile_1":
				pet_index = 3;
				break;
			case "crow_1":
				pet_index = 4;
				break;
			case "eagle_1":
				pet_index = 5;
				break;
			case "fox_1":
				pet_index = 6;
				break;
			case "goat_1":
				pet_index = 7;
				break;
			case "lion_1":
				pet_index = 8;
				break;
			case "owl_1":
				pet_index = 9;
				break;
			case "rino_1":
				pet_index = 10;
				break;
			case "stag_1":
				pet_index = 11;
				break;
			case "wolf_1":
				pet_index = 12;
				break;
			case "tyannosaurus_1":
				pet_index = 13;
				break;
			case "spinosaurus_1":
				pet_index = 14;
				break;
			case "velociraptor_1":
				pet_index = 15;
				break;
			case "wolf_saddle":
				pet_index = 16;
				break;
			case "tiger_saddle":
				pet_index = 17;
				break;
			case "boar_saddle":
				pet_index = 18;
				break;
			case "rhino_saddle":
				pet_index = 19;
				break;
			case "horse_saddle":
				pet_index = 20;
				break;
			}
		}
		form.AddField("pet", pet_index);
		WWW webRequest = null;
		if (InTimeAttack)
		{
			webRequest = new WWW(GetURL(eURLMode.SAVE_TIME_ATTACK_MODE), form);
		}
		else
		{
			webRequest = new WWW(GetURL(eURLMode.SAVE_EXPLORE_DATA), form);
		}
		// This is the longest polling window of the three uploads; restoring HP and mana and the
		// scene change both wait until the request completes.
		float fTime = Time.time + 2.5f;
		while (!webRequest.isDone && fTime - Time.time > 0f)
		{
			yield return null;
		}
		yield return webRequest;
		webRequest.Dispose();
		AddRestOfMana_HP();
		if (InTimeAttack)
		{
			MoveScene("DHTown_");
		}
	}

	/// <summary>
	/// The current name is copied to m_PrevLoadingSceneName before it is replaced; then the fixed
	/// loader scene is loaded, not SceneName itself.
	/// </summary>
	private void MoveScene(string SceneName)
	{
		m_PrevLoadingSceneName = m_LoadingSceneName;
		m_LoadingSceneName = SceneName;
		SceneManager.LoadScene("DHLoaderScene");
	}

	/// <summary>
	/// Requires interstitial to exist; it stays null until RequestInterstitial runs with ads
	/// enabled.
	/// </summary>
	public bool OnIsLoading()
	{
		return interstitial.IsLoaded();
	}

	public void OnCenterAdsShowAdMob()
	{
		// The noadsok check runs first, so the interstitial is not touched once ads are removed.
		if (!TPlayerPrefs.GetBool("noadsok", false) && interstitial.IsLoaded())
		{
			interstitial.Show();
		}
	}

	/// <summary>
	/// Replaces interstitial with a new ad object on every call and starts loading it. Loading
	/// finishes later, so IsLoaded reports false right after this call.
	/// </summary>
	public void RequestInterstitial()
	{
		if (TPlayerPrefs.GetBool("noadsok", false))
		{
			return;
		}
		string adUnitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
		interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}

	public void OnLoadBanner()
	{
	}

	/// <summary>
	/// Clears the reference even when no banner exists, so repeated calls do nothing further.
	/// </summary>
	public void DestoryAdMobBanner()
	{
		if (bannerView != null)
		{
			bannerView.Destroy();
		}
		bannerView = null;
	}

	public void OnShowAdmobBanner()
	{
		if (!TPlayerPrefs.GetBool("noadsok", false))
		{
			OnTopLeftBannerShow();
		}
	}

	/// <summary>
	/// Destroys the interstitial but keeps the reference, then removes the banner.
	/// </summary>
	public void OnDestoryCenter()
	{
		if (interstitial != null)
		{
			interstitial.Destroy();
		}
		DestoryAdMobBanner();
	}

	public void Initialize()
	{
	}

	public void GameExit()
	{
	}

	/// <summary>
	/// Raises the level by one, capped at MAX_PLAYER_LV, and keeps RestOfExp as carried-over
	/// experience. It then saves the level, recomputes abilities for the character's class, sets
	/// fHP from the recomputed health and resets MP.
	/// </summary>
	public void SetLevelUp(int InCurrentLevel, int RestOfExp)
	{
		ObscuredInt iLevel = InCurrentLevel + 1;
		g_CharactorInfo.iLevel = iLevel;
		if (g_CharactorInfo.iLevel > MAX_PLAYER_LV)
		{
			g_CharactorInfo.iLevel = MAX_PLAYER_LV;
		}
		g_CharactorInfo.iEXP = RestOfExp;
		ObscuredPrefs.SetInt("p_lv_" + (int)g_CurrentPlayerIndex, (int)g_CharactorInfo.iLevel);
		if (g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			DHCharacterInfo.UpdateAbility(g_CurrentPlayerIndex, true);
			g_CharactorInfo.fHP = DHCharacterInfo.g_fGetHealth();
		}
		else
		{
			DHTheOtherPlayersInfo.UpdateAbility(g_CurrentPlayerIndex, true);
			g_CharactorInfo.fHP = DHTheOtherPlayersInfo.g_fGetHealth();
		}
		DHMP.ResetMP();
		// Critical damage is copied from DHCharacterInfo for every class, including the
		// non-warrior branch.
		g_CharactorInfo.fCritical = DHCharacterInfo.fCriticalDamage;
		DHMissionManager.CheckLevelUp_Player(iLevel);
	}

	/// <summary>
	/// Random.Range with ints returns 0 to 99 and the comparison is inclusive, so a ratio of 25
	/// matches 26 of the 100 values, and a ratio of 0 still matches 0.
	/// </summary>
	public bool GetCritical()
	{
		int num = UnityEngine.Random.Range(0, 100);
		if (num <= DHCharacterInfo.fCriticalRatio)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Creates the lists lazily. On a character's first setup it then zeroes the free key, gem and
	/// gold delay timers and the boss raid limit; the warrior also gets its OnclickParam flags set
	/// to 1.
	/// </summary>
	private void SetPlayerSlotInfo()
	{
		if (fMountOfExpArr == null)
		{
			fMountOfExpArr = new List<PartsItem>();
		}
		if (PlayerLists == null)
		{
			PlayerLists = new List<PLAYER_LIST>();
		}
		if (g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			if (!g_bSetUpDone)
			{
				TPlayerPrefs.SetInt("OnclickParam_gem", 1);
				TPlayerPrefs.SetInt("OnclickParam_gold", 1);
				TPlayerPrefs.SetInt("OnclickParam_key", 1);
				TPlayerPrefs.SetInt("Free_Key_DelayTime", 0);
				TPlayerPrefs.SetInt("Free_Gem_DelayTime", 0);
				TPlayerPrefs.SetInt("Free_Gold_DelayTime", 0);
				TPlayerPrefs.SetInt("BossRaidLimitTime", 0);
			}
		}
		else if (!g_bSetupArcher)
		{
			TPlayerPrefs.SetInt("Free_key_dtime_" + (int)g_CurrentPlayerIndex, 0);
			TPlayerPrefs.SetInt("Free_gem_dtime_" + (int)g_CurrentPlayerIndex, 0);
			TPlayerPrefs.SetInt("Free_gold_dtime_" + (int)g_CurrentPlayerIndex, 0);
			TPlayerPrefs.SetInt("bossraid_dtime_" + (int)g_CurrentPlayerIndex, 0);
		}
	}

	private void SetControler()
	{
		// The saved controller is stored as an int; converting it to a string lets Enum.Parse map
		// it back to CONTROLTYPE.
		if (g_bSetUpDone)
		{
			g_SelectedControler = (CONTROLTYPE)Enum.Parse(typeof(CONTROLTYPE), TPlayerPrefs.GetInt("SelectedControler", 0).ToString(), ignoreCase: true);
			return;
		}
		// A first run defaults to the joystick and saves it, along with a camera zoom pref of 0.5.
		g_SelectedControler = CONTROLTYPE.JOYSTIC;
		TPlayerPrefs.SetInt("SelectedControler", (int)g_SelectedControler);
		TPlayerPrefs.SetFloat("zcam", 0.5f);
	}

	/// <summary>
	/// These sound defaults, and the mission resets below, depend only on g_bSetUpDone, the
	/// warrior's flag, even when another character is active.
	/// </summary>
	private void SetSound()
	{
		if (!g_bSetUpDone)
		{
			TPlayerPrefs.SetBool("ON_SND_BGM", value: true);
			TPlayerPrefs.SetBool("ON_SND_EF", value: true);
		}
	}

	private void ResetMission()
	{
		if (!g_bSetUpDone)
		{
			DHMissionManager.ResetDayMission();
			DHMissionManager.ResetWeekendMission();
			DHMissionManager.ResetMonthMission();
			DHMissionManager.ResetAchieveMission();
		}
	}

	public void ResetPetData()
	{
		PetStoreSlot.Clear();
	}

	/// <summary>
	/// Adds a level 1 DEF-type pet from row 2 of the DEF tables with a defense bonus of 30. Its
	/// order_Id is provisional, because the loop renumbers every pet to its list position, 0 to
	/// n-1.
	/// </summary>
	private void CreateCrowWolf()
	{
		Pet pet = new Pet();
		int iPetLevel = 1;
		pet.m_ePetProperty = ePetProperty.DEF;
		pet.Ui_Prefabe_Name = s_ScriptCSVPool.PetTypeTB_Def_Info[2].Ui_Prefabe_Name;
		pet.PetName = s_ScriptCSVPool.PetNameDefTable[2].strPetName;
		pet.AtkUpToPlayer = 0f;
		pet.DefUpToPlayer = 30f;
		pet.HPUpToPlayer = 0f;
		pet.bnew = true;
		pet.Pet_Health = s_ScriptCSVPool.PetDef_Level_TB[iPetLevel].Hp;
		pet.BaseCritirate = s_ScriptCSVPool.PetDef_Level_TB[iPetLevel].m_AddCriti;
		pet.BasicAtk = s_ScriptCSVPool.PetDef_Level_TB[iPetLevel].Atk;
		pet.order_Id = PetStoreSlot.Count + 1;
		PetStoreSlot.Add(pet);
		int count = PetStoreSlot.Count;
		for (int i = 0; i < count; i++)
		{
			PetStoreSlot[i].order_Id = i;
		}
	}

	/// <summary>
	/// Unlike the starter pets, this appends to the existing list. The list is saved only for
	/// WARRIOR or FEMALE_ARCHER; other character types keep it in memory only.
	/// </summary>
	public void SetGiftPet()
	{
		if (PetStoreSlot == null)
		{
			PetStoreSlot = new List<Pet>();
		}
		CreateCrowWolf();
		if (g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			SavePetList();
		}
		else if (g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			SavePetList_OtherPlayers();
		}
	}

	/// <summary>
	/// Resets the list to a single level 1 bear from row 1 of the HP tables. Its HP bonus is an
	/// integer from 5 to 54, since Random.Range excludes the upper int bound.
	/// </summary>
	public void CreateBasicBear()
	{
		PetStoreSlot.Clear();
		Pet pet = new Pet();
		pet.Ui_Prefabe_Name = s_ScriptCSVPool.PetTypeTB_Hp_Info[1].Ui_Prefabe_Name;
		pet.PetName = s_ScriptCSVPool.PetNameHpTable[1].strPetName;
		int iPetLevel = 1;
		pet.Pet_Health = s_ScriptCSVPool.PetHp_Level_TB[iPetLevel].Hp;
		pet.BaseCritirate = s_ScriptCSVPool.PetHp_Level_TB[iPetLevel].m_AddCriti;
		pet.BasicAtk = s_ScriptCSVPool.PetHp_Level_TB[iPetLevel].Atk;
		pet.BasicDef = s_ScriptCSVPool.PetHp_Level_TB[iPetLevel].Def;
		pet.m_ePetType = ePetType.BEAR;
		pet.m_ePetProperty = ePetProperty.HP;
		pet.order_Id = 0;
		pet.m_ePetProperty = ePetProperty.HP;
		pet.AtkUpToPlayer = 0f;
		pet.DefUpToPlayer = 0f;
		pet.HPUpToPlayer = UnityEngine.Random.Range(5, 55);
		pet.order_Id = PetStoreSlot.Count;
		PetStoreSlot.Add(pet);
		int count = PetStoreSlot.Count;
		for (int i = 0; i < count; i++)
		{
			PetStoreSlot[i].order_Id = i;
		}
		if (g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			SavePetList();
		}
		else if (g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			SavePetList_OtherPlayers();
		}
	}

	/// <summary>
	/// Works like CreateBasicBear but uses row 5 of the HP tables and marks the pet as new; the pet
	/// type and property are left at their defaults.
	/// </summary>
	public void CreateBasicVelociraptor()
	{
		int iPetLevel = 1;
		PetStoreSlot.Clear();
		Pet pet = new Pet();
		pet.Ui_Prefabe_Name = s_ScriptCSVPool.PetTypeTB_Hp_Info[5].Ui_Prefabe_Name;
		pet.PetName = s_ScriptCSVPool.PetNameHpTable[5].strPetName;
		pet.AtkUpToPlayer = 0f;
		pet.DefUpToPlayer = 0f;
		pet.HPUpToPlayer = UnityEngine.Random.Range(5, 55);
		pet.bnew = true;
		pet.Pet_Health = s_ScriptCSVPool.PetHp_Level_TB[iPetLevel].Hp;
		pet.BaseCritirate = s_ScriptCSVPool.PetHp_Level_TB[iPetLevel].m_AddCriti;
		pet.BasicAtk = s_ScriptCSVPool.PetHp_Level_TB[iPetLevel].Atk;
		pet.BasicDef = s_ScriptCSVPool.PetHp_Level_TB[iPetLevel].Def;
		pet.order_Id = PetStoreSlot.Count;
		PetStoreSlot.Add(pet);
		int count = PetStoreSlot.Count;
		for (int i = 0; i < count; i++)
		{
			PetStoreSlot[i].order_Id = i;
		}
		if (g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			SavePetList();
		}
		else if (g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			SavePetList_OtherPlayers();
		}
	}

	/// <summary>
	/// Loads saved pets after first setup and creates a starter pet otherwise: a bear for the
	/// warrior, a velociraptor for any other character.
	/// </summary>
	public void UpdatePetSlot()
	{
		if (g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			if (g_bSetUpDone)
			{
				LoadPetList();
			}
			else
			{
				CreateBasicBear();
			}
		}
		else if (g_bSetupArcher)
		{
			LoadPetList_OtherPlayers();
		}
		else
		{
			CreateBasicVelociraptor();
		}
	}

	/// <summary>
	/// A first run detects the language with GetLanguage and saves it; later runs read the language
	/// key, which is shared by every character.
	/// </summary>
	private void SetLanguage()
	{
		if (g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			if (g_bSetUpDone)
			{
				g_eLangugage = (eLangugage)TPlayerPrefs.GetInt("language", 0);
				return;
			}
			g_eLangugage = GetLanguage();
			TPlayerPrefs.SetInt("language", (int)g_eLangugage);
		}
		else if (g_bSetupArcher)
		{
			g_eLangugage = (eLangugage)TPlayerPrefs.GetInt("language", 0);
		}
		else
		{
			g_eLangugage = GetLanguage();
			TPlayerPrefs.SetInt("language", (int)g_eLangugage);
		}
	}
}
