/*
 * Runs the in-match HUD of a one-on-one PVP battle: it shows both fighters' portraits and health
 * bars, plays a READY/START intro, counts down a 90-second match and decides the winner. Damage
 * arrives through the base-class overrides OnEventPvPHPUI and OnEventHPUI, which funnel into
 * UpDatePlayerHP; a death, the timer running out or a VICTORY_STAGE button event all end in
 * OnGameResult, which stores per-character win/loss counts and a total score in prefs. Button and
 * notification events start skill cooldown, mana, monster-gauge and message coroutines by name, so
 * later StopCoroutine calls can find them. bPlayerDie and m_bResultLock are shared across the
 * timer, the HP updates and the result code, and keep a match from being scored more than once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;

public class PVPUIManager : BWUIManagerBase
{
    public GameObject             m_PetAnchor                       = null; 
    
    public GameObject m_objBottomMenu                      = null;
    public GameObject m_UILabelBoard                       = null;
    public UILabel    m_uiItemMount                        = null;

    public UILabel    m_uiGameDelayTime                    = null;
    public GameObject m_ResultBoard                        = null; // 결과창 보드
    //-- mission
    public GameObject m_UIMission                          = null; // mission.UI
    public UILabel    m_MissionContent                     = null; // You Win label
    public Vector3[]  m_PlayerPosion;
    /// <summary>
    /// Set when either fighter's HP reaches zero or a loss is reported; it ends the IEGameTime loop
    /// and blocks further HP bar updates.
    /// </summary>
    bool              bPlayerDie                           = false;
    public GameObject m_PauseBtn                           = null;
	public GameObject tempObject;
    public Transform  m_PointEffect                        = null; //boss battle
    public GameObject m_PopUpCritical                      = null;
    public GameObject  m_ItemInfos                         = null;
    public UISprite   m_uiSprite                           = null;
    public UILabel    m_RewardOfGem                        = null;
    public UISprite   m_ItemLvOfColor                      = null; // green blue Gold
    public UISprite   m_item                               = null; // item sprite

    public UILabel    m_uiGameTime;
    public UILabel    m_uiReadyStart;
    public UISprite   m_sprPlayerFace                      = null; // Player Faceimage
    public UISprite   m_sprPlayerrLevelOfBG                = null; // Player 
    public UILabel    m_uiPlayerName                       = null; // Player 
    public UILabel    m_uiPlayerLv                         = null; // Player 

    public UISlider   m_BattlePlayerHP                     = null; // PVP Hp  slider
    public UISlider   m_BattlePlayerMP                     = null; // PVP Mp  slider
    public UILabel    m_BattlePlayerLV                     = null; // PVP player lv
    public UILabel    m_BattlePLayerName                   = null; // PVP player Name
    public UISprite   m_sprBattlePFace                     = null; // PVPplayer Faceimage
    public UISprite   m_sprtBattlePrLevelOfBG              = null; // PVP player classColor

    public UILabel    m_uiReadyGo                          = null;
    public UISprite   m_sprReadyGo                         = null;

    public UISlider   m_sPVPHealthSlider                   = null;
    public UISlider   m_sPVPManaSlider                     = null;

    public UISlider   m_MonsterSlider                      = null;
    /// <summary>
    /// Set by the first OnGameResult call so that later calls in the same match (timer end, a
    /// second death, a victory event) return without scoring again.
    /// </summary>
    private bool      m_bResultLock                        = false;
    /// <summary>
    /// True while the OnUnlimitModeWorking pulse is running; clearing it ends that coroutine's
    /// loop, and it also keeps a second pulse from starting.
    /// </summary>
    private bool      m_bStopUnlimitNotic                  = false;
    public  Transform m_BackGroundTrans                    = null;
    public  Transform target                               = null;
    /// <summary>
    /// Camera that renders the player's layer, found lazily in LateUpdate; OnGameResult's loss
    /// branch turns on its GrayscaleEffect, so it must have been found before a loss is reported.
    /// </summary>
    private Camera    mGameCam                             = null;
    private Vector3   mPos;
    private bool      m_bMonsterGaugeWorking               = false;
    /// <summary>
    /// Health of the currently selected stored pet, read in OnStart whenever at least one pet is
    /// stored.
    /// </summary>
    public  float     staticPetHP                          = 0;


    /// <summary>
    /// Setting the mode here, before OnStart runs, is what makes OnStart take its PVP branch unless
    /// something changes the mode in between.
    /// </summary>
    private void Awake()
    {

        SingltonBase<DHGlobal>.Instance.g_eGameMode        = eGameMode.PVP_BATTLE;
        
    }
    //--------------------------------------------------------------
    protected override void OnExitDestroy()
    {
        // Unregisters the same four notification names OnStart registers, so the center holds no
        // callbacks into this destroyed manager.
        DHNotificationCenter.instance.RemoveObserver(this, "OnMessageToUIManager");
        DHNotificationCenter.instance.RemoveObserver(this, "OnPlayerHPUI");
        DHNotificationCenter.instance.RemoveObserver(this, "OnPetHPUI");
        DHNotificationCenter.instance.RemoveObserver(this, "OnCritical");
        m_dhInGameLoadText         = null;

        m_UIMission                = null;
        m_MissionContent           = null; // you win
        tempObject                 = null;
        m_PointEffect              = null;
        m_ItemInfos                = null;
        m_sprAttBase               = null;
        m_uiSprite                 = null;

        m_MonsterSlider            = null;

        m_BackGroundTrans          = null;
        target                     = null;
        mGameCam                   = null;

        m_UILabelBoard             = null;

        m_uiItemMount              = null;
        m_uiGameDelayTime          = null;

        m_ResultBoard              = null; // 결과창 보드
        m_PauseBtn                 = null;
        m_PopUpCritical            = null;

        m_ItemLvOfColor            = null; // green blue Gold
        m_item                     = null; // item sprite 
        m_RewardOfGem              = null;
    }
    protected override void OnStart()
    {
        // The load-text component must be on the same GameObject as this manager.
        m_dhInGameLoadText         = GetComponent<DHInGameLoadText>();

        OnAutoModeUsed();
        if (m_uiGameDelayTime != null)
        {
            m_uiGameDelayTime.gameObject.SetActive(false);
        }
        // Clears game-over and skill-active flags so a reloaded scene starts with skills usable
        // and no result pending.
        bUIGameOver                = false;
        m_bActive_MoveUp_          = false;
        m_bActive_Stun             = false;
        m_bActive_whirwind         = false;
        m_bActive_bTremor          = false;
        // The pause button stays hidden for the whole PVP match; OnBossBattleReady also hides it.
        m_PauseBtn.SetActive(false);
        if (m_PopUpCritical != null)
        {
            m_PopUpCritical.SetActive(false);
        }
        //sprite
        m_sprAttBase               = m_Attack_Basic.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
        ButtonUnLockGameover(true);
        //-- state button sprite
        m_sprAttTremor             = m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
        m_sprAttWhile              = m_Attack_Whilwing.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
        m_sprAttShield             = m_Attack_shield.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
        m_sprPowerMoveUp           = m_PowerMoveUp_BTN.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
        m_sprCountAttack           = m_CountAttack.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
        m_sprFuriousAttack         = m_FuriousAttack.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
        OnSkillOpenCheck(true);
        SetButtonName();
        m_bMonsterGaugeWorking     = false;
        m_PauseMenu.gameObject.SetActive(false);
        SetMP();
        UpdatePlayerLevel();
        OnPlayerHPReset();
        OnPlayerMPReset();

        OnBattlePlayerHPReset();
        OnBattlePlayerMPReset();
        // Only when at least one pet is stored; indexing with g_PetCurentIndex assumes that index
        // is inside the list.
        if (SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count > 0)
        {

            staticPetHP = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health;

            UpdatePetHP();
            UpdateExpPlayerAndPet();

        }
        // Registered by name; OnExitDestroy removes these same four names.
        DHNotificationCenter.instance.AddObserver(this, OnMessageToUIManager, "OnMessageToUIManager");
        DHNotificationCenter.instance.AddObserver(this, OnCritical,           "OnCritical");
        DHNotificationCenter.instance.AddObserver(this, OnPetHPUI,            "OnPetHPUI");
        DHNotificationCenter.instance.AddObserver(this, OnPlayerHPUI,         "OnPlayerHPUI");

        DefaultData();
        bPlayerDie                 = false;
        m_bResultLock              = false;
        m_UIMission.SetActive(false);
        Noti_MessageToPlayer.SetActive(false);
        // DF_BATTLE_FIELD shows the bottom menu; PVP hides it, resets the opponent's current HP to
        // its maximum, fills both portraits and starts the READY/START intro, which in turn starts
        // the match timer.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.DF_BATTLE_FIELD)
        {
            m_objBottomMenu.SetActive(true);
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
        {
            m_objBottomMenu.SetActive(false);
            PVPCharacterInfo.Initilize();
            // Opponent starts at full health; IEGameTime compares this value against PvpHp for
            // regeneration and for the time-out decision.
            PVPCharacterInfo.fPvpCurrentHP = PVPCharacterInfo.PvpHp;
            SetPlayerFace();
            SetPVPFace();
            StartCoroutine("IEGameStart");
        }
        else
        {
        }
        SetButtonPosition();

        if (SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count > 0)
        {
		    staticPetHP = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health;
        }

        // A stored zoom of zero or less is replaced by 0.5; so a zoom saved as 0 by the
        // GOTO_WORLDMAP handler reloads as 0.5, which LateUpdate maps to a camera zoom of 0.
        if (TPlayerPrefs.GetFloat("zcam", 0) <= 0)
        {
            TPlayerPrefs.SetFloat("zcam", 0.5f);
        }
        m_uiZoomSlider.value                   = TPlayerPrefs.GetFloat("zcam");
    }


	/// <summary>
	/// Payload must be a boxed int; while a pet has joined, it is subtracted from the selected pet
	/// slot's health and the pet bar is refreshed.
	/// </summary>
	void OnPetHPUI( object InHp )
	{
		int iDemage                                                                 = (int)InHp; 
        if (SingltonBase<DHGlobal>.Instance.g_bPetJoin)
        {
            SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health -= iDemage;
            UpdatePetHP();
        }
	}

	void OnPlayerHPUI( object InHp )
	{
        int iDemage                                                               = (int)InHp;

        if (SingltonBase<DHGlobal>.Instance.g_bPetJoin)
        {
            SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health -= iDemage;
            UpdatePetHP();
        }
	}

    protected override void OnShowPausePopup()
    {
    }
    /// <summary>
    /// Two fixed layouts for the skill buttons: DF_BATTLE_FIELD puts them in a row at y 60, spaced
    /// 120 apart from -480 to 0, with the basic attack at x 125 shrunk to 0.6 and its UIButtonScale
    /// turned off; any other mode uses an arc around the basic attack at scale 1.
    /// </summary>
    private void SetButtonPosition()
    {
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.DF_BATTLE_FIELD)
        {
            m_CountAttack.transform.localPosition  = new Vector3(0, 60, 0);
            m_Attack_shield.transform.localPosition           = new Vector3(-480, 60, 0);
            m_Attack_LandTremor.transform.localPosition       = new Vector3(-240, 60, 0);
            m_Attack_Whilwing.transform.localPosition         = new Vector3(-360, 60, 0);
            m_PowerMoveUp_BTN.transform.localPosition         = new Vector3(-120, 60, 0);
            m_Attack_Basic.transform.localPosition            = new Vector3(125, 60, 0);
            m_Attack_Basic.transform.localScale               = new Vector3(0.6f, 0.6f, 0.6f);
            m_Attack_Basic.GetComponent<UIButtonScale>().enabled = false;
        }
        else
        {
            m_CountAttack.transform.localPosition             = new Vector3(165, -22.7f, 0);
            m_Attack_shield.transform.localPosition           = new Vector3(-95, 22, 0);
            m_Attack_LandTremor.transform.localPosition       = new Vector3(-104, 138, 0);
            m_Attack_Whilwing.transform.localPosition         = new Vector3(-21.3f, 237.27f, 0);
            m_PowerMoveUp_BTN.transform.localPosition         = new Vector3(101.7f, 254.5f, 0);
            m_Attack_Basic.transform.localPosition            = new Vector3(57.2f, 85.2f, 0);
            m_Attack_Basic.transform.localScale               = new Vector3(1, 1, 1);
        }
    }
    ////-- pvp mode
    private void SetPlayerFace()
    {
        // Level is read from ObscuredPrefs under a key that ends with the numeric player index, so
        // each character keeps its own level.
        ObscuredInt iPlayerLv                                                              = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex );
        m_uiPlayerLv.text                                                                  = iPlayerLv.ToString();

        string strPlayerName                                                               = null;

        // The warrior's name is stored under a plain key; the other characters use a key suffixed
        // with their index.
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            strPlayerName                                                                  = TPlayerPrefs.GetString("PlayerName");
        }
        else
        {
            strPlayerName                                                                  = TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex);
        }

        m_uiPlayerName.text                                                                = strPlayerName;

        // Helmet table key of 0 or less means no helmet: the face sprite becomes "NONE".
        int iHMTableKey                                                                    = TPlayerPrefs.GetInt("W_HM_Index", 0);

        if (iHMTableKey > 0 )
        {
            string strHelmetSpriteName                                                          =  DHGlobal.s_ScriptCSVPool.ItemHelmet[iHMTableKey].strUIName;

            m_sprPlayerFace.spriteName                                                          = strHelmetSpriteName;
        }
        else
        {
            m_sprPlayerFace.spriteName                                                          = "NONE";
        }

        // For the background colour the missing helmet falls back to table row 1, so a helmetless
        // player still gets that row's grade colour instead of an index-0 lookup.
        if (iHMTableKey <= 0)
        {
            iHMTableKey                                                                         = 1;
        }
        string strHelmetGrade                                                                   = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHMTableKey].strGrade;
        eItemClass eClass                                                                       = DHReInforce.GetEnumClass(strHelmetGrade);
        m_sprPlayerrLevelOfBG.spriteName                                                        = DHReInforce.GetSprClassName(eClass, true);
    }

    /// <summary>
    /// Fills the opponent's portrait from values stored in prefs under the pvp_ keys; both of its
    /// bars start full.
    /// </summary>
    private void SetPVPFace()
    {
        m_BattlePlayerHP.value                  = 1;
        m_BattlePlayerMP.value                  = 1;      
        m_BattlePLayerName.text                 = TPlayerPrefs.GetString("pvp_nm_lv");
        m_BattlePlayerLV.text                   = TPlayerPrefs.GetInt("pvp_lv", 0).ToString();


        int iHMTableKey                                                                    = TPlayerPrefs.GetInt("pvp_hm_lv", 0);
        if (iHMTableKey > 0 )
        {
            string strHelmetSpriteName                                                     = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHMTableKey].strUIName;
            m_sprBattlePFace.spriteName                                                    = strHelmetSpriteName;
            string strHelmetGrade                                                          = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHMTableKey].strGrade;
            eItemClass eClass                                                              = DHReInforce.GetEnumClass(strHelmetGrade);
            m_sprtBattlePrLevelOfBG.spriteName                                             = DHReInforce.GetSprClassName(eClass, true);
        }
        else
        {
            m_sprBattlePFace.spriteName                                                  = "NONE";
            string ststr                                                                   = DHReInforce.GetSprClassName(eItemClass.C, true);
            m_sprtBattlePrLevelOfBG.spriteName                                             = ststr;
        }
    }
    ///////---------gamemode 에 따른 게임시간 표시창
    IEnumerator IEGameStart()
    {
        m_uiReadyGo.text                    = "READY";
        yield return new WaitForSeconds(1);
        m_uiReadyGo.text                    = "START";
        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.GAME_START);

        yield return new WaitForSeconds(0.3f);
        // ftd grows by 4 per second, so the Lerp reaches its 2000-unit end after 0.25 s and holds
        // there for the rest of the 0.5 s window.
        float ftime    = Time.time + 0.5f;
        float ftd      = 0;

        while (ftime - Time.time > 0)
        {
            float fMove = Mathf.Lerp(0, 2000, ftd += Time.deltaTime * 4.0f);
            m_uiReadyGo.gameObject.transform.localPosition = new Vector3(-fMove, 0, 0);
            m_sprReadyGo.gameObject.transform.localPosition = new Vector3(fMove, 0, 0);
            yield return new WaitForEndOfFrame();
        }
        DHNotificationCenter.instance.PostNotification("OnMessageToPvpPlayer", eID.SOUND_REUME);
        // Started by name, so it can be stopped by name; PLAYER_DIE instead stops every coroutine,
        // which also ends this timer.
        StartCoroutine("IEGameTime");
    }
    /// <summary>
    /// Counts a 90-second match down to zero, shown as MM:SS, unless a death ends it first; then
    /// decides the result by comparing remaining HP fractions.
    /// </summary>
    IEnumerator IEGameTime()
    {

        int iGameTime                      = 90;

        m_uiGameTime.text                  = "01:30";
        float ft                           = 0;
        float fScale                       = 1;
        float fScaletime                   = 0;

        while (iGameTime > 0 && bPlayerDie == false )
        {
            // Time adds up in ft and is taken off in whole seconds once it passes 1, so each tick
            // normally removes exactly 1 second (more only after a frame longer than a second).
            ft += Time.deltaTime;
            if (ft > 1)
            {
                iGameTime -= (int)ft;
                int min                     = iGameTime / 60;
                int sec                     = iGameTime % 60;
                // Minutes are at most 1 here, so a single leading "0" is enough: 75 s left shows
                // "01:15", 59 s shows "00:59".
                if (min > 0)
                {
                    m_uiGameTime.text       = "0" + min + ":" + sec.ToString("00");
                }
                else
                {
                    m_uiGameTime.text       = "00:" + sec.ToString("00");
                }
                ft                          = 0;
                // The clock turns red for the last 10 seconds.
                if (iGameTime > 10)
                {
                    m_uiGameTime.color      = Color.white;
                }
                else
                {
                    m_uiGameTime.color      = Color.red;
                }

                // Once per second a wounded opponent regenerates 0.1% to 1% of its maximum, e.g. 1
                // to 10 HP for a 1000 HP maximum, and its bar is redrawn through the same path as
                // damage.
                if (PVPCharacterInfo.PvpHp > PVPCharacterInfo.fPvpCurrentHP)
                {

                    PVPCharacterInfo.fPvpCurrentHP                        += PVPCharacterInfo.PvpHp * Random.Range(0.001f, 0.01f);
                    UpDatePlayerHP(true);
                }
            }

            // In the last 10 seconds the clock pulses: fScale falls from 1.2 to 1 in 0.5 s
            // (fScaletime grows by 2 per second) and restarts when it reaches 1; the scale is
            // applied before it is recomputed, so each frame shows the previous frame's value.
            if ( iGameTime <= 10)
            {
                m_uiGameTime.gameObject.transform.localScale = new Vector3(fScale, fScale, fScale);
                fScale = Mathf.Lerp(1.2f, 1f, fScaletime += Time.deltaTime*2);
                if (fScale <= 1)
                {
                    fScaletime = 0;
                }
            }
            yield return new WaitForEndOfFrame();
        }

        // On time-out the fighter with the larger remaining HP fraction wins; e.g. 300/1000 = 0.3
        // against 250/1000 = 0.25 is a win, and an equal fraction counts as a loss because the
        // test is strictly greater.
        if (bPlayerDie == false && iGameTime <= 0)
        {
            float myRestHP              = (float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP  / staticPlayerHP;
            float PvpHp                 = PVPCharacterInfo.fPvpCurrentHP / PVPCharacterInfo.PvpHp;
            if (myRestHP > PvpHp)
            {
                OnGameResult(true);
            }
            else
            {
                OnGameResult(false);
            }
        }
        else
        {
            bPlayerDie                  = true;
            OnGameResult(false);
        }

    }
    void OnShareExit()
    {
    }
    void OnShareEvent()
    {
    }
    IEnumerator OnAutoButtonPush()
    {
        yield return new WaitForSeconds(0.5f);

    }
    IEnumerator IEShareEvent()
    {
        yield return new WaitForSeconds(0.2f);
    }
    void OnShare()
    {

    }

    protected override void OnRewardAds_Button()
    {
        // Asks the ad handler to play a rewarded ad, tagged as an in-game revival.
        DHNotificationCenter.instance.PostNotification("OnUnityAdStart", eID.REVIVAL_PLAYER_INGAME);
    }
    protected override void OnGoldReward()
    {
        // Asks the ad handler to play a rewarded ad, tagged as the doubled-gold reward.
        DHNotificationCenter.instance.PostNotification("OnUnityAdStart", eID.ADS_GOLD_TWICE_REWARD);
    }

    /// <summary>
    /// Unity stops a behaviour's coroutines when its GameObject is disabled, so on re-enable this
    /// restarts each cooldown whose skill is learned (level above 0) and whose button sprite is
    /// still below full fill, and the unlimited-mode drain if it was running.
    /// </summary>
    void OnEnable()
    {
        // Skill levels are reread from ObscuredPrefs on each enable; a level of 0 means the skill
        // is locked and its cooldown is not restarted.
        Skill1_LV_Tremor           = ObscuredPrefs.GetInt("act_skill_1");
        Skill2_LV_WhrilWind        = ObscuredPrefs.GetInt("act_skill_2");
        Skill3_LV_ShieldStun       = ObscuredPrefs.GetInt("act_skill_3");
        Skill4_LV_SpeedMoveUp      = ObscuredPrefs.GetInt("act_skill_4");

        StartCoroutine("IEnHPInCrease");
        if (m_MonsterSlider != null && m_bSuperUnlimitWorking == true && m_MonsterSlider.value < 1.0f)
        {
            StartCoroutine("OnUnlimtModeSpentEnegy");
        }
        if (m_sprAttShield != null)
        {
            if (Skill3_LV_ShieldStun > 0 && m_sprAttShield.fillAmount < 1.0f)
            {
                StartCoroutine("SetEnegyShiledDash");

            }
        }
        if (m_sprPowerMoveUp != null)
        {
            if (Skill4_LV_SpeedMoveUp > 0 && m_sprPowerMoveUp.fillAmount < 1.0f)
            {
                StartCoroutine("SetPowerMoveUp");
            }
        }
        if (m_sprAttTremor != null)
        {
            if (Skill1_LV_Tremor > 0 && m_sprAttTremor.fillAmount < 1.0f)
            {
                StartCoroutine("SetEnegyTremor");
            }
        }
        if (m_sprAttWhile != null)
        {
            if (m_sprAttWhile.fillAmount < 1.0f && Skill2_LV_WhrilWind > 0)
            {
                StartCoroutine("WorkingProgrssbar_WhirlWind");
            }
        }
    }

    ///--- game operate
    #region GameState  CAlc... 
    IEnumerator OnStartCrackOfTime()
    {
        yield return new WaitForSeconds(0.25f);
    }
    IEnumerator OnStartCrackOfTimeAddtimeFX()
    {
        yield return new WaitForEndOfFrame();
    }
    void OnBattlePlayerHPReset()
    {
    }
    void OnBattlePlayerMPReset()
    {
    }
    void OnPlayerHPReset()
    {
        // Sets current HP to the full maximum and caches that maximum in staticPlayerHP, the
        // divisor every later HP bar update and the time-out decision use.
        SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP = (ObscuredFloat)DHCharacterInfo.g_fGetHealth();
        staticPlayerHP                                      = DHCharacterInfo.g_fGetHealth();
        m_HealthSlider.value                                =(float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP / staticPlayerHP;
    }
    void OnPlayerMPReset()
    {
        // Refills mana and shows the bar full.
        DHMP.ResetMP();
        m_MP_Slider.value                                   = 1.0f;
    }
    void OnPlayerExpReset(int Rest = 0)
    {
      
    }
    void OnRePreshScreeen()
    {
    }
    void SetMP()
    {
        DHMP.Initialize();
    }
    void UpdatePlayerAIHP()
    {
    }

    void UpdatePetHP()
    {
    }
    void UpdatePetExp()
    {

    }

    void UpdatePetLevel()
    {
    }
    
    void UpdatePlayerLevel()
    {

    }
    #endregion
    #region GameResult
    void OnPlayeState(float Infloat)
    {
    }
    void OnEnemyGhost(object InGhost)
    {
    }
    /// <summary>
    /// Payload must be a boxed float; shows the critical popup with that damage value.
    /// </summary>
    void OnCritical(object obj )
    {
        float InDemage                                                   = (float)obj;
        m_PopUpCritical.SetActive(true);
        m_PopUpCritical.GetComponent<DHCritical>().SetDemagePoint(InDemage);
    }

    void OnShowDiamond(bool bInPlayerDie)
    {

    }
    void OnPlayerGoldCoin(object InGold)
    {

    }
    public void UpdateMyAsset()
    {

    }
    IEnumerator OnCheckGold()
    {
        yield return new WaitForSeconds(5.5f);

    }
    /// <summary>
    /// Opponent-damage entry: ignored once a fighter has died or the game is over; bPvp chooses
    /// which bar UpDatePlayerHP redraws.
    /// </summary>
    public override void OnEventPvPHPUI(float InDemage, bool bPvp)
    {
        if (bPlayerDie == false && bUIGameOver == false )
        {
            UpDatePlayerHP(bPvp);
        }
    }

    /// <summary>
    /// Own-damage entry: the HP has already been changed on the global character info, so this only
    /// redraws the player's bar and checks for death.
    /// </summary>
    public override void OnEventHPUI(GameObject go, float InDemage)
    {
        if (bPlayerDie == false && bUIGameOver == false)
        {
            UpDatePlayerHP(false);
        }
    }
   
    /// <summary>
    /// true redraws the opponent's bar and a zero reached there is a win for this player; false
    /// redraws the player's own bar and a zero reached there is a loss.
    /// </summary>
    private void UpDatePlayerHP( bool PVPPlayer)
    {
        if (PVPPlayer == true)
        {
            // Only a strictly negative HP sets the death flag; a value of exactly 0 is still
            // caught by the slider test below.
            if (PVPCharacterInfo.fPvpCurrentHP < 0)
            {
                bPlayerDie                                              = true;
            }
            m_sPVPHealthSlider.value                                    = PVPCharacterInfo.fPvpCurrentHP / PVPCharacterInfo.PvpHp;

            if (m_sPVPHealthSlider.value <= 0 || bPlayerDie == true )
            {
                OnGameResult(true);
            }
        }
        else
        {

            int iPlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;

            // Negative HP is clamped to 0 before the bar is drawn, and the player is marked dead.
            if ((float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP < 0)
            {
                Debug.LogWarning("hp is less 0");
                SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP = (ObscuredFloat)0;
                bPlayerDie = true;
            }
            m_HealthSlider.value = (float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP / staticPlayerHP;
            if (m_HealthSlider.value <= 0 || bPlayerDie == true)
            {
                OnGameResult(false);
            }
        }
    }
    /// <summary>
    /// Maps the three character ids to their UI names; any other id gives null.
    /// </summary>
    private string GetPlayerName(eID InName)
    {
        switch (InName)
        {
            case eID.FEMALE_ARCHER:
                {
                    return "ArcherUI";
                }
            case eID.WARLOCK:
                {
                    return "WarlockUI";
                }
            case eID.WARRIOR:
                {
                    return "WarriorUI";
                }
        }
        return null;
    }
    private void DefaultData()
    {
    }
    /// <summary>
    /// Reports the match result once: true is a win, false a loss; each branch updates counts and
    /// score in prefs, plays the YOU WIN / YOU LOSE banner, locks input and notifies both fighters.
    /// </summary>
    private void OnGameResult(bool InbGameResult)
    {
        if (m_bResultLock == true)
        {
            return;
        }

        if (InbGameResult == true)
        {
            // Locked before any stored value changes, so a second result in the same match cannot
            // add to the score.
            m_bResultLock                                                               = true;
            // Counts and score are stored under keys holding the numeric player index, so each
            // character keeps its own PVP record.
            int iWinIndex                                                               = TPlayerPrefs.GetInt("pvp_" + ((int)DHGlobal.g_CurrentPlayerIndex) + "_nwin", 0);
            int iTotalScore                                                             = TPlayerPrefs.GetInt("pvp_" + ((int)DHGlobal.g_CurrentPlayerIndex) + "_tscores", 0);
            iWinIndex                                                                   += 1;

            // The first win adds 5; later wins add 5 plus three times the new win count, e.g. 2
            // earlier wins and 20 points become 3 wins and 20 + 5 + 9 = 34 points.
            if (iWinIndex > 1 )
            {
                iTotalScore                                                             = iTotalScore + 5 + iWinIndex * 3;
            }
            else
            {
                iTotalScore                                                             += 5;
            }
            TPlayerPrefs.SetInt("pvp_" + ((int)DHGlobal.g_CurrentPlayerIndex) + "_nwin", iWinIndex);
            TPlayerPrefs.SetInt("pvp_" + ((int)DHGlobal.g_CurrentPlayerIndex) + "_tscores", iTotalScore);
            TPlayerPrefs.Save();

            MissionComplete(true);
            bUIGameOver                                                                 = true;

            // Locks joystick and skill buttons, but the next line but one re-enables the
            // basic-attack collider.
            ButtonUnLockGameover(false);
            m_uiGameDelayTime.gameObject.SetActive(false);
            OnBaseAttakBtn(true);

            // The player gets the victory message and the opponent the loss message; the loss
            // branch below sends them the other way round.
            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
            DHNotificationCenter.instance.PostNotification("OnMessageToPvpPlayer", eID.LOSE_GAME);
            DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.REVIVAL_PLAYER_INGAME);

        }
        else
        {
            m_bResultLock                                                    = true;
            MissionComplete(false);
            bPlayerDie                                                       = true;

            ButtonUnLockGameover(false);

            int iLoseIndex                                                              = TPlayerPrefs.GetInt("pvp_" + ((int)DHGlobal.g_CurrentPlayerIndex) + "_nlose", 0);
            int iTotalScore                                                             = TPlayerPrefs.GetInt("pvp_" + ((int)DHGlobal.g_CurrentPlayerIndex) + "_tscores", 0);
            iLoseIndex                                                                  += 1;
            // A loss still adds 1 point to the total score.
            iTotalScore                                                                 += 1;
            TPlayerPrefs.SetInt("pvp_" + ((int)DHGlobal.g_CurrentPlayerIndex) + "_nlose", iLoseIndex );
            TPlayerPrefs.SetInt("pvp_" + ((int)DHGlobal.g_CurrentPlayerIndex) + "_tscores", iTotalScore );

            iLoseIndex                                                                  = TPlayerPrefs.GetInt("pvp_" + ((int)DHGlobal.g_CurrentPlayerIndex) + "_nlose", 0);

            TPlayerPrefs.Save();

            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.PLAYER_DIE);
            DHNotificationCenter.instance.PostNotification("OnMessageToPvpPlayer", eID.VICTORY_STAGE);

            // Greys out the game camera on a loss.
            mGameCam.gameObject.GetComponent<GrayscaleEffect>().enabled = true;
            DHNotificationCenter.instance.PostNotification("OnEventZoomInOut",eID.PLAYER_DIE_ZOOM_IN);
            
        }
    }
    private void OnGameRevival()
    {
    }
    /// <summary>
    /// Starts a 0.5 s colour tween on the object from a quarter-opaque blue to opaque white.
    /// </summary>
    private void SetChangeCoor(GameObject ingameObject)
    {
        TweenColor Tween                                      = UITweener.Begin<TweenColor>(ingameObject, 0.5f);
        Tween.from                                            = new Color(0, 0, 1, 0.25f);
        Tween.to                                              = new Color(1, 1, 1, 1);
    }

    //--------------if player of kills enemy using exp bar or Gauge Bar  Working

    private void SetSlider()
    {
        // Empties the monster gauge and turns off the background collider that is enabled when the
        // gauge fills.
        if (m_MonsterSlider != null)
        {
            m_MonsterSlider.value = 0;
        }
        if (m_BackGroundTrans != null)
        {
            m_BackGroundTrans.GetComponent<BoxCollider>().enabled = false;
        }

    }
    /// <summary>
    /// Adds fPoint to the monster gauge unless unlimited mode is already running; at 0.2 per kill
    /// five kills fill it, which clamps it at 1, enables the background collider and starts the
    /// pulse.
    /// </summary>
    private void MonsterGauge(float fPoint)
    {
        if (m_bSuperUnlimitWorking == true)
        {
            return;
        }
        if (m_MonsterSlider != null)
        {
            m_MonsterSlider.value += fPoint;
            if (m_MonsterSlider.value >= 1.0f)
            {
                m_MonsterSlider.value = 1.0f;
                m_BackGroundTrans.GetComponent<BoxCollider>().enabled = true;
                StartCoroutine("OnUnlimitModeWorking");
            }
        }
    }
    /// <summary>
    /// Unlimited mode: ends the pulse, then drains the gauge from 1 to 0; ftm grows by 0.1 per
    /// second, so the drain takes 10 s, while the loop lasts at least 12 s because either condition
    /// keeps it running.
    /// </summary>
    IEnumerator OnUnlimtModeSpentEnegy()
    {
        m_BackGroundTrans.GetComponent<BoxCollider>().enabled           = false;
        // Clearing this flag ends OnUnlimitModeWorking's loop and lets a later fill start a new
        // pulse.
        m_bStopUnlimitNotic                                             = false;

        StopCoroutine("OnUnlimitModeWorking");
        m_MonsterSlider.transform.localScale                            = new Vector3(1, 1, 1);
        float fTime                                                     = (Time.time + 12);
        float ftm                                                       = 0;
        while (fTime - Time.time > 0 || m_MonsterSlider.value > 0.0f)
        {
            // While the rest flag is set (OnBossBattleReady sets it during the boss intro) the
            // gauge is not drained.
            if (m_bMonsterSlider_Rest == true)
            {
                float fTemp                                             = fTime - Time.time;
                fTime                                                   = Time.time + fTemp;
            }
            else
            {
                m_MonsterSlider.value                                     = Mathf.Lerp(1, 0, ftm += Time.deltaTime * 0.1f);
            }
            // Kept true every frame of the drain, so MonsterGauge ignores kills and OnEnable knows
            // to restart this drain after a disable.
            m_bSuperUnlimitWorking                                      = true;
            yield return new WaitForEndOfFrame();
        }
        m_bSuperUnlimitWorking                                          = false;

        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.UNLIMINTED_MODE_END); // unlimited mode end
    }
    /// <summary>
    /// Posts the unlimited-mode start once and pulses the gauge scale between 1 and 1.05, each half
    /// taking 0.2 s, until OnUnlimtModeSpentEnegy clears m_bStopUnlimitNotic.
    /// </summary>
    IEnumerator OnUnlimitModeWorking()
    {
        // If a pulse is already running the flag is set, so a second call posts nothing and ends
        // after one frame.
        if (m_bStopUnlimitNotic == false)
        {
            m_bStopUnlimitNotic = true;

            float t = 0;
            float fLefpSclae = 1;
            bool bChange = false;
            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.UNLIMITED_MODE_START);

            while (m_bStopUnlimitNotic == true)
            {
                if (bChange == true)
                {
                    fLefpSclae = Mathf.Lerp(1, 1.05f, t += Time.deltaTime * 5);
                }
                else
                {
                    fLefpSclae = Mathf.Lerp(1.05f, 1, t += Time.deltaTime * 5);
                }

                m_MonsterSlider.transform.localScale = new Vector3(fLefpSclae, fLefpSclae, fLefpSclae);
                if (bChange == false)
                {
                    if (fLefpSclae <= 1)
                    {
                        t = 0;
                        bChange = true;
                    }
                }
                else
                {
                    if (fLefpSclae >= 1.05f)
                    {
                        t = 0;
                        bChange = false;
                    }
                }
                yield return new WaitForEndOfFrame();
            }
        }

        yield return new WaitForEndOfFrame();
    }
    #endregion
    public void MPUpdate()
    {

    }
    public void MPSpend()
    {

    }
    void LateUpdate()
    {
        //-- targetUpdate
        
        if (target == null)
        {
		    // On the first frame without a target the Player-tagged object and the camera for its
		    // layer are cached and the frame ends there; zoom is written from the next frame on.
		    target = GameObject.FindGameObjectWithTag("Player").transform;
            mGameCam                                                  = NGUITools.FindCameraForLayer(target.gameObject.layer);
            return;
        }
        
        if (Input.GetKeyDown("escape") && m_bWorking == false)
        {
        }
        // Slider 0..1 maps to a camera zoom of 5..-5, e.g. the default 0.5 gives 0.
        SingltonBase<DHGlobal>.Instance.g_gZooomCam = 5f - m_uiZoomSlider.value * 10f;
        
    }

    /// <summary>
    /// A positive value is shown as the remaining seconds; 0 or less disables the label component
    /// while its GameObject stays active.
    /// </summary>
    private void SetGameEndDelayTime(int fTime)
    {
        if (fTime > 0)
        {
            m_uiGameDelayTime.text                              = fTime.ToString();
        }
        else
        {
            m_uiGameDelayTime.enabled                           = false;
        }
    }
    IEnumerator OnAutoAttackCircle()
    {
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Joystick mode shows or hides the joystick as istrue says; Touch mode always hides a visible
    /// joystick, whatever istrue is.
    /// </summary>
    protected override void ControllerType(CONTROLTYPE InCONTROLTYPE, bool istrue)
    {
        switch (InCONTROLTYPE)
        {
            case CONTROLTYPE.joystic:
                {
                    m_Joystic.SetActive(istrue);
                    
                }
                break;
            case CONTROLTYPE.Touch:
                {
                    if (m_Joystic.activeSelf == true)
                    {
                        m_Joystic.SetActive(false);
                    }
                    
                }
                break;
        }


    }

    private void ONMessageToNPC(object obj)
    {
    }
    #region Event
    /// <summary>
    /// Handles button and game events routed from the base class; several cases start skill
    /// cooldown coroutines by name so PLAYER_DIE and VICTORY_STAGE can stop them.
    /// </summary>
    public override void OnEventBtn(GameObject obj, eID IneID)
    {
        switch (IneID)
        {
            case eID.GOTO_WORLDMAP:
                {
                    // A negative zoom is stored as 0 when leaving for the world map; OnStart will
                    // then load it as 0.5.
                    if ( m_uiZoomSlider.value < 0 )
                    {
                        m_uiZoomSlider.value                   = 0;
                    }

                    TPlayerPrefs.SetFloat("zcam", m_uiZoomSlider.value);
                }
                break;

            case eID.PLAYER_STUN_START:
                {
                }
                break;
            case eID.PLAYER_STUN_END:
                {
                    ButtonUnLockGameover(true);
                }
                break;
            case eID.GOTO_CRACK_OF_TIME_LOBBY:
                {
                }
                break;
            // Ends the game as a win; in pet-exploration mode the boss bar is hidden and the
            // exploration win result is sent instead.
            case eID.ALL_GAME_END:
                {
                    DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.BOSS_DIE_ZOOM_IN);
                    m_uiGameDelayTime.gameObject.SetActive(true);
                    ButtonUnLockGameover(false);
                    if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
                    {
                        if (m_ExploreModeBossSlider != null)
                        {
                            m_ExploreModeBossSlider.gameObject.SetActive(false);
                        }
                        DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.EXPLORE_MODE_WIN);
                    }
                    else
                    {
                        DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.WIN);

                    }
                }
                break;
            case eID.BOSS_STAGE_TALK_LAST_START:
                {
                    DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.BOSS_DIE_ZOOM_IN);
                    ButtonUnLockGameover(false);
                }
                break;
            case eID.GAME_END_DELAY_TIME:
                {
                    DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.BOSS_DIE_ZOOM_IN);
                    m_uiGameDelayTime.gameObject.SetActive(true);
                    if (m_uiGameDelayTime.gameObject.activeSelf == false)
                    {
                        m_uiGameDelayTime.gameObject.SetActive(true);
                    }
                    ButtonUnLockGameover(true);
                    // obj must carry a DHDungeonController; its end time fills the delay label.
                    SetGameEndDelayTime(obj.GetComponent<DHDungeonController>().SendEndTime());
                }
                break;
            case eID.VICTORY_STAGE:
                {
                    // Clears every skill-active flag and stops the whirlwind cooldown before the
                    // win is reported.
                    m_bActive_MoveUp_                                                   = false;
                    m_bActive_Stun                                                      = false;
                    m_bActive_whirwind                                                  = false;
                    m_bActive_bTremor                                                   = false;
                    StopCoroutine("WorkingProgrssbar_WhirlWind");
                    OnGameResult(true);

                }
                break;
            case eID.REVIVAL_PLAYER_INGAME:
                {
                    OnGameRevival();
                }
                break;
            case eID.ATTACK_WHIRL_WIND:
                {
                    StartCoroutine("WorkingProgrssbar_WhirlWind");
                }
                break;
            case eID.ATTACK_SD_DASH_SKILL:
                {
                    StartCoroutine("SetEnegyShiledDash");
                }
                break;
            case eID.ATTACK_SECOND_SKILL:
            case eID.ARCHER_SKILL_SKYUP:
                {
                    StartCoroutine("SetEnegyTremor");
                }
                break;
            case eID.SKILL_POWER_SPEED_MOVE:
                {
                    StartCoroutine("SetPowerMoveUp");
                }
                break;

            case eID.SKILL_4_COUNT_ATTACK:
                {
                    StartCoroutine("CountAttack");
                }
                break;
            case eID.SKILL_6_JUMPATTACK:
                {
                    StartCoroutine("IEFuriousAttack");
                }
                break;
            case eID.GAME_TO_PAUSE:
                {
                    Debug.Log("pause pause pause ");
                    SetOnPauseMenu();
                }
                break;
            case eID.PAUSE_TO_GAME:
                {
                    m_PauseMenu.gameObject.SetActive(false);
                    // Returning from pause re-applies the chosen controller so the joystick is
                    // shown again in joystick mode.
                    ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler, true);

                }
                break;
            case eID.PLAYER_DIE:
                {
                    m_bActive_MoveUp_                                                   = false;
                    m_bActive_Stun                                                      = false;
                    m_bActive_whirwind                                                  = false;
                    m_bActive_bTremor                                                   = false;
                    // Stops every coroutine on this behaviour, including the match timer and any
                    // cooldowns.
                    StopAllCoroutines();
                    StopCoroutine("WorkingProgrssbar_WhirlWind");
                    OnShowDiamond(true);
                }
                break;
            case eID.LESS_DIAMOND:
                {
                    DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.GOTO_SHOP_POPUP);
                }
                break;
            case eID.SELECTED_CONTROLER:
                {
                    m_PauseMenu.gameObject.SetActive(false);
                }
                break;
            case eID.CONTROL_TO_PUASE_MENU:
                {
                    m_PauseMenu.gameObject.SetActive(true);
                    ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler, false);

                }
                break;
            case eID.SELECTED_JOYSTIC:
                {
                    // The assignment stores the new controller type globally and passes that same
                    // value on.
                    ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler = CONTROLTYPE.joystic, true);
                }
                break;
            case eID.SELECTED_TOUCH:
                {
                    // Stores Touch globally; ControllerType then hides the joystick.
                    ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler = CONTROLTYPE.Touch, false);
                }
                break;
            case eID.AUTO_ATTACK:
                {
                    // While auto attack runs the basic-attack button is greyed to half colour and
                    // alpha and its collider is disabled; turning it off restores full colour and
                    // the collider.
                    if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true)
                    {
                        m_sprAttBase.color                                              = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                        OnBaseAttakBtn(false);
                        StartCoroutine("OnAutoAttackCircle");
                    }
                    else
                    {
                        m_sprAttBase.color                                              = new Color(1f, 1, 1f, 1f);
                        OnBaseAttakBtn(true);
                    }
                }
                break;
            case eID.SHOW_MYBAG:
                {
                }
                break;
            case eID.UNLIMITED_MODE_START:
                {
                    //--------unlimiti mode 
                    if (m_MonsterSlider != null)
                    {
                        StartCoroutine("OnUnlimtModeSpentEnegy");
                    }
                }
                break;
            case eID.UPDATEA_MYASSET:
                {
                    UpdateMyAsset();
                }
                break;
            case eID.MONSTER_DIE:
                {
                }
                break;
        }
    }

    private void OnSkipBossTalk()
    {


    }

#endregion
    #region 주요등등 UI //
    /// <summary>
    /// Handles messages posted under "OnMessageToUIManager"; the payload is unboxed to int and cast
    /// to eID.
    /// </summary>
    private void OnMessageToUIManager(object obj)
    {
        eID Message                                                    = (eID)(int)obj;

        switch (Message)
        {
            case eID.OFF_AUTO_MODE:
                {
                }
                break;
            //-notice
            case eID.NOTI_YOU_NEED_MANA:
                {
                    // A notice starts only when the notice panel is hidden, so a notice already on
                    // screen is not restarted or replaced.
                    if (Noti_MessageToPlayer.activeSelf == false)
                    {
                        StartCoroutine("OnNotiTOPlayer", eMISSION_NAME.YOU_NEED_MANA);
                    }
                }
                break;
            case eID.REVIVAL_PLAYER_INGAME:
                {
                    if (Noti_MessageToPlayer.activeSelf == false)
                    {
                        StartCoroutine("OnNotiTOPlayer", eMISSION_NAME.YOU_REVIVAL_ONCE_TIME);
                    }
                }
                break;
            //-item icon
            case eID.GET_ITEM_INGAME:
                {

                    StartCoroutine("OnGetItem");
                }
                break;
            case eID.GET_CRACK_OF_DIAMOND:
                {
                    StartCoroutine("OnGetCrackOfItem");
                }
                break;
            case eID.BOSSBATTLE_TO_UI:
                {
                    StartCoroutine("OnBossBattleReady");
                }
                break;
            case eID.BOSS_STAGE_TALK_BEGIN_END:
                {
                    StartCoroutine("OnBossTalkBeginEnd");
                }
                break;
            case eID.BOSS_STAGE_TALK_LAST_END:
                {
                    StartCoroutine("OnBossTalkEndEnd");
                }
                break;
            case eID.BOSSBATTLE_TO_GAME:
                {
                    // Handled by running this method again as BOSSBATTLE_TO_UI, which starts
                    // OnBossBattleReady.
                    OnMessageToUIManager(eID.BOSSBATTLE_TO_UI);
                }
                break;


            //--------------------------mp spent animation
            case eID.ATTACK_WHIRL_WIND:
                {
                    // Mana use for whirlwind and speed move runs as coroutines; shield dash,
                    // tremor and jump attack update the bar immediately below.
                    StartCoroutine("MP_SpentAsWhirlWind");
                }
                break;
            case eID.SKILL_POWER_SPEED_MOVE:
                {
                    StartCoroutine("MP_SpentPowerMoveUp");
                }
                break;
            case eID.ATTACK_WHIRL_WIND_END:
                {
                }
                break;
            case eID.ATTACK_SD_DASH_SKILL:
                {
                    UpdateShiedDsahGauge();
                }
                break;
            case eID.ATTACK_SECOND_SKILL:
                {
                    UpdateTremorGauge();
                }
                break;
            case eID.SKILL_6_JUMPATTACK:
                {
                    UpdateJumpAttackGauge();
                }
                break;
            case eID.GIVE_REWARD_GEM_TIMEATTACK:
                {
                    StartCoroutine("IEPupTimAttackReward", false);
                }
                break;
            case eID.GIVE_REWARD_GOLD_TIMEATTACK:
                {
                    StartCoroutine("IEPupTimAttackReward", true);
                }
                break;
                
            case eID.MOVE_TO_PORTAL:
                {
                    ButtonUnLockGameover(true);
                    if (m_uiGameDelayTime != null)
                    {
                        m_uiGameDelayTime.gameObject.SetActive(false);
                    }
                    DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MOVE_TO_PORTAL);
                }
                break;
            case eID.ADS_GOLD_TWICE_REWARD:
                {
                }
                break;
            case eID.UPDATEA_MYASSET:
                {
                    UpdateMyAsset();
                }
                break;

        }
    }

    IEnumerator IEPupTimAttackReward(bool InbGold)
    {
        yield return new WaitForEndOfFrame();
    }
    /// <summary>
    /// Takes the speed-move cost off current mana, clamped at 0; the bar is given the ratio read
    /// before the cost was taken, e.g. 50 of 100 with cost 20 leaves 30 mana but shows 0.5.
    /// </summary>
    IEnumerator MP_SpentPowerMoveUp()
    {
        float fInCurrentMP                                                                  = 0.0f;
        fInCurrentMP                                                                        = DHMP.fCurrentMP / DHMP.fTotalMP;
        DHMP.fCurrentMP                                                                     -= DHMP.fSpent_PowerMoveUP;

        if (DHMP.fCurrentMP < 0)
        {
            DHMP.fCurrentMP          = 0;
        }

        m_MP_Slider.value                                                                   = fInCurrentMP;
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Waits one frame, then takes the whirlwind cost off current mana, clamped at 0; like
    /// MP_SpentPowerMoveUp it shows the ratio from before the cost.
    /// </summary>
    IEnumerator MP_SpentAsWhirlWind()
    {
        yield return new WaitForEndOfFrame();

        float fInCurrentMP = 0.0f;
        
        fInCurrentMP                                                                        = DHMP.fCurrentMP/ DHMP.fTotalMP;
        DHMP.fCurrentMP                                                                     -= DHMP.fSpent_WhirlWind;
        
        if (DHMP.fCurrentMP < 0)
        {
            DHMP.fCurrentMP                                                                 = 0;
        }
        
        m_MP_Slider.value                                                                   = fInCurrentMP;

        yield return new WaitForEndOfFrame();
    }
    /// <summary>
    /// Takes the shield-dash cost off mana, clamps at 0, then shows the new ratio, e.g. 50 of 100
    /// with cost 20 shows 0.3.
    /// </summary>
    private void UpdateShiedDsahGauge()
    {
        DHMP.fCurrentMP                                                                     -= DHMP.fSpent_ShieldDash;

        if (DHMP.fCurrentMP < 0)
        {
            DHMP.fCurrentMP                                                                 = 0;
        }
        float fInCurrentMP                                                                  = DHMP.fCurrentMP / DHMP.fTotalMP;

        m_MP_Slider.value                                                                   = fInCurrentMP;
    }
    /// <summary>
    /// Same as the shield-dash update, with the tremor cost.
    /// </summary>
    private void UpdateTremorGauge()
    {
        DHMP.fCurrentMP                                                                       -= DHMP.fSpent_Tremor;

        if (DHMP.fCurrentMP < 0)
        {
            DHMP.fCurrentMP                                                                    = 0;
        }

        float fInCurrentMP                                                                    = DHMP.fCurrentMP / DHMP.fTotalMP;
        m_MP_Slider.value                                                                     = fInCurrentMP;
    }
    /// <summary>
    /// Same as the shield-dash update, with the jump-attack cost.
    /// </summary>
    private void UpdateJumpAttackGauge()
    {
        DHMP.fCurrentMP                                                                        -= DHMP.fSpent_JumpAttack;

        if (DHMP.fCurrentMP < 0)
        {
            DHMP.fCurrentMP                                                                     = 0;
        }


        float fInCurrentMP                                                                      = DHMP.fCurrentMP / DHMP.fTotalMP;
        m_MP_Slider.value                                                                       = fInCurrentMP;
    }
    IEnumerator OnGetItem()
    {
        yield return new WaitForSeconds(0.25f);
    }
    IEnumerator OnGetCrackOfItem()
    {
        yield return new WaitForSeconds(0.25f);
    }
    IEnumerator OnBossTalkEndEnd()
    {
        yield return new WaitForEndOfFrame();
    }
    IEnumerator OnBossTalkBeginEnd()
    {
        yield return new WaitForEndOfFrame();
    }
    /// <summary>
    /// Boss intro: pauses the monster-gauge drain, hides gauge, pause button and item info, locks
    /// input and tells player and enemies; after 3.8 s, in STAGE_BOSS mode only the mission panel
    /// is hidden and input stays locked, otherwise everything is restored and the gauge may drain
    /// again.
    /// </summary>
    IEnumerator OnBossBattleReady()
    {
        m_bMonsterSlider_Rest                                                               = true;
        if (m_MonsterSlider != null)
        {
            m_MonsterSlider.gameObject.SetActive(false);
        }
        m_PauseBtn.SetActive(false);
        ButtonUnLockGameover(false);
        m_ItemInfos.SetActive(false);
        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.BOSSBATTLE_TO_UI);
        DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.HARD_AI_EQUIPMET_STOP);
        yield return new WaitForSeconds(3.8f);
        DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.MAIN_CAMERA);
        
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS)
        {
            m_UIMission.SetActive(false);
        }
        else
        {

            yield return new WaitForEndOfFrame();
            ButtonUnLockGameover(true);
            if (m_MonsterSlider != null)
            {
                m_MonsterSlider.gameObject.SetActive(true);
            }
            OnSkillOpenCheck(true);
            m_ItemInfos.SetActive(true);
            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.BOSSBATTLE_TO_GAME);
            DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.HARD_AI_EQUIPMET_START);
            m_bMonsterSlider_Rest                                                   = false;
            DHNotificationCenter.instance.PostNotification("MessageToPet", eID.REVIVAL_PLAYER_INGAME);
        }
    }

    private void UpdateExpPlayerAndPet()
    {
        var iLV = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel;
        if (iLV > SingltonBase<DHGlobal>.Instance.MAX_PLAYER_LV)
        {
            iLV = SingltonBase<DHGlobal>.Instance.MAX_PLAYER_LV;
        }
        UpdatePetExp();
    }
    /// <summary>
    /// On a monster kill, compares experience against the table requirement for the current level:
    /// at or below it the monster gauge grows by 0.2, above it the player levels up.
    /// </summary>
    public override void OnEventGauge(GameObject obj, eID IneID)
    {
        switch (IneID)
        {
            case eID.MONSTER_DIE:
                {

                    //--------EXP      
                    float Exp                                                             = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iEXP;

                    int iPlayerlv                                                         = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel;

                    // Levels above the maximum are clamped both in the global info and locally, so
                    // the table lookup never uses a level past the maximum.
                    if(iPlayerlv > SingltonBase<DHGlobal>.Instance.MAX_PLAYER_LV )
                    {
                        SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel          = SingltonBase<DHGlobal>.Instance.MAX_PLAYER_LV;
                        iPlayerlv                                                       = SingltonBase<DHGlobal>.Instance.MAX_PLAYER_LV;
                    }

                    
                    // Experience and requirement are truncated to whole numbers before dividing.
                    float iNeedExp                                                        = (int)DHGlobal.s_ScriptCSVPool.WarriorInfoTable[iPlayerlv].fNeed_EXP;
                    
                    float iRate                                                           = Exp / iNeedExp;
                    
                    UpdatePetExp();
                    

                    //-- player lv up check
                   

                    if (iRate <= 1)
                    {
                        if (m_bMonsterGaugeWorking == true)
                        {
                            return;
                        }
                        MonsterGauge(0.2f);
                    }
                    else
                    {

                        onEventController.Invoke(this.gameObject, eID.EFFECT_LEVELUP);
                        // Leftover experience carries into the new level, e.g. 150 against a
                        // requirement of 100 passes 50; it is floored at 0.
                        var _giveRemainExp                                                = Exp - iNeedExp;
                        if (_giveRemainExp <= 0)
                        {
                            _giveRemainExp                                                = 0;
                        }

                        SingltonBase<DHGlobal>.Instance.SetLevelUp(SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel, (int)_giveRemainExp);
                        
                        // After the level-up, HP and MP are refilled to the new maximums and skill
                        // states refreshed, which can unlock skills for the new level.
                        OnBattlePlayerHPReset();
                        OnBattlePlayerMPReset();
                        OnPlayerHPReset();
                        OnPlayerMPReset();
                        OnPlayerExpReset((int)_giveRemainExp);
                        ReFreshSkillActiveState();

                        OpenSkill();

                        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.RECOVER_FROM_DIE);
                        // Marks that a level-up happened, under a plain key for the warrior and an
                        // index-suffixed key for the other characters.
                        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
                        {
                            TPlayerPrefs.SetBool("LvDone", true);
                        }
                        else
                        {
                            TPlayerPrefs.SetBool("LvDone_" + ((int)DHGlobal.g_CurrentPlayerIndex), true);
                        }
                    }
                }
                break;
        }
    }
    public override void onEventUI(GameObject obj, eID IneID)
    {
        switch (IneID)
        {
            case eID.ATTACK_HOR_RIGHT:
                {
                    // Stopping by name before starting keeps a single message coroutine running
                    // when attacks come in quickly.
                    StopCoroutine("OnShowMsg");
                    StartCoroutine("OnShowMsg", "기본 베기");
                }
                break;
            case eID.ATTACK_HOR_LEFT_HAND:
                {
                    StopCoroutine("OnShowMsg");
                    StartCoroutine("OnShowMsg", "램던-왼손으로 베기");
                }
                break;
            //-- skill message
            case eID.ATTACK_WHIRL_WIND:
                {
                    StopCoroutine("OnShowMsg");
                    {
                        StartCoroutine("OnShowMsg", "윙 윈드-기술");
                    }
                }
                break;
            case eID.ATTACK_SD_DASH_SKILL:
                {
                    StopCoroutine("OnShowMsg");
                    {
                        StartCoroutine("OnShowMsg", "점프 강타 -기술");
                    }
                }
                break;
            case eID.ATTACK_SECOND_SKILL:
                {
                    StopCoroutine("OnShowMsg");
                    {
                        StartCoroutine("OnShowMsg", "대지 강타  -기술");
                    }
                }
                break;
        }
    }

    /// <summary>
    /// true unlocks input: the joystick leaves game-over state and the skill and basic-attack
    /// buttons are enabled; false locks all of them.
    /// </summary>
    private void ButtonUnLockGameover (bool istrue)
    {

        m_Joystic.GetComponent<BWJoystics>().SetGameOver                      (!istrue);
        OnButtonLock                                                          (istrue);
        OnBaseAttakBtn                                                        (istrue);
    }

    /// <summary>
    /// Enables or disables only the basic-attack button's collider, so it can be unlocked apart
    /// from the other buttons.
    /// </summary>
    private void OnBaseAttakBtn(bool istrue)
    {
        m_Attack_Basic.GetComponent<Collider>().enabled                     = istrue;
    }

    IEnumerator OnShowMsg(string str)
    {
        yield return new WaitForSeconds(1.2f);
    }
    #endregion
    #region effect
    public override void OnPositionEnemy(Vector3 Invec, int order, bool InShow )
    {
    }

    private void GoToMyBag()
    {
    }
    #endregion
    ///-- Mission
    #region //--- mission
    void MissionComplete(bool bwin)
    {
        StartCoroutine("EIShowMIssionUI", bwin);
    }
    /// <summary>
    /// Result banner: red "YOU WIN !" or yellow "YOU LOSE !", fades in for 1 s, holds 1 s, fades
    /// out for 1 s, then hides the mission panel.
    /// </summary>
    IEnumerator EIShowMIssionUI(bool bwin)
    {
        float fAlpha     = 0;
        float fTime      = 0;
        float fShowTime  = Time.time + 1.0f;
        if (bwin == true)
        {
            m_MissionContent.text = "YOU WIN !";
            m_MissionContent.color= new Color(1, 0, 0);
        }
        else
        {
            m_MissionContent.text = "YOU LOSE !";
            m_MissionContent.color = new Color(1, 1, 0);
         }
      
       
        m_UIMission.SetActive(true);
        yield return new WaitForEndOfFrame();
        // Posted one frame after the panel is shown, so the sound starts with the visible banner.
        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.FX_SOUND_MISSION_CLEAR);

        while (fShowTime - Time.time > 0)
        {
            // fTime grows by one per second, so the Lerp reaches full alpha just as the one-second
            // window ends.
            fAlpha = Mathf.Lerp(0, 1.0f, fTime += Time.deltaTime);
            m_MissionContent.alpha = fAlpha;
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(1.0f);
        fAlpha = 1;
        fTime = 0;
        fShowTime = Time.time + 1.0f;
        while (fShowTime - Time.time > 0)
        {
            fAlpha = Mathf.Lerp(1.0f, 0, fTime += Time.deltaTime);
            m_MissionContent.alpha = fAlpha;
            yield return new WaitForEndOfFrame();
        }

        m_UIMission.SetActive(false);
    }
    #endregion
}
