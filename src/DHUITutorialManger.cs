/*
 * Runs the heads-up display of a battle scene. It draws the player's HP, MP and EXP bars, the pet
 * and ally AI bars, gold and item counters, and the mode-specific timers from the shared DHGlobal
 * singleton, and it steps a warrior through the scripted chapter 1-1 tutorial. OnStart reads saved
 * prefs and the game mode to decide which buttons show, then registers LVEventListener names and
 * DHNotificationCenter observers that OnExitDestroy removes again. Game events arrive through the
 * overrides OnEventBtn, OnEventGauge and onEventUI and through the OnMessageToUIManager observer,
 * which switch on eID and mostly start coroutines by their string names. Shared flags such as
 * bPlayerDie, bUIGameOver and the "tutor_stage1" pref gate what later handlers are allowed to do.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Many fields used below (m_Joystic, m_AutoAttackBtn, m_HealthSlider, m_MP_Slider, m_PauseMenu and
/// others) and the virtual hooks overridden here come from BWUIManagerBase.
/// </summary>
public class DHUITutorialManger : BWUIManagerBase
{
	public GameObject m_objTutorSkipBtn;

	public GameObject m_PetRiderBtn;

	public GameObject m_objCameraShare;

	public GameObject m_Attack_Tutorial;

	/// <summary>
	/// Set true the first time UpdatePetHP sees the pet slider reach zero, so the pet-death
	/// notifications go out once. OnStart sets it back to false. While it is true, UpdatePetHP
	/// hides the pet slider, and UpdatePetExp and UpdatePetLevel do nothing.
	/// </summary>
	private bool bPetDie;

	/// <summary>
	/// Latch for the first ally AI, so that UpdatePlayerAIHP posts OnPlayerAIDie for it only once.
	/// </summary>
	private bool bPlayerAI1Die;

	/// <summary>
	/// Same latch for the second ally AI.
	/// </summary>
	private bool bPlayerAI2Die;

	public GameObject m_UIMission;

	public UILabel m_MissionTitle;

	public UILabel m_MissionContent;

	public UISlider m_sliderPlayerAI1HP;

	public UISlider m_sliderPlayerAI2HP;

	public UILabel m_StartCount_CrackOftime;

	public UILabel m_GameTime_CrackOfTime;

	public GameObject m_GameTime_CrackOfTimeFX;

	public UILabel m_KillCount;

	public GameObject m_GameOfTimeKillCount;

	/// <summary>
	/// Guards OnStartCrackOfTimeAddtimeFX so that only one pulse of the timer label runs at a time;
	/// kills that land during a pulse still add their seconds.
	/// </summary>
	protected bool isWorkdingTimeOfCrack;

	/// <summary>
	/// Seconds left in crack-of-time mode. OnStartCrackOfTime resets it to 30 and counts it down,
	/// and each MONSTER_DIE in that mode adds 2.
	/// </summary>
	protected int iCrackOfTime = 30;

	protected float DefaultSubWarriorHP = 10f;

	protected float DefaultHealerHP = 10f;

	public Vector3[] m_PlayerPosion;

	public GameObject tempObject;

	public string[] m_SND_BG;

	public string[] m_SND_FX;

	public Transform m_PointEffect;

	/// <summary>
	/// OnStart clears it and OnTremorSkillButtonOpen sets it when the tremor step of the tutorial
	/// opens.
	/// </summary>
	public bool m_bBugFixSkillUseTutorial;

	public GameObject m_ItemInfos;

	public UISprite m_sprItem;

	public GameObject m_DiamondInfo;

	public Transform m_AutoAttackFX;

	/// <summary>
	/// Makes the base-attack step of the tutorial in OnBaseAttak run once. OnStageTutotialStart and
	/// the tutorial branch of MonsterGauge clear it again.
	/// </summary>
	private bool m_bPushBaseAttack;

	public UISprite m_uiSprite;

	public GameObject m_TouchFX;

	public UISlider m_MonsterSlider;

	public Transform m_BackGroundTrans;

	public UISlider m_Exp_Slider;

	public UILabel m_PlayerExptxt;

	public UILabel m_UILevelShow;

	/// <summary>
	/// Maximum pet HP, the denominator of the pet slider. It is reloaded from the current pet slot
	/// in OnStart, on PET_RIVIVAL and when the pet levels up.
	/// </summary>
	public float staticPetHP;

	/// <summary>
	/// Maximum HP of the second ally AI, captured in SettingSingleBossRaid and used as the slider
	/// denominator.
	/// </summary>
	public float staticPlayerHP2;

	/// <summary>
	/// Maximum HP of the first ally AI, captured in SettingSingleBossRaid.
	/// </summary>
	public float staticPlayerHP1;

	/// <summary>
	/// EXP needed for the current level, read from WarriorInfoTable, indexed by the level itself.
	/// </summary>
	public float staticPlayerEXP;

	/// <summary>
	/// Player transform, found lazily in LateUpdate. While it is null, LateUpdate only does that
	/// lookup.
	/// </summary>
	public Transform target;

	/// <summary>
	/// Camera that renders the player's layer. OnGameResult and OnGameRevival switch its
	/// GrayscaleEffect on and off, so it must have been found by LateUpdate before either runs.
	/// </summary>
	private Camera mGameCam;

	private Vector3 mPos;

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

	/// <summary>
	/// Number-effect component taken from m_PointEffect in OnStart. It shows the level-up popup in
	/// OnEventGauge.
	/// </summary>
	private PNGNumEffect m_NumEffect;

	public GameObject m_SkillBtns;

	public GameObject m_ResultBoard;

	public GameObject m_BossBattleTitle;

	private bool bPlayerDie;

	/// <summary>
	/// Saved gold at the last read. The gold label shows this plus DHGlobal.InGameTempGoldCoin, the
	/// gold picked up in this session.
	/// </summary>
	protected int CurrentGoldCoin;

	/// <summary>
	/// Items picked up and shown on m_uiItemMount. In explore-for-pet mode it mirrors the persisted
	/// "crackdiamond" count.
	/// </summary>
	protected int CurrentItemTotal;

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

	/// <summary>
	/// Set by UnLimitTouchFX. Until it is set, the UNLIMITED_MODE_START case in OnEventBtn is
	/// ignored while the tutorial is unfinished.
	/// </summary>
	private bool m_tutorialOneTime;

	/// <summary>
	/// Ally AI named in the latest OnPlayerAIHPUI payload. Its integer value is used as the index
	/// into DHGlobal.PlayerLists.
	/// </summary>
	private ePlayerAI_UNIQUE m_ePlayerAI_UNIQUE;

	/// <summary>
	/// Keeps OnUnlimitModeWorking pulsing the monster gauge. MonsterGauge sets it and
	/// OnUnlimtModeSpentEnegy clears it.
	/// </summary>
	private bool m_bStopUnlimitNotic;

	/// <summary>
	/// Read by OnAutoAttackCircle to decide whether the auto-attack effect is shown.
	/// </summary>
	private bool bWorkAutoAttack;

	/// <summary>
	/// OnStart clears it. A MONSTER_DIE adds to the monster gauge only while it is false.
	/// </summary>
	private bool m_bMonsterGaugeWorking;

	/// <summary>
	/// Undoes every registration made in OnStart, name for name, so the two event systems stop
	/// calling into this object once it is destroyed. It then drops the references to the scene's
	/// UI objects.
	/// </summary>
	protected override void OnExitDestroy()
	{
		LVEventListener.RemoveListener("OnRivival", this);
		LVEventListener.RemoveListener("OnSkipTutorial", this);
		LVEventListener.RemoveListener("OnShareEvent", this);
		LVEventListener.RemoveListener("OnShare", this);
		LVEventListener.RemoveListener("OnShareExit", this);
		LVEventListener.RemoveListener("OnAddPotion", this);
		LVEventListener.RemoveListener("OnAddMana", this);
		LVEventListener.RemoveListener("OnBaseAttak", this);
		LVEventListener.RemoveListener("PressTremorSkill", this);
		DHNotificationCenter.instance.RemoveObserver(this, "OnPlayerAIHPUI");
		DHNotificationCenter.instance.RemoveObserver(this, "OnPetHPUI");
		DHNotificationCenter.instance.RemoveObserver(this, "ONMessageToNPC");
		DHNotificationCenter.instance.RemoveObserver(this, "OnMessageToUIManager");
		DHNotificationCenter.instance.RemoveObserver(this, "MissionComplete");
		DHNotificationCenter.instance.RemoveObserver(this, "OnPlayerGoldCoin");
		DHNotificationCenter.instance.RemoveObserver(this, "OnEnemyGhost");
		DHNotificationCenter.instance.RemoveObserver(this, "OnCritical");
		// These assignments only clear this component's references; the objects they pointed to
		// are not destroyed here.
		this.m_dhInGameLoadText = null;
		this.m_objCameraShare = null;
		this.m_Attack_Tutorial = null;
		this.m_UIMission = null;
		this.m_MissionTitle = null;
		this.m_MissionContent = null;
		this.m_sliderPlayerAI1HP = null;
		this.m_sliderPlayerAI2HP = null;
		this.m_StartCount_CrackOftime = null;
		this.m_GameTime_CrackOfTime = null;
		this.m_GameTime_CrackOfTimeFX = null;
		this.m_KillCount = null;
		this.m_GameOfTimeKillCount = null;
		this.tempObject = null;
		this.m_SND_BG = null;
		this.m_SND_FX = null;
		this.m_PointEffect = null;
		this.m_ItemInfos = null;
		this.m_sprItem = null;
		this.m_DiamondInfo = null;
		this.m_AutoAttackFX = null;
		this.m_sprAttBase = null;
		this.m_uiSprite = null;
		this.m_TouchFX = null;
		this.m_MonsterSlider = null;
		this.m_BackGroundTrans = null;
		this.m_Exp_Slider = null;
		this.m_PlayerExptxt = null;
		this.m_UILevelShow = null;
		this.target = null;
		this.mGameCam = null;
		this.m_UILabelBoard = null;
		this.m_uiEXPx2lalbel = null;
		this.m_uiGoldCoin = null;
		this.m_uiDiamond = null;
		this.m_uiItemMount = null;
		this.m_uiGameDelayTime = null;
		this.m_PlayerAI_Face1 = null;
		this.m_PlayerAI_Face2 = null;
		this.m_uilabelName1 = null;
		this.m_uilabelName2 = null;
		this.m_PlayerAIRootA = null;
		this.m_PlayerAIRootB = null;
		this.m_NumEffect = null;
		this.m_SkillBtns = null;
		this.m_ResultBoard = null;
		this.m_BossBattleTitle = null;
		this.m_FX_GetItem = null;
		this.m_FX_Sprite = null;
		this.m_PauseBtn = null;
		this.m_PopUpCritical = null;
		this.m_spriteArrow = null;
		this.InfinitePopupOffset = null;
		this.m_ItemLvOfColor = null;
		this.m_item = null;
		this.m_RewardOfGem = null;
		this.m_objTalkManager = null;
	}

	/// <summary>
	/// Order matters here. m_dhInGameLoadText is fetched first because the pause menu and
	/// rival-button text below read it. SetMP initialises DHMP before OnPlayerMPReset reads its
	/// values. SettingSingleBossRaid stores the ally maximum HP before UpdatePlayerAIHP divides by
	/// it.
	/// </summary>
	protected override void OnStart()
	{
		this.m_dhInGameLoadText = base.GetComponent<DHInGameLoadText>();
		// Called before m_bAutoModeUse is read a few lines below.
		this.OnAutoModeUsed();
		if (this.m_uiGameDelayTime != null)
		{
			this.m_uiGameDelayTime.gameObject.SetActive(false);
		}
		this.bUIGameOver = false;
		this.m_bActive_MoveUp_ = false;
		this.m_bActive_Stun = false;
		this.m_bActive_whirwind = false;
		this.m_bActive_bTremor = false;
		this.m_SkillBtns.SetActive(true);
		this.m_PauseBtn.SetActive(true);
		if (this.m_bAutoModeUse)
		{
			this.m_AutoAttackBtn.SetActive(true);
		}
		else
		{
			this.m_AutoAttackBtn.SetActive(false);
		}
		this.m_ItemInfos.SetActive(true);
		this.m_DiamondInfo.SetActive(false);
		this.m_AutoAttackFX.gameObject.SetActive(false);
		this.m_FX_GetItem.SetActive(false);
		this.m_FX_Sprite.SetActive(true);
		if (this.m_PopUpCritical != null)
		{
			this.m_PopUpCritical.SetActive(false);
		}
		if (this.m_objHitGauge != null)
		{
			this.m_objHitGauge.SetActive(false);
		}
		// On each skill button, element 0 of DHUIButtonMessage.m_objMessage holds the icon sprite
		// cached here. Element 1 is the child the tutorial turns on and off (OnOpenBasicSkill,
		// OnBasicAttackRingOff, OnTremorSkillButtonOpen, PressTremorSkill), and element 2 is
		// hidden when the tremor step opens.
		this.m_sprAttBase = this.m_Attack_Basic.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
		// Level of the counter-attack skill, read from the obscured pref "act_skill_5".
		this.Skill5_LV_CounterAttack = ObscuredPrefs.GetInt("act_skill_5");
		this.ButtonUnLockGameover(true);
		this.m_sprAttTremor = this.m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
		this.m_sprAttWhile = this.m_Attack_Whilwing.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
		this.m_sprAttShield = this.m_Attack_shield.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
		this.m_sprPowerMoveUp = this.m_PowerMoveUp_BTN.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
		this.m_sprCountAttack = this.m_CountAttack.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
		this.m_sprFuriousAttack = this.m_FuriousAttack.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
		// The tremor button's element 1 starts hidden; OnTremorSkillButtonOpen shows it and
		// PressTremorSkill hides it again.
		this.m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
		this.OnSkillOpenCheck(true);
		this.SetButtonName();
		this.m_bMonsterGaugeWorking = false;
		this.m_BossBattleTitle.SetActive(false);
		this.m_uiEXPx2lalbel.gameObject.SetActive(false);
		this.m_GameTime_CrackOfTimeFX.SetActive(false);
		if (this.m_NumEffect == null)
		{
			this.m_NumEffect = this.m_PointEffect.gameObject.GetComponent<PNGNumEffect>();
		}
		this.SetMP();
		this.SetSlider();
		this.UpdatePlayerLevel();
		this.OnPlayerHPReset();
		this.OnPlayerMPReset();
		// EXP bar fill is current EXP over the EXP needed for this level. For example, level 3
		// needing 200 with 50 EXP gives a slider value of 0.25, and the label is built by
		// iShowPercent.
		float fLevel = (float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel;
		float fEXP = (float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iEXP;
		this.m_UILevelShow.text = fLevel.ToString();
		this.staticPlayerEXP = DHGlobal.s_ScriptCSVPool.WarriorInfoTable[(int)fLevel].fNeed_EXP;
		float t = fEXP / this.staticPlayerEXP;
		this.m_PlayerExptxt.text = this.iShowPercent(fEXP, this.staticPlayerEXP) + "/100 %";
		this.m_Exp_Slider.value = t;
		// Pet bars are set up only when the player owns at least one pet, and g_PetCurentIndex has
		// to be a valid slot index.
		if (SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count > 0)
		{
			this.staticPetHP = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health;
			this.UpdatePetHP();
			this.UpdateExpPlayerAndPet();
		}
		this.SettingSingleBossRaid();
		LVEventListener.AddListener("OnRivival", this);
		LVEventListener.AddListener("OnSkipTutorial", this);
		LVEventListener.AddListener("OnShareEvent", this);
		LVEventListener.AddListener("OnShare", this);
		LVEventListener.AddListener("OnShareExit", this);
		LVEventListener.AddListener("OnAddPotion", this);
		LVEventListener.AddListener("OnAddMana", this);
		LVEventListener.AddListener("OnBaseAttak", this);
		LVEventListener.AddListener("PressTremorSkill", this);
		DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(this.OnPlayerAIHPUI), "OnPlayerAIHPUI");
		DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(this.ONMessageToNPC), "ONMessageToNPC");
		DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(this.OnMessageToUIManager), "OnMessageToUIManager");
		DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(this.MissionComplete), "MissionComplete");
		DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(this.OnPetHPUI), "OnPetHPUI");
		DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(this.OnPlayerGoldCoin), "OnPlayerGoldCoin");
		DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(this.OnEnemyGhost), "OnEnemyGhost");
		DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(this.OnCritical), "OnCritical");
		this.bPetDie = false;
		// The face sprite defaults to the warrior and is replaced only for the female archer.
		this.m_CurrentPlayerFace.spriteName = "warrior";
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			this.m_CurrentPlayerFace.spriteName = "female_archer";
		}
		this.bPlayerDie = false;
		this.isWorkdingTimeOfCrack = false;
		for (int i = 0; i < this.m_spriteArrow.Length; i++)
		{
			this.m_spriteArrow[i].SetActive(false);
		}
		// Snapshot of saved gold that later gold updates build on.
		this.CurrentGoldCoin = TPlayerPrefs.GetEncryptGold();
		this.CurrentItemTotal = 0;
		// Crack-of-time mode shows the kill counter and a 30-second label and starts the
		// OnStartCrackOfTime countdown. Explore-for-pet mode shows the persisted "crackdiamond"
		// count with the piece_stone sprite. Every other mode uses the pocket sprite.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			this.m_GameOfTimeKillCount.SetActive(true);
			this.m_AutoAttackBtn.SetActive(false);
			this.m_StartCount_CrackOftime.gameObject.SetActive(true);
			this.m_GameTime_CrackOfTime.gameObject.SetActive(true);
			this.m_GameTime_CrackOfTime.text = "00:30  Sec";
			base.StartCoroutine("OnStartCrackOfTime");
		}
		else if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
		{
			this.m_GameOfTimeKillCount.SetActive(false);
			this.m_StartCount_CrackOftime.gameObject.SetActive(false);
			this.m_GameTime_CrackOfTime.gameObject.SetActive(false);
			this.m_AutoAttackBtn.SetActive(false);
			this.m_sprItem.spriteName = "piece_stone";
			this.m_sprItem.width = 53;
			this.m_sprItem.height = 69;
			UnityEngine.Debug.Log("TPlayerPrefs.GetIntcrackdiamond:" + TPlayerPrefs.GetInt("crackdiamond", 0));
			this.CurrentItemTotal = TPlayerPrefs.GetInt("crackdiamond", 0);
			this.m_uiItemMount.text = this.CurrentItemTotal.ToString();
		}
		else
		{
			this.m_GameOfTimeKillCount.SetActive(false);
			this.m_StartCount_CrackOftime.gameObject.SetActive(false);
			this.m_GameTime_CrackOfTime.gameObject.SetActive(false);
			this.m_sprItem.spriteName = "pocket";
		}
		this.m_TouchFX.SetActive(false);
		this.InfinitePopupOffset.SetActive(false);
		this.m_bBugFixSkillUseTutorial = false;
		this.m_UIMission.SetActive(false);
		// In SINGLE and STAGE_BOSS modes a warrior gets the auto button only after finishing the
		// stage-1 tutorial; until then the earlier setting in this method stands. Other characters
		// skip that check. When the "useAutoBefore" pref is set, OnAutoButtonPush turns auto mode
		// back on after half a second.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS)
		{
			if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
			{
				if (TPlayerPrefs.GetBool("tutor_stage1", false))
				{
					TPlayerPrefs.SetBool("from_stage", true);
					if (this.m_bAutoModeUse)
					{
						this.m_AutoAttackBtn.SetActive(true);
						if (TPlayerPrefs.GetBool("useAutoBefore", false))
						{
							base.StartCoroutine("OnAutoButtonPush");
						}
					}
					else
					{
						this.m_AutoAttackBtn.SetActive(false);
					}
				}
			}
			else if (this.m_bAutoModeUse)
			{
				this.m_AutoAttackBtn.SetActive(true);
				if (TPlayerPrefs.GetBool("useAutoBefore", false))
				{
					base.StartCoroutine("OnAutoButtonPush");
				}
			}
			else
			{
				this.m_AutoAttackBtn.SetActive(false);
			}
		}
		// Tutorial runs hide the share and rider buttons and show the skip button. Normal runs
		// show the share button and hide the joystick ring.
		bool checkTutorial = this.GetCheckTutorial();
		if (checkTutorial)
		{
			this.m_objCameraShare.SetActive(false);
			this.m_tutorialOneTime = false;
			this.OnStageTutotialStart();
			this.m_objTutorSkipBtn.SetActive(true);
			this.m_PetRiderBtn.SetActive(false);
		}
		else
		{
			this.m_objCameraShare.SetActive(true);
			this.m_objTutorSkipBtn.SetActive(false);
			this.m_Joystic.GetComponent<BWJoystics>().FxRing.SetActive(false);
			// The rider button needs a rideable pet, a pet that has joined, and the "learn_rider"
			// pref; if any is missing the button stays hidden.
			if (SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot)
			{
				if (SingltonBase<DHGlobal>.Instance.g_bPetJoin)
				{
					if (TPlayerPrefs.GetBool("learn_rider", false))
					{
						this.m_PetRiderBtn.SetActive(true);
					}
					else
					{
						this.m_PetRiderBtn.SetActive(false);
					}
				}
				else
				{
					this.m_PetRiderBtn.SetActive(false);
				}
			}
			else
			{
				this.m_PetRiderBtn.SetActive(false);
			}
		}
		this.Noti_MessageToPlayer.SetActive(false);
		base.StartCoroutine("IEnHPInCrease");
		// The EXP bar is hidden once the saved level under "p_lv_" plus the player index reaches
		// MAX_PLAYER_LV.
		if (ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex) >= SingltonBase<DHGlobal>.Instance.MAX_PLAYER_LV)
		{
			this.m_Exp_Slider.gameObject.SetActive(false);
		}
		// A missing or non-positive zoom pref is reset to 0.5. LateUpdate maps the slider value v
		// to a camera zoom of 5 − 10v, so 0.5 gives 0.
		if (TPlayerPrefs.GetFloat("zcam", 0f) <= 0f)
		{
			TPlayerPrefs.SetFloat("zcam", 0.5f);
		}
		this.m_uiZoomSlider.value = TPlayerPrefs.GetFloat("zcam", 0f);
		// The pause menu is switched on only long enough to give its DHPausePopUp the localised
		// texts, then hidden again.
		this.m_PauseMenu.gameObject.SetActive(true);
		this.m_PauseMenu.GetComponent<DHPausePopUp>().OnSetText(
			this.m_dhInGameLoadText.GetList(eInGame.TITLE),
			this.m_dhInGameLoadText.GetList(eInGame.GOTO_WORLDMAP),
			this.m_dhInGameLoadText.GetList(eInGame.OK)
		);
		this.m_PauseMenu.gameObject.SetActive(false);
		// Pet revival count for this run.
		this.iRivialCount_pet = 0;
		this.m_RivalTxt.text = this.m_dhInGameLoadText.GetList(eInGame.REVAIL_BTN);
		this.OnHideRivalBtn();
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			this.m_MonsterSlider.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// True only for the warrior, in scene DHChapter1_1, while the "tutor_stage1" pref is still
	/// false.
	/// </summary>
	private bool GetCheckTutorial()
	{
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			if (!TPlayerPrefs.GetBool("tutor_stage1", false) && SceneManager.GetActiveScene().name == "DHChapter1_1")
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Reached through the LVEventListener name "OnSkipTutorial". It removes the tutorial wall and
	/// ends the talk. If the warrior has not yet finished the tutorial, it does the same unlock as
	/// the tutorial exit in the UNLIMITED_MODE_START case: input restored, pref set, monsters
	/// resumed.
	/// </summary>
	private void OnSkipTutorial()
	{
		this.m_objTutorSkipBtn.SetActive(false);
		if (this.m_objTalkManager.GetComponent<DHTutorial_Stage1>() != null)
		{
			this.m_objTalkManager.GetComponent<DHTutorial_Stage1>().m_TutorialWallCollider.SetActive(false);
			this.m_objTalkManager.GetComponent<DHTutorial_Stage1>().OnFinishTutorialAll();
		}
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR && !TPlayerPrefs.GetBool("tutor_stage1", false))
		{
			this.OpenJoysticAndBaseAttack();
			this.CloseTutorialAll();
			this.OnBaseAttakBtn(true);
			this.m_SkillBtns.SetActive(true);
			this.ButtonUnLockGameover(true);
			this.m_AutoAttackBtn.SetActive(false);
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MONSTER_RESUME);
			DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.EXPLAIN_UNLIMIT_TOUCH_END_MODE);
		}
	}

	/// <summary>
	/// Undoes the pause that IEShareEvent applies and closes the share view.
	/// </summary>
	private void OnShareExit()
	{
		Time.timeScale = 1f;
		base.GetComponent<Share>().OnExit();
	}

	private void OnShareEvent()
	{
		base.StartCoroutine("IEShareEvent");
	}

	/// <summary>
	/// Takes the screenshot, shows the share popup 0.2 s later, then pauses the game unless a menu
	/// scene is active. The pause has to come last because WaitForSeconds runs on scaled time and
	/// would not finish once timeScale is 0.
	/// </summary>
	private IEnumerator IEShareEvent()
	{
		base.GetComponent<Share>().ScreenShot();
		yield return new WaitForSeconds(0.2f);
		base.GetComponent<Share>().OnShowSharePopUp();
		yield return new WaitForSeconds(0.2f);
		if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
		{
			Time.timeScale = 0f;
		}
		yield break;
	}

	private void OnShare()
	{
		base.GetComponent<Share>().GotoScreenShot();
	}

	/// <summary>
	/// Asks the ad system, through a notification tagged REVIVAL_PLAYER_INGAME, to show a rewarded
	/// ad for an in-game revival.
	/// </summary>
	protected override void OnRewardAds_Button()
	{
		DHNotificationCenter.instance.PostNotification("OnUnityAdStart", eID.REVIVAL_PLAYER_INGAME);
	}

	/// <summary>
	/// Same request path, tagged for the doubled gold reward.
	/// </summary>
	protected override void OnGoldReward()
	{
		DHNotificationCenter.instance.PostNotification("OnUnityAdStart", eID.ADS_GOLD_TWICE_REWARD);
	}

	/// <summary>
	/// Moves the joystick's parent to (-500, 150) and locks every control except the talk, so the
	/// player can only advance the opening dialogue.
	/// </summary>
	public override void OnStageTutotialStart()
	{
		this.m_Joystic.transform.parent.transform.localPosition = new Vector3(-500f, 150f, 0f);
		this.m_bPushBaseAttack = false;
		this.m_KillCount.enabled = false;
		this.m_PauseBtn.SetActive(false);
		this.m_SkillBtns.SetActive(false);
		this.m_AutoAttackBtn.SetActive(false);
		this.ButtonUnLockGameover(false);
		this.m_objTalkManager.SetActive(true);
		this.m_objTalkManager.GetComponent<DHBossStageTalkBase>().SetPressAnyTxt(this.m_dhInGameLoadText.GetList(eInGame.TOUCH_TO_SCREEN));
		DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.STAGE_BOSS_CHAP_BEGIN);
	}

	/// <summary>
	/// Unlocks and recentres the joystick, then runs the fade coroutine; InWokingFalse chooses
	/// whether to flash the joystick sprite and ring.
	/// </summary>
	public void OnOpenJoystice(bool InWokingFalse)
	{
		this.m_Joystic.GetComponent<BWJoystics>().SetGameOver(false);
		this.OnSetJoysticPosition();
		base.StartCoroutine("OnJoysticFadeInOut", InWokingFalse);
	}

	public void OnSetJoysticPosition()
	{
		this.m_Joystic.transform.parent.transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	/// <summary>
	/// With true, the joystick sprite and ring are shown and the sprite is hidden again after 0.3
	/// s; the ring is left on. With false, both are hidden at once and the joystick is recentred.
	/// </summary>
	private IEnumerator OnJoysticFadeInOut(bool InWokingFalse)
	{
		if (InWokingFalse)
		{
			this.m_Joystic.GetComponent<BWJoystics>().SetSprite(true);
			this.m_Joystic.GetComponent<BWJoystics>().FxRing.SetActive(true);
			yield return new WaitForSeconds(0.3f);
			this.m_Joystic.GetComponent<BWJoystics>().SetSprite(false);
			yield return new WaitForSeconds(0.3f);
		}
		else
		{
			this.m_Joystic.GetComponent<BWJoystics>().SetSprite(false);
			this.m_Joystic.GetComponent<BWJoystics>().FxRing.SetActive(false);
			this.m_Joystic.transform.parent.transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		yield break;
	}

	/// <summary>
	/// Runs both from the LVEventListener name and from the ATTACK_SECOND_SKILL case during the
	/// tutorial. It turns the player to face the nearest enemy found by DHUtility.FindNearestTarget
	/// with 8 and tag "enemy". With no enemy found, it returns before hiding the highlight or
	/// posting the talk.
	/// </summary>
	private void PressTremorSkill()
	{
		Transform Player = GameObject.FindGameObjectWithTag("Player").transform;
		Transform Enemy = DHUtility.FindNearestTarget(Player, 8, "enemy");
		if (Enemy == null)
		{
			return;
		}
		Vector3 vecDir = Enemy.position - Player.position;
		// getAngle is given the x and z of the direction, so the result is applied as a rotation
		// about the vertical axis.
		float angle = DHUtility.getAngle(0f, 0f, vecDir.x, vecDir.z);
		Player.localRotation = Quaternion.Euler(0f, angle, 0f);
		this.m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
		DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.PRESS_TREMOR_SKILL_BUTTON);
		this.OpenSkill();
	}

	/// <summary>
	/// Tutorial step that runs once per m_bPushBaseAttack reset. After the first base attack it
	/// locks the joystick and the base-attack collider, removes the highlights and posts
	/// PRESS_BASE_ATTACK_BUTTON so the talk moves on.
	/// </summary>
	private void OnBaseAttak()
	{
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR && !TPlayerPrefs.GetBool("tutor_stage1", false) && !this.m_bPushBaseAttack)
		{
			this.m_Joystic.GetComponent<BWJoystics>().SetGameOver(true);
			this.OnBaseAttakBtn(false);
			this.m_Joystic.GetComponent<BWJoystics>().FxRing.SetActive(false);
			this.OnBasicAttackRingOff();
			this.m_bPushBaseAttack = true;
			DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.PRESS_BASE_ATTACK_BUTTON);
			this.m_Joystic.GetComponent<BWJoystics>().FxRing.SetActive(false);
		}
	}

	/// <summary>
	/// Unlocks the joystick and starts two coroutines. OnDelayLast recentres it and shows it, then
	/// hides it 2 s later; the second call runs the hide branch at once.
	/// </summary>
	public void OpenJoystic()
	{
		this.m_Joystic.GetComponent<BWJoystics>().SetGameOver(false);
		base.StartCoroutine("OnDelayLast");
		base.StartCoroutine("OnJoysticFadeInOut", false);
	}

	/// <summary>
	/// Tutorial step that freezes movement and leaves only the highlighted base-attack button
	/// usable.
	/// </summary>
	public void OnOpenBasicSkill()
	{
		this.m_Joystic.GetComponent<BWJoystics>().FxRing.SetActive(false);
		this.m_Joystic.GetComponent<BWJoystics>().SetGameOver(true);
		this.OnBaseAttakBtn(true);
		this.m_SkillBtns.SetActive(true);
		this.m_Attack_Basic.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(true);
	}

	/// <summary>
	/// Tells other tutorial code whether the skill button group is currently visible.
	/// </summary>
	public bool SkillActive()
	{
		return this.m_SkillBtns.activeSelf;
	}

	/// <summary>
	/// Hides the highlight child (element 1) of the base-attack button.
	/// </summary>
	public void OnBasicAttackRingOff()
	{
		this.m_Attack_Basic.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
	}

	/// <summary>
	/// Makes the tremor button fully usable (collider on, white colour, full fill, element 2
	/// hidden) while the base attack and the joystick stay locked and the player and monsters are
	/// paused. This leaves the tremor skill as the only action the player can take.
	/// </summary>
	public void OnTremorSkillButtonOpen()
	{
		DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.OPEN_TREMOR_SKILL_BUTTON);
		this.m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(true);
		this.m_Attack_LandTremor.GetComponent<Collider>().enabled = true;
		this.m_sprAttTremor.color = new Color(1f, 1f, 1f, 1f);
		this.m_sprAttTremor.fillAmount = 1f;
		this.m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(false);
		this.OnBaseAttakBtn(false);
		this.m_Joystic.GetComponent<BWJoystics>().SetGameOver(true);
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SET_STATND_FOR_TUTORIAL);
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MONSTER_PUASE);
		this.m_bBugFixSkillUseTutorial = true;
	}

	/// <summary>
	/// Turns on the background collider that receives taps and starts OnTouchKnife.
	/// </summary>
	public void UnLimitTouchFX()
	{
		this.m_BackGroundTrans.GetComponent<BoxCollider>().enabled = true;
		this.m_tutorialOneTime = true;
		this.m_TouchFX.SetActive(true);
		base.StartCoroutine("OnTouchKnife");
	}

	/// <summary>
	/// Keeps the touch effect active, checking every 1.5 s, for as long as the background collider
	/// stays enabled. OnUnlimtModeSpentEnegy, SetSlider and the tutorial branch of MonsterGauge
	/// disable the collider and so end this loop.
	/// </summary>
	private IEnumerator OnTouchKnife()
	{
		while (this.m_BackGroundTrans.GetComponent<BoxCollider>().enabled)
		{
			this.m_TouchFX.SetActive(true);
			yield return new WaitForSeconds(1.5f);
		}
		yield break;
	}

	/// <summary>
	/// Shows the attack hint and starts polling for an enemy close enough to open the tremor step.
	/// </summary>
	public void OnCheckEnemys()
	{
		this.m_Attack_Tutorial.SetActive(true);
		base.StartCoroutine("OnCheckEnemy");
	}

	/// <summary>
	/// Polls once per frame until the nearest enemy is within a squared distance of 2, that is a
	/// distance under about 1.41. It then turns the player toward that enemy, opens the tremor step
	/// and hides the hint. Comparing squared lengths avoids a square root; an enemy offset by (1,
	/// 0, 1) has exactly 2 and does not yet count.
	/// </summary>
	private IEnumerator OnCheckEnemy()
	{
		Transform targetPlayer = null;
		bool m_bCheckEnemy = true;
		while (m_bCheckEnemy)
		{
			// The player is looked up by tag whenever the cached transform is missing or
			// destroyed, and one frame passes before the distance check.
			if (!targetPlayer)
			{
				if (targetPlayer == null)
				{
					targetPlayer = GameObject.FindGameObjectWithTag("Player").transform;
				}
				yield return new WaitForEndOfFrame();
			}
			Transform enemy = DHUtility.FindNearestTarget(targetPlayer, 8, "enemy");
			if (enemy != null)
			{
				float fdistance = (enemy.position - targetPlayer.position).sqrMagnitude;
				if (fdistance < 2f)
				{
					Vector3 direction = enemy.position - targetPlayer.position;
					float angle = DHUtility.getAngle(0f, 0f, direction.x, direction.z);
					targetPlayer.localRotation = Quaternion.Euler(0f, angle, 0f);
					this.OnTremorSkillButtonOpen();
					m_bCheckEnemy = false;
				}
			}
			yield return new WaitForEndOfFrame();
		}
		this.m_Attack_Tutorial.SetActive(false);
		yield break;
	}

	/// <summary>
	/// Resumes the monsters and returns movement, the pause button and the base attack to the
	/// player. The auto button stays hidden.
	/// </summary>
	public void OpenJoysticAndBaseAttack()
	{
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MONSTER_RESUME);
		this.m_AutoAttackBtn.SetActive(false);
		this.m_PauseBtn.SetActive(true);
		this.m_Joystic.GetComponent<BWJoystics>().SetGameOver(false);
		this.OnBaseAttakBtn(true);
	}

	/// <summary>
	/// Persists the pref that every "tutor_stage1" check in this class reads, so later runs and
	/// later handlers treat the tutorial as finished.
	/// </summary>
	public void CloseTutorialAll()
	{
		TPlayerPrefs.SetBool("tutor_stage1", true);
	}

	/// <summary>
	/// Shows the joystick and hides it 2 s later.
	/// </summary>
	private IEnumerator OnDelayLast()
	{
		this.OnSetJoysticPosition();
		base.StartCoroutine("OnJoysticFadeInOut", true);
		yield return new WaitForSeconds(2f);
		base.StartCoroutine("OnJoysticFadeInOut", false);
		yield break;
	}

	/// <summary>
	/// For SINGLE_BOSS_RAID with a non-empty PlayerLists, fills both ally panels. Entries 0 and 1
	/// are both read, so the list must hold two players. A helmet level of 0 or less shows the
	/// "NONE" sprite. The label reads "Lv:" plus the level, a newline, then a name taken from
	/// ClientNameTable for local data or strPlayerName for server data. Other modes hide the ally
	/// UI; a raid with an empty list leaves it as is.
	/// </summary>
	private void SettingSingleBossRaid()
	{
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			if (SingltonBase<DHGlobal>.Instance.PlayerLists.Count > 0)
			{
				this.m_PlayerAIRootA.SetActive(true);
				this.m_PlayerAIRootB.SetActive(true);
				int helmetLV = SingltonBase<DHGlobal>.Instance.PlayerLists[0].HelmetLV;
				int helmetLV2 = SingltonBase<DHGlobal>.Instance.PlayerLists[1].HelmetLV;
				int playrname = SingltonBase<DHGlobal>.Instance.PlayerLists[0].playrname;
				int playrname2 = SingltonBase<DHGlobal>.Instance.PlayerLists[1].playrname;
				this.staticPlayerHP1 = SingltonBase<DHGlobal>.Instance.PlayerLists[0].fHP;
				this.staticPlayerHP2 = SingltonBase<DHGlobal>.Instance.PlayerLists[1].fHP;
				if (helmetLV <= 0)
				{
					this.m_PlayerAI_Face1.spriteName = "NONE";
				}
				else
				{
					this.m_PlayerAI_Face1.spriteName = DHGlobal.s_ScriptCSVPool.ItemHelmet[helmetLV].strUIName;
				}
				if (helmetLV2 <= 0)
				{
					this.m_PlayerAI_Face2.spriteName = "NONE";
				}
				else
				{
					this.m_PlayerAI_Face2.spriteName = DHGlobal.s_ScriptCSVPool.ItemHelmet[helmetLV2].strUIName;
				}
				if (!SingltonBase<DHGlobal>.Instance.PlayerLists[0].bFromServerData)
				{
					this.m_uilabelName1.text = string.Concat(new object[]
					{
						"Lv:",
						SingltonBase<DHGlobal>.Instance.PlayerLists[0].PlayerLv,
						"\n",
						DHGlobal.s_ScriptCSVPool.ClientNameTable[playrname].name
					});
				}
				else
				{
					this.m_uilabelName1.text = string.Concat(new object[]
					{
						"Lv:",
						SingltonBase<DHGlobal>.Instance.PlayerLists[0].PlayerLv,
						"\n",
						SingltonBase<DHGlobal>.Instance.PlayerLists[0].strPlayerName
					});
				}
				if (!SingltonBase<DHGlobal>.Instance.PlayerLists[1].bFromServerData)
				{
					this.m_uilabelName2.text = string.Concat(new object[]
					{
						"Lv:",
						SingltonBase<DHGlobal>.Instance.PlayerLists[1].PlayerLv,
						"\n",
						DHGlobal.s_ScriptCSVPool.ClientNameTable[playrname2].name
					});
				}
				else
				{
					this.m_uilabelName2.text = string.Concat(new object[]
					{
						"Lv:",
						SingltonBase<DHGlobal>.Instance.PlayerLists[1].PlayerLv,
						"\n",
						SingltonBase<DHGlobal>.Instance.PlayerLists[1].strPlayerName
					});
				}
				this.UpdatePlayerAIHP();
			}
		}
		else
		{
			this.m_PlayerAIRootA.SetActive(false);
			this.m_PlayerAIRootB.SetActive(false);
			this.m_uilabelName1.gameObject.SetActive(false);
			this.m_uilabelName2.gameObject.SetActive(false);
			this.m_sliderPlayerAI1HP.gameObject.SetActive(false);
			this.m_sliderPlayerAI2HP.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Crack-of-time flow. It holds the controls through a roughly 4-second pre-count, then unlocks
	/// them and runs the 30-second clock. Each kill adds time through OnEventGauge. When time runs
	/// out while the player is still alive, it calls OnGameResult(false). The PLAYER_DIE case in
	/// OnEventBtn stops this coroutine through StopAllCoroutines.
	/// </summary>
	private IEnumerator OnStartCrackOfTime()
	{
		int iTime = 4;
		float fTime = Time.time + (float)iTime;
		float ft = 0f;
		this.m_Joystic.SetActive(false);
		this.m_KillCount.enabled = false;
		this.m_PauseBtn.SetActive(false);
		this.ButtonUnLockGameover(false);
		this.m_SkillBtns.SetActive(false);
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SOUND_REUME);
		// ft collects frame time, and each time it passes 1 s the whole seconds are subtracted and
		// ft restarts. The label therefore steps down from 4 one second at a time, posting
		// CRACK_OF_TIME_COUNT on each step and once more after the loop.
		while (fTime - Time.time > 0f)
		{
			ft += Time.deltaTime;
			if (ft > 1f)
			{
				int ifTime = (int)ft;
				iTime -= ifTime;
				this.m_StartCount_CrackOftime.text = iTime.ToString();
				ft = 0f;
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.CRACK_OF_TIME_COUNT);
			}
			yield return new WaitForEndOfFrame();
		}
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.CRACK_OF_TIME_COUNT);
		this.m_StartCount_CrackOftime.gameObject.SetActive(false);
		this.m_Joystic.SetActive(true);
		this.m_KillCount.enabled = true;
		this.m_Joystic.SetActive(true);
		this.m_KillCount.enabled = true;
		this.m_PauseBtn.SetActive(true);
		this.ButtonUnLockGameover(true);
		this.m_SkillBtns.SetActive(true);
		this.iCrackOfTime = 30;
		this.m_GameTime_CrackOfTime.text = "00:" + this.iCrackOfTime + "  Sec";
		DHNotificationCenter.instance.PostNotification("CractOfTimeState", eID.CRACK_OF_TIME_START);
		ft = 0f;
		float fScale = 1f;
		float fScaletime = 0f;
		// Stops when the clock reaches zero or bPlayerDie is set. A MONSTER_DIE may raise
		// iCrackOfTime between ticks, so the clock can run well past 30 seconds.
		while (this.iCrackOfTime > 0 && !this.bPlayerDie)
		{
			ft += Time.deltaTime;
			if (ft > 1f)
			{
				this.iCrackOfTime -= (int)ft;
				// Minutes and seconds are formatted without padding. For example, 75 s shows "1:15
				// Sec", 30 shows "00:30  Sec" and 5 shows "00:5  Sec". At 10 s or less the label
				// turns red.
				int min = this.iCrackOfTime / 60;
				int sec = this.iCrackOfTime % 60;
				if (min > 0)
				{
					this.m_GameTime_CrackOfTime.text = string.Concat(new object[]
					{
						min,
						":",
						sec,
						"  Sec"
					});
				}
				else
				{
					this.m_GameTime_CrackOfTime.text = "00:" + sec + "  Sec";
				}
				ft = 0f;
				if (this.iCrackOfTime > 10)
				{
					this.m_GameTime_CrackOfTime.color = Color.white;
				}
				else
				{
					this.m_GameTime_CrackOfTime.color = Color.red;
				}
				this.m_KillCount.text = "Kill Count:" + SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill.ToString();
			}
			// In the last 10 seconds the label is redrawn at fScale each frame. fScale runs from 2
			// down to 1 over 0.5 s (fScaletime advances at twice real time), then the cycle
			// restarts.
			if (this.iCrackOfTime <= 10)
			{
				this.m_GameTime_CrackOfTime.gameObject.transform.localScale = new Vector3(fScale, fScale, fScale);
				fScale = Mathf.Lerp(2f, 1f, fScaletime += Time.deltaTime * 2f);
				if (fScale <= 1f)
				{
					fScaletime = 0f;
				}
			}
			yield return new WaitForEndOfFrame();
		}
		if (!this.bPlayerDie)
		{
			this.OnGameResult(false);
		}
		// After the result, the kill counter keeps refreshing every 0.25 s for about 1.5 s, so
		// late kills still show.
		this.bPlayerDie = true;
		ft = Time.time + 1.5f;
		while (ft - Time.time > 0f)
		{
			this.m_KillCount.text = "Kill Count:" + SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill.ToString();
			yield return new WaitForSeconds(0.25f);
		}
		yield break;
	}

	/// <summary>
	/// Pulses the timer label from scale 2 toward 1 and shows the bonus effect after a kill adds
	/// time. A call made while a pulse is running skips the animation.
	/// </summary>
	private IEnumerator OnStartCrackOfTimeAddtimeFX()
	{
		if (!this.isWorkdingTimeOfCrack)
		{
			this.isWorkdingTimeOfCrack = true;
			float fTime = Time.time + 0.5f;
			float ft = 0f;
			float fScale = 2f;
			this.m_GameTime_CrackOfTime.transform.localScale = new Vector3(fScale, fScale, fScale);
			this.m_GameTime_CrackOfTimeFX.SetActive(true);
			yield return new WaitForSeconds(0.1f);
			// The loop runs 0.5 s after a 0.1 s wait, so ft reaches about 0.8 and the scale stops
			// near 1.2 rather than 1.
			while (fTime - Time.time > 0f)
			{
				fScale = Mathf.Lerp(2f, 1f, ft += Time.deltaTime * 2f);
				this.m_GameTime_CrackOfTime.transform.localScale = new Vector3(fScale, fScale, fScale);
				yield return new WaitForEndOfFrame();
			}
			this.isWorkdingTimeOfCrack = false;
		}
		yield return new WaitForEndOfFrame();
		yield break;
	}

	/// <summary>
	/// Sets current HP to the maximum from DHCharacterInfo.g_fGetHealth, so the bar shows full, and
	/// refreshes the potion count.
	/// </summary>
	private void OnPlayerHPReset()
	{
		SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP = (float)DHCharacterInfo.g_fGetHealth();
		this.staticPlayerHP = DHCharacterInfo.g_fGetHealth();
		this.m_HealthSlider.value = SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP / this.staticPlayerHP;
		this.m_PlayerHP.text = this.iShowPercent(SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP, this.staticPlayerHP) + "/100 %";
		this.m_uiPotionCount.text = SingltonBase<DHGlobal>.Instance.g_iHPotionCount.ToString();
	}

	/// <summary>
	/// Refills MP through DHMP.ResetMP and sets the MP bar to full.
	/// </summary>
	private void OnPlayerMPReset()
	{
		DHMP.ResetMP();
		this.m_MP_Slider.value = 1f;
		this.m_PlayerMPtxt.text = this.iShowPercent(DHMP.fCurrentMP, DHMP.fTotalMP) + "/100 %";
		this.m_uiManaCount.text = SingltonBase<DHGlobal>.Instance.g_iManaCount.ToString();
	}

	/// <summary>
	/// Stores Rest as the new EXP and redraws the bar against the current level's requirement.
	/// After a level-up with 230 of 200 EXP, Rest is 30.
	/// </summary>
	private void OnPlayerExpReset(int Rest = 0)
	{
		float fLevel = (float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel;
		SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iEXP = Rest;
		float fEXP = (float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iEXP;
		this.m_UILevelShow.text = fLevel.ToString();
		this.staticPlayerEXP = DHGlobal.s_ScriptCSVPool.WarriorInfoTable[(int)fLevel].fNeed_EXP;
		float t = fEXP / this.staticPlayerEXP;
		this.m_PlayerExptxt.text = this.iShowPercent(fEXP, this.staticPlayerEXP) + "/100 %";
		this.m_Exp_Slider.value = t;
	}

	/// <summary>
	/// Each time the component is enabled, DefaultData runs half a second later through Invoke.
	/// </summary>
	private void OnEnable()
	{
		base.Invoke("OnRePreshScreeen", 0.5f);
	}

	private void OnRePreshScreeen()
	{
		this.DefaultData();
	}

	private void SetMP()
	{
		DHMP.Initialize();
	}

	/// <summary>
	/// Does nothing outside SINGLE_BOSS_RAID. Each slider is current HP over the maximum stored at
	/// setup, so an ally at 0 of 500 reads 0 and triggers its one-time OnPlayerAIDie post.
	/// </summary>
	private void UpdatePlayerAIHP()
	{
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.SINGLE_BOSS_RAID)
		{
			return;
		}
		this.m_sliderPlayerAI1HP.value = SingltonBase<DHGlobal>.Instance.PlayerLists[0].fHP / this.staticPlayerHP1;
		this.m_sliderPlayerAI2HP.value = SingltonBase<DHGlobal>.Instance.PlayerLists[1].fHP / this.staticPlayerHP2;
		if (!this.bPlayerAI1Die && this.m_sliderPlayerAI1HP.value <= 0f)
		{
			this.bPlayerAI1Die = true;
			DHNotificationCenter.instance.PostNotification("OnPlayerAIDie", ePlayerAI_UNIQUE.ONE);
		}
		if (!this.bPlayerAI2Die && this.m_sliderPlayerAI2HP.value <= 0f)
		{
			this.bPlayerAI2Die = true;
			DHNotificationCenter.instance.PostNotification("OnPlayerAIDie", ePlayerAI_UNIQUE.TWO);
		}
	}

	/// <summary>
	/// When the slider reaches 0, this latches bPetDie, posts the two pet-death notifications and
	/// hides the rider button. It offers the revival button with its price only if the saved gold
	/// covers that price; otherwise no revival is offered.
	/// </summary>
	private void UpdatePetHP()
	{
		if (SingltonBase<DHGlobal>.Instance.g_bPetJoin && !this.bPetDie)
		{
			this.m_sliderPetHP.value = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health / this.staticPetHP;
			if (this.m_sliderPetHP.value <= 0f)
			{
				this.bPetDie = true;
				DHNotificationCenter.instance.PostNotification("OnPetDie", true);
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.PET_DIE);
				this.m_PetRiderBtn.SetActive(false);
				int petPrice = this.GetPetPrice();
				if (petPrice <= TPlayerPrefs.GetEncryptGold())
				{
					this.m_RivabalPrice.text = petPrice.ToString();
					this.OnShowRivalBtn();
				}
			}
		}
		else
		{
			this.m_sliderPetHP.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Reached through the LVEventListener name "OnRivival". It takes the pet price out of saved
	/// gold, counts the revival, posts PET_RIVIVAL and restores the rider button when the pet is
	/// rideable and riding has been learned. It then refreshes the gold label and hides the revival
	/// button.
	/// </summary>
	private void OnRivival()
	{
		int petPrice = this.GetPetPrice();
		int encryptGold = TPlayerPrefs.GetEncryptGold();
		encryptGold -= petPrice;
		TPlayerPrefs.SetEncryptGold(encryptGold);
		this.iRivialCount_pet++;
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.PET_RIVIVAL);
		if (SingltonBase<DHGlobal>.Instance.g_bRiderPetOrNot)
		{
			if (TPlayerPrefs.GetBool("learn_rider", false))
			{
				this.m_PetRiderBtn.SetActive(true);
			}
			else
			{
				this.m_PetRiderBtn.SetActive(false);
			}
		}
		this.UpdateMyAsset();
		this.OnHideRivalBtn();
	}

	/// <summary>
	/// Clamps the pet level to MAX_ANIMAL_LV before it is used as an index into PetExpTable. The
	/// bar fill is EXP over the level's requirement. At a fill of 1 or more, for example 150 of
	/// 100, the level goes up by one (clamped again), EXP is set to 0, the level-up notice is
	/// posted, and the maximum HP is reloaded from the slot.
	/// </summary>
	private void UpdatePetExp()
	{
		if (SingltonBase<DHGlobal>.Instance.g_bPetJoin && !this.bPetDie)
		{
			int iPetExp = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].iExp;
			if (SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV > SingltonBase<DHGlobal>.Instance.MAX_ANIMAL_LV)
			{
				SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV = SingltonBase<DHGlobal>.Instance.MAX_ANIMAL_LV;
			}
			int Lv = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV;
			float fNeedExp = DHGlobal.s_ScriptCSVPool.PetExpTable[Lv].fNeedExp;
			float fillAmount = (float)iPetExp / fNeedExp;
			this.m_sliderPetExp.fillAmount = fillAmount;
			if (fillAmount >= 1f)
			{
				SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV++;
				if (SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV > SingltonBase<DHGlobal>.Instance.MAX_ANIMAL_LV)
				{
					SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV = SingltonBase<DHGlobal>.Instance.MAX_ANIMAL_LV;
				}
				SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].iExp = 0;
				this.UpdatePetLevel();
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.PET_UPGRADE_LEVEL_UP);
				this.staticPetHP = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health;
				this.m_sliderPetHP.value = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health / this.staticPetHP;
				this.m_sliderPetExp.fillAmount = 0f;
			}
		}
	}

	private void UpdatePetLevel()
	{
		if (SingltonBase<DHGlobal>.Instance.g_bPetJoin && !this.bPetDie)
		{
			this.m_uiPetLevel.text = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV.ToString();
		}
	}

	/// <summary>
	/// The requirement is truncated to an int before the division, so a table value of 150.7 counts
	/// as 150.
	/// </summary>
	private void UpdatePlayerLevel()
	{
		if (this.m_UILevelShow != null)
		{
			this.m_UILevelShow.text = SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel.ToString();
		}
		float fEXP = (float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iEXP;
		int iLevel = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel;
		float fNeed_EXP = (int)DHGlobal.s_ScriptCSVPool.WarriorInfoTable[iLevel].fNeed_EXP;
		float fillAmount = fEXP / fNeed_EXP;
		this.m_PlayerExptxt.text = this.iShowPercent(fEXP, fNeed_EXP) + "/100 %";
		this.m_Exp_Slider.value = fillAmount;
	}

	private void OnPlayeState(float Infloat)
	{
	}

	private void OnEnemyGhost(object InGhost)
	{
	}

	/// <summary>
	/// The payload must be a boxed float; unboxing it as float fails for any other boxed type.
	/// </summary>
	private void OnCritical(object obj)
	{
		float doubleDemage = (float)obj;
		this.m_PopUpCritical.SetActive(true);
		this.m_PopUpCritical.GetComponent<DHCritical>().SetDemagePoint(doubleDemage);
	}

	/// <summary>
	/// On death, the item counter is swapped for the saved gem count; revival swaps it back.
	/// </summary>
	private void OnShowDiamond(bool bInPlayerDie)
	{
		if (bInPlayerDie)
		{
			this.m_ItemInfos.SetActive(false);
			this.m_DiamondInfo.SetActive(true);
			this.m_uiDiamond.text = TPlayerPrefs.GetEncryptGem().ToString();
		}
		else
		{
			this.m_ItemInfos.SetActive(true);
			this.m_DiamondInfo.SetActive(false);
		}
	}

	/// <summary>
	/// The payload is a boxed int. A value of 0 or more is session gold: it is added to
	/// InGameTempGoldCoin and the label shows saved gold plus session gold, so saved 1000, earlier
	/// 40 and a new 10 show 1050. The value -100 restarts OnCheckGold; other negative values are
	/// ignored.
	/// </summary>
	private void OnPlayerGoldCoin(object InGold)
	{
		int iTotal = (int)InGold;
		if (iTotal >= 0)
		{
			if (this.CurrentGoldCoin == 0)
			{
				this.CurrentGoldCoin = TPlayerPrefs.GetEncryptGold();
			}
			SingltonBase<DHGlobal>.Instance.InGameTempGoldCoin += iTotal;
			this.m_uiGoldCoin.text = (this.CurrentGoldCoin + SingltonBase<DHGlobal>.Instance.InGameTempGoldCoin).ToString();
		}
		else if (iTotal == -100)
		{
			// Stopping first keeps a single pending save, so repeated -100 messages push the save
			// back by a fresh 5.5 s.
			base.StopCoroutine("OnCheckGold");
			base.StartCoroutine("OnCheckGold");
		}
	}

	public void UpdateMyAsset()
	{
		this.CurrentGoldCoin = TPlayerPrefs.GetEncryptGold();
		this.m_uiGoldCoin.text = (this.CurrentGoldCoin + SingltonBase<DHGlobal>.Instance.InGameTempGoldCoin).ToString();
	}

	/// <summary>
	/// After 5.5 s, adds the session gold to the saved gold, writes the sum back to prefs and keeps
	/// it in CurrentGoldCoin.
	/// </summary>
	private IEnumerator OnCheckGold()
	{
		yield return new WaitForSeconds(5.5f);
		this.CurrentGoldCoin = TPlayerPrefs.GetEncryptGold();
		this.CurrentGoldCoin += SingltonBase<DHGlobal>.Instance.InGameTempGoldCoin;
		TPlayerPrefs.SetEncryptGold(this.CurrentGoldCoin);
		yield break;
	}

	/// <summary>
	/// Returns without redrawing once the player has died or the round has ended. Otherwise the bar
	/// is redrawn from g_CharactorInfo.fHP.
	/// </summary>
	public override void OnEventHPUI(GameObject go, float InDemage)
	{
		if (this.bPlayerDie || this.bUIGameOver)
		{
			return;
		}
		this.UpDatePlayerHP();
	}

	/// <summary>
	/// The payload is "damage:name", for example "35:TWO". The integer before the colon is
	/// subtracted from the HP of the PlayerLists entry whose index is the enum value parsed from
	/// the name. With an empty PlayerLists, both allies are reported dead instead. A non-integer
	/// damage part makes int.Parse throw.
	/// </summary>
	private void OnPlayerAIHPUI(object InHp)
	{
		string strPayload = (string)InHp;
		string[] strMsg = strPayload.Split(new char[]
		{
			':'
		});
		if (SingltonBase<DHGlobal>.Instance.PlayerLists.Count <= 0)
		{
			DHNotificationCenter.instance.PostNotification("OnPlayerAIDie", ePlayerAI_UNIQUE.ONE);
			DHNotificationCenter.instance.PostNotification("OnPlayerAIDie", ePlayerAI_UNIQUE.TWO);
			return;
		}
		float InDemage = (float)int.Parse(strMsg[0]);
		this.m_ePlayerAI_UNIQUE = (ePlayerAI_UNIQUE)((int)Enum.Parse(typeof(ePlayerAI_UNIQUE), strMsg[1]));
		SingltonBase<DHGlobal>.Instance.PlayerLists[(int)this.m_ePlayerAI_UNIQUE].fHP -= InDemage;
		this.UpdatePlayerAIHP();
	}

	/// <summary>
	/// The payload is the pet damage as a boxed int. It is applied only while a pet has joined.
	/// </summary>
	private void OnPetHPUI(object InHp)
	{
		int Inhp = (int)InHp;
		if (SingltonBase<DHGlobal>.Instance.g_bPetJoin)
		{
			SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health -= Inhp;
			this.UpdatePetHP();
		}
	}

	/// <summary>
	/// HP below zero is clamped to 0 and marks the player dead. HP under a quarter of the maximum
	/// posts GOING_TO_DIE on every update, so 90 of 400 warns. At exactly 0 both the warning and
	/// the zero slider apply, and either a zero slider or bPlayerDie ends the round through
	/// OnGameResult(false).
	/// </summary>
	private void UpDatePlayerHP()
	{
		if (SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP < 0f)
		{
			UnityEngine.Debug.LogWarning("hp is less 0");
			SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP = 0f;
			this.bPlayerDie = true;
		}
		else if (SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP < this.staticPlayerHP * 0.25f)
		{
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.GOING_TO_DIE);
		}
		this.m_HealthSlider.value = SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP / this.staticPlayerHP;
		this.m_PlayerHP.text = this.iShowPercent(SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP, this.staticPlayerHP) + "/100 %";
		if (this.m_HealthSlider.value <= 0f || this.bPlayerDie)
		{
			this.OnGameResult(false);
		}
	}

	/// <summary>
	/// Maps the three playable eIDs to their UI names; any other id gives null.
	/// </summary>
	private string GetPlayerName(eID InName)
	{
		switch (InName)
		{
		case eID.WARRIOR:
			return "WarriorUI";
		case eID.WARLOCK:
			return "WarlockUI";
		case eID.FEMALE_ARCHER:
			return "ArcherUI";
		}
		return null;
	}

	/// <summary>
	/// Reloads saved gold into the label without the session gold, resets the item count and
	/// refreshes the pet panel. The pet face is turned back on if it was disabled.
	/// </summary>
	private void DefaultData()
	{
		this.CurrentGoldCoin = TPlayerPrefs.GetEncryptGold();
		this.CurrentItemTotal = 0;
		this.m_uiGoldCoin.text = this.CurrentGoldCoin.ToString();
		if (!SingltonBase<DHGlobal>.Instance.g_bPetJoin)
		{
			this.m_objPetHirachy.SetActive(false);
		}
		else
		{
			this.m_objPetHirachy.SetActive(true);
			if (!this.m_sprPetFace.enabled)
			{
				UnityEngine.Debug.Log("꺼져 있다");
				this.m_sprPetFace.enabled = true;
			}
			this.m_uiPetLevel.text = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV.ToString();
			this.m_sliderPetHP.value = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health / this.staticPetHP;
			this.m_sprPetFace.spriteName = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Ui_Prefabe_Name;
			this.m_sprRivalPetFace.spriteName = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Ui_Prefabe_Name;
		}
	}

	/// <summary>
	/// Always saves the zoom slider, hides the monster gauge and stops the enemy AI equipment. With
	/// true (victory) it locks the controls and increments the "adscount" pref; a stored negative
	/// value is first raised to 0, so -3 becomes 1. With false (defeat) it marks the player dead,
	/// greys out the camera, zooms in and, in crack-of-time mode, ends that mode.
	/// </summary>
	private void OnGameResult(bool InbGameResult)
	{
		TPlayerPrefs.SetFloat("zcam", this.m_uiZoomSlider.value);
		this.m_MonsterSlider.gameObject.SetActive(false);
		DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.HARD_AI_EQUIPMET_STOP);
		if (InbGameResult)
		{
			this.m_PauseBtn.SetActive(false);
			this.bUIGameOver = true;
			this.ButtonUnLockGameover(false);
			Debug.LogError("이거 계속 들어 오면 안된다");
			this.m_AutoAttackBtn.SetActive(false);
			this.m_uiGameDelayTime.gameObject.SetActive(false);
			this.OnBaseAttakBtn(true);
			for (int i = 0; i < this.m_spriteArrow.Length; i++)
			{
				this.m_spriteArrow[i].SetActive(false);
			}
			int adcount = TPlayerPrefs.GetInt("adscount", 0);
			if (adcount <= 0)
			{
				adcount = 0;
			}
			adcount++;
			TPlayerPrefs.SetInt("adscount", adcount);
		}
		else
		{
			this.bPlayerDie = true;
			this.ButtonUnLockGameover(false);
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.PLAYER_DIE);
			this.m_PauseBtn.SetActive(false);
			this.m_SkillBtns.SetActive(false);
			this.m_AutoAttackBtn.SetActive(false);
			this.mGameCam.gameObject.GetComponent<GrayscaleEffect>().enabled = true;
			DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.PLAYER_DIE_ZOOM_IN);
			this.m_GameTime_CrackOfTime.enabled = false;
			if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
			{
				this.m_GameOfTimeKillCount.SetActive(false);
				DHNotificationCenter.instance.PostNotification("CractOfTimeState", eID.CRACk_OF_TIME_END);
			}
		}
	}

	/// <summary>
	/// Reverses the defeat branch of OnGameResult. bPlayerDie is cleared before the UpDatePlayerHP
	/// call further down; if it were still set, that call would end the round again. HP and MP are
	/// refilled, the bottles drawn full and the skills refreshed for the current level.
	/// </summary>
	private void OnGameRevival()
	{
		DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.HARD_AI_EQUIPMET_START);
		this.OnShowDiamond(false);
		this.bPlayerDie = false;
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			this.m_MonsterSlider.gameObject.SetActive(true);
		}
		this.ButtonUnLockGameover(true);
		this.m_SkillBtns.SetActive(true);
		if (this.m_bAutoModeUse)
		{
			this.m_AutoAttackBtn.SetActive(true);
		}
		this.m_PauseBtn.SetActive(true);
		this.mGameCam.gameObject.GetComponent<GrayscaleEffect>().enabled = false;
		DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.REVIVAL);
		this.OnSkillOpenCheck(false);
		this.OnPlayerHPReset();
		this.OnPlayerMPReset();
		this.UpDatePlayerHP();
		this.m_MP_Bottle.fillAmount = 1f;
		this.m_HP_Bottle.fillAmount = 1f;
		base.StartCoroutine("IEnHPInCrease");
		int iLv = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel;
		this.ReFreshSKill(iLv);
	}

	/// <summary>
	/// Starts a 0.5 s NGUI colour tween on the object, from a faint blue to opaque white.
	/// </summary>
	private void SetChangeCoor(GameObject ingameObject)
	{
		TweenColor tweenColor = UITweener.Begin<TweenColor>(ingameObject, 0.5f);
		tweenColor.from = new Color(0f, 0f, 1f, 0.25f);
		tweenColor.to = new Color(1f, 1f, 1f, 1f);
	}

	/// <summary>
	/// For the warrior, empties the monster gauge and disables the background tap collider.
	/// </summary>
	private void SetSlider()
	{
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			if (this.m_MonsterSlider != null)
			{
				this.m_MonsterSlider.value = 0f;
			}
			if (this.m_BackGroundTrans != null)
			{
				this.m_BackGroundTrans.GetComponent<BoxCollider>().enabled = false;
			}
		}
	}

	/// <summary>
	/// Warrior only, and ignored while the unlimited mode is draining. Each MONSTER_DIE adds 0.2,
	/// so five kills fill the gauge. At full, the value is clamped to 1, tapping is enabled and the
	/// pulse starts. During the tutorial, the game is first frozen for the explanation talk and
	/// tapping is switched off again until UnLimitTouchFX turns it back on.
	/// </summary>
	private void MonsterGauge(float fPoint)
	{
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			if (this.m_bSuperUnlimitWorking)
			{
				return;
			}
			this.m_MonsterSlider.value += fPoint;
			if (this.m_MonsterSlider.value >= 1f)
			{
				this.m_MonsterSlider.value = 1f;
				this.m_BackGroundTrans.GetComponent<BoxCollider>().enabled = true;
				if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR && !TPlayerPrefs.GetBool("tutor_stage1", false))
				{
					this.m_bPushBaseAttack = false;
					this.m_KillCount.enabled = false;
					this.m_PauseBtn.SetActive(false);
					this.m_SkillBtns.SetActive(false);
					this.m_AutoAttackBtn.SetActive(false);
					this.ButtonUnLockGameover(false);
					this.m_objTalkManager.SetActive(true);
					this.m_BackGroundTrans.GetComponent<BoxCollider>().enabled = false;
					DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SET_STATND_FOR_TUTORIAL);
					DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MONSTER_PUASE);
					DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.EXPLAIN_UNLIMIT_START_MODE);
				}
				this.m_bStopUnlimitNotic = true;
				base.StartCoroutine("OnUnlimitModeWorking");
			}
		}
	}

	/// <summary>
	/// While riding, auto attack is cancelled and the tremor, whirlwind, shield, power-move and
	/// furious buttons lose their colliders and icons. Only the base attack stays usable.
	/// </summary>
	private void HideButtonAsRIde()
	{
		this.m_AutoAttackBtn.SetActive(false);
		this.m_sprAttBase.color = new Color(1f, 1f, 1f, 1f);
		this.OnBaseAttakBtn(true);
		this.bWorkAutoAttack = false;
		this.m_AutoAttackFX.gameObject.SetActive(false);
		this.m_Attack_LandTremor.GetComponent<Collider>().enabled = false;
		this.m_Attack_Whilwing.GetComponent<Collider>().enabled = false;
		this.m_Attack_shield.GetComponent<Collider>().enabled = false;
		this.m_PowerMoveUp_BTN.GetComponent<Collider>().enabled = false;
		this.m_FuriousAttack.GetComponent<Collider>().enabled = false;
		this.m_sprAttTremor.enabled = false;
		this.m_sprAttWhile.enabled = false;
		this.m_sprAttShield.enabled = false;
		this.m_sprPowerMoveUp.enabled = false;
		this.m_sprFuriousAttack.enabled = false;
	}

	/// <summary>
	/// After riding, the auto button returns when auto mode is allowed; otherwise the base attack
	/// is reset. OnSkillOpenCheck then decides which skills reopen.
	/// </summary>
	private void ShowButtonAsRide()
	{
		if (this.m_bAutoModeUse)
		{
			this.m_AutoAttackBtn.SetActive(true);
		}
		else
		{
			this.m_AutoAttackBtn.SetActive(false);
			this.m_sprAttBase.color = new Color(1f, 1f, 1f, 1f);
			this.OnBaseAttakBtn(true);
			this.bWorkAutoAttack = false;
			this.m_AutoAttackFX.gameObject.SetActive(false);
		}
		this.OnSkillOpenCheck(true);
	}

	/// <summary>
	/// Spends the full gauge. It stops the pulse, disables tapping, then drains the slider from 1
	/// to 0 with a lerp whose parameter grows by a tenth of frame time, about 10 s in all. The loop
	/// lasts at least 12 s and until the slider reaches 0, keeping m_bSuperUnlimitWorking set so
	/// MonsterGauge adds nothing meanwhile. It then posts UNLIMINTED_MODE_END.
	/// </summary>
	private IEnumerator OnUnlimtModeSpentEnegy()
	{
		this.m_BackGroundTrans.GetComponent<BoxCollider>().enabled = false;
		this.m_bStopUnlimitNotic = false;
		base.StopCoroutine("OnUnlimitModeWorking");
		this.m_MonsterSlider.transform.localScale = new Vector3(1f, 1f, 1f);
		float fTime = Time.time + 12f;
		float ftm = 0f;
		while (fTime - Time.time > 0f || this.m_MonsterSlider.value > 0f)
		{
			// While m_bMonsterSlider_Rest is set (during the boss intro), the drain step is
			// skipped and ftm does not advance, so the drain resumes from the same value.
			if (this.m_bMonsterSlider_Rest)
			{
				float fTemp = fTime - Time.time;
				fTime = Time.time + fTemp;
			}
			else
			{
				this.m_MonsterSlider.value = Mathf.Lerp(1f, 0f, ftm += Time.deltaTime * 0.1f);
			}
			this.m_bSuperUnlimitWorking = true;
			yield return new WaitForEndOfFrame();
		}
		this.m_bSuperUnlimitWorking = false;
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.UNLIMINTED_MODE_END);
		yield break;
	}

	/// <summary>
	/// Pulses the monster gauge scale between 1 and 1.05. Each half-swing takes 0.2 s because t
	/// grows at five times frame time. It runs until m_bStopUnlimitNotic is cleared.
	/// </summary>
	private IEnumerator OnUnlimitModeWorking()
	{
		float t = 0f;
		float fLefpSclae = 1f;
		bool bChange = false;
		this.m_TouchFX.SetActive(true);
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.UNLIMITED_MODE_START);
		while (this.m_bStopUnlimitNotic)
		{
			if (bChange)
			{
				t += Time.deltaTime * 5f;
				fLefpSclae = Mathf.Lerp(1f, 1.05f, t);
			}
			else
			{
				t += Time.deltaTime * 5f;
				fLefpSclae = Mathf.Lerp(1.05f, 1f, t);
			}
			this.m_MonsterSlider.transform.localScale = new Vector3(fLefpSclae, fLefpSclae, fLefpSclae);
			if (!bChange)
			{
				if (fLefpSclae <= 1f)
				{
					t = 0f;
					bChange = true;
				}
			}
			else if (fLefpSclae >= 1.05f)
			{
				t = 0f;
				bChange = false;
			}
			yield return new WaitForEndOfFrame();
		}
		yield break;
	}

	public void MPUpdate()
	{
	}

	public void MPSpend()
	{
	}

	/// <summary>
	/// The first call only finds the player and its NGUI camera. Escape first closes an open share
	/// photo; otherwise it toggles between opening the pause menu and resuming through m_bGameExit.
	/// The zoom value is 5 − 10 × slider, so 0, 0.5 and 1 give 5, 0 and -5.
	/// </summary>
	private void LateUpdate()
	{
		if (this.target == null)
		{
			this.target = GameObject.FindGameObjectWithTag("Player").transform;
			this.mGameCam = NGUITools.FindCameraForLayer(this.target.gameObject.layer);
			return;
		}
		if (Input.GetKeyDown(KeyCode.Escape) && !this.m_bWorking)
		{
			if (base.GetComponent<Share>().m_ShowSharePhoto.activeInHierarchy)
			{
				this.OnShareExit();
				return;
			}
			if (!SingltonBase<DHGlobal>.Instance.m_bGameExit)
			{
				SingltonBase<DHGlobal>.Instance.m_bGameExit = true;
				this.SetOnPauseMenu();
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_bGameExit = false;
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.PAUSE_TO_GAME);
			}
		}
		SingltonBase<DHGlobal>.Instance.g_gZooomCam = 5f - this.m_uiZoomSlider.value * 10f;
	}

	/// <summary>
	/// Marks the game as exiting before opening the pause menu, so the next Escape in LateUpdate
	/// resumes play.
	/// </summary>
	protected override void OnShowPausePopup()
	{
		SingltonBase<DHGlobal>.Instance.m_bGameExit = true;
		this.SetOnPauseMenu();
	}

	/// <summary>
	/// A positive value is shown as the countdown. Zero or less disables the label component while
	/// its game object stays active.
	/// </summary>
	private void SetGameEndDelayTime(int fTime)
	{
		if (fTime > 0)
		{
			this.m_uiGameDelayTime.text = fTime.ToString();
		}
		else
		{
			this.m_uiGameDelayTime.enabled = false;
		}
	}

	/// <summary>
	/// Shows or hides the auto-attack effect according to bWorkAutoAttack.
	/// </summary>
	private IEnumerator OnAutoAttackCircle()
	{
		this.m_AutoAttackFX.gameObject.SetActive(this.bWorkAutoAttack);
		yield return new WaitForEndOfFrame();
		yield break;
	}

	private void ONMessageToNPC(object obj)
	{
	}

	/// <summary>
	/// Flashes the hit gauge for 0.15 s.
	/// </summary>
	private IEnumerator OnHitedShowGauge()
	{
		this.m_objHitGauge.SetActive(true);
		yield return new WaitForSeconds(0.15f);
		this.m_objHitGauge.SetActive(false);
		yield break;
	}

	/// <summary>
	/// Main dispatcher for game events. Coroutines are started by string name, so each name must
	/// match an IEnumerator method on this class or its base.
	/// </summary>
	public override void OnEventBtn(GameObject obj, eID IneID)
	{
		switch (IneID)
		{
		case eID.MONSTER_HIT:
			base.StartCoroutine("OnHitedShowGauge");
			break;
		// The boss is dead. Controls lock, the end-delay label appears, and the win screen is
		// requested, with the explore variant in explore-for-pet mode.
		case eID.ALL_GAME_END:
			DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.BOSS_DIE_ZOOM_IN);
			this.m_uiGameDelayTime.gameObject.SetActive(true);
			this.ButtonUnLockGameover(false);
			this.m_SkillBtns.SetActive(false);
			this.m_AutoAttackBtn.SetActive(false);
			if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
			{
				if (this.m_ExploreModeBossSlider != null)
				{
					this.m_ExploreModeBossSlider.gameObject.SetActive(false);
				}
				DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.EXPLORE_MODE_WIN);
			}
			else
			{
				DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.WIN);
			}
			break;
		case eID.MOVE_NEXT_STAGE_EXPLORE:
			if (this.m_objNextExploreBtn != null)
			{
				this.m_objNextExploreBtn.SetActive(true);
			}
			break;
		case eID.REVIVAL_PLAYER_INGAME:
			this.OnGameRevival();
			break;
		// Reloads the pet's maximum HP from its slot, then redraws HP and EXP.
		case eID.PET_RIVIVAL:
			if (SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count > 0)
			{
				this.staticPetHP = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health;
				this.UpdatePetHP();
				this.UpdatePetExp();
			}
			break;
		case eID.GOTO_WORLDMAP:
			if (this.m_uiZoomSlider.value < 0f)
			{
				this.m_uiZoomSlider.value = 0f;
			}
			TPlayerPrefs.SetFloat("zcam", this.m_uiZoomSlider.value);
			break;
		// The sender must carry a DHDungeonController, which supplies the seconds left. STAGE_BOSS
		// skips the zoom-in and leaves the auto button as it is.
		case eID.GAME_END_DELAY_TIME:
			if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS)
			{
				this.m_uiGameDelayTime.gameObject.SetActive(true);
				if (!this.m_uiGameDelayTime.gameObject.activeSelf)
				{
					this.m_uiGameDelayTime.gameObject.SetActive(true);
				}
				this.ButtonUnLockGameover(true);
				this.SetGameEndDelayTime(obj.GetComponent<DHDungeonController>().SendEndTime());
			}
			else
			{
				DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.BOSS_DIE_ZOOM_IN);
				this.m_AutoAttackBtn.SetActive(false);
				this.m_uiGameDelayTime.gameObject.SetActive(true);
				if (!this.m_uiGameDelayTime.gameObject.activeSelf)
				{
					this.m_uiGameDelayTime.gameObject.SetActive(true);
				}
				this.ButtonUnLockGameover(true);
				this.SetGameEndDelayTime(obj.GetComponent<DHDungeonController>().SendEndTime());
			}
			break;
		// Clears the active-skill flags and stops the whirlwind bar before the victory result, so
		// no skill effect outlasts the round.
		case eID.VICTORY_STAGE:
			this.m_bActive_MoveUp_ = false;
			this.m_bActive_Stun = false;
			this.m_bActive_whirwind = false;
			this.m_bActive_bTremor = false;
			base.StopCoroutine("WorkingProgrssbar_WhirlWind");
			this.OnGameResult(true);
			break;
		case eID.BOSS_STAGE_TALK_LAST_START:
			DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.BOSS_DIE_ZOOM_IN);
			this.ButtonUnLockGameover(false);
			this.m_SkillBtns.SetActive(false);
			this.m_AutoAttackBtn.SetActive(false);
			DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.STAGE_BOSS_CHAP_END_TALK_START);
			break;
		// StopAllCoroutines ends every coroutine on this component, including the crack-of-time
		// clock and the unlimited-mode drain, before the gem display is shown.
		case eID.PLAYER_DIE:
			this.m_bActive_MoveUp_ = false;
			this.m_bActive_Stun = false;
			this.m_bActive_whirwind = false;
			this.m_bActive_bTremor = false;
			base.StopAllCoroutines();
			base.StopCoroutine("WorkingProgrssbar_WhirlWind");
			this.OnShowDiamond(true);
			break;
		case eID.LESS_DIAMOND:
			DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.GOTO_SHOP_POPUP);
			break;
		case eID.ATTACK_WHIRL_WIND:
			base.StartCoroutine("WorkingProgrssbar_WhirlWind");
			break;
		case eID.ATTACK_SD_DASH_SKILL:
			base.StartCoroutine("SetEnegyShiledDash");
			break;
		case eID.ATTACK_SECOND_SKILL:
		case eID.ARCHER_SKILL_SKYUP:
			base.StartCoroutine("SetEnegyTremor");
			if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR && !TPlayerPrefs.GetBool("tutor_stage1", false))
			{
				this.PressTremorSkill();
			}
			break;
		case eID.SKILL_POWER_SPEED_MOVE:
			base.StartCoroutine("SetPowerMoveUp");
			break;
		case eID.SKILL_4_COUNT_ATTACK:
			UnityEngine.Debug.Log("=====4========");
			base.StartCoroutine("CountAttack");
			break;
		case eID.SKILL_6_JUMPATTACK:
			base.StartCoroutine("IEFuriousAttack");
			break;
		case eID.GAME_TO_PAUSE:
			UnityEngine.Debug.Log("pause pause pause ");
			this.SetOnPauseMenu();
			break;
		case eID.PAUSE_TO_GAME:
			this.m_PauseMenu.gameObject.SetActive(false);
			this.ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler, true);
			break;
		case eID.SELECTED_CONTROLER:
			this.m_PauseMenu.gameObject.SetActive(false);
			break;
		case eID.CONTROL_TO_PUASE_MENU:
			this.m_PauseMenu.gameObject.SetActive(true);
			this.ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler, false);
			break;
		// The assignment inside the argument stores the chosen control type in DHGlobal and passes
		// the same value on.
		case eID.SELECTED_JOYSTIC:
			this.ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler = CONTROLTYPE.JOYSTIC, true);
			break;
		case eID.SELECTED_TOUCH:
			this.ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler = CONTROLTYPE.TOUCH, false);
			break;
		// While auto attack runs, the base-attack icon is dimmed to half grey and alpha and its
		// collider is off; switching auto off restores both.
		case eID.AUTO_ATTACK:
			if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING)
			{
				this.m_sprAttBase.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
				this.OnBaseAttakBtn(false);
				this.bWorkAutoAttack = true;
				base.StartCoroutine("OnAutoAttackCircle");
			}
			else
			{
				this.m_sprAttBase.color = new Color(1f, 1f, 1f, 1f);
				this.OnBaseAttakBtn(true);
				this.bWorkAutoAttack = false;
				this.m_AutoAttackFX.gameObject.SetActive(false);
			}
			break;
		case eID.SHOW_MYBAG:
			break;
		case eID.RIDER_MODE_ON:
			this.HideButtonAsRIde();
			break;
		case eID.RIDER_MODE_OFF:
			this.ShowButtonAsRide();
			break;
		case eID.PET_DIE:
			this.ShowButtonAsRide();
			this.m_PetRiderBtn.SetActive(false);
			break;
		// During the tutorial this is ignored until UnLimitTouchFX has run. The first accepted
		// start finishes the tutorial with the same unlock steps as OnSkipTutorial. In every
		// accepted case the gauge drain then begins.
		case eID.UNLIMITED_MODE_START:
			if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
			{
				if (!TPlayerPrefs.GetBool("tutor_stage1", false) && !this.m_tutorialOneTime)
				{
					return;
				}
				if (!TPlayerPrefs.GetBool("tutor_stage1", false))
				{
					this.OpenJoysticAndBaseAttack();
					this.CloseTutorialAll();
					this.OnBaseAttakBtn(true);
					this.m_SkillBtns.SetActive(true);
					this.ButtonUnLockGameover(true);
					this.m_AutoAttackBtn.SetActive(false);
					DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MONSTER_RESUME);
					DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.EXPLAIN_UNLIMIT_TOUCH_END_MODE);
				}
			}
			base.StartCoroutine("OnUnlimtModeSpentEnegy");
			break;
		case eID.UPDATEA_MYASSET:
			this.UpdateMyAsset();
			break;
		case eID.PLAYER_EXPX2:
			this.m_uiEXPx2lalbel.gameObject.SetActive(true);
			break;
		}
	}

	/// <summary>
	/// The payload is a boxed int converted to eID. The outer switch handles the mana and revival
	/// notices, shown only when no notice is already visible; every other id falls through to the
	/// inner switch.
	/// </summary>
	private void OnMessageToUIManager(object obj)
	{
		eID eNoty = (eID)((int)obj);
		switch (eNoty)
		{
		case eID.NOTI_YOU_NEED_MANA:
			if (!this.Noti_MessageToPlayer.activeSelf)
			{
				base.StartCoroutine("OnNotiTOPlayer", eMISSION_NAME.YOU_NEED_MANA);
			}
			break;
		default:
			switch (eNoty)
			{
			case eID.GET_ITEM_INGAME:
				base.StartCoroutine("OnGetItem");
				break;
			case eID.GET_CRACK_OF_DIAMOND:
				base.StartCoroutine("OnGetCrackOfItem");
				break;
			case eID.BOSSBATTLE_TO_UI:
				base.StartCoroutine("OnBossBattleReady");
				break;
			case eID.BOSS_STAGE_TALK_BEGIN_END:
				base.StartCoroutine("OnBossTalkBeginEnd");
				break;
			case eID.BOSSBATTLE_TO_GAME:
				// Re-posts under the same notification name with BOSSBATTLE_TO_UI, which this
				// object also observes, so it ends up in OnBossBattleReady.
				DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.BOSSBATTLE_TO_UI);
				break;
			case eID.ATTACK_WHIRL_WIND:
				base.StartCoroutine("MP_SpentAsWhirlWind");
				break;
			case eID.SKILL_POWER_SPEED_MOVE:
				base.StartCoroutine("MP_SpentPowerMoveUp");
				break;
			case eID.ATTACK_SD_DASH_SKILL:
				this.UpdateShiedDsahGauge();
				break;
			case eID.ATTACK_SECOND_SKILL:
				this.UpdateTremorGauge();
				break;
			case eID.SKILL_6_JUMPATTACK:
				this.UpdateJumpAttackGauge();
				break;
			case eID.GIVE_REWARD_GEM_TIMEATTACK:
				base.StartCoroutine("OnShowRewardOfInfinite");
				break;
			case eID.MOVE_TO_PORTAL:
				this.ButtonUnLockGameover(true);
				this.m_SkillBtns.SetActive(true);
				if (this.m_uiGameDelayTime != null)
				{
					this.m_uiGameDelayTime.gameObject.SetActive(false);
				}
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MOVE_TO_PORTAL);
				break;
			case eID.UPDATEA_MYASSET:
				this.UpdateMyAsset();
				break;
			}
			break;
		case eID.REVIVAL_PLAYER_INGAME:
			if (!this.Noti_MessageToPlayer.activeSelf)
			{
				base.StartCoroutine("OnNotiTOPlayer", eMISSION_NAME.YOU_REVIVAL_ONCE_TIME);
			}
			break;
		}
	}

	/// <summary>
	/// Shows the newest entry of fMountOfExpArr for 2 s, with the item's atlas, grade frame and
	/// sprite and the gem count. One frame passes after the popup is activated before it is filled.
	/// The index is Count − 1, so the list needs at least one entry.
	/// </summary>
	private IEnumerator OnShowRewardOfInfinite()
	{
		this.InfinitePopupOffset.SetActive(true);
		yield return new WaitForEndOfFrame();
		int InserItem = SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count - 1;
		this.m_item.atlas = this.m_ResultBoard.GetComponent<UIGameResult>().GetAtals((int)SingltonBase<DHGlobal>.Instance.fMountOfExpArr[InserItem].InPart);
		this.m_ItemLvOfColor.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.fMountOfExpArr[InserItem].item_Grade, false);
		this.m_item.spriteName = SingltonBase<DHGlobal>.Instance.fMountOfExpArr[InserItem].Item_Name;
		this.m_RewardOfGem.text = "X" + SingltonBase<DHGlobal>.Instance.nCountOfGem;
		yield return new WaitForSeconds(2f);
		this.InfinitePopupOffset.SetActive(false);
		yield break;
	}

	/// <summary>
	/// The slider takes the MP ratio read before the cost is taken, while the label shows the value
	/// after. With 80 of 100 MP and a cost of 20, the slider reads 0.8 and the label is built from
	/// 60 of 100.
	/// </summary>
	private IEnumerator MP_SpentPowerMoveUp()
	{
		float fInCurrentMP = 0f;
		fInCurrentMP = DHMP.fCurrentMP / DHMP.fTotalMP;
		DHMP.fCurrentMP -= DHMP.fSpent_PowerMoveUP;
		this.m_MP_Slider.value = fInCurrentMP;
		this.m_PlayerMPtxt.text = this.iShowPercent(DHMP.fCurrentMP, DHMP.fTotalMP) + "/100 %";
		yield return new WaitForEndOfFrame();
		yield break;
	}

	/// <summary>
	/// Same order as MP_SpentPowerMoveUp, with the whirlwind cost.
	/// </summary>
	private IEnumerator MP_SpentAsWhirlWind()
	{
		float fInCurrentMP = 0f;
		fInCurrentMP = DHMP.fCurrentMP / DHMP.fTotalMP;
		DHMP.fCurrentMP -= DHMP.fSpent_WhirlWind;
		this.m_PlayerMPtxt.text = this.iShowPercent(DHMP.fCurrentMP, DHMP.fTotalMP) + "/100 %";
		this.m_MP_Slider.value = fInCurrentMP;
		yield return new WaitForEndOfFrame();
		yield break;
	}

	/// <summary>
	/// Takes the shield-dash cost and redraws both slider and label from the new MP. There is no
	/// clamp, so MP can go negative.
	/// </summary>
	private void UpdateShiedDsahGauge()
	{
		DHMP.fCurrentMP -= DHMP.fSpent_ShieldDash;
		float value = DHMP.fCurrentMP / DHMP.fTotalMP;
		this.m_MP_Slider.value = value;
		this.m_PlayerMPtxt.text = this.iShowPercent(DHMP.fCurrentMP, DHMP.fTotalMP) + "/100 %";
	}

	/// <summary>
	/// Same as UpdateShiedDsahGauge, with the tremor cost.
	/// </summary>
	private void UpdateTremorGauge()
	{
		DHMP.fCurrentMP -= DHMP.fSpent_Tremor;
		float value = DHMP.fCurrentMP / DHMP.fTotalMP;
		this.m_MP_Slider.value = value;
		this.m_PlayerMPtxt.text = this.iShowPercent(DHMP.fCurrentMP, DHMP.fTotalMP) + "/100 %";
	}

	/// <summary>
	/// The only cost path that clamps MP at 0. With 10 MP and a cost of 30, the bar reads 0.
	/// </summary>
	private void UpdateJumpAttackGauge()
	{
		DHMP.fCurrentMP -= DHMP.fSpent_JumpAttack;
		if (DHMP.fCurrentMP < 0f)
		{
			DHMP.fCurrentMP = 0f;
		}
		float value = DHMP.fCurrentMP / DHMP.fTotalMP;
		this.m_MP_Slider.value = value;
		this.m_PlayerMPtxt.text = this.iShowPercent(DHMP.fCurrentMP, DHMP.fTotalMP) + "/100 %";
	}

	/// <summary>
	/// Pops the item icon from scale 2 to 1 over 0.25 s and counts one more item for this session
	/// only.
	/// </summary>
	private IEnumerator OnGetItem()
	{
		this.m_FX_GetItem.SetActive(true);
		TweenScale tweenscale = this.m_FX_Sprite.GetComponent<TweenScale>();
		tweenscale.enabled = true;
		this.m_FX_Sprite.transform.localScale = new Vector3(2f, 2f, 2f);
		TweenScale.Begin(this.m_FX_Sprite.gameObject, 0.25f, new Vector3(1f, 1f, 1f));
		this.CurrentItemTotal++;
		this.m_uiItemMount.text = this.CurrentItemTotal.ToString();
		yield return new WaitForSeconds(0.25f);
		this.m_FX_Sprite.GetComponent<TweenScale>().enabled = false;
		yield break;
	}

	/// <summary>
	/// Reads, increments and writes the "crackdiamond" pref on each pickup, so the count carries
	/// over to later runs; OnStart shows it in explore-for-pet mode.
	/// </summary>
	private IEnumerator OnGetCrackOfItem()
	{
		this.m_FX_GetItem.SetActive(true);
		TweenScale tweenscale = this.m_FX_Sprite.GetComponent<TweenScale>();
		tweenscale.enabled = true;
		this.m_FX_Sprite.transform.localScale = new Vector3(2f, 2f, 2f);
		TweenScale.Begin(this.m_FX_Sprite.gameObject, 0.25f, new Vector3(1f, 1f, 1f));
		this.CurrentItemTotal = TPlayerPrefs.GetInt("crackdiamond", 0);
		UnityEngine.Debug.Log("iCrackOfDiamond:" + this.CurrentItemTotal);
		this.CurrentItemTotal++;
		TPlayerPrefs.SetInt("crackdiamond", this.CurrentItemTotal);
		UnityEngine.Debug.Log("crackdiamond:" + TPlayerPrefs.GetInt("crackdiamond", 0));
		this.m_uiItemMount.text = this.CurrentItemTotal.ToString();
		yield return new WaitForSeconds(0.25f);
		this.m_FX_Sprite.GetComponent<TweenScale>().enabled = false;
		yield break;
	}

	/// <summary>
	/// Restores the controls after the boss intro talk, restarts the enemy AI equipment and lets
	/// the unlimited-mode drain continue.
	/// </summary>
	private IEnumerator OnBossTalkBeginEnd()
	{
		yield return new WaitForEndOfFrame();
		this.m_SkillBtns.SetActive(true);
		if (this.m_bAutoModeUse)
		{
			this.m_AutoAttackBtn.SetActive(true);
		}
		this.m_PauseBtn.SetActive(true);
		this.ButtonUnLockGameover(true);
		this.m_ItemInfos.SetActive(true);
		DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.HARD_AI_EQUIPMET_START);
		this.m_bMonsterSlider_Rest = false;
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.BOSSBATTLE_TO_GAME);
		yield break;
	}

	/// <summary>
	/// Locks the controls, pauses the gauge drain and hides the enemy arrows while the boss title
	/// shows for 3.8 s. In STAGE_BOSS the controls stay locked and the intro talk starts;
	/// BOSS_STAGE_TALK_BEGIN_END later restores them through OnBossTalkBeginEnd. Other modes
	/// restore them one frame later.
	/// </summary>
	private IEnumerator OnBossBattleReady()
	{
		this.m_bMonsterSlider_Rest = true;
		this.m_SkillBtns.SetActive(false);
		this.m_AutoAttackBtn.SetActive(false);
		this.m_PauseBtn.SetActive(false);
		this.ButtonUnLockGameover(false);
		this.m_ItemInfos.SetActive(false);
		this.m_DiamondInfo.SetActive(false);
		DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.HARD_AI_EQUIPMET_STOP);
		this.m_BossBattleTitle.SetActive(true);
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.BOSSBATTLE_TO_UI);
		for (int i = 0; i < this.m_spriteArrow.Length; i++)
		{
			this.m_spriteArrow[i].SetActive(false);
		}
		yield return new WaitForSeconds(3.8f);
		this.m_BossBattleTitle.SetActive(false);
		DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.MAIN_CAMERA);
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS)
		{
			DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.STAGE_BOSS_CHAP_BEGIN);
		}
		else
		{
			yield return new WaitForEndOfFrame();
			this.m_SkillBtns.SetActive(true);
			if (this.m_bAutoModeUse)
			{
				this.m_AutoAttackBtn.SetActive(true);
			}
			this.m_PauseBtn.SetActive(true);
			this.ButtonUnLockGameover(true);
			this.m_ItemInfos.SetActive(true);
			DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.HARD_AI_EQUIPMET_START);
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.BOSSBATTLE_TO_GAME);
			this.m_bMonsterSlider_Rest = false;
		}
		yield break;
	}

	/// <summary>
	/// Clamps the level to MAX_PLAYER_LV before indexing WarriorInfoTable, then refreshes the pet
	/// EXP too.
	/// </summary>
	private void UpdateExpPlayerAndPet()
	{
		float fEXP = (float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iEXP;
		int iLevel = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel;
		if (iLevel > SingltonBase<DHGlobal>.Instance.MAX_PLAYER_LV)
		{
			iLevel = SingltonBase<DHGlobal>.Instance.MAX_PLAYER_LV;
		}
		float fNeed_EXP = (int)DHGlobal.s_ScriptCSVPool.WarriorInfoTable[iLevel].fNeed_EXP;
		float fillAmount = fEXP / fNeed_EXP;
		this.m_PlayerExptxt.text = this.iShowPercent(fEXP, fNeed_EXP) + "/100 %";
		this.m_Exp_Slider.value = fillAmount;
		this.UpdatePetExp();
	}

	/// <summary>
	/// Waits half a second, then asks the player object to turn auto mode on.
	/// </summary>
	private IEnumerator OnAutoButtonPush()
	{
		yield return new WaitForSeconds(0.5f);
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.ON_AUTO_MODE_AUTOMATICALLY);
		yield break;
	}

	/// <summary>
	/// Only MONSTER_DIE is handled. Crack-of-time mode counts the kill and adds 2 s; explore mode
	/// only counts it. In every mode the EXP check follows, and the pet EXP is refreshed on each
	/// kill.
	/// </summary>
	public override void OnEventGauge(GameObject obj, eID IneID)
	{
		switch (IneID)
		{
		case eID.MONSTER_DIE:
			if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
			{
				SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill++;
				SingltonBase<DHGlobal>.Instance.m_CountOfReset++;
				this.iCrackOfTime += 2;
				base.StartCoroutine("OnStartCrackOfTimeAddtimeFX");
			}
			else if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
			{
				SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill++;
			}
			{
				float fEXP = (float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iEXP;
				int iLevel = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel;
				if (iLevel > SingltonBase<DHGlobal>.Instance.MAX_PLAYER_LV)
				{
					iLevel = SingltonBase<DHGlobal>.Instance.MAX_PLAYER_LV;
				}
				float fNeed_EXP = (int)DHGlobal.s_ScriptCSVPool.WarriorInfoTable[iLevel].fNeed_EXP;
				float fValue = fEXP / fNeed_EXP;
				this.UpdatePetExp();
				// A ratio of up to 1 keeps the level; exactly 1 does not level up. Only these
				// kills feed the monster gauge.
				if (fValue <= 1f)
				{
					this.m_PlayerExptxt.text = this.iShowPercent(fEXP, fNeed_EXP) + "/100 %";
					this.m_Exp_Slider.value = fValue;
					if (!this.m_bMonsterGaugeWorking)
					{
						this.MonsterGauge(0.2f);
					}
				}
				else
				{
					this.onEventController(base.gameObject, eID.EFFECT_LEVELUP);
					this.m_NumEffect.OnSetNumEffectByType(100, PNGNumEffect.NumType.LELVEL_UP);
					// Surplus EXP carries over. With 230 of 200, SetLevelUp gets 30, HP and MP are
					// refilled and the bar restarts at 30 of the next requirement. The "LvDone"
					// pref, with the player index added for non-warriors, records that a level-up
					// happened.
					float fCost = fEXP - fNeed_EXP;
					if (fCost <= 0f)
					{
						fCost = 0f;
					}
					SingltonBase<DHGlobal>.Instance.SetLevelUp((int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel, (int)fCost);
					this.OnPlayerHPReset();
					this.OnPlayerMPReset();
					this.OnPlayerExpReset((int)fCost);
					this.ReFreshSkillActiveState();
					this.OpenSkill();
					DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.RECOVER_FROM_DIE);
					if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
					{
						TPlayerPrefs.SetBool("LvDone", true);
					}
					else
					{
						TPlayerPrefs.SetBool("LvDone_" + (int)DHGlobal.g_CurrentPlayerIndex, true);
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// Shows a fixed label on the message board for 1.2 s for each listed attack. The running
	/// message is stopped first, so only the latest one shows.
	/// </summary>
	public override void onEventUI(GameObject obj, eID IneID)
	{
		switch (IneID)
		{
		case eID.ATTACK_HOR_RIGHT:
			base.StopCoroutine("OnShowMsg");
			base.StartCoroutine("OnShowMsg", "기본 베기");
			break;
		case eID.ATTACK_HOR_LEFT_HAND:
			base.StopCoroutine("OnShowMsg");
			base.StartCoroutine("OnShowMsg", "램던-왼손으로 베기");
			break;
		case eID.ATTACK_WHIRL_WIND:
			base.StopCoroutine("OnShowMsg");
			base.StartCoroutine("OnShowMsg", "윙 윈드-기술");
			break;
		case eID.ATTACK_SD_DASH_SKILL:
			base.StopCoroutine("OnShowMsg");
			base.StartCoroutine("OnShowMsg", "점프 강타 -기술");
			break;
		case eID.ATTACK_SECOND_SKILL:
			base.StopCoroutine("OnShowMsg");
			base.StartCoroutine("OnShowMsg", "대지 강타  -기술");
			break;
		}
	}

	/// <summary>
	/// Single switch for player input. true frees the joystick (SetGameOver gets the inverse),
	/// unlocks the buttons and enables the base attack; false does the opposite.
	/// </summary>
	private void ButtonUnLockGameover(bool istrue)
	{
		this.m_Joystic.GetComponent<BWJoystics>().SetGameOver(!istrue);
		this.OnButtonLock(istrue);
		this.OnBaseAttakBtn(istrue);
	}

	/// <summary>
	/// Enables or disables only the base-attack button's collider, which decides whether it
	/// receives touches.
	/// </summary>
	private void OnBaseAttakBtn(bool istrue)
	{
		this.m_Attack_Basic.GetComponent<Collider>().enabled = istrue;
	}

	/// <summary>
	/// Reuses the EXP×2 label to show the message and clears it afterwards.
	/// </summary>
	private IEnumerator OnShowMsg(string str)
	{
		this.m_uiEXPx2lalbel.text = str;
		this.m_UILabelBoard.SetActive(true);
		yield return new WaitForSeconds(1.2f);
		this.m_uiEXPx2lalbel.text = string.Empty;
		this.m_UILabelBoard.SetActive(false);
		yield break;
	}

	/// <summary>
	/// Order selects one of the off-screen enemy arrows; orders of 10 or more are rejected with an
	/// error. Arrows are shown only while the pause button is visible, that is during normal play.
	/// The rotation about the screen axis comes from getAngle, given the vector's z and then its x.
	/// </summary>
	public override void OnPositionEnemy(Vector3 Invec, int order, bool InShow)
	{
		if (order >= 10)
		{
			Debug.LogError("Over Flow");
			return;
		}
		if (InShow)
		{
			if (!this.m_PauseBtn.activeInHierarchy)
			{
				return;
			}
			if (!this.m_spriteArrow[order].activeSelf)
			{
				this.m_spriteArrow[order].SetActive(true);
			}
			this.m_spriteArrow[order].transform.rotation = Quaternion.Euler(0f, 0f, DHUtility.getAngle(0f, 0f, Invec.z, Invec.x));
		}
		else
		{
			this.m_spriteArrow[order].SetActive(false);
		}
	}

	private void GoToMyBag()
	{
	}

	/// <summary>
	/// The payload is a boxed int converted to eMISSION_NAME. It plays the level-up effect, stores
	/// the reward in the mailbox, shows the localised mission text and, for day, week and month
	/// clears, notifies the server with 1, 2 or 3.
	/// </summary>
	private void MissionComplete(object obj)
	{
		eMISSION_NAME eName = (eMISSION_NAME)((int)obj);
		string strMsg = null;
		this.onEventController(base.gameObject, eID.EFFECT_LEVELUP);
		strMsg = this.m_BWMissionLoadText.GetList(eName);
		DHPostOfficeUtil.OnStoreRewardMailBox(eName);
		base.StartCoroutine("EIShowMIssionUI", strMsg);
		if (eName == eMISSION_NAME.DayMission_Clear)
		{
			base.StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(1));
		}
		else if (eName == eMISSION_NAME.WeekMission_Clear)
		{
			base.StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(2));
		}
		else if (eName == eMISSION_NAME.Month_Mission_Clear)
		{
			base.StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(3));
		}
	}

	/// <summary>
	/// Fades the mission title and text in over about 1 s, holds them for 1 s, then fades them out
	/// over 1 s. The fade parameter runs on frame time, so the alpha tracks elapsed seconds.
	/// </summary>
	private IEnumerator EIShowMIssionUI(string msg)
	{
		this.m_UIMission.SetActive(true);
		yield return new WaitForEndOfFrame();
		float fAlpha = 0f;
		float fTime = 0f;
		float fShowTime = Time.time + 1f;
		this.m_MissionTitle.text = this.m_dhInGameLoadText.GetList(eInGame.MISSION_TITLE);
		this.m_MissionContent.text = msg;
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.FX_SOUND_MISSION_CLEAR);
		while (fShowTime - Time.time > 0f)
		{
			fAlpha = Mathf.Lerp(0f, 1f, fTime += Time.deltaTime);
			this.m_MissionTitle.alpha = fAlpha;
			this.m_MissionContent.alpha = fAlpha;
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(1f);
		fAlpha = 1f;
		fTime = 0f;
		fShowTime = Time.time + 1f;
		while (fShowTime - Time.time > 0f)
		{
			fAlpha = Mathf.Lerp(1f, 0f, fTime += Time.deltaTime);
			this.m_MissionTitle.alpha = fAlpha;
			this.m_MissionContent.alpha = fAlpha;
			yield return new WaitForEndOfFrame();
		}
		this.m_UIMission.SetActive(false);
		yield break;
	}
}
