/*
 * Runs the in-game HUD for a dungeon run. On start it sets which widgets show for the current game
 * mode and reads player, pet and party values from the DHGlobal singleton and saved prefs. It also
 * subscribes to LVEventListener and DHNotificationCenter messages, which OnExitDestroy later
 * unsubscribes. Incoming notifications and the OnEventBtn, OnEventGauge and OnMessageToUIManager
 * entry points redraw the HP, MP and EXP bars, start cooldown and effect coroutines by name, and
 * post follow-up messages to the player, pet and enemy managers. Shared flags such as bPlayerDie,
 * bUIGameOver and bPetDie decide which updates still run. OnGameResult ends a run on a win or a
 * death, and OnGameRevival undoes the death state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

/// <summary>
/// Members used here but not declared in this class, such as m_Joystic, m_bAutoModeUse, m_MP_Slider
/// and OnSkillOpenCheck, come from BWUIManagerBase or its ancestors.
/// </summary>
public class DHUIManager : BWUIManagerBase
{
    public GameObject m_PetRiderBtn;
    public GameObject m_objCameraShare;
    public UISprite m_sprTimeAtkReward;
    public GameObject LoadingBarCircle;

    /// <summary>
    /// Death latches for the pet and the two raid party members, so that each death notification is
    /// posted once until a revival clears the latch.
    /// </summary>
    private bool bPetDie = false;
    private bool bPlayerAI1Die = false;
    private bool bPlayerAI2Die = false;
    public InGameTalk m_InGameTalk;

    public GameObject m_UIMission;
    public UILabel m_MissionTitle;
    public UILabel m_MissionContent;

	public GameObject m_objBossTalk_SKipButton;
	public UISlider m_sliderPlayerAI1HP;
	public UISlider m_sliderPlayerAI2HP;

	public UILabel m_StartCount_CrackOftime;
	public UILabel m_GameTime_CrackOfTime;
	public GameObject m_GameTime_CrackOfTimeFX;
	public UILabel m_KillCount;
	public GameObject m_GameOfTimeKillCount;
	
	/// <summary>
	/// Guard for OnStartCrackOfTimeAddtimeFX, so that kills landing during its half-second pulse do
	/// not start a second overlapping pulse on the timer label.
	/// </summary>
	protected bool isWorkdingTimeOfCrack = false;

    /// <summary>
    /// Starting max values used as denominators for the pet and party HP sliders, so each bar shows
    /// current health divided by the value captured when the bar was last reset.
    /// </summary>
    public Vector3[] m_PlayerPosion;
	public  GameObject tempObject;
	public Transform m_PointEffect;
	public GameObject m_ItemInfos;
	public UISprite m_sprItem;
    public GameObject m_DiamondInfo;
	public Transform m_AutoAttackFX;
	public UISprite m_uiSprite;
	public GameObject m_TouchFX;
    public UISlider m_MonsterSlider;
    public Transform m_BackGroundTrans;
    public UISlider m_Exp_Slider;
    public UILabel m_PlayerExptxt;
    public UILabel m_UILevelShow;
    public float staticPetHP;
    public float staticPlayerHP2;
    public float staticPlayerHP1;
    
    /// <summary>
    /// EXP needed for the player's current level, read from WarriorInfoTable, used as the EXP bar
    /// denominator.
    /// </summary>
    public float staticPlayerEXP;
	public Transform target;
	/// <summary>
	/// Found in LateUpdate from the Player-tagged object's layer; OnGameResult and OnGameRevival
	/// toggle its GrayscaleEffect, so they need LateUpdate to have run at least once.
	/// </summary>
	Camera mGameCam;
	Vector3 mPos;
    protected float DefaultSubWarriorHP = 10;
    protected float DefaultHealerHP = 10;
    /// <summary>
    /// Seconds left in a crack-of-time run; the countdown resets it to 90, which matches the "01:30
    /// Sec" text set alongside it.
    /// </summary>
    protected int iCrackOfTime = 90;
    public GameObject m_UILabelBoard;
    public UILabel m_uiEXPx2lalbel;
    public UILabel m_uiGoldCoin;
    public UILabel m_uiDiamond;
    public UILabel m_uiItemMount;
    public UILabel m_uiGameDelayTime;

    public UISprite m_PlayerAI_Face1;
    public UISprite m_PlayerAI_Face2;
    public UILabel m_uilabelName1;
    public UILabel m_uilabelName2;
    public GameObject m_PlayerAIRootA;
    public GameObject m_PlayerAIRootB;

	private PNGNumEffect m_NumEffect;
	public GameObject m_SkillBtns;
    public GameObject m_ResultBoard;
	public GameObject m_BossBattleTitle;
    private bool bPlayerDie = false;
	/// <summary>
	/// Saved gold baseline; the gold label always shows this plus DHGlobal's InGameTempGoldCoin,
	/// the gold earned in the current run.
	/// </summary>
	protected int CurrentGoldCoin = 0;
	/// <summary>
	/// Item counter shown in the item panel; capped at 5 by OnGetItem and loaded from the saved
	/// crack diamond count in the explore and crack paths.
	/// </summary>
	protected int CurrentItemTotal = 0;
	public GameObject m_FX_GetItem;
	public GameObject m_FX_Sprite;
    public GameObject m_PauseBtn;
	public GameObject m_PopUpCritical;
    public GameObject[] m_spriteArrow;

    public GameObject InfinitePopupOffset;
    public UISprite m_ItemLvOfColor;
    public UISprite m_item;
    public UILabel m_RewardOfGem;
    
    public GameObject m_objTalkManager;

    private bool bOncetime = false;
    /// <summary>
    /// Last party member id parsed in OnPlayerAIHPUI; its integer value is used as the index into
    /// PlayerLists.
    /// </summary>
    private ePlayerAI_UNIQUE m_ePlayerAI_UNIQUE;
    /// <summary>
    /// True while OnUnlimitModeWorking is pulsing the gauge; that loop runs until
    /// OnUnlimtModeSpentEnegy clears the flag.
    /// </summary>
    private bool m_bStopUnlimitNotic = false;
    /// <summary>
    /// Read by OnAutoAttackCircle to decide whether the auto-attack effect is visible.
    /// </summary>
    private bool bWorkAutoAttack = false;

    /// <summary>
    /// When true, a monster kill updates the EXP bar but adds nothing to the warrior's monster
    /// gauge.
    /// </summary>
    bool m_bMonsterGaugeWorking = false;
    bool mVisible = true;

    /// <summary>
    /// Removes exactly the seven LVEventListener listeners and eight DHNotificationCenter observers
    /// that OnStart registers. Without this, the global dispatchers would keep calling into a
    /// destroyed manager.
    /// </summary>
    protected override void OnExitDestroy() {


        LVEventListener.RemoveListener("OnRivival", this);
        LVEventListener.RemoveListener("OnShareEvent", this);
        LVEventListener.RemoveListener("OnShare", this);
        LVEventListener.RemoveListener("OnShareExit", this);
        LVEventListener.RemoveListener("OnAddPotion", this);
        LVEventListener.RemoveListener("OnAddMana", this);
        LVEventListener.RemoveListener("OnSkipBossTalk", this);

        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnPlayerAIHPUI");
        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnPetHPUI");
        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "ONMessageToNPC");
        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnMessageToUIManager");
        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "MissionComplete");
        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnPlayerGoldCoin");
        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnEnemyGhost");
        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnCritical");

        // Drops widget references so the destroyed manager no longer holds the HUD objects.
        m_dhInGameLoadText = null;
        LoadingBarCircle = null;
        m_UIMission = null;
        m_MissionTitle = null;
        m_MissionContent = null;
        m_objBossTalk_SKipButton = null;
        m_sliderPlayerAI1HP = null;
        m_sliderPlayerAI2HP = null; 

        m_StartCount_CrackOftime = null;
        m_GameTime_CrackOfTime = null;
        m_GameTime_CrackOfTimeFX = null;
        m_KillCount = null;
        m_GameOfTimeKillCount = null;

       
        tempObject = null;
        m_PointEffect = null;
        m_ItemInfos = null;
        m_sprItem = null;
        m_DiamondInfo = null;
        m_AutoAttackFX = null;
        m_sprAttBase = null;
        m_uiSprite = null;
        m_TouchFX = null;
        m_MonsterSlider = null;
        m_BackGroundTrans = null;
        m_Exp_Slider = null;
        m_PlayerExptxt = null;
        m_UILevelShow = null;

        target = null;
        mGameCam = null;

        m_UILabelBoard = null;
        m_uiEXPx2lalbel = null;
        m_uiGoldCoin = null;
        m_uiDiamond = null;
        m_uiItemMount = null;
        m_uiGameDelayTime = null;

        m_PlayerAI_Face1 = null;
        m_PlayerAI_Face2 = null;
        m_uilabelName1 = null;
        m_uilabelName2 = null;
        m_PlayerAIRootA = null;
        m_PlayerAIRootB = null;

        m_NumEffect = null;
        m_SkillBtns = null;
        m_ResultBoard = null;
        m_BossBattleTitle = null;
        
        m_FX_GetItem = null;
        m_FX_Sprite = null;
        m_PauseBtn = null;
        m_PopUpCritical = null;
        m_spriteArrow = null;

        m_ItemLvOfColor = null;
        m_item = null;
        m_RewardOfGem = null;

        m_objTalkManager = null;
    }

	protected override void OnStart()
	{
        // Fetched first because later steps in this method read localized texts through it (boss
        // talk prompt, pause menu, revival button).
        m_dhInGameLoadText = GetComponent<DHInGameLoadText>();
       
        

        OnAutoModeUsed();

        if (m_uiGameDelayTime != null) {
            m_uiGameDelayTime.gameObject.SetActive(false);
        }

		// Resets the run state flags so a new run starts with no game over and no active skill
		// effects.
		bUIGameOver           = false;
		m_bActive_MoveUp_     = false;
		m_bActive_Stun        = false;
		m_bActive_whirwind    = false;
		m_bActive_bTremor     = false;

		m_SkillBtns.SetActive(true);

		m_PauseBtn.SetActive(true);
		m_ItemInfos.SetActive(true);
        m_DiamondInfo.SetActive(false);
		m_AutoAttackFX.gameObject.SetActive(false);
		m_FX_GetItem.SetActive(false);
		m_FX_Sprite.SetActive(true);
		if (m_PopUpCritical != null) {
			m_PopUpCritical.SetActive(false);
		}

		// Each skill button's first message object carries the UISprite whose fillAmount serves as
		// that skill's cooldown fill; OnEnable restarts a cooldown whenever this fill is below 1.
		m_sprAttBase       = m_Attack_Basic.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
		
        ButtonUnLockGameover(true);
		m_sprAttTremor     = m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
		m_sprAttWhile      = m_Attack_Whilwing.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
		m_sprAttShield     = m_Attack_shield.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
		m_sprPowerMoveUp   = m_PowerMoveUp_BTN.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
        m_sprCountAttack   = m_CountAttack.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
        m_sprFuriousAttack = m_FuriousAttack.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
		SetButtonName();
        OnSkillOpenCheck(true);
		m_bMonsterGaugeWorking        = false;
		m_BossBattleTitle.SetActive(false);
        m_uiEXPx2lalbel.gameObject.SetActive(false);

		m_GameTime_CrackOfTimeFX.SetActive(false);
		
        // The number effect is looked up once and later used to show the level-up number in
        // OnEventGauge.
        if (m_NumEffect == null) {
            m_NumEffect = m_PointEffect.gameObject.GetComponent<PNGNumEffect>();
        }
		SetMP();
		SetSlider();
		UpdatePlayerLevel();
        OnPlayerHPReset();
        OnPlayerMPReset();

        if (m_objHitGauge != null) {
            m_objHitGauge.SetActive(false);
        }

		// Level and EXP are read as ints and then widened to float, so the ratio is a real
		// fraction: for example 150 EXP of a 600 requirement gives a slider value of 0.25.
		float fLevel               = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel;
		float fEXP                 = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iEXP;
		m_UILevelShow.text         = "" + fLevel;
        // The level indexes WarriorInfoTable whatever the current class is.
        staticPlayerEXP = DHGlobal.s_ScriptCSVPool.WarriorInfoTable[(int)fLevel].fNeed_EXP;
		float fValue               = fEXP / staticPlayerEXP;
        m_PlayerExptxt.text        = iShowPercent(fEXP, staticPlayerEXP) + "/100 %";
		m_Exp_Slider.value         = fValue;
		LoadingBarCircle.SetActive(false);
		OnHideRivalBtn();


        // Pet values are read only when at least one pet is stored. staticPetHP is set to the
        // pet's current health, so UpdatePetHP starts the pet bar at 150/150 = 1 for a 150-health
        // pet.
        if (SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count > 0) {
            staticPetHP = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health;
            UpdatePetHP();
            UpdateExpPlayerAndPet();
        }

		// Registrations here must stay in step with the removals in OnExitDestroy, or a destroyed
		// manager stays subscribed.
		LVEventListener.AddListener("OnRivival", this);
		LVEventListener.AddListener("OnShareEvent",this);
		LVEventListener.AddListener("OnShare",this);
		LVEventListener.AddListener("OnShareExit",this);

        LVEventListener.AddListener("OnAddPotion", this);
        LVEventListener.AddListener("OnAddMana", this);
        LVEventListener.AddListener("OnSkipBossTalk", this);
			
		DungeonDLL.DHNotificationCenter.instance.AddObserver(this, OnPlayerAIHPUI, "OnPlayerAIHPUI");
		DungeonDLL.DHNotificationCenter.instance.AddObserver(this, ONMessageToNPC, "ONMessageToNPC");
		DungeonDLL.DHNotificationCenter.instance.AddObserver(this, OnMessageToUIManager, "OnMessageToUIManager");
        DungeonDLL.DHNotificationCenter.instance.AddObserver(this, MissionComplete, "MissionComplete");
        DungeonDLL.DHNotificationCenter.instance.AddObserver(this, OnPetHPUI, "OnPetHPUI");
        DungeonDLL.DHNotificationCenter.instance.AddObserver(this, OnPlayerGoldCoin, "OnPlayerGoldCoin");
        DungeonDLL.DHNotificationCenter.instance.AddObserver(this, OnEnemyGhost, "OnEnemyGhost");
        DungeonDLL.DHNotificationCenter.instance.AddObserver(this, OnCritical, "OnCritical");
        
        bPetDie = false;
        // Face defaults to the warrior portrait; only the female archer overrides it.
        m_CurrentPlayerFace.spriteName = "warrior";
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER) {
            m_CurrentPlayerFace.spriteName = "female_archer";
        }

		// DefaultData divides by staticPetHP, so it runs after the pet block above has set that
		// value.
		DefaultData();
        bPlayerDie = false;
		isWorkdingTimeOfCrack      = false;

        // Direction arrows start hidden; OnPositionEnemy turns on individual ones by slot.
        for (int i = 0; i < m_spriteArrow.Length; i++) {
            m_spriteArrow[i].SetActive(false);
        }

        CurrentGoldCoin = TPlayerPrefs.GetEncryptGold();
        CurrentItemTotal = 0;

        // Crack-of-time mode swaps the item panel for the diamond panel, hides auto attack and
        // starts the countdown coroutine that owns the rest of the run.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME) {
            
            
            m_GameOfTimeKillCount.SetActive(true);
            m_AutoAttackBtn.SetActive(false);
            m_StartCount_CrackOftime.gameObject.SetActive(true);
            m_GameTime_CrackOfTime.gameObject.SetActive(true);
            m_ItemInfos.SetActive(false);
            m_DiamondInfo.SetActive(true);
            OnShowDiamond(true);

            m_GameTime_CrackOfTime.text = "01:30  Sec";
            StartCoroutine("OnStartCrackOfTime");

        } else if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET) {
            
            m_GameOfTimeKillCount.SetActive(false);
            m_StartCount_CrackOftime.gameObject.SetActive(false);
            m_GameTime_CrackOfTime.gameObject.SetActive(false);
            m_AutoAttackBtn.SetActive(false);
            // Explore mode reuses the item panel as a stone-piece counter sized 53x69, filled from
            // the same saved key that OnGetCrackOfItem writes.
            m_sprItem.spriteName = "piece_stone";
            m_sprItem.width = 53;
            m_sprItem.height = 69;
            CurrentItemTotal = TPlayerPrefs.GetInt("crackdiamond", 0);
            m_uiItemMount.text = "" + (int)CurrentItemTotal;



        } else {
            m_GameOfTimeKillCount.SetActive(false);
            m_StartCount_CrackOftime.gameObject.SetActive(false);
            m_GameTime_CrackOfTime.gameObject.SetActive(false);
            m_sprItem.spriteName = "pocket";
            
        }

        // Only boss stages keep the talk manager active, and it gets its "touch to continue"
        // prompt from the localized text list.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS) {
            m_objTalkManager.SetActive(true);
            m_objTalkManager.GetComponent<DHBossStageTalkBase>().SetPressAnyTxt(m_dhInGameLoadText.GetList(eInGame.TOUCH_TO_SCREEN));
        } else {
            m_objTalkManager.SetActive(false);
        }

        m_TouchFX.SetActive(false);
        InfinitePopupOffset.SetActive(false);
		// Normal and boss stages mark the run as coming from a stage. If auto mode is allowed and
		// the saved "useAutoBefore" flag is true, auto mode is switched back on 0.5 s later
		// through OnAutoButtonPush.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS) {
			TPlayerPrefs.SetBool("from_stage", true);
		    if (m_bAutoModeUse) {
		        m_AutoAttackBtn.SetActive(true);
                if (TPlayerPrefs.GetBool("useAutoBefore", false)) {
                    StartCoroutine("OnAutoButtonPush");
                }
		    } else {
		        m_AutoAttackBtn.SetActive(false);
		    }
		}

		m_UIMission.SetActive(false);
		Noti_MessageToPlayer.SetActive(false);
		m_objBossTalk_SKipButton.SetActive(false);


		SettingSingleBossRaid();

        // The EXP bar is hidden once the saved level for the current class (key "p_lv_" plus the
        // player index) reaches MAX_PLAYER_LV.
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("p_lv_" + ((int)DHGlobal.g_CurrentPlayerIndex)) >= (int)SingltonBase<DHGlobal>.Instance.MAX_PLAYER_LV) {
            m_Exp_Slider.gameObject.SetActive(false);
        }

        m_objCameraShare.SetActive(true);
        // The rider button shows only when rider pets are enabled, a pet has joined and
        // "learn_rider" is saved as true; every other combination hides it.
        if (SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot) {
            if (SingltonBase<DHGlobal>.Instance.g_bPetJoin) {
                if (TPlayerPrefs.GetBool("learn_rider", false)) {
                    m_PetRiderBtn.SetActive(true);
                } else {
                    m_PetRiderBtn.SetActive(false);
                }
            } else {
                m_PetRiderBtn.SetActive(false);
            }
        } else {
            m_PetRiderBtn.SetActive(false);
        }

        // A missing or non-positive saved zoom becomes 0.5, which LateUpdate maps to g_gZooomCam =
        // 5 - 0.5*10 = 0.
        if (TPlayerPrefs.GetFloat("zcam", 0) <= 0) {
            TPlayerPrefs.SetFloat("zcam", 0.5f);
        }
        
        m_uiZoomSlider.value = TPlayerPrefs.GetFloat("zcam", 0);

        // The pause menu is briefly activated so its DHPausePopUp can receive the localized texts,
        // then hidden again.
        m_PauseMenu.gameObject.SetActive(true);
        m_PauseMenu.GetComponent<DHPausePopUp>().OnSetText(m_dhInGameLoadText.GetList(eInGame.TITLE), m_dhInGameLoadText.GetList(eInGame.GOTO_WORLDMAP), m_dhInGameLoadText.GetList(eInGame.OK));
        m_PauseMenu.gameObject.SetActive(false);


        iRivialCount_pet = 0;
        m_RivalTxt.text = m_dhInGameLoadText.GetList(eInGame.REVAIL_BTN);

        // Archers get no monster gauge; MonsterGauge only acts for the warrior.
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER) {
            m_MonsterSlider.gameObject.SetActive(false);
        }
	}

	/// <summary>
	/// Undoes the pause set by IEShareEvent. Time scale is left alone in the menu scene, matching
	/// the condition used when pausing.
	/// </summary>
	private void OnShareExit() {
        if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene) {
			Time.timeScale = 1f;
		}
		
        GetComponent<Share>().OnExit();
	}

    private void OnShareEvent() {
        StartCoroutine("IEShareEvent");
    }

    /// <summary>
    /// Waits half a second, then tells the player to switch auto mode on by itself.
    /// </summary>
    private IEnumerator OnAutoButtonPush()
    {
        yield return new WaitForSeconds(0.5f);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", (object)eID.ON_AUTO_MODE_AUTOMATICALLY);
    }

    /// <summary>
    /// Takes the screenshot, shows the share popup 0.2 s later and pauses 0.2 s after that. Pausing
    /// comes last because WaitForSeconds uses scaled time and would not finish with timeScale at 0.
    /// </summary>
    private IEnumerator IEShareEvent()
    {
        GetComponent<Share>().ScreenShot();
        yield return new WaitForSeconds(0.2f);
        GetComponent<Share>().OnShowSharePopUp();
        yield return new WaitForSeconds(0.2f);
        if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene) {
            Time.timeScale = 0f;
        }
    }
	
	private void OnShare() {
        GetComponent<Share>().GotoScreenShot();
    }

    protected override void OnRewardAds_Button() {
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnUnityAdStart", (object)eID.REVIVAL_PLAYER_INGAME);
    }
    protected override void OnGoldReward() {
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnUnityAdStart", (object)eID.ADS_GOLD_TWICE_REWARD);
    }
    
	/// <summary>
	/// Reloads skill levels from ObscuredPrefs and restarts every cooldown whose fill is below 1.
	/// Coroutines started by this component stop when its GameObject is deactivated, so a cooldown
	/// interrupted that way resumes here.
	/// </summary>
	void OnEnable()
	{
        Skill1_LV_Tremor = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("act_skill_1");
        Skill2_LV_WhrilWind = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("act_skill_2");
        Skill3_LV_ShieldStun  = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("act_skill_3");
        Skill4_LV_SpeedMoveUp = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("act_skill_4");
        Skill5_LV_CounterAttack = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("act_skill_5");
        StartCoroutine("IEnHPInCrease");

        // A warrior still in unlimited mode whose gauge has started draining resumes the drain.
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR) {
            if (m_bSuperUnlimitWorking && m_MonsterSlider.value < 1f) {
                StartCoroutine("OnUnlimtModeSpentEnegy");
            }
        }
        
        // A cooldown is resumed only for a learned skill (level above 0) whose sprite exists.
        if (m_sprAttShield != null && Skill3_LV_ShieldStun > 0) {
            if (m_sprAttShield.fillAmount < 1f) {
                StartCoroutine("SetEnegyShiledDash");
            }
        }

        if (m_sprPowerMoveUp != null && Skill4_LV_SpeedMoveUp > 0) {
            if (m_sprPowerMoveUp.fillAmount < 1f) {
                StartCoroutine("SetPowerMoveUp");
            }
        }

        if (m_sprCountAttack != null && Skill5_LV_CounterAttack > 0) {
            if (m_sprCountAttack.fillAmount < 1f ) {
                StartCoroutine("CountAttack");
            }
        }

        if (m_sprFuriousAttack != null && Skill6_LV_FuriousAttack > 0) {
            if (m_sprFuriousAttack.fillAmount < 1f) {
                StartCoroutine("IEFuriousAttack");
            }
        }

        if (m_sprAttTremor != null && Skill1_LV_Tremor > 0) {
            if (m_sprAttTremor.fillAmount < 1f) {
                StartCoroutine("SetEnegyTremor");
            }
        }
        
        if (m_sprAttWhile != null && m_sprAttWhile.fillAmount < 1f) {
            if (Skill2_LV_WhrilWind > 0) {
                StartCoroutine("WorkingProgrssbar_WhirlWind");
            }
        }

        // The potion bottles refill through their own coroutines when they are not full.
        if (m_MP_Bottle.fillAmount < 1f) {
            StartCoroutine("IEMP_BottleFill");
        }

        if (m_HP_Bottle.fillAmount < 1f) {
            StartCoroutine("IEHP_BottleFill");
        }

	}
    
	/// <summary>
	/// Only SINGLE_BOSS_RAID shows the two party panels, filled from the first two PlayerLists
	/// entries; all other modes hide both.
	/// </summary>
	private void SettingSingleBossRaid()
	{
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID) {
				
            if (SingltonBase<DHGlobal>.Instance.PlayerLists.Count > 0) {
                m_PlayerAIRootA.SetActive(true);
                m_PlayerAIRootB.SetActive(true);


                m_uilabelName1.gameObject.SetActive(true);
                m_uilabelName2.gameObject.SetActive(true);

                m_sliderPlayerAI1HP.gameObject.SetActive(true);
                m_sliderPlayerAI2HP.gameObject.SetActive(true);

                // HelmetLV picks the portrait from ItemHelmet; 0 or less shows the "NONE" sprite.
                int iHeroID1 = SingltonBase<DHGlobal>.Instance.PlayerLists[0].HelmetLV;
                int iHeroID2 = SingltonBase<DHGlobal>.Instance.PlayerLists[1].HelmetLV;
                int playerName = SingltonBase<DHGlobal>.Instance.PlayerLists[0].playrname;
                int playerName2 = SingltonBase<DHGlobal>.Instance.PlayerLists[1].playrname;

                // Starting HP is stored as each member's maximum, so UpdatePlayerAIHP starts both
                // bars at 1.
                staticPlayerHP1 = SingltonBase<DHGlobal>.Instance.PlayerLists[0].fHP;
                staticPlayerHP2 = SingltonBase<DHGlobal>.Instance.PlayerLists[1].fHP;
                if (iHeroID1 <= 0) {
                    m_PlayerAI_Face1.spriteName = "NONE";
                } else {
                    m_PlayerAI_Face1.spriteName = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHeroID1].strUIName;
                }

                if (iHeroID2 <= 0) {
                    m_PlayerAI_Face2.spriteName = "NONE";
                } else {
                    m_PlayerAI_Face2.spriteName = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHeroID2].strUIName;
                }

                // Locally generated members take their name from ClientNameTable by id, and server
                // members use their stored name. For example, a member at level 12 shows "Lv:12"
                // followed by the name on a new line.
                if (SingltonBase<DHGlobal>.Instance.PlayerLists[0].bFromServerData == false) {
                    m_uilabelName1.text = "Lv:" + SingltonBase<DHGlobal>.Instance.PlayerLists[0].PlayerLv + "\n" + DHGlobal.s_ScriptCSVPool.ClientNameTable[playerName].name;
                } else {
                    m_uilabelName1.text = "Lv:" + SingltonBase<DHGlobal>.Instance.PlayerLists[0].PlayerLv + "\n" + SingltonBase<DHGlobal>.Instance.PlayerLists[0].strPlayerName;
                }

                if (SingltonBase<DHGlobal>.Instance.PlayerLists[1].bFromServerData == false) {
                    m_uilabelName2.text = "Lv:" + SingltonBase<DHGlobal>.Instance.PlayerLists[1].PlayerLv + "\n" + DHGlobal.s_ScriptCSVPool.ClientNameTable[playerName2].name;
                } else {
                    m_uilabelName2.text = "Lv:" + SingltonBase<DHGlobal>.Instance.PlayerLists[1].PlayerLv + "\n" + SingltonBase<DHGlobal>.Instance.PlayerLists[1].strPlayerName;
                }
                UpdatePlayerAIHP();
            }
        } else {
            m_PlayerAIRootA.SetActive(false);

            m_PlayerAIRootB.SetActive(false);


            m_uilabelName1.gameObject.SetActive(false);
            m_uilabelName2.gameObject.SetActive(false);

            m_sliderPlayerAI1HP.gameObject.SetActive(false);
            m_sliderPlayerAI2HP.gameObject.SetActive(false);
        }
		
	}

    /// <summary>
    /// Runs a crack-of-time round in two phases: a locked 4-second start count, then a 90-second
    /// timer that decides the result when it ends.
    /// </summary>
    private IEnumerator OnStartCrackOfTime() {
        int iTime = 4;
		float fTime = Time.time + (float)iTime;
		float ft = 0f;
		
        m_Joystic.SetActive(false);
        m_KillCount.enabled = false;
        m_PauseBtn.SetActive(false);
        ButtonUnLockGameover(false);
        m_SkillBtns.SetActive(false);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", (object)eID.SOUND_REUME);
        // Each time more than a second has built up, the shown number drops by the whole seconds
        // passed. Over the 4 seconds this normally shows 3, 2 and 1, with a tick sound each time
        // and one more sound after the loop.
        while (fTime - Time.time > 0) {
			ft += Time.deltaTime;
			if (ft > 1) {
				int ifTime = (int)ft;
				iTime -= ifTime;
				m_StartCount_CrackOftime.text = "" + iTime;
				ft = 0;
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", (object)eID.CRACK_OF_TIME_COUNT);
			}
			yield return new WaitForEndOfFrame();
		}

        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", (object)eID.CRACK_OF_TIME_COUNT);

        m_StartCount_CrackOftime.gameObject.SetActive(false);
        m_Joystic.SetActive(true);
        m_KillCount.enabled = true;
        m_Joystic.SetActive(true);
        m_KillCount.enabled = true;
        m_PauseBtn.SetActive(true);
        ButtonUnLockGameover(true);
        m_SkillBtns.SetActive(true);
        // The timer and its text are reset together, so the label and iCrackOfTime agree when play
        // starts.
        iCrackOfTime = 90;
        m_GameTime_CrackOfTime.text = "01:30  Sec";
        DungeonDLL.DHNotificationCenter.instance.PostNotification("CractOfTimeState", (object)eID.CRACK_OF_TIME_START);
		ft = 0;
        float fScale = 1f;
        float fScaletime = 0f;
        // The loop ends when time runs out or the player dies, whichever comes first.
        while (iCrackOfTime > 0 && !bPlayerDie) {
			ft += Time.deltaTime;
			if (ft > 1) {
				iCrackOfTime -= (int)ft;

				// Seconds are not zero-padded: 65 left shows "1:5  Sec" and 9 left shows "00:9
				// Sec". At 10 seconds or less the label turns red.
				int min = iCrackOfTime / 60;
				int sec = iCrackOfTime % 60;
				if (min > 0) {
					m_GameTime_CrackOfTime.text = "" + min + ":" + sec + "  Sec";
				} else {
					m_GameTime_CrackOfTime.text = "00:" + sec + "  Sec";
				}
				
				ft = 0;
				if (iCrackOfTime > 10) {
					m_GameTime_CrackOfTime.color = Color.white;
				} else {
					m_GameTime_CrackOfTime.color = Color.red;
				}
                m_KillCount.text = "Kill Count:" + SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill;
            }

            // In the last 10 seconds the label pulses each half second: scale goes from 2 back to
            // 1 at twice real time, then restarts.
            if (iCrackOfTime <= 10) {
                m_GameTime_CrackOfTime.gameObject.transform.localScale = new Vector3(fScale, fScale, fScale);
                fScale = Mathf.Lerp(2f, 1f, fScaletime += (Time.deltaTime * 2));
                if (fScale <= 1f) {
                    fScaletime = 0f;
                }
            }
			yield return new WaitForEndOfFrame();
		} 
		
		// Reaching zero while alive is a win; leaving the loop any other way is treated as a
		// death.
		if (!bPlayerDie && iCrackOfTime <= 0) {
			OnGameResult(true);
		} else {
			bPlayerDie = true;
			OnGameResult(false);
		}
		
		// The kill count keeps refreshing every 0.25 s for 1.5 s after the result, so kills
		// landing at the buzzer still show.
		ft = Time.time + 1.5f;
		while (ft - Time.time > 0) {
			m_KillCount.text = "Kill Count:" + SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill;
			yield return new WaitForSeconds(0.25f);
		}
	}
	
	/// <summary>
	/// Per-kill pulse on the timer label: it jumps to scale 2 with the effect shown, waits 0.1 s,
	/// then shrinks toward 1 until half a second after it started.
	/// </summary>
	private IEnumerator OnStartCrackOfTimeAddtimeFX()
	{
		if (!isWorkdingTimeOfCrack) {
			isWorkdingTimeOfCrack = true;
			float fTime = Time.time + 0.5f;
			float ft = 0f;
			float fScale = 2f;
			m_GameTime_CrackOfTime.transform.localScale = new Vector3(fScale,fScale,fScale);
			m_GameTime_CrackOfTimeFX.SetActive(true);
			yield return new WaitForSeconds(0.1f);
			while (fTime - Time.time > 0) {
				fScale = Mathf.Lerp(2f, 1f,ft += (Time.deltaTime * 2));
				m_GameTime_CrackOfTime.transform.localScale = new Vector3(fScale, fScale, fScale);
				yield return new WaitForEndOfFrame();
			}
			isWorkdingTimeOfCrack = false;
		}
		yield return new WaitForEndOfFrame();
	}
    /// <summary>
    /// Refills current HP to the full value from DHCharacterInfo and uses the same value as the
    /// maximum, so the bar becomes 1 and the potion count is redrawn.
    /// </summary>
    private void OnPlayerHPReset()
    {
        SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP = DHCharacterInfo.g_fGetHealth();
        staticPlayerHP = DHCharacterInfo.g_fGetHealth();
        m_HealthSlider.value = (float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP / staticPlayerHP;
        m_PlayerHP.text = iShowPercent((float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP, staticPlayerHP) + "/100 %";
        m_uiPotionCount.text = SingltonBase<DHGlobal>.Instance.g_iHPotionCount.ToString();
    }

    /// <summary>
    /// Resets MP through DHMP and sets the bar straight to full.
    /// </summary>
    private void OnPlayerMPReset()
    {
        DHMP.ResetMP();
        m_MP_Slider.value = 1f;
        m_PlayerMPtxt.text = iShowPercent(DHMP.fCurrentMP, DHMP.fTotalMP) + "/100 %";
        m_uiManaCount.text = SingltonBase<DHGlobal>.Instance.g_iManaCount.ToString();
    }

    /// <summary>
    /// Stores the carried-over EXP (0 by default) and redraws the EXP bar against the current
    /// level's requirement; used after a level-up.
    /// </summary>
    private void OnPlayerExpReset(int Rest = 0)
    {
        float fLevel = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel;
        SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iEXP = Rest;
        float fEXP = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iEXP;
        m_UILevelShow.text = "" + fLevel;
        staticPlayerEXP = DHGlobal.s_ScriptCSVPool.WarriorInfoTable[(int)fLevel].fNeed_EXP;
        float fValue = fEXP / staticPlayerEXP;
        m_PlayerExptxt.text = iShowPercent(fEXP, staticPlayerEXP) + "/100 %";
        m_Exp_Slider.value = fValue;
    }

    

    private void OnRePreshScreeen()
    {
    }

	private void SetMP()
	{
	    DHMP.Initialize();
	}





	/// <summary>
	/// Raid-only. Each bar is current HP over starting HP. When a bar first reaches 0,
	/// OnPlayerAIDie is posted with that member's id, and the latch stops repeats.
	/// </summary>
	private void UpdatePlayerAIHP() {
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.SINGLE_BOSS_RAID) {
            return;
        }
		m_sliderPlayerAI1HP.value = SingltonBase<DHGlobal>.Instance.PlayerLists[0].fHP / staticPlayerHP1;
		m_sliderPlayerAI2HP.value = SingltonBase<DHGlobal>.Instance.PlayerLists[1].fHP / staticPlayerHP2;
		if (!bPlayerAI1Die && m_sliderPlayerAI1HP.value <= 0f) {
            bPlayerAI1Die = true;
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPlayerAIDie", (object)ePlayerAI_UNIQUE.ONE);
		} 
		if (!bPlayerAI2Die && m_sliderPlayerAI2HP.value <= 0f)
		{
            bPlayerAI2Die = true;
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPlayerAIDie", (object)ePlayerAI_UNIQUE.TWO);
		} 
	}

    /// <summary>
    /// Redraws the pet bar while a pet has joined and is alive; otherwise the bar is hidden.
    /// </summary>
    private void UpdatePetHP()
    {
        if (SingltonBase<DHGlobal>.Instance.g_bPetJoin && !bPetDie) {
            m_sliderPetHP.value = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health / staticPetHP;

            // On the first time the pet bar reaches 0, both death flags are set, the death is
            // broadcast and riding is disabled. A paid revival button is offered 2 s later only if
            // saved gold covers GetPetPrice.
            if (m_sliderPetHP.value <= 0f) {
                SingltonBase<DHGlobal>.Instance.m_bpetDie = true;
                bPetDie = true;
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPetDie", "pet_die");
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.PET_DIE);
                
                m_PetRiderBtn.SetActive(false);

                int iTotal = GetPetPrice();
                int playerCoin = TPlayerPrefs.GetEncryptGold();
                if (iTotal <= playerCoin) {
                    m_RivabalPrice.text = "" + iTotal;
                    StartCoroutine("IEShowRivalBtn");
                }
            }
        } else {
            m_sliderPetHP.gameObject.SetActive(false);
        }
    }
    private IEnumerator IEShowRivalBtn() {
        yield return new WaitForSeconds(2f);
        OnShowRivalBtn();
    }

    /// <summary>
    /// Charges the revival price from saved gold with no balance check here; UpdatePetHP only
    /// schedules the button when gold covers the price.
    /// </summary>
    private void OnRivival()
    {
        int iTotal = GetPetPrice();
        int iAsset = TPlayerPrefs.GetEncryptGold();
        iAsset -= iTotal;
        TPlayerPrefs.SetEncryptGold(iAsset);

        // Counts this revival, clears both death flags and rejoins the pet before refreshing its
        // stats and the gold label.
        iRivialCount_pet++;
        bPetDie = false;
        SingltonBase<DHGlobal>.Instance.g_bPetJoin = true;
        SingltonBase<DHGlobal>.Instance.m_bpetDie = false;
        DHPetInfo.PetUpDateInfomation();

        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", (object)eID.PET_RIVIVAL);
        UpdateMyAsset();

        OnHideRivalBtn();

        // Riding becomes available again only if rider pets are enabled and riding has been
        // learned.
        if (SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot) {
            if (TPlayerPrefs.GetBool("learn_rider", false)) {
                m_PetRiderBtn.SetActive(true);
            } else {
                m_PetRiderBtn.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Updates the pet EXP fill and handles a level-up, for the joined, living pet only.
    /// </summary>
    private void UpdatePetExp()
    {
        int Lv;
        if (SingltonBase<DHGlobal>.Instance.g_bPetJoin && !bPetDie) {
            float fEXP2 = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].iExp;
            // The level is clamped to MAX_ANIMAL_LV before it indexes PetExpTable, so the lookup
            // never goes past the top level.
            if (SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV > SingltonBase<DHGlobal>.Instance.MAX_ANIMAL_LV) {
                SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV = SingltonBase<DHGlobal>.Instance.MAX_ANIMAL_LV;
            }
            Lv = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV;
            float fPetExp = DHGlobal.s_ScriptCSVPool.PetExpTable[Lv].fNeedExp;
            // Fill is EXP over the level's requirement, for example 45 of 60 gives 0.75.
            float fValue = fEXP2 / fPetExp;
            m_sliderPetExp.fillAmount = fValue;
            // At 1 or more the level rises (clamped again) and EXP is reset to 0, dropping any
            // excess. The new current health becomes the HP maximum, so the HP bar reads full.
            if (fValue >= 1f) {
                SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV++;
                if (SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV > SingltonBase<DHGlobal>.Instance.MAX_ANIMAL_LV) {
                    SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV = SingltonBase<DHGlobal>.Instance.MAX_ANIMAL_LV;
                }
                SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].iExp = 0;
                UpdatePetLevel();
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.PET_UPGRADE_LEVEL_UP);
                staticPetHP = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health;
                m_sliderPetHP.value = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health / staticPetHP;
                m_sliderPetExp.fillAmount = 0f;
                DHMissionManager.CheckLevelUp_Pet(SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV);
            }
        }
    }

    private void UpdatePetLevel()
    {
        if (SingltonBase<DHGlobal>.Instance.g_bPetJoin && !bPetDie) {
            m_uiPetLevel.text = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV.ToString();
        }
    }

    

    /// <summary>
    /// The requirement is truncated to an int before dividing, so a fractional fNeed_EXP is rounded
    /// down for the bar.
    /// </summary>
    private void UpdatePlayerLevel()
    {
        if (m_UILevelShow != null) {
            m_UILevelShow.text = SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel.ToString();
        }
        float fEXP = SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iEXP;
        int iLV = SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel;
        float fLevel = (int)DHGlobal.s_ScriptCSVPool.WarriorInfoTable[(int)iLV].fNeed_EXP;
        float fValue = fEXP / fLevel;

        m_PlayerExptxt.text = iShowPercent(fEXP, fLevel) + "/100 %";
        m_Exp_Slider.value = fValue;
    }



    private void OnPlayeState(float Infloat)
    {
    }

    private void OnEnemyGhost(object InGhost) {


    }
    /// <summary>
    /// The payload must be a boxed float; unboxing any other type throws InvalidCastException.
    /// </summary>
    private void OnCritical(object obj) {
        float critical = (float)obj;
        m_PopUpCritical.SetActive(true);
        m_PopUpCritical.GetComponent<DHCritical>().SetDemagePoint(critical);

    }

    /// <summary>
    /// True replaces the item panel with the diamond panel and shows the saved gem count; false
    /// restores the item panel. Used on death, revival and in crack-of-time mode.
    /// </summary>
    private void OnShowDiamond(bool bInPlayerDie) {
		if (bInPlayerDie) {
			m_ItemInfos.SetActive(false);
			m_DiamondInfo.SetActive(true);
			m_uiDiamond.text = "" + TPlayerPrefs.GetEncryptGem();
		} else {
			m_ItemInfos.SetActive(true);
			m_DiamondInfo.SetActive(false);
		}
        
    }

    /// <summary>
    /// Expects a boxed int. A non-negative amount adds to the run's gold, so a saved 1000 plus 30
    /// earned shows "1030". The special value -100 restarts the delayed re-read; other negative
    /// values are ignored.
    /// </summary>
    private void OnPlayerGoldCoin(object InGold)
	{
		int iTotal = (int)InGold;
		if (iTotal >= 0) {
			// A zero baseline is re-read from saved gold before adding, so the label does not
			// start from an empty value.
			if (CurrentGoldCoin == 0) {
				CurrentGoldCoin = TPlayerPrefs.GetEncryptGold();
			}
			
			SingltonBase<DHGlobal>.Instance.InGameTempGoldCoin += iTotal;
			m_uiGoldCoin.text = "" + (CurrentGoldCoin +  SingltonBase<DHGlobal>.Instance.InGameTempGoldCoin);
		}else if (iTotal == -100) {
			// The pending check is stopped before a new one starts, so only one delayed re-read is
			// ever waiting.
			StopCoroutine("OnCheckGold");
			StartCoroutine("OnCheckGold");
		}
	}

    public void UpdateMyAsset() {
        CurrentGoldCoin = TPlayerPrefs.GetEncryptGold();
        m_uiGoldCoin.text = "" + (CurrentGoldCoin + SingltonBase<DHGlobal>.Instance.InGameTempGoldCoin);
    }

    /// <summary>
    /// After 5.5 s, saved gold is re-read and the label is redrawn with the run's gold on top.
    /// </summary>
    private IEnumerator OnCheckGold() {
		yield return new WaitForSeconds(5.5f);
		CurrentGoldCoin = TPlayerPrefs.GetEncryptGold();

        m_uiGoldCoin.text = "" + (CurrentGoldCoin + SingltonBase<DHGlobal>.Instance.InGameTempGoldCoin);
	}

	/// <summary>
	/// Once the player is dead or the game is over, hits no longer redraw the HP bar and cannot
	/// trigger a second result.
	/// </summary>
	public override void OnEventHPUI(GameObject go, float InDemage)
	{
        if (bPlayerDie || bUIGameOver) {
            return;
        }
        UpDatePlayerHP();
	}

    /// <summary>
    /// Payload is a string "damage:member", for example "12.5:ONE". The member part goes through
    /// Enum.Parse to ePlayerAI_UNIQUE, and its integer value picks the PlayerLists entry that loses
    /// that much HP.
    /// </summary>
    private void OnPlayerAIHPUI(object InHp)
    {
        string[] strMsg = ((string)InHp).Split(':');
        // With no party members, both members are reported dead at once and the payload is not
        // parsed.
        if (SingltonBase<DHGlobal>.Instance.PlayerLists.Count <= 0) {
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPlayerAIDie", ePlayerAI_UNIQUE.ONE);
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPlayerAIDie", ePlayerAI_UNIQUE.TWO);
            return;
        }
        float InDemage = float.Parse(strMsg[0]);
        m_ePlayerAI_UNIQUE = (ePlayerAI_UNIQUE)Enum.Parse(typeof(ePlayerAI_UNIQUE), strMsg[1]);
        SingltonBase<DHGlobal>.Instance.PlayerLists[(int)m_ePlayerAI_UNIQUE].fHP -= InDemage;
        UpdatePlayerAIHP();
    }

    /// <summary>
    /// Payload is a boxed int of damage, applied to the current pet only while a pet has joined.
    /// </summary>
    private void OnPetHPUI(object InHp) {
        int Inhp = (int)InHp;
        if (SingltonBase<DHGlobal>.Instance.g_bPetJoin) {
            SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health -= Inhp;
            UpdatePetHP();
        }
    }

	/// <summary>
	/// Negative HP is clamped to 0 and marks the player dead. Below a quarter of max, for example
	/// 90 of 400 (under 100), GOING_TO_DIE is posted on every update.
	/// </summary>
	private void UpDatePlayerHP()
	{
        int iPlayer = (int)DHGlobal.g_CurrentPlayerIndex;
        if (((float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP) < 0f) {
            Debug.LogWarning("hp is less 0");
            SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP = 0;
            bPlayerDie = true;
        } else if (((float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP) < staticPlayerHP * 0.25f) {
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.GOING_TO_DIE);
        }
		
        m_PlayerHP.text = iShowPercent((float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP, staticPlayerHP) + "/100 %";
		m_HealthSlider.value = (float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP / staticPlayerHP;
		// A bar at 0 also ends the run. HP of exactly 0 is not below 0, so the death flag here
		// only comes from the clamp; OnGameResult sets it in that case.
		if (m_HealthSlider.value <= 0f || bPlayerDie) {
			OnGameResult(false);
		}
	}

	/// <summary>
	/// Maps the three class ids to their UI names; any other id gives null.
	/// </summary>
	private string GetPlayerName(eID InName)
	{
		switch (InName) {
		    case eID.FEMALE_ARCHER : return  "ArcherUI";
		    case eID.WARLOCK       : return  "WarlockUI";
		    case eID.WARRIOR       : return  "WarriorUI";
			
		} 
		return null;
	}

	/// <summary>
	/// Shows the saved gold and, only when a pet has joined, fills the pet panel from the current
	/// pet slot. It needs staticPetHP and g_PetCurentIndex to be set.
	/// </summary>
	private void DefaultData()
	{
		CurrentGoldCoin = TPlayerPrefs.GetEncryptGold();

		CurrentItemTotal = 0;
		m_uiGoldCoin.text = "" + CurrentGoldCoin;

        if (!SingltonBase<DHGlobal>.Instance.g_bPetJoin) {
            m_objPetHirachy.SetActive(false);
        } else {
            m_objPetHirachy.SetActive(true);
            // The pet face sprite is turned back on if it was disabled, so the portrait set below
            // is visible.
            if (!m_sprPetFace.enabled) {
                Debug.Log("꺼져 있다");
                m_sprPetFace.enabled = true;
            }
            m_uiPetLevel.text = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV.ToString();
            m_sliderPetHP.value = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health / staticPetHP;
            m_sprPetFace.spriteName = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Ui_Prefabe_Name;
            m_sprPetFace.spriteName = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Ui_Prefabe_Name;
            m_sprRivalPetFace.spriteName = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Ui_Prefabe_Name;
        }
	}

	/// <summary>
	/// Ends the run. The zoom is saved first so it persists whatever the result, and the monster
	/// gauge is hidden in both cases.
	/// </summary>
	private void OnGameResult(bool InbGameResult)
	{
        TPlayerPrefs.SetFloat("zcam", m_uiZoomSlider.value);
        m_MonsterSlider.gameObject.SetActive(false);
        if (InbGameResult) {
            m_PauseBtn.SetActive(false);
            bUIGameOver = true;

            // The win path locks all controls, then turns only the base attack collider back on.
            ButtonUnLockGameover(false);
            Debug.LogError("이거 계속 들어 오면 안된다");
            m_AutoAttackBtn.SetActive(false);
            m_uiGameDelayTime.gameObject.SetActive(false);
           
            OnBaseAttakBtn(true);

            for (int i = 0; i < m_spriteArrow.Length; i++) {
                m_spriteArrow[i].SetActive(false);
            }

            // A crack-of-time win also posts victory and zoom, hides the timer and kill count, and
            // signals the end of the crack-of-time round.
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME) {
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", (object)eID.VICTORY_STAGE);
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", (object)eID.PLAYER_DIE_ZOOM_IN);
                m_GameTime_CrackOfTime.enabled = false;
                m_GameOfTimeKillCount.SetActive(false);
                DungeonDLL.DHNotificationCenter.instance.PostNotification("CractOfTimeState", (object)eID.CRACk_OF_TIME_END);
                ButtonUnLockGameover(false);

            }
        } else {
            // The death path marks the player dead, locks and hides controls, grays the camera
            // through GrayscaleEffect and zooms in.
            bPlayerDie = true;
            ButtonUnLockGameover(false);
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", (object)eID.PLAYER_DIE);

            m_PauseBtn.SetActive(false);

            m_SkillBtns.SetActive(false);
            m_AutoAttackBtn.SetActive(false);

            mGameCam.gameObject.GetComponent<GrayscaleEffect>().enabled = true;
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", (object)eID.PLAYER_DIE_ZOOM_IN);
            m_GameTime_CrackOfTime.enabled = false;
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME) {
                m_GameOfTimeKillCount.SetActive(false);
                DungeonDLL.DHNotificationCenter.instance.PostNotification("CractOfTimeState", (object)eID.CRACk_OF_TIME_END);
            }
        }

	}

	/// <summary>
	/// Reverses the death path: controls, auto button, pause button and colors come back, and the
	/// enemy manager and result screen are told the player revived.
	/// </summary>
	private void OnGameRevival()
	{
        DungeonDLL.DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.HARD_AI_EQUIPMET_START);

        OnShowDiamond(false);
        bPlayerDie = false;
        ButtonUnLockGameover(true);
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR) {
            m_MonsterSlider.gameObject.SetActive(true);
        }
        
        m_SkillBtns.SetActive(true);

        if (m_bAutoModeUse) {
            m_AutoAttackBtn.SetActive(true);
        }
        m_PauseBtn.SetActive(true);
        mGameCam.gameObject.GetComponent<GrayscaleEffect>().enabled = false;
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", (object)eGameResult.REVIVAL);
        OnSkillOpenCheck(false);
        
        // HP is refilled before UpDatePlayerHP runs. Otherwise the check would still see 0 HP and
        // call OnGameResult(false) again.
        OnPlayerHPReset();
        OnPlayerMPReset();
        UpDatePlayerHP();
        // Regeneration and both potion bottles restart full, since the death path's
        // StopAllCoroutines ended the running coroutines.
        StartCoroutine("IEnHPInCrease");

        m_MP_Bottle.fillAmount = 1;
        m_HP_Bottle.fillAmount = 1;


        int iLv = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel;
        ReFreshSKill(iLv);
	}

    /// <summary>
    /// Tweens the object's color over 0.5 s from a faint, mostly transparent blue to opaque white.
    /// </summary>
    private void SetChangeCoor(GameObject ingameObject)
    {
        TweenColor cColor = UITweener.Begin<TweenColor>(ingameObject, 0.5f);
        cColor.from = new Color(0f, 0f, 1f, 0.25f);
        cColor.to = new Color(1f, 1f, 1f, 1f);
    }

	/// <summary>
	/// The warrior starts with an empty monster gauge and the background collider off; MonsterGauge
	/// turns the collider on once the gauge fills.
	/// </summary>
	private void SetSlider()
	{
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR) {
            if (m_MonsterSlider != null) {
                m_MonsterSlider.value= 0f;
            }
            
            if (m_BackGroundTrans != null) {
                
                m_BackGroundTrans.GetComponent<BoxCollider>().enabled = false;
            }
        }

	}

	/// <summary>
	/// Adds fPoint to the warrior's gauge unless unlimited mode is running. OnEventGauge adds 0.2
	/// per kill, so five kills fill it.
	/// </summary>
	private void MonsterGauge(float fPoint)
	{
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR) {
            if (m_bSuperUnlimitWorking) {
                return;
            }
            m_MonsterSlider.value += fPoint;
            // At full the value is pinned to 1, the background becomes touchable and the pulse
            // coroutine starts.
            if (m_MonsterSlider.value >= 1f) {
                m_MonsterSlider.value = 1f;
                m_BackGroundTrans.GetComponent<BoxCollider>().enabled = true;
                
                StartCoroutine("OnUnlimitModeWorking");
            }
        }
	}

    /// <summary>
    /// In rider mode, auto attack is switched off, the base attack is restored and the tremor,
    /// whirlwind, shield, move-up and furious skills lose both their colliders and their sprites.
    /// </summary>
    private void HideButtonAsRIde()
    {
        m_AutoAttackBtn.SetActive(false);
        m_sprAttBase.color = new Color(1f,1f,1f,1f);
        OnBaseAttakBtn(true);
        bWorkAutoAttack = false;
        m_AutoAttackFX.gameObject.SetActive(false);

        m_Attack_LandTremor.GetComponent<Collider>().enabled = false;
        m_Attack_Whilwing.GetComponent<Collider>().enabled = false;
        m_Attack_shield.GetComponent<Collider>().enabled = false;

        m_PowerMoveUp_BTN.GetComponent<Collider>().enabled = false;
        m_FuriousAttack.GetComponent<Collider>().enabled = false;

        m_sprAttTremor.enabled = false;
        m_sprAttWhile.enabled = false;
        m_sprAttShield.enabled = false;
        m_sprPowerMoveUp.enabled = false;
        m_sprFuriousAttack.enabled = false;
        
    }

    /// <summary>
    /// Leaving rider mode shows the auto button if auto mode is allowed; otherwise it resets base
    /// attack to manual. Then skill availability is checked again.
    /// </summary>
    private void ShowButtonAsRide()
    {
		if (m_bAutoModeUse) {
            m_AutoAttackBtn.SetActive(true);
		} else {
			m_AutoAttackBtn.SetActive(false);
			m_sprAttBase.color = new Color(1f,1f,1f,1f);
			OnBaseAttakBtn(true);
			bWorkAutoAttack = false;
            m_AutoAttackFX.gameObject.SetActive(false);
		}
        OnSkillOpenCheck(true);
    }

    /// <summary>
    /// Unlimited mode's drain phase. It switches off the background touch, ends the pulse loop by
    /// clearing its flag and resets the gauge scale.
    /// </summary>
    private IEnumerator OnUnlimtModeSpentEnegy() {
        m_BackGroundTrans.GetComponent<BoxCollider>().enabled = false;
        m_bStopUnlimitNotic = false; // 무적
        StopCoroutine("OnUnlimitModeWorking");
        m_MonsterSlider.transform.localScale = new Vector3(1f, 1f, 1f);
        float fTime = Time.time + 12f;
        float ftm = 0f;
        // The loop runs until 12 s have passed and the gauge is empty. The gauge falls from 1 to 0
        // at 0.1 per second, so it empties after about 10 s of draining and the 12-second limit
        // normally ends the mode.
        while (fTime - Time.time > 0 || m_MonsterSlider.value > 0) {
            // While m_bMonsterSlider_Rest is set (during boss intros) the gauge stops draining.
            if (m_bMonsterSlider_Rest) {
                float fTemp = fTime - Time.time;
                fTime = Time.time + fTemp;
            } else {
                m_MonsterSlider.value = Mathf.Lerp(1f, 0f, ftm += Time.deltaTime * 0.1f);
            }
            // The flag is raised every frame so that MonsterGauge ignores kills for the whole
            // drain, and it is lowered only when the loop ends.
            m_bSuperUnlimitWorking = true;
            yield return new WaitForEndOfFrame();
        }
        m_bSuperUnlimitWorking = false;
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", (object)eID.UNLIMINTED_MODE_END);
    }
    /// <summary>
    /// Pulses the full gauge's scale between 1 and 1.05, each leg taking 0.2 s (five times
    /// deltaTime), until the drain phase clears m_bStopUnlimitNotic. The guard stops a second call
    /// from starting a parallel pulse.
    /// </summary>
    private IEnumerator OnUnlimitModeWorking()
    {
        if (!m_bStopUnlimitNotic) {
            m_bStopUnlimitNotic = true; //무적
            float t = 0f;
            float fLefpSclae = 1f;
            bool bChange = false;
            m_TouchFX.SetActive(true);
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", (object)eID.UNLIMITED_MODE_START);
            while (m_bStopUnlimitNotic) {
                if (bChange) {
                    t += Time.deltaTime * 5;
                    fLefpSclae = Mathf.Lerp(1.0f, 1.05f, t);
                } else {
                    t += Time.deltaTime * 5;
                    fLefpSclae = Mathf.Lerp(1.05f, 1f, t);
                }
                m_MonsterSlider.transform.localScale = new Vector3(fLefpSclae, fLefpSclae, fLefpSclae);
                if (!bChange) {
                    if (fLefpSclae <= 1f) {
                        t = 0f;
                        bChange = true;
                    }
                } else {
                    if (fLefpSclae >= 1.05f) {
                        t = 0f;
                        bChange = false;
                    }
                }

                yield return new WaitForEndOfFrame();
            }
        }
        yield return new WaitForEndOfFrame();
    }

	public  void MPUpdate()
	{
		
	}

	public  void MPSpend()
	{
		
	}
    
	

    /// <summary>
    /// On the first frames, the Player-tagged object and its camera are found; from then on Escape
    /// and the zoom slider are handled.
    /// </summary>
    private void LateUpdate()
    {
        if (target == null) {
            target          = GameObject.FindGameObjectWithTag("Player").transform;
            mGameCam        = NGUITools.FindCameraForLayer(target.gameObject.layer);
        } else {
            // Escape first closes an open share photo. Otherwise it toggles m_bGameExit: the first
            // press opens the pause menu and the next posts PAUSE_TO_GAME.
            if ((Input.GetKeyDown(KeyCode.Escape)) && !m_bWorking) {

                if (GetComponent<Share>().m_ShowSharePhoto.activeInHierarchy) {
                    OnShareExit();
                    return;
                }
                if (!SingltonBase<DHGlobal>.Instance.m_bGameExit) {
                    SingltonBase<DHGlobal>.Instance.m_bGameExit = true;
                    SetOnPauseMenu();
                } else {
                    SingltonBase<DHGlobal>.Instance.m_bGameExit = false;
                    DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", (object)eID.PAUSE_TO_GAME);
                }
            }
            // Slider 0..1 maps to camera zoom 5..-5: 0 gives 5, 0.5 gives 0, 1 gives -5.
            SingltonBase<DHGlobal>.Instance.g_gZooomCam = 5 - (m_uiZoomSlider.value * 10);
        }

    }
    protected override void OnShowPausePopup()
	{
		SingltonBase<DHGlobal>.Instance.m_bGameExit = true;
		SetOnPauseMenu();
	}


	/// <summary>
	/// A positive value is shown as the remaining end delay; 0 or less disables the label component
	/// while its GameObject stays active.
	/// </summary>
	private void SetGameEndDelayTime(int fTime)
	{
		if (fTime > 0) {
			m_uiGameDelayTime.text = "" + fTime;
		} else {
			m_uiGameDelayTime.enabled = false;
		}
	}

	private IEnumerator OnAutoAttackCircle()
	{
		m_AutoAttackFX.gameObject.SetActive(bWorkAutoAttack);
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Joystick control sets the joystick's visibility to istrue; any other control type only makes
	/// sure the joystick is hidden.
	/// </summary>
	protected override void ControllerType(CONTROLTYPE InCONTROLTYPE, bool istrue)
	{
		   if (InCONTROLTYPE == CONTROLTYPE.JOYSTIC) {
		        m_Joystic.SetActive(istrue) ;
            }else { 
           if (m_Joystic.activeSelf) {
                    m_Joystic.SetActive(false); }
        }
		
	}

	private void ONMessageToNPC(object obj)
	{
		
	}

    
    /// <summary>
    /// Flashes the hit gauge for 0.15 s.
    /// </summary>
    private IEnumerator OnHitedShowGauge()
    {
        m_objHitGauge.SetActive(true);
        yield return new WaitForSeconds(0.15f);
        m_objHitGauge.SetActive(false);
    }

    public override void OnEventBtn(GameObject obj, eID IneID)
    {
        switch (IneID) {
            case eID.MONSTER_HIT:
                StartCoroutine("OnHitedShowGauge");
                break;
            case eID.PET_RIVIVAL:
                // Pet revival takes the pet's current health as the new maximum, so the bar reads
                // full, then refreshes its EXP.
                if (SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count > 0) {
                    staticPetHP = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health;
                    UpdatePetHP();
                    UpdatePetExp();
                }
                break;
            case eID.GOTO_WORLDMAP:
                // Negative zoom is raised to 0 before saving. A saved value of 0 or less is
                // replaced with 0.5 on the next start.
                if (m_uiZoomSlider.value < 0f) {
                    m_uiZoomSlider.value = 0f;
                }
                TPlayerPrefs.SetFloat("zcam", m_uiZoomSlider.value);
                break;
            case eID.MOVE_NEXT_STAGE_EXPLORE:
                if (m_objNextExploreBtn != null) {
                    m_objNextExploreBtn.SetActive(true);
                }
                break;
            case eID.PLAYER_STUN_START:
                break;
            case eID.PLAYER_STUN_END:
                ButtonUnLockGameover(true);
                m_SkillBtns.SetActive(true);
                break;
            case eID.GOTO_CRACK_OF_TIME_LOBBY:
                LoadingBarCircle.SetActive(true);
                break;

            // The clear condition zooms on the boss, shows the end delay, locks controls and
            // reports a win; explore mode reports its own win type and hides its boss bar.
            case eID.ALL_GAME_END://클리어 조건
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", (object)eID.BOSS_DIE_ZOOM_IN);
                m_uiGameDelayTime.gameObject.SetActive(true);
                ButtonUnLockGameover(false);
                m_SkillBtns.SetActive(false);
                m_objBossTalk_SKipButton.SetActive(false);
                m_AutoAttackBtn.SetActive(false);

                if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET) {
                    if (m_ExploreModeBossSlider != null) {
                        m_ExploreModeBossSlider.gameObject.SetActive(false);
                    }
                    DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", (object)eGameResult.EXPLORE_MODE_WIN);
                } else {
                    DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", (object)eGameResult.WIN);
                }
                break;

            case eID.BOSS_STAGE_TALK_LAST_START:
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", (object)eID.BOSS_DIE_ZOOM_IN);
                ButtonUnLockGameover(false);
                m_SkillBtns.SetActive(false);
                m_AutoAttackBtn.SetActive(false);
                m_InGameTalk = InGameTalk.STAGE_BOSS_CHAP_END_TALK_START;
                // The skip button appears only when auto mode is allowed. If auto attack is
                // already running, the ending talk is skipped at once instead of being played.
                if (m_bAutoModeUse) {
                    m_objBossTalk_SKipButton.SetActive(true);
                    if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING) {
                        OnSkipBossTalk();
                    } else {
                        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnInGameTalk", (object)m_InGameTalk);
                    }
                } else {
                    m_objBossTalk_SKipButton.SetActive(false);
                    DungeonDLL.DHNotificationCenter.instance.PostNotification("OnInGameTalk", (object)m_InGameTalk);
                }
                break;
            // obj must carry a DHDungeonController, whose SendEndTime supplies the remaining
            // delay; boss stages also restore skill buttons and hide the skip button.
            case eID.GAME_END_DELAY_TIME:

                if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS) {
                    m_objBossTalk_SKipButton.SetActive(false);
                    m_SkillBtns.SetActive(true);
                    if (!m_uiGameDelayTime.gameObject.activeSelf) {
                        m_uiGameDelayTime.gameObject.SetActive(true);
                    }
                    ButtonUnLockGameover(true);
                    SetGameEndDelayTime(obj.GetComponent<DHDungeonController>().SendEndTime());
                } else {
                    DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", (object)eID.BOSS_DIE_ZOOM_IN);
                    m_AutoAttackBtn.SetActive(false);
                    if (!m_uiGameDelayTime.gameObject.activeSelf) {
                        m_uiGameDelayTime.gameObject.SetActive(true);
                    }
                    ButtonUnLockGameover(true);
                    SetGameEndDelayTime(obj.GetComponent<DHDungeonController>().SendEndTime());
                }
                
                break;
            case eID.VICTORY_STAGE:
                m_bActive_MoveUp_     = false;
                m_bActive_Stun        = false;
                m_bActive_whirwind    = false;
                m_bActive_bTremor     = false;
                StopCoroutine("WorkingProgrssbar_WhirlWind");
                OnGameResult(true);
                break;
            case eID.REVIVAL_PLAYER_INGAME:
                OnGameRevival();
                break;
            case eID.ATTACK_WHIRL_WIND:
                StartCoroutine("WorkingProgrssbar_WhirlWind");
                break;
            case eID.ATTACK_SD_DASH_SKILL:
                StartCoroutine("SetEnegyShiledDash");
                break;
            case eID.ATTACK_SECOND_SKILL://LandTrimor
            case eID.ARCHER_SKILL_SKYUP:
                StartCoroutine("SetEnegyTremor");
                break;
            case eID.SKILL_POWER_SPEED_MOVE:
                StartCoroutine("SetPowerMoveUp");
                break;
            case eID.SKILL_4_COUNT_ATTACK:
                StartCoroutine("CountAttack");
                break;
            case eID.SKILL_6_JUMPATTACK:
                StartCoroutine("IEFuriousAttack");
                break;
            case eID.GAME_TO_PAUSE:
                Debug.Log("pause pause pause ");
                SetOnPauseMenu();
                break;
            case eID.PAUSE_TO_GAME:
                m_PauseMenu.gameObject.SetActive(false);
                ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler, true);
                break;
            // StopAllCoroutines ends every coroutine on this component, including cooldowns and
            // regeneration. OnEnable and OnGameRevival restart what is needed.
            case eID.PLAYER_DIE:
                    m_bActive_MoveUp_ = false;
                    m_bActive_Stun = false;
                    m_bActive_whirwind = false;
                    m_bActive_bTremor = false;
                    StopAllCoroutines();
                    StopCoroutine("WorkingProgrssbar_WhirlWind");
                    OnShowDiamond(true);
                break;
            case eID.LESS_DIAMOND:
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", (object)eGameResult.GOTO_SHOP_POPUP);
                break;

            case eID.SELECTED_CONTROLER:
                m_PauseMenu.gameObject.SetActive(false);
                break;

            case eID.CONTROL_TO_PUASE_MENU:
                m_PauseMenu.gameObject.SetActive(true);
                ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler, false);
                break;

            case eID.SELECTED_JOYSTIC:
                // The assignment inside the call both stores the chosen control type and passes it
                // in.
                ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler = CONTROLTYPE.JOYSTIC, true);
                break;

            case eID.SELECTED_TOUCH:
                ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler = CONTROLTYPE.TOUCH, false);
                break;

            case eID.AUTO_ATTACK:
                // While auto attack runs, the base attack is dimmed to half gray, its collider is
                // off and the auto effect is shown; otherwise full color and manual control
                // return.
                if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true) {
                    m_sprAttBase.color = new Color(0.5f,0.5f,0.5f,0.5f);
                    OnBaseAttakBtn(false);
                    bWorkAutoAttack = true;
                    StartCoroutine("OnAutoAttackCircle");

                } else {
                    m_sprAttBase.color = new Color(1f, 1f, 1f, 1f);
                    OnBaseAttakBtn(true);
                    bWorkAutoAttack = false;
                    m_AutoAttackFX.gameObject.SetActive(false);
                }
                break;

            case eID.SHOW_MYBAG:
                break;

            case eID.RIDER_MODE_ON:
                HideButtonAsRIde();
                break;

            case eID.RIDER_MODE_OFF:
                ShowButtonAsRide();
                break;

            case eID.PET_DIE:
                ShowButtonAsRide();
                m_PetRiderBtn.SetActive(false);
                break;

            case eID.UNLIMITED_MODE_START:
                StartCoroutine("OnUnlimtModeSpentEnegy");
                break;
            case eID.UPDATEA_MYASSET:
                UpdateMyAsset();
                break;
            case eID.PLAYER_EXPX2:
                m_uiEXPx2lalbel.gameObject.SetActive(true);
                break;
            case eID.MONSTER_DIE:
                break;


        }
			
	}

    /// <summary>
    /// Chooses the talk end from m_InGameTalk: the opening talk ends through
    /// BOSS_STAGE_TALK_BEGIN_END, any other through BOSS_STAGE_TALK_LAST_END, which is also sent to
    /// the player.
    /// </summary>
    private void OnSkipBossTalk() {
            
        if (m_InGameTalk == InGameTalk.STAGE_BOSS_CHAP_BEGIN) {
            OnMessageToUIManager(eID.BOSS_STAGE_TALK_BEGIN_END);
        } else {
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", (object)eID.BOSS_STAGE_TALK_LAST_END);
            OnMessageToUIManager(eID.BOSS_STAGE_TALK_LAST_END);
        }
        m_objBossTalk_SKipButton.SetActive(false);
       
    }
	/// <summary>
	/// Payload may be a boxed eID or int; unboxing a boxed enum as its underlying int is allowed,
	/// so both direct calls and posted ints reach the switch.
	/// </summary>
	private void OnMessageToUIManager(object obj)
	{
		eID eNoty = (eID)(int)obj;
		switch (eNoty) {
            case eID.OFF_AUTO_MODE:
                    m_AutoAttackBtn.SetActive(false);
                
                break;
		    case eID.NOTI_YOU_NEED_MANA:
		            // Notices start only when no notice is already showing, so repeated requests
		            // do not stack.
		            if (!Noti_MessageToPlayer.activeSelf) {
		                StartCoroutine("OnNotiTOPlayer", eMISSION_NAME.YOU_NEED_MANA);
		            }
		        break;
		    case eID.REVIVAL_PLAYER_INGAME:
		        if (!Noti_MessageToPlayer.activeSelf) {
		            StartCoroutine("OnNotiTOPlayer", eMISSION_NAME.YOU_REVIVAL_ONCE_TIME);
		        }
		        	break;
            case eID.GET_ITEM_INGAME:
                StartCoroutine("OnGetItem");
                break;
			case eID.GET_CRACK_OF_DIAMOND:
				StartCoroutine("OnGetCrackOfItem");
				break;
            case eID.BOSSBATTLE_TO_UI:
                StartCoroutine("OnBossBattleReady");
                break;
            case eID.BOSS_STAGE_TALK_BEGIN_END:
                StartCoroutine("OnBossTalkBeginEnd");
                break;
            case eID.BOSS_STAGE_TALK_LAST_END:
                StartCoroutine("OnBossTalkEndEnd");
                break;
            // Returning to battle goes through the same handler as entering the boss intro, so
            // both run OnBossBattleReady.
            case eID.BOSSBATTLE_TO_GAME:
                OnMessageToUIManager(eID.BOSSBATTLE_TO_UI);
                break;
		    case eID.ATTACK_WHIRL_WIND:
                StartCoroutine("MP_SpentAsWhirlWind");
                break;
            case eID.SKILL_POWER_SPEED_MOVE:
                StartCoroutine("MP_SpentPowerMoveUp");
                break;
            case eID.ATTACK_WHIRL_WIND_END:
                break;
            case eID.ATTACK_SD_DASH_SKILL:
                UpdateShiedDsahGauge();
                break;
            case eID.ATTACK_SECOND_SKILL://LandTrimor
                UpdateTremorGauge();
                break;
            case eID.SKILL_6_JUMPATTACK:
                UpdateJumpAttackGauge();
                break;
            case eID.GIVE_REWARD_GEM_TIMEATTACK:
				
                StartCoroutine("IEPupTimAttackReward", false);
                break;
            case eID.GIVE_REWARD_GOLD_TIMEATTACK:
                StartCoroutine("IEPupTimAttackReward", true);
                break;

            case eID.MOVE_TO_PORTAL:
                ButtonUnLockGameover(true);
                m_SkillBtns.SetActive(true);
                if (m_uiGameDelayTime != null) {
                    m_uiGameDelayTime.gameObject.SetActive(false);
                }
                
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", (object)eID.MOVE_TO_PORTAL);
                break;
            case eID.ADS_GOLD_TWICE_REWARD:
                break;
            case eID.UPDATEA_MYASSET:
                UpdateMyAsset();
                break;

		} 
	}

    /// <summary>
    /// Shows the time-attack reward popup for 2 s with a gold or gem count. The item icon comes
    /// from the last fMountOfExpArr entry, so that list must hold at least one entry.
    /// </summary>
    private IEnumerator IEPupTimAttackReward(bool InbGold) {
        m_uiDiamond.text = "" + TPlayerPrefs.GetEncryptGem();
        InfinitePopupOffset.SetActive(true);
        yield return new WaitForEndOfFrame();
        if (InbGold) {
            m_sprTimeAtkReward.spriteName = "coin";
            m_RewardOfGem.text = "X" + SingltonBase<DHGlobal>.Instance.nCountOfGold;
            UpdateMyAsset();
        } else {
            m_sprTimeAtkReward.spriteName = "zem";
            m_RewardOfGem.text = "X" + SingltonBase<DHGlobal>.Instance.nCountOfGem;
        }
        int InserItem = SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count - 1;
        m_item.atlas = m_ResultBoard.GetComponent<UIGameResult>().GetAtals((int)SingltonBase<DHGlobal>.Instance.fMountOfExpArr[InserItem].InPart);
        string sprClass = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.fMountOfExpArr[InserItem].item_Grade, false);
        m_ItemLvOfColor.spriteName = sprClass;
        m_item.spriteName = SingltonBase<DHGlobal>.Instance.fMountOfExpArr[InserItem].Item_Name;
        yield return new WaitForSeconds(2f);
        InfinitePopupOffset.SetActive(false);
    }

    /// <summary>
    /// MP fraction is taken before the cost is subtracted. MP is clamped at 0 and the text shows
    /// whole MP, for example "37/100".
    /// </summary>
    private IEnumerator MP_SpentPowerMoveUp()
    {
        float fInCurrentMP = 0f;
        fInCurrentMP = DHMP.fCurrentMP / DHMP.fTotalMP;
        DHMP.fCurrentMP -= DHMP.fSpent_PowerMoveUP;
        if (DHMP.fCurrentMP < 0f) {
            DHMP.fCurrentMP = 0f;
        }
        m_MP_Slider.value = fInCurrentMP;
        m_PlayerMPtxt.text = string.Format("{0:F0}", DHMP.fCurrentMP) + "/" + DHMP.fTotalMP;
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Waits one frame, then subtracts the whirlwind cost, clamped at 0, using the fraction taken
    /// before spending.
    /// </summary>
    private IEnumerator MP_SpentAsWhirlWind() {
        yield return new WaitForEndOfFrame();
        float fInCurrentMP = 0f;
        fInCurrentMP = DHMP.fCurrentMP / DHMP.fTotalMP;
        DHMP.fCurrentMP -= DHMP.fSpent_WhirlWind;
        if (DHMP.fCurrentMP < 0f) {
            DHMP.fCurrentMP = 0f;
        }
        m_PlayerMPtxt.text = iShowPercent(DHMP.fCurrentMP, DHMP.fTotalMP) + "/100 %";
        m_MP_Slider.value = fInCurrentMP;
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Subtracts the skill cost, clamps at 0, then redraws from the remaining MP: 50 of 200 minus
    /// 20 leaves 30, a bar of 0.15.
    /// </summary>
    private void UpdateShiedDsahGauge()
    {
        DHMP.fCurrentMP -= DHMP.fSpent_ShieldDash;
        if (DHMP.fCurrentMP < 0f) {
            DHMP.fCurrentMP = 0f;
        }
        float fInCurrentMP = DHMP.fCurrentMP / DHMP.fTotalMP;
        m_MP_Slider.value = fInCurrentMP;
        m_PlayerMPtxt.text = iShowPercent(DHMP.fCurrentMP, DHMP.fTotalMP) + "/100 %";
    }

    private void UpdateTremorGauge()
    {
        DHMP.fCurrentMP -= DHMP.fSpent_Tremor;
        if (DHMP.fCurrentMP < 0f) {
            DHMP.fCurrentMP = 0f;
        }
        float fInCurrentMP = DHMP.fCurrentMP / DHMP.fTotalMP;
        m_MP_Slider.value = fInCurrentMP;
        m_PlayerMPtxt.text = iShowPercent(DHMP.fCurrentMP, DHMP.fTotalMP) + "/100 %";
    }

    private void UpdateJumpAttackGauge() {
        Debug.Log("DHMP.fSpent_JumpAttack>> XXXXXXXXX >>" + DHMP.fSpent_JumpAttack);
        DHMP.fCurrentMP -= DHMP.fSpent_JumpAttack;
        if (DHMP.fCurrentMP < 0f) {
            DHMP.fCurrentMP = 0f;
        }
        float fInCurrentMP = DHMP.fCurrentMP / DHMP.fTotalMP;
        m_MP_Slider.value = fInCurrentMP;
        m_PlayerMPtxt.text = iShowPercent(DHMP.fCurrentMP, DHMP.fTotalMP) + "/100 %";
    }

    /// <summary>
    /// After 0.25 s the pickup effect pops from scale 2 to 1 over 0.25 s; the count is capped at 5,
    /// so a sixth pickup still shows 5.
    /// </summary>
    private IEnumerator OnGetItem()
    {
        yield return new WaitForSeconds(0.25f);
        m_FX_GetItem.SetActive(true);
        TweenScale tweenscale = m_FX_Sprite.GetComponent<TweenScale>();
        tweenscale.enabled = true;
        m_FX_Sprite.transform.localScale = new Vector3(2, 2, 2);
        TweenScale.Begin(m_FX_Sprite.gameObject, 0.25f, new Vector3(1f, 1f, 1));
        CurrentItemTotal++;
        if (CurrentItemTotal > 5) {
            CurrentItemTotal = 5;
        }
        m_uiItemMount.text = "" + CurrentItemTotal;
        yield return new WaitForSeconds(0.25f);
        m_FX_Sprite.GetComponent<TweenScale>().enabled = false;
    }

	/// <summary>
	/// Adds 1 to 6 diamonds (Random.Range's int upper bound is exclusive) to the saved
	/// "crackdiamond" count and saves it at once; a saved 10 plus a roll of 4 stores 14.
	/// </summary>
	private IEnumerator OnGetCrackOfItem()
	{
		m_FX_GetItem.SetActive(true);
        TweenScale tweenscale = m_FX_Sprite.GetComponent<TweenScale>();
        tweenscale.enabled = true;
        m_FX_Sprite.transform.localScale = new Vector3(2, 2, 2);
        TweenScale.Begin(m_FX_Sprite.gameObject, 0.25f, new Vector3(1f, 1f, 1));
        CurrentItemTotal = TPlayerPrefs.GetInt("crackdiamond", 0);
        Debug.Log("iCrackOfDiamond:" + CurrentItemTotal);
        CurrentItemTotal = CurrentItemTotal + UnityEngine.Random.Range(1, 7);
        TPlayerPrefs.SetInt("crackdiamond", CurrentItemTotal);
        Debug.Log("crackdiamond:" + TPlayerPrefs.GetInt("crackdiamond", 0));
        m_uiItemMount.text = "" + CurrentItemTotal;
        yield return new WaitForSeconds(0.25f);
		m_FX_Sprite.GetComponent<TweenScale>().enabled = false;
	}

	/// <summary>
	/// Ends the closing boss talk and restarts enemy equipment.
	/// </summary>
	private IEnumerator OnBossTalkEndEnd()
	{
		DungeonDLL.DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.HARD_AI_EQUIPMET_START);
		m_objTalkManager.GetComponent<DHBossStageTalkBase>().OnBossTalkEnd();
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Ends the opening boss talk and restores play. The gauge returns for the warrior only, and
	/// the skill check is skipped while riding.
	/// </summary>
	private IEnumerator OnBossTalkBeginEnd()
	{
        m_objTalkManager.GetComponent<DHBossStageTalkBase>().OnBossTalkEnd();
        yield return new WaitForEndOfFrame();

        m_SkillBtns.SetActive(true);
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR) {
            m_MonsterSlider.gameObject.SetActive(true);
        }

        if (m_bAutoModeUse) {
            m_AutoAttackBtn.SetActive(true);
        }

        m_PauseBtn.SetActive(true);

        ButtonUnLockGameover(true);
        if (!SingltonBase<DHGlobal>.Instance.g_bRiderOn) {
            OnSkillOpenCheck(true);
        }
        m_ItemInfos.SetActive(true);
        yield return new WaitForEndOfFrame();
		m_objBossTalk_SKipButton.SetActive(false);
        yield return new WaitForEndOfFrame();
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", (object)eID.BOSSBATTLE_TO_GAME);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.HARD_AI_EQUIPMET_START);
        // Releasing the rest flag lets an unlimited-mode drain continue.
        m_bMonsterSlider_Rest = false;
        DungeonDLL.DHNotificationCenter.instance.PostNotification("MessageToPet", eID.REVIVAL_PLAYER_INGAME);
	}

	/// <summary>
	/// Freezes the monster gauge drain and hides controls and arrows while the boss title shows for
	/// 3.8 s.
	/// </summary>
	private IEnumerator OnBossBattleReady()
    {
        
        m_bMonsterSlider_Rest = true;

        m_MonsterSlider.gameObject.SetActive(false);
        m_SkillBtns.SetActive(false);
        m_AutoAttackBtn.SetActive(false);
        m_PauseBtn.SetActive(false);
        ButtonUnLockGameover(false);
        m_ItemInfos.SetActive(false);
        m_DiamondInfo.SetActive(false);

        m_BossBattleTitle.SetActive(true);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", (object)eID.BOSSBATTLE_TO_UI);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.HARD_AI_EQUIPMET_STOP);
        for (int i = 0; i < m_spriteArrow.Length; i++) {
            m_spriteArrow[i].SetActive(false);
        }
        yield return new WaitForSeconds(3.8f);

        
        m_BossBattleTitle.SetActive(false);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.MAIN_CAMERA);

		// Boss stages then play or skip the opening talk, and play resumes when that talk ends.
		// Other modes restore controls after one frame.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS) {
            m_InGameTalk = InGameTalk.STAGE_BOSS_CHAP_BEGIN;
			m_UIMission.SetActive(false);
            if (m_bAutoModeUse) {
                    m_objBossTalk_SKipButton.SetActive(true);
                    if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING) {
                        OnSkipBossTalk();
                    } else {
                        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnInGameTalk", (object)m_InGameTalk);
                    }
            } else {
                m_objBossTalk_SKipButton.SetActive(false);
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnInGameTalk", (object)m_InGameTalk);
            }
		} else {
            yield return new WaitForEndOfFrame();
			m_SkillBtns.SetActive(true);

			if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR) {
			    m_MonsterSlider.gameObject.SetActive(true);
            }
            if (m_bAutoModeUse) {
                m_AutoAttackBtn.SetActive(true);
            }
            m_PauseBtn.SetActive(true);

            ButtonUnLockGameover(true);
            if (!SingltonBase<DHGlobal>.Instance.g_bRiderOn) {
                OnSkillOpenCheck(true);
            }
            m_ItemInfos.SetActive(true);
            m_objBossTalk_SKipButton.SetActive(false);
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", (object)eID.BOSSBATTLE_TO_GAME);
            DungeonDLL.DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.HARD_AI_EQUIPMET_START);
            m_bMonsterSlider_Rest = false;
            DungeonDLL.DHNotificationCenter.instance.PostNotification("MessageToPet", eID.REVIVAL_PLAYER_INGAME);
		}
	}

	/// <summary>
	/// The level is clamped only for the table lookup here, not stored; then the pet's EXP is
	/// updated too.
	/// </summary>
	private void UpdateExpPlayerAndPet()
	{
		float fEXP = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iEXP;
		int iLV = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel;
		if (iLV > SingltonBase<DHGlobal>.Instance.MAX_PLAYER_LV) {
			iLV = SingltonBase<DHGlobal>.Instance.MAX_PLAYER_LV;
		}


		float fLevel   = (int)DHGlobal.s_ScriptCSVPool.WarriorInfoTable[(int)iLV].fNeed_EXP;
		float fValue   = fEXP / fLevel;

		m_PlayerExptxt.text = iShowPercent(fEXP , fLevel) + "/100 %";
		m_Exp_Slider.value  = fValue;

        UpdatePetExp();
	}

    public override void OnEventGauge(GameObject obj, eID IneID)
    {
        float fEXP;
        int iLV;
        float fLevel, fValue, fCost;
        switch (IneID) {
            case eID.MONSTER_DIE:
            // Kills are counted in crack-of-time (only before the game-end state, with a timer
            // pulse) and in explore mode.
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME) {
            if (SingltonBase<DHGlobal>.Instance.g_GameState != GameState.ONGAME_END) {
                SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill++;
                SingltonBase<DHGlobal>.Instance.m_CountOfReset++;
                StartCoroutine("OnStartCrackOfTimeAddtimeFX");
            }
        } else if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET) {

            SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill++;
        }

        fEXP = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iEXP;
        iLV = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel;
        // A level above MAX_PLAYER_LV is written back clamped, so the table index stays in range.
        if (iLV > SingltonBase<DHGlobal>.Instance.MAX_PLAYER_LV) {
            SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel = iLV = (int)SingltonBase<DHGlobal>.Instance.MAX_PLAYER_LV;
        }
		
        fLevel = (int)DHGlobal.s_ScriptCSVPool.WarriorInfoTable[iLV].fNeed_EXP;
        fValue = fEXP / fLevel;
        UpdatePetExp();
        // A ratio of exactly 1 still counts as the current level; a level-up needs EXP above the
        // requirement.
        if (fValue <= 1) {
            m_PlayerExptxt.text = iShowPercent(fEXP, fLevel) + "/100 %";
            m_Exp_Slider.value = fValue;

            // This return leaves the method before the gauge is filled.
            if (m_bMonsterGaugeWorking) {
				return;
			}
            MonsterGauge(0.2f);

        } else {
            onEventController.Invoke(gameObject, eID.EFFECT_LEVELUP);
            m_NumEffect.OnSetNumEffectByType(100, PNGNumEffect.NumType.LELVEL_UP);
            // The excess carries over: 650 EXP against 600 needed passes 50 to SetLevelUp and
            // OnPlayerExpReset, so the new bar starts at 50.
            fCost = fEXP - fLevel;
            if (fCost <= 0) {
                fCost = 0;
            }
            SingltonBase<DHGlobal>.Instance.SetLevelUp((int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel, (int)fCost);
            OnPlayerHPReset();
            OnPlayerMPReset();
            OnPlayerExpReset((int)fCost);
            ReFreshSkillActiveState();
            OpenSkill();
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.RECOVER_FROM_DIE);
            
            // The level-up flag is saved under "LvDone" for the warrior and under "LvDone_" plus
            // the player index for other classes.
            if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR) {
                TPlayerPrefs.SetBool("LvDone", true);
            } else {
                TPlayerPrefs.SetBool("LvDone_" + ((int)DHGlobal.g_CurrentPlayerIndex), true);
            }
        }
        break;
        }
    }

	/// <summary>
	/// Shows a short caption for each basic attack and skill; the running caption is stopped first
	/// so its hide timer cannot clear the new text early.
	/// </summary>
	public override void onEventUI(GameObject obj, eID IneID)
	{
		switch (IneID) {
		    case eID.ATTACK_HOR_RIGHT :
              StopCoroutine("OnShowMsg");
              StartCoroutine("OnShowMsg","기본 베기");
		      break;
		    case eID.ATTACK_HOR_LEFT_HAND :

                StopCoroutine("OnShowMsg");
                StartCoroutine("OnShowMsg", "램던-왼손으로 베기");
		        break ;
		    case eID.ATTACK_WHIRL_WIND :

                StopCoroutine("OnShowMsg");
                StartCoroutine("OnShowMsg", "윙 윈드-기술");
                break;
		    case eID.ATTACK_SD_DASH_SKILL :

                StopCoroutine("OnShowMsg");
                StartCoroutine("OnShowMsg", "점프 강타 -기술");
		        break;
		    case eID.ATTACK_SECOND_SKILL :
		        StopCoroutine("OnShowMsg");
		        StartCoroutine("OnShowMsg", "대지 강타  -기술");
		        break;
		} 
	}

    
    /// <summary>
    /// True unlocks input: the joystick leaves its game-over state, buttons unlock and the base
    /// attack collider turns on; false does the reverse.
    /// </summary>
    private void ButtonUnLockGameover(bool istrue)
    {
        m_Joystic.GetComponent<BWJoystics>().SetGameOver(!istrue);
        OnButtonLock(istrue);
        OnBaseAttakBtn(istrue);
    }
    private void OnBaseAttakBtn(bool istrue)
    {
        m_Attack_Basic.GetComponent<Collider>().enabled = istrue;
    }

	/// <summary>
	/// Shares the EXP x2 label for captions, shows the board for 1.2 s, then clears the text and
	/// hides it.
	/// </summary>
	private IEnumerator OnShowMsg(string str)
	{
	    m_uiEXPx2lalbel.text = str;
		m_UILabelBoard.SetActive(true);
		yield return new WaitForSeconds(1.2f);
        m_uiEXPx2lalbel.text = string.Empty;
		m_UILabelBoard.SetActive(false);
	}

    /// <summary>
    /// Slots 0 to 9 are accepted and 10 or more is rejected. Arrows show only while the pause
    /// button is active, so they stay hidden during game over and boss intros; the arrow turns
    /// around Z toward the enemy's x/z offset.
    /// </summary>
    public override void OnPositionEnemy(Vector3 Invec, int order, bool InShow)
    {
        if (order >= 10) {
            Debug.LogError("Over Flow");
            return;
        }
        if (InShow) {
            if (!m_PauseBtn.activeInHierarchy) { return; }
            if (!m_spriteArrow[order].activeSelf) {
                m_spriteArrow[order].SetActive(true);
            }
            m_spriteArrow[order].transform.rotation = Quaternion.Euler(0, 0, DHUtility.getAngle(0, 0, Invec.z, Invec.x));
          } else {
                  m_spriteArrow[order].SetActive(false);
          }
    }

    private void GoToMyBag()
    {
        
    }
    /// <summary>
    /// Payload is a boxed int mission id. It plays the level-up effect, stores the reward in the
    /// mailbox and shows the banner.
    /// </summary>
    private void MissionComplete(object obj)
	{
		eMISSION_NAME eName = (eMISSION_NAME)(int)obj;
		string strMsg = null;
        onEventController.Invoke(gameObject, eID.EFFECT_LEVELUP);
        strMsg = m_BWMissionLoadText.GetList(eName);
        DHPostOfficeUtil.OnStoreRewardMailBox(eName);
		StartCoroutine("EIShowMIssionUI", strMsg);

        // Daily, weekly and monthly clears are reported to the server with 1, 2 and 3.
        if (eName == eMISSION_NAME.DayMission_Clear) {
            StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(1));
        } else if (eName == eMISSION_NAME.WeekMission_Clear)
        {
            StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(2));
        }
        else if (eName == eMISSION_NAME.Month_Mission_Clear)
        {
            StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(3));
        }

    }

    /// <summary>
    /// Fades the banner in over 1 s, holds it 1 s, fades it out over 1 s, then hides it.
    /// </summary>
    private IEnumerator EIShowMIssionUI(string msg)
    {
        m_UIMission.SetActive(true);
        yield return new WaitForEndOfFrame();
        float fAlpha = 0f;
        float fTime = 0f;
        float fShowTime = Time.time + 1f;
        m_MissionTitle.text = m_dhInGameLoadText.GetList(eInGame.MISSION_TITLE);
        m_MissionContent.text = msg;
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.FX_SOUND_MISSION_CLEAR);
        while (fShowTime - Time.time > 0) {
			        fAlpha = Mathf.Lerp(0f , 1f, fTime += Time.deltaTime);
			        m_MissionTitle.alpha = fAlpha;
			        m_MissionContent.alpha = fAlpha;
			        yield return new WaitForEndOfFrame();
		        }
	        yield return new WaitForSeconds(1f);
	        fAlpha = 1f;
            fTime = 0f;
	        fShowTime = Time.time + 1f;
	        while (fShowTime - Time.time > 0) {
			        fAlpha = Mathf.Lerp(1f , 0, fTime += Time.deltaTime);
			        m_MissionTitle.alpha = fAlpha;
			        m_MissionContent.alpha = fAlpha;
			        yield return new WaitForEndOfFrame();
		        }

	        m_UIMission.SetActive(false);
    }
}
