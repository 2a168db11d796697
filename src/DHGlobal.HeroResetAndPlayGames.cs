/*
 * Resets the current hero's saved progress and starting gear, and links the game to Google Play
 * Games for sign-in, cloud saves, leaderboards and achievements. ResetPlayInfo and
 * ResetPlayerSkillAndGears branch on whether the current hero is the warrior and on the
 * g_bSetUpDone and g_bSetupArcher flags. A hero already set up has its saved level and experience
 * reloaded, while a new one is written back to level 1 using row 1 of the CSV tables. Authenticate
 * activates the Play Games platform and, on a successful sign-in with no stored player name, calls
 * LoadAutoSave. Most save, leaderboard and achievement methods check Authenticated first.
 * Leaderboard loading reports completion through g_LoadingRankDone, and mbUnlockedAchievements
 * keeps each achievement from being reported twice in one pass.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class DHGlobal : SingltonBase<DHGlobal> {

	/// <summary>
	/// Fills g_CharactorInfo with the current hero's level, experience, HP, critical damage and MP,
	/// then recomputes abilities. Warrior keys have no suffix ("enterkey", "cur_chap_normal"); the
	/// other heroes' keys end in the hero index.
	/// </summary>
	public void ResetPlayInfo()
	{
		// The hero index is the key suffix throughout, e.g. index 1 reads and writes "p_lv_1".
		int nValue = (int)g_CurrentPlayerIndex;
		// A missing, zero or negative stored level is raised to 1, so the reload branches below
		// read a level of at least 1.
		if(ObscuredPrefs.GetInt("p_lv_"+nValue) <= 0){
			ObscuredPrefs.SetInt("p_lv_"+nValue, 1);
		}
		g_bAUTO_ATTACK_WORKING = false;
		isSetUpFinish = true;
		m_bChatOn = false;

		// Only the side effect is used here: on the first run this creates and stores the "uuid"
		// value.
		GetUniqueID();

		if(g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			if(g_bSetUpDone)
			{
				// A warrior who is already set up gets level and experience from the saved prefs
				// rather than defaults.
				ObscuredInt iUserLevel = (ObscuredInt)ObscuredPrefs.GetInt("p_lv_"+nValue);
				g_CharactorInfo.iLevel = iUserLevel;
				g_CharactorInfo.iEXP = (ObscuredInt)TPlayerPrefs.GetInt("p_"+nValue+"_exp", 0);
				
				// Caps the in-memory level, e.g. if MAX_PLAYER_LV were 50, a stored 57 becomes 50.
				if(g_CharactorInfo.iLevel > MAX_PLAYER_LV)
					g_CharactorInfo.iLevel = MAX_PLAYER_LV;
				DHMP.ResetMP();
				// HP and critical damage come from the WarriorInfoTable row whose index equals the
				// level.
				g_CharactorInfo.fHP = (ObscuredFloat)s_ScriptCSVPool.WarriorInfoTable[(int)iUserLevel].fHP;
				g_CharactorInfo.fCritical = (ObscuredFloat)s_ScriptCSVPool.WarriorInfoTable[(int)iUserLevel].fCritiDmg;				

				// Runs after level, HP and critical damage have been assigned above.
				DHCharacterInfo.UpdateAbility(g_CurrentPlayerIndex, true);			
			}
			else
			{
				// A new warrior starts at level 1 with 0 experience, and the level is written back
				// to the prefs.
				int inCurLevel = 1;
				g_CharactorInfo.iLevel = inCurLevel;
				g_CharactorInfo.iEXP = 0;
				ObscuredPrefs.SetInt("p_lv_"+nValue, inCurLevel);
				g_CharactorInfo.fHP = (ObscuredFloat)s_ScriptCSVPool.WarriorInfoTable[inCurLevel].fHP;
				DHMP.ResetMP();
				g_CharactorInfo.fCritical = (ObscuredFloat)s_ScriptCSVPool.WarriorInfoTable[inCurLevel].fCritiDmg;				
				// Clears the tutor_stage1 and tutor_Intro flags for a new warrior.
				TPlayerPrefs.SetBool("tutor_stage1", false);
				TPlayerPrefs.SetBool("tutor_Intro", false);

				// Both checks only raise a value, never lower it: 5 gems stay 5, and 1 gem becomes
				// 3. "enterkey" follows the same rule with DHStaminaTimer.MAX_COUNT_20.
				if( TPlayerPrefs.GetEncryptGem() < 3 )
					TPlayerPrefs.SetEncryptGem(3);
				if( TPlayerPrefs.GetInt("enterkey", 0) < DHStaminaTimer.MAX_COUNT_20 )
					TPlayerPrefs.SetInt("enterkey", DHStaminaTimer.MAX_COUNT_20);
				// Story progress restarts at chapter 1, stage 1, and the highest reached chapter
				// is reset to 1.
				TPlayerPrefs.SetInt("cur_chap_normal", 1);
				TPlayerPrefs.SetInt("cur_stag_normal", 1);
				TPlayerPrefs.SetInt("max_chap_normal", 1);

				DHCharacterInfo.UpdateAbility(g_CurrentPlayerIndex, true);			
			}
		}
		else if(g_bSetupArcher)
		{
			ObscuredInt iUserLevel = (ObscuredInt)ObscuredPrefs.GetInt("p_lv_"+nValue);
			g_CharactorInfo.iLevel = iUserLevel;
			g_CharactorInfo.iEXP = (ObscuredInt)TPlayerPrefs.GetInt("p_"+nValue+"_exp", 0);
			if(g_CharactorInfo.iLevel > MAX_PLAYER_LV)
				g_CharactorInfo.iLevel = MAX_PLAYER_LV;
			DHMP.ResetMP();
			g_CharactorInfo.fHP = (ObscuredFloat)s_ScriptCSVPool.Female_ArcherInfoTable[(int)iUserLevel].fHP;
			g_CharactorInfo.fCritical = (ObscuredFloat)s_ScriptCSVPool.Female_ArcherInfoTable[(int)iUserLevel].fCritiDmg;				
			
			// Non-warrior heroes get their abilities recomputed through DHTheOtherPlayersInfo
			// instead of DHCharacterInfo.
			DHTheOtherPlayersInfo.UpdateAbility(g_CurrentPlayerIndex, true);			
		}
		else
		{
			int inCurLevel = 1;
			g_CharactorInfo.iLevel = inCurLevel;
			g_CharactorInfo.iEXP = 0;
			ObscuredPrefs.SetInt("p_lv_"+nValue, inCurLevel);
			g_CharactorInfo.fHP = (ObscuredFloat)s_ScriptCSVPool.Female_ArcherInfoTable[inCurLevel].fHP;
			DHMP.ResetMP();
			g_CharactorInfo.fCritical = (ObscuredFloat)s_ScriptCSVPool.Female_ArcherInfoTable[inCurLevel].fCritiDmg;				

			// The stamina key has a per-hero suffix, e.g. "enterkey_1", and is only topped up to
			// MAX_COUNT_20, never lowered.
			if( TPlayerPrefs.GetInt("enterkey_"+(int)g_CurrentPlayerIndex, 0) < DHStaminaTimer.MAX_COUNT_20 )
				TPlayerPrefs.SetInt("enterkey_"+(int)g_CurrentPlayerIndex, DHStaminaTimer.MAX_COUNT_20);
			//////스토리 Default
			TPlayerPrefs.SetInt("cur_chap_normal_"+nValue, 1);
			TPlayerPrefs.SetInt("cur_stag_normal_"+nValue, 1);
			TPlayerPrefs.SetInt("max_chap_normal_"+nValue, 1);

			DHTheOtherPlayersInfo.UpdateAbility(g_CurrentPlayerIndex, true);			
		}
	}

	/// <summary>
	/// Any system language not tested below falls back to ENGLISH.
	/// </summary>
	private eLangugage GetLanguage()
	{
		if( Application.systemLanguage == SystemLanguage.Korean)
		{
			return eLangugage.HANGLE;
		}
		else if( Application.systemLanguage == SystemLanguage.Russian)
		{
			return eLangugage.RUSIAN;
		}
		else if( Application.systemLanguage == SystemLanguage.Chinese )
		{
			return eLangugage.CHINESE;
		}
		else if( Application.systemLanguage == SystemLanguage.Portuguese )
		{
			return eLangugage.PORTUGAL;
		}
		else if( Application.systemLanguage == SystemLanguage.Japanese )
		{
			return eLangugage.JAPAN;
		}
		else
		{
			return eLangugage.ENGLISH;
		}
	}
	
	/// <summary>
	/// For a hero not yet set up, zeroes skills and passives, sets level 1, and equips row 1 of the
	/// shield and weapon tables (warrior) or the bow table (other heroes). A hero already set up
	/// returns with nothing changed.
	/// </summary>
	public void ResetPlayerSkillAndGears()
	{
		int nValue = (int)g_CurrentPlayerIndex;
		if( g_CurrentPlayerIndex == PLAYER.WARRIOR )
		{
			if(g_bSetUpDone)
			{
				return;
			}
			else
			{
				// The value 1 serves as both the starting level and the item table row.
				int nNewIndex = 1;
				// The content name from row 1 is joined with a per-slot ending from
				// ItemNameEndPoint to build the stored CT names.
				string strName = s_ScriptCSVPool.ItemNameInfo[nNewIndex].strContentName;
				
				//Skill Clear
				ObscuredPrefs.SetInt("act_skill_1", 0); 
				ObscuredPrefs.SetInt("act_skill_2", 0); 
				ObscuredPrefs.SetInt("act_skill_3", 0); 
				ObscuredPrefs.SetInt("act_skill_4", 0); 
				ObscuredPrefs.SetInt("act_skill_5", 0); 
				ObscuredPrefs.SetInt("psv_atklv", 0);
				ObscuredPrefs.SetInt("psv_criti_ratio_lv", 0);
				ObscuredPrefs.SetInt("psv_criti_dmg_lv", 0);
				ObscuredPrefs.SetInt("psv_speed_lv", 0);
				ObscuredPrefs.SetInt("psv_hpup_lv", 0);
				ObscuredPrefs.SetInt("psv_armor_lv", 0);
				ObscuredPrefs.SetInt("psv_mp_lv", 0);
				
				// The language is detected again as part of the reset.
				g_eLangugage = GetLanguage();
				ObscuredPrefs.SetInt("p_lv_"+(int)g_CurrentPlayerIndex, nNewIndex);
				
				// Every warrior slot except shield and weapon is set to index 0.
				TPlayerPrefs.SetInt("W_HM_Index", 0);
				TPlayerPrefs.SetInt("W_SH_Index", 0);
				TPlayerPrefs.SetInt("W_PT_Index", 0);
				TPlayerPrefs.SetInt("W_NK_Index", 0);
				TPlayerPrefs.SetInt("W_RG_Index", 0);
				TPlayerPrefs.SetInt("W_FT_Index", 0);
				TPlayerPrefs.SetInt("W_SD_Index", nNewIndex);
				// Enum.Parse turns the row's grade text into an eItemClass value and throws if the
				// text is not one of its names.
				TPlayerPrefs.SetInt("W_SD_Grade", (int)Enum.Parse(typeof(eItemClass), s_ScriptCSVPool.ItemShield[nNewIndex].strGrade));
				TPlayerPrefs.SetFloat("W_SD_Atk_spd", s_ScriptCSVPool.ItemShield[nNewIndex].fAtk_Speed);
				TPlayerPrefs.SetFloat("W_SD_Atk", s_ScriptCSVPool.ItemShield[nNewIndex].fAtk);
				TPlayerPrefs.SetFloat("W_SD_Def", s_ScriptCSVPool.ItemShield[nNewIndex].fDef);
				TPlayerPrefs.SetFloat("W_SD_HPAdd", s_ScriptCSVPool.ItemShield[nNewIndex].fAddHP);
				TPlayerPrefs.SetFloat("W_SD_cri_ratio", s_ScriptCSVPool.ItemShield[nNewIndex].fCriti_Rate);
				TPlayerPrefs.SetFloat("W_SD_cri_dmg", s_ScriptCSVPool.ItemShield[nNewIndex].fCriti_Demage_Ratio);
				TPlayerPrefs.SetString("W_SD_ItemName", s_ScriptCSVPool.ItemShield[nNewIndex].strUIName);
				// E.g. a content name "X" plus the row 1 shield ending "Y" is stored as "XY".
				TPlayerPrefs.SetString("W_SD_CTName", strName+s_ScriptCSVPool.ItemNameEndPoint[1].shield);
				TPlayerPrefs.SetFloat("W_SD_GetBackHp", s_ScriptCSVPool.ItemShield[nNewIndex].fGetBackHP);
				TPlayerPrefs.SetInt("W_SD_ZONE", s_ScriptCSVPool.ItemShield[nNewIndex].iZone);
				TPlayerPrefs.SetFloat("W_SD_Mv_spd", s_ScriptCSVPool.ItemShield[nNewIndex].fMoveSpeed);
				TPlayerPrefs.SetInt("W_SD_Exp", s_ScriptCSVPool.ItemShield[nNewIndex].iNeedExp);
				TPlayerPrefs.SetInt("W_SD_Price", s_ScriptCSVPool.ItemShield[nNewIndex].iPrice);
				
				// These stats are not read from the table row; they start at 0.
				TPlayerPrefs.SetFloat("W_SD_GetBackMP", 0f);
				TPlayerPrefs.SetFloat("W_SD_Ice", 0f);
				TPlayerPrefs.SetFloat("W_SD_Poison", 0f);
				TPlayerPrefs.SetFloat("W_SD_Fire", 0f);
				
				// Enhancement level and W_SD_P start at 0, and the equip limit level comes from
				// the table row.
				TPlayerPrefs.SetInt("W_SD_StrongLV", 0);
				TPlayerPrefs.SetFloat("W_SD_P", 0f);
				TPlayerPrefs.SetInt("W_SD_LimitLv", s_ScriptCSVPool.ItemShield[nNewIndex].iEquip_LimitLv);
				
				// Weapon
				TPlayerPrefs.SetInt("W_WP_Index", nNewIndex);
				TPlayerPrefs.SetInt("W_WP_Grade", (int)Enum.Parse(typeof(eItemClass), s_ScriptCSVPool.ItemWP[nNewIndex].strGrade));
				TPlayerPrefs.SetFloat("W_WP_AtkSp", s_ScriptCSVPool.ItemWP[nNewIndex].fAtk_Speed);
				TPlayerPrefs.SetFloat("W_WP_Atk", s_ScriptCSVPool.ItemWP[nNewIndex].fAtk);
				TPlayerPrefs.SetFloat("W_WP_Def", s_ScriptCSVPool.ItemWP[nNewIndex].fDef);
				TPlayerPrefs.SetFloat("W_WP_HPAdd", s_ScriptCSVPool.ItemWP[nNewIndex].fAddHP);
				TPlayerPrefs.SetFloat("W_WP_cri_ratio", s_ScriptCSVPool.ItemWP[nNewIndex].fCriti_Rate);
				TPlayerPrefs.SetFloat("W_WP_cri_dmg", s_ScriptCSVPool.ItemWP[nNewIndex].fCriti_Demage_Ratio);
				TPlayerPrefs.SetString("W_WP_ItemName", s_ScriptCSVPool.ItemWP[nNewIndex].strUIName);
				TPlayerPrefs.SetString("W_WP_CTName", strName+s_ScriptCSVPool.ItemNameEndPoint[1].weapon);
				TPlayerPrefs.SetFloat("W_WP_GetBackHp", s_ScriptCSVPool.ItemWP[nNewIndex].fGetBackHP);
				TPlayerPrefs.SetInt("W_WP_ZONE", s_ScriptCSVPool.ItemWP[nNewIndex].iZone);
				TPlayerPrefs.SetInt("W_WP_Exp", s_ScriptCSVPool.ItemWP[nNewIndex].iNeedExp);
				TPlayerPrefs.SetFloat("W_WP_MVSpeed", s_ScriptCSVPool.ItemWP[nNewIndex].fMoveSpeed);
				TPlayerPrefs.SetInt("W_WP_Price", s_ScriptCSVPool.ItemWP[nNewIndex].iPrice);
				TPlayerPrefs.SetInt("W_WP_LimitLv", s_ScriptCSVPool.ItemWP[nNewIndex].iEquip_LimitLv);
				
				// The in-memory level and experience are reset as well, so they match the prefs
				// just written.
				g_CharactorInfo.iEXP = 0;
				g_CharactorInfo.iLevel = 1;
			}
		}
		else if( g_bSetupArcher )
		{
			return;
		}
		else
		{
			// Non-warrior branch: skill and passive levels are zeroed in both ObscuredPrefs and
			// TPlayerPrefs under per-hero keys.
			int nNewIndex = 1;
			string strName =  s_ScriptCSVPool.ItemNameInfo[nNewIndex].strContentName;
			//Skill Clear
			ObscuredPrefs.SetInt("act_skill1_"+nValue, 0); 
			ObscuredPrefs.SetInt("act_skill2_"+nValue, 0); 
			ObscuredPrefs.SetInt("act_skill3_"+nValue, 0); 
			ObscuredPrefs.SetInt("act_skill4_"+nValue, 0); 
			ObscuredPrefs.SetInt("act_skill5_"+nValue, 0); 
			TPlayerPrefs.SetInt("act_skill1_"+nValue, 0); 
			TPlayerPrefs.SetInt("act_skill2_"+nValue, 0); 
			TPlayerPrefs.SetInt("act_skill3_"+nValue, 0); 
			TPlayerPrefs.SetInt("act_skill4_"+nValue, 0); 
			TPlayerPrefs.SetInt("act_skill5_"+nValue, 0); 
			// These passive key names differ from the warrior's (e.g. "psv_cri_ratio_lv_" here vs
			// "psv_criti_ratio_lv" above), so the two sets never overlap.
			ObscuredPrefs.SetInt("psv_atklv_"+nValue, 0);
			ObscuredPrefs.SetInt("psv_cri_ratio_lv_"+nValue, 0);
			ObscuredPrefs.SetInt("psv_cri_dmg_lv_"+nValue, 0);
			ObscuredPrefs.SetInt("psv_spd_lv_"+nValue, 0);
			ObscuredPrefs.SetInt("psv_hpup_lv_"+nValue, 0);
			ObscuredPrefs.SetInt("psv_armor_lv_"+nValue, 0);
			ObscuredPrefs.SetInt("psv_mp_lv_"+nValue, 0);
			
			TPlayerPrefs.SetInt("psv_atklv_"+nValue, 0);
			TPlayerPrefs.SetInt("psv_cri_ratio_lv_"+nValue, 0);
			TPlayerPrefs.SetInt("psv_cri_dmg_lv_"+nValue, 0);
			TPlayerPrefs.SetInt("psv_spd_lv_"+nValue, 0);
			TPlayerPrefs.SetInt("psv_hpup_lv_"+nValue, 0);
			TPlayerPrefs.SetInt("psv_armor_lv_"+nValue, 0);
			TPlayerPrefs.SetInt("psv_mp_lv_"+nValue, 0);
			
			g_eLangugage = GetLanguage();
			ObscuredPrefs.SetInt("p_lv_"+(int)g_CurrentPlayerIndex, nNewIndex);
			
			// All slots are zeroed first, then the bow slot is set to row 1, so the bow is the
			// only equipped item.
			TPlayerPrefs.SetInt("hm_index_"+nValue, 0);
			TPlayerPrefs.SetInt("sh_index_"+nValue, 0);
			TPlayerPrefs.SetInt("pt_index_"+nValue, 0);
			TPlayerPrefs.SetInt("nk_index_"+nValue, 0);
			TPlayerPrefs.SetInt("wp_index_"+nValue, 0);
			TPlayerPrefs.SetInt("rg_index_"+nValue, 0);
			TPlayerPrefs.SetInt("ft_index_"+nValue, 0);
			TPlayerPrefs.SetInt("bow_index_"+nValue, 0);
			TPlayerPrefs.SetInt("bow_index_"+nValue, nNewIndex);
			TPlayerPrefs.SetInt("bow_grade_"+nValue, (int)Enum.Parse(typeof(eItemClass), s_ScriptCSVPool.ItemBowInfo[nNewIndex].strGrade));
			TPlayerPrefs.SetFloat("bow_atksp_"+nValue, s_ScriptCSVPool.ItemBowInfo[nNewIndex].fAtk_Speed);
			TPlayerPrefs.SetFloat("bow_atk_"+nValue, s_ScriptCSVPool.ItemBowInfo[nNewIndex].fAtk);
			TPlayerPrefs.SetFloat("bow_def_"+nValue, s_ScriptCSVPool.ItemBowInfo[nNewIndex].fDef);
			TPlayerPrefs.SetFloat("bow_hpadd_"+nValue, s_ScriptCSVPool.ItemBowInfo[nNewIndex].fAddHP);
			TPlayerPrefs.SetFloat("bow_cri_ratio_"+nValue, s_ScriptCSVPool.ItemBowInfo[nNewIndex].fCriti_Rate);
			TPlayerPrefs.SetFloat("bow_cri_dmg_"+nValue, s_ScriptCSVPool.ItemBowInfo[nNewIndex].fCriti_Demage_Ratio);
			TPlayerPrefs.SetString("bow_itemname_"+nValue, s_ScriptCSVPool.ItemBowInfo[nNewIndex].strUIName);
			TPlayerPrefs.SetString("bow_ctname_"+nValue, strName+s_ScriptCSVPool.ItemNameEndPoint[1].shield);
			TPlayerPrefs.SetFloat("bow_getbackhp_"+nValue, s_ScriptCSVPool.ItemBowInfo[nNewIndex].fGetBackHP);
			TPlayerPrefs.SetInt("bow_zone_"+nValue, s_ScriptCSVPool.ItemBowInfo[nNewIndex].iZone);
			TPlayerPrefs.SetFloat("bow_mv_spd_"+nValue, s_ScriptCSVPool.ItemBowInfo[nNewIndex].fMoveSpeed);
			TPlayerPrefs.SetInt("bow_exp_"+nValue, s_ScriptCSVPool.ItemBowInfo[nNewIndex].iNeedExp);
			TPlayerPrefs.SetInt("bow_price_"+nValue, s_ScriptCSVPool.ItemBowInfo[nNewIndex].iPrice);
			TPlayerPrefs.SetInt("bow_stronglv_"+nValue, 0);
			TPlayerPrefs.SetFloat("bow_p_"+nValue, 0f);
			TPlayerPrefs.SetInt("bow_limitlv_"+nValue, s_ScriptCSVPool.ItemBowInfo[nNewIndex].iEquip_LimitLv);
			
			g_CharactorInfo.iEXP = 0;
			g_CharactorInfo.iLevel = 1;
		}
	}
	
	/// <summary>
	/// Casts the enum value to an int and uses it directly as the SwordTable row index.
	/// </summary>
	public int GetWeaponePower(eWeapon InWeaponeLevel)
	{
		return s_ScriptCSVPool.SwordTable[(int)InWeaponeLevel].AttackAbility;
	}

    /// <summary>
    /// The first call creates an id with NativeId and stores it under "uuid"; later calls return
    /// the stored value, so the id stays stable across sessions.
    /// </summary>
    public static string GetUniqueID()
    {
        string key = "uuid"; // uuid
        string uuid;
        if (TPlayerPrefs.HasKey(key))
        {
            uuid = TPlayerPrefs.GetString(key, string.Empty);
        }
        else
        {
            uuid = NativeId();
            TPlayerPrefs.SetString(key, uuid);
            TPlayerPrefs.SetString(key, uuid);
        }
        return uuid;
    }

    // Properties
    public bool Authenticating  { get { return mAuthenticating; } }
    /// <summary>
    /// Reads the active platform's local user on every access instead of caching the state.
    /// </summary>
    public bool Authenticated   { get { return Social.Active.localUser.authenticated; } }

	
	/// <summary>
	/// The cast requires Authenticate to have already made PlayGamesPlatform the active platform.
	/// </summary>
	public void SignOut() {
		((PlayGamesPlatform)Social.Active).SignOut ();
	}

    /// <summary>
    /// Starts an asynchronous Play Games sign-in; the result arrives in the callback, after this
    /// method has returned.
    /// </summary>
    public void Authenticate()
    {
        // Check if already authenticated or authenticating...
        if (Authenticated || mAuthenticating)
        {
            Debug.LogWarning("Ignoring repeated call to Authenticate().");
            return;
        }

		// Saved games are enabled so that PlayGamesPlatform.Instance.SavedGame can be used by
		// LoadAutoSave and CommitToCloud.
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
												.EnableSavedGames()
											    .Build();
		
		// The configured instance has to exist before Activate makes it Social.Active.
		PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.Activate ();
		
		// Set before the asynchronous call so that calls made while sign-in is pending are ignored
		// by the check above.
		mAuthenticating = true;

        Social.localUser.Authenticate((bool success) =>
        {
            // Cleared inside the callback whether sign-in succeeded or failed, so a later
            // Authenticate call can retry.
            mAuthenticating = false;
            if (success)
            {
                 Debug.Log("Authentication successful");
                Social.LoadAchievements((IAchievement[] achievements) =>
                {
                    if (achievements.Length == 0)
                        Debug.Log("Error: no achievements found");
                    else
                        Debug.Log("Got " + achievements.Length + " achievements");
                });

                Social.LoadAchievements((IAchievement[] achievements) =>
                {
                    if (achievements.Length == 0)
                        Debug.Log("Error: no achievements found");
                    else
                        Debug.Log("Got " + achievements.Length + " achievements");
                });

				// The warrior's name is stored under "PlayerName" and other heroes' under
				// "curPlayername_<index>". An empty name triggers a cloud load.
				string strValue = null;
				if(  g_CurrentPlayerIndex == PLAYER.WARRIOR ){
					strValue = TPlayerPrefs.GetString("PlayerName", string.Empty);
				} else {
					strValue = TPlayerPrefs.GetString("curPlayername_"+(int)g_CurrentPlayerIndex, string.Empty);
				}
				
				if( string.IsNullOrEmpty(strValue) )
					LoadAutoSave();
				
				// Records that a login has succeeded.
				TPlayerPrefs.SetInt("UseLogin", 1);
                string logMessage  = "Username: " + Social.localUser.userName +
                                     "\nUser ID: " + Social.localUser.id +
                                     "\nIsUnderage: " + Social.localUser.underage;

                // Stores the platform's user name and id in the prefs.
                TPlayerPrefs.SetString("MyName", Social.localUser.userName);
                TPlayerPrefs.SetString("Myid", Social.localUser.id);
				
				// g_MyUIPhoto ends up holding the profile image, or null when the profile has
				// none.
				if(((IUserProfile)Social.localUser).image != null)
				{
                    g_MyUIPhoto = new Texture2D(((IUserProfile)Social.localUser).image.width, ((IUserProfile)Social.localUser).image.height, TextureFormat.RGB24, false);
					g_MyUIPhoto = ((IUserProfile)Social.localUser).image;
				}
				else
				{
                    g_MyUIPhoto = new Texture2D(128, 128, TextureFormat.RGB24, false);
					g_MyUIPhoto = null;
				}

				Debug.Log (logMessage);
            }
            else
            {
                mAuthenticating = false;
                Debug.LogWarning("Failed to sign in with Google Play Games.");
            }
        });
        // Records when sign-in was started; the callback above may run after this line.
        mStartTime = DateTime.Now;
    }

	public void PostBestOfBestToLeaderboard(int score)
	{
	}

    /// <summary>
    /// Sign-in is asynchronous, so the second check passes only if sign-in had already finished.
    /// Otherwise nothing is shown and the player has to call again.
    /// </summary>
    public void ShowLeaderboardUI()
    {
		Debug.Log ("Authenticated:" + Authenticated);
		if( !Authenticated )
			Authenticate ();
        if (Authenticated)
        {
			// Scores are reported before the board opens.
			PostToLeaderboard ();
			Social.ShowLeaderboardUI ();
		}
    }

    /// <summary>
    /// Loads the cloud autosave (mAutoSaveName) of the signed-in Play Games player and merges it over
    /// the local prefs (ReadValuesFromBytesByDeserialize). Signed out, or with no save there, the blob
    /// is empty and ReadValuesFromBytesByDeserialize posts DATA_LOAD_FAIL.
    /// </summary>
    public void LoadAutoSave()
    {
        if (!Authenticated)
        {
            TPlayerPrefs.ReadValuesFromBytesByDeserialize(null);
            return;
        }
        ISavedGameClient savedGame = PlayGamesPlatform.Instance.SavedGame;
        // ReadCacheOrNetwork allows a cached copy, and when versions conflict the one with the
        // longest playtime is kept.
        savedGame.OpenWithAutomaticConflictResolution(mAutoSaveName, DataSource.ReadCacheOrNetwork,
            ConflictResolutionStrategy.UseLongestPlaytime, (SavedGameRequestStatus status, ISavedGameMetadata game) => {
                if (status != SavedGameRequestStatus.Success)
                {
                    TPlayerPrefs.ReadValuesFromBytesByDeserialize(null);
                    return;
                }
                // A failed read also passes null, so each path through LoadAutoSave ends in
                // exactly one ReadValuesFromBytesByDeserialize call.
                savedGame.ReadBinaryData(game, (SavedGameRequestStatus readStatus, byte[] data) => {
                    TPlayerPrefs.ReadValuesFromBytesByDeserialize(readStatus == SavedGameRequestStatus.Success ? data : null);
                });
            });
    }

    /// <summary>
    /// Writes the prefs (WriteValuesToBytesBySerialize) to the signed-in player's cloud save named
    /// mAutoSaveName. Signed out, the local save the callers make stays the only copy.
    /// </summary>
    public void AutoSaveData()
    {
        if (!Authenticated)
        {
            Debug.Log("Not signed in: no cloud copy of " + mAutoSaveName);
            return;
        }
        CommitToCloud(mAutoSaveName);
    }

    /// <summary>
    /// Opens or creates the named cloud save, then commits the serialized prefs with a timestamped
    /// description. If the open fails the save is dropped silently, and the commit result is only
    /// logged.
    /// </summary>
    void CommitToCloud(string saveName)
    {
        ISavedGameClient savedGame = PlayGamesPlatform.Instance.SavedGame;
        savedGame.OpenWithAutomaticConflictResolution(saveName, DataSource.ReadCacheOrNetwork,
            ConflictResolutionStrategy.UseLongestPlaytime, (SavedGameRequestStatus status, ISavedGameMetadata game) => {
                if (status != SavedGameRequestStatus.Success)
                    return;
                SavedGameMetadataUpdate update = new SavedGameMetadataUpdate.Builder()
                    .WithUpdatedDescription("Saved at " + DateTime.Now).Build();
                // The prefs are serialized inside the callback, so the upload holds their state
                // when the save opens, not when CommitToCloud was called.
                savedGame.CommitUpdate(game, update, TPlayerPrefs.WriteValuesToBytesBySerialize(),
                    (SavedGameRequestStatus commitStatus, ISavedGameMetadata saved) => {
                        Debug.Log("Cloud save " + saveName + ": " + commitStatus);
                    });
            });
    }

    /// <summary>
    /// The saved-games list: a signed-in player picks a slot there and the prefs are saved to it. The
    /// call starts sign-in for a player who is not signed in, and nothing is shown then.
    /// </summary>
    public void OnShowSaved_DatadList()
    {
        if (!Authenticated)
        {
            Authenticate();
            return;
        }
        // Arguments: the UI title, at most 4 saves listed, creating a new save allowed, deleting
        // allowed.
        PlayGamesPlatform.Instance.SavedGame.ShowSelectSavedGameUI("Save game", 4, true, true,
            (SelectUIStatus status, ISavedGameMetadata game) => {
                // Only a selection leads to a commit; any other status does nothing.
                if (status == SelectUIStatus.SavedGameSelected)
                    CommitToCloud(game.Filename);
            });
    }

    /// <summary>
    /// DHGPGUIGrid's all-time, today and week tabs: the top 100 of the attack leaderboard (the one
    /// PostToLeaderboard posts to) for that time span, loaded through the active Social platform into
    /// the keys the grid reads (RankMax, Rank_i, RankName_i, RankScore_i, ThisIndexIsMe_i, MyRank,
    /// MyScore) and g_UIPhoto. A player who is not signed in gets no scores: the list is empty.
    /// </summary>
    public void OnShowLoadScore()
    {
        LoadScores(TimeScope.AllTime);
    }

    public void OnShowLoadScoreDTOAY()
    {
        LoadScores(TimeScope.Today);
    }

    public void OnShowLoadScoreWEEK()
    {
        LoadScores(TimeScope.Week);
    }

    /// <summary>
    /// Clears g_LoadingRankDone at the start and sets it true on both the failure path and after
    /// profiles load, so the flag says when the Rank keys are final.
    /// </summary>
    void LoadScores(TimeScope timeScope)
    {
        g_LoadingRankDone = false;
        ILeaderboard board = Social.CreateLeaderboard();
        // Reads the same board id that PostToLeaderboard reports the attack score to.
        board.id = "LEADERBOARD_ID_1";
        board.timeScope = timeScope;
        // Requests ranks 1 through 100.
        board.range = new UnityEngine.SocialPlatforms.Range(1, 100);
        board.LoadScores((bool success) => {
            if (!success)
            {
                Debug.LogWarning("Leaderboard scores not loaded, auth = " + Authenticated);
                // On failure only RankMax is reset to 0; earlier Rank_i entries stay stored but
                // fall outside the count.
                TPlayerPrefs.SetInt("RankMax", 0);
                g_LoadingRankDone = true;
                return;
            }
            IScore[] scores = board.scores;
            // userIDs[i] lines up with Rank_i, so profiles returned by LoadUsers can be placed by
            // finding their id's position.
            string[] userIDs = new string[scores.Length];
            TPlayerPrefs.SetInt("RankMax", scores.Length);
            for (int i = 0; i < scores.Length; i++)
            {
                userIDs[i] = scores[i].userID;
                TPlayerPrefs.SetInt("Rank_" + i, scores[i].rank);
                TPlayerPrefs.SetLong("RankScore_" + i, scores[i].value);
                // Marks the row whose user id matches the signed-in player.
                TPlayerPrefs.SetBool("ThisIndexIsMe_" + i, scores[i].userID == Social.localUser.id);
            }
            // MyRank and MyScore keep their previous values when the board returns no score for
            // the local user.
            if (board.localUserScore != null)
            {
                TPlayerPrefs.SetInt("MyRank", board.localUserScore.rank);
                TPlayerPrefs.SetLong("MyScore", board.localUserScore.value);
            }
            Social.LoadUsers(userIDs, (IUserProfile[] users) => {
                // Sized to the requested range (100), so slots beyond the number of returned
                // scores stay null.
                g_UIPhoto = new Texture2D[board.range.count];
                foreach (IUserProfile user in users)
                {
                    // Profiles are placed by id, not by the order they arrive, e.g. a user found
                    // at position 3 writes RankName_3 and g_UIPhoto[3].
                    int index = Array.IndexOf(userIDs, user.id);
                    if (index < 0) continue;
                    TPlayerPrefs.SetString("RankName_" + index, user.userName);
                    g_UIPhoto[index] = user.image;
                }
                g_LoadingRankDone = true;
            });
        });
    }

    /// <summary>
    /// Reports four scores. The attack score goes out only when the current total is at least the
    /// stored W_TotalAtk, and the cast to long drops any fraction (1234.9 becomes 1234).
    /// </summary>
    public void PostToLeaderboard()
    {
        float fTotalAtk = DHCharacterInfo.fAtk;

        if(Authenticated && fTotalAtk >= TPlayerPrefs.GetFloat("W_TotalAtk", 0f))
           Social.ReportScore((long)fTotalAtk , "LEADERBOARD_ID_1", (bool success) => {

            });
       else
           Debug.LogWarning("Not reporting score, auth = " + Authenticated + " " + fTotalAtk + " <= " + TPlayerPrefs.GetFloat("W_TotalAtk", 0f));

		// The other three scores are reported whenever the player is signed in, with no
		// comparison.
		if(Authenticated)
			Social.ReportScore(TPlayerPrefs.GetInt("ExplpreModeClear", 0) , "LEADERBOARD_ID_2", (bool success) => {

            });
        if(Authenticated)
            Social.ReportScore(TPlayerPrefs.GetInt("BossRaidClear", 0) , "LEADERBOARD_ID_3", (bool success) => {
                if(success) {
                    // bBossRaidClear is cleared only after a successful report, so a failed report
                    // leaves it set.
                    TPlayerPrefs.SetBool("bBossRaidClear", false);
                }

            });
        if(Authenticated)
            Social.ReportScore(TPlayerPrefs.GetInt("m_iJoinTimeAttackCount", 0) , "LEADERBOARD_ID_4", (bool success) => {
                if(success) {
                }
            });
    }
	
	/// <summary>
	/// Logs whether a score submission succeeded.
	/// </summary>
	static private void HighScoreCheck(bool result) {
		if (result) {
			Debug.Log("score submission successful");
		} else{
			Debug.Log("score submission failed");
		}
	}


    /// <summary>
    /// ReadPixels copies the full screen rectangle from the active render target into the texture,
    /// and Apply commits the change.
    /// </summary>
    public void CaptureScreenshot()
    {
        mScreenImage = new Texture2D(Screen.width, Screen.height);
        mScreenImage.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        mScreenImage.Apply();
        Debug.Log("Captured screen: " + mScreenImage);
    }
	
	public void UpdateAchievements()
	{
        // Checks only run while signed in, since UnlockAchievement would skip every report
        // otherwise.
        if (Authenticated)
        {
			ProgressiveAchivement ();
		}
	}
	
	/// <summary>
	/// Clears the five flags, so every achievement whose threshold is met is reported again in this
	/// pass. Counter to achievement: 0→A (40), 3→D (40), 1→B (45), 2→C (90), 4→E (90); e.g.
	/// iachive_1 at 45 reports B.
	/// </summary>
	void ProgressiveAchivement()
	{
		mbUnlockedAchievements["ACHIEVEMENT_ID_A"] = false;
		mbUnlockedAchievements["ACHIEVEMENT_ID_B"] = false;
		mbUnlockedAchievements["ACHIEVEMENT_ID_C"] = false;
		mbUnlockedAchievements["ACHIEVEMENT_ID_D"] = false;
		mbUnlockedAchievements["ACHIEVEMENT_ID_E"] = false;

		int nValue = (int)g_CurrentPlayerIndex;
		if( TPlayerPrefs.GetInt("p_"+nValue+"_iachive_0", 0) >= 40 ){
            UnlockAchievement("ACHIEVEMENT_ID_A");
		}
		if( TPlayerPrefs.GetInt("p_"+nValue+"_iachive_3", 0) >= 40 ){
			UnlockAchievement("ACHIEVEMENT_ID_D");
		}
        if( TPlayerPrefs.GetInt("p_"+nValue+"_iachive_1", 0) >= 45 ){
			UnlockAchievement("ACHIEVEMENT_ID_B");
		}
		if( TPlayerPrefs.GetInt("p_"+nValue+"_iachive_2", 0) >= 90 ){
			UnlockAchievement("ACHIEVEMENT_ID_C");
		}
        Debug.Log("T타임 어택 오픈 ):" + TPlayerPrefs.GetInt("p_" + nValue + "_iachive_4", 0));
		if( TPlayerPrefs.GetInt("p_"+nValue+"_iachive_4", 0) >= 90 ){
			UnlockAchievement("ACHIEVEMENT_ID_E");
		}
	}
	
	/// <summary>
	/// Sends every pending increment keyed by achievement id; entries are left in
	/// miPendingIncrements after sending.
	/// </summary>
	public void FlushAchievements()
	{
        if(Authenticated)
        {
			foreach (string ach in miPendingIncrements.Keys)
            {
				Debug.Log("ach:"+ach+"miPendingIncrements[ach]:"+miPendingIncrements[ach]);
				// IncrementAchievement belongs to PlayGamesPlatform, not the generic social
				// interface, so the cast is needed.
				PlayGamesPlatform platform = (PlayGamesPlatform) Social.Active;
				platform.IncrementAchievement(ach, miPendingIncrements[ach], (bool success) => {
                    
                });
            }
        }
	}

	/// <summary>
	/// Reports an achievement at 100% progress. An id already flagged true is skipped; an unknown
	/// id fails TryGetValue and is reported.
	/// </summary>
	public void UnlockAchievement(string achId)
	{
		Debug.Log ("무엇이 문제 인가: mbUnlockedAchievements.ContainsKey("+achId+"):" + mbUnlockedAchievements.ContainsKey(achId));
		Debug.Log ("Authenticated:" + Authenticated);
		bool bUnlocked;
        if (Authenticated && !(mbUnlockedAchievements.TryGetValue(achId, out bUnlocked) && bUnlocked))
        {
                Social.ReportProgress(achId, 100.0f, (bool success) => {
                
            });
			// The flag is set right away, without waiting for the report's result.
			mbUnlockedAchievements[achId] = true;
			Debug.Log ("achId:" + achId);
        }

	}

    /// <summary>
    /// Logs each loaded achievement.
    /// </summary>
    void HandleAchievementLoad(IAchievement[] achivements)
    {
        Debug.Log("*** HandleAchievementLoaded");

        foreach (IAchievement achivement in achivements)
        {
            Debug.Log("* Achievement=" + achivement.ToString());
        }
    }

    /// <summary>
    /// Logs each loaded achievement description.
    /// </summary>
    void HandleAchievementDescriptionLoaded(IAchievementDescription[] achievementDescriptions)
    {
        Debug.Log("*** HandleAchieveDescriptionLoaded");

        foreach (IAchievementDescription achievement in achievementDescriptions)
        {
            Debug.Log("** acheivement =" + achievement.ToString());
        }
    }
    /// <summary>
    /// Passes the progress straight to the platform, with no sign-in check.
    /// </summary>
    public void ReportProgress(string achid,double progress)
    {
        Social.ReportProgress(achid, progress, (bool success) => {
        });
    }
	/// <summary>
	/// Same sign-in pattern as ShowLeaderboardUI; achievements are refreshed before the UI opens.
	/// </summary>
	public void ShowAchievementsUI()
	{
		if( !Authenticated )
			Authenticate ();
		if (Authenticated) {
			UpdateAchievements ();
			Social.ShowAchievementsUI ();
		} 
	}
}
