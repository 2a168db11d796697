/*
 * In-game HUD base component that the playing scene's UI builds on. Start registers listener
 * names, loads each skill's unlock level from fixed mission-table rows, copies potion counts into
 * player prefs and, in pet-explore mode, starts a coroutine that tracks kills until a boss is
 * called. Skill buttons are unlocked from saved flags and player level by ReFreshSKill,
 * OnSkillOpenCheck and OpenSkill, then locked again by one cooldown coroutine per skill until its
 * sprite has refilled. Potions, regeneration and pause handling all read and write shared state:
 * HP in the DHGlobal singleton's character info and MP in DHMP's static fields. Subclasses supply
 * the behaviour behind the empty virtual hooks.
 */
using UnityEngine;
using System.Collections;
using System;
using DungeonDLL;
using System.Diagnostics;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Common;
using UnityEngine.SceneManagement;


public class BWUIManagerBase : MonoBehaviour
{
	//====================힘 실드 슬라이드========================
	protected bool m_bActive_MoveUp_ = true;
	protected bool m_bActive_Stun	 = true;
	protected bool m_bActive_whirwind= true;
	protected bool m_bActive_bTremor = true;
	protected bool m_bActive_CountAttack = true;
	protected bool m_bActive_FuriousAttack = true;

	public GameObject m_objHitGauge;
	public GameObject m_objArcherAtkBtn;
	public UISprite 	m_CurrentPlayerFace;
	public UISlider   	m_uiZoomSlider;
	public GameObject m_objNextExploreBtn;
	public UILabel		m_uiExploreModetxt;
	public UISlider		m_ExploreModeBossSlider;
	protected BWMissionLoadText  m_BWMissionLoadText;
	/// <summary>
	/// Kill target for explore mode. It starts at 50, and IEExPloreModeWorking replaces it with the
	/// table value for the saved explore level. It is the divisor for the boss slider and the
	/// right-hand number of the "kills/target" text.
	/// </summary>
	private float fMAX_EXPLORE_MODE_ENEMY = 50f;
	protected bool  m_bMonsterSlider_Rest;

	/// <summary>
	/// Persisted skill levels read from ObscuredPrefs. A value of 1 or more means the skill is
	/// unlocked. The cooldown coroutines pass level - 1 as the row index when they look up the
	/// cooldown.
	/// </summary>
	protected CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Skill1_LV_Tremor      = 0; 
	protected CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Skill2_LV_WhrilWind   = 0;
	protected CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Skill3_LV_ShieldStun  = 0;
	protected CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Skill4_LV_SpeedMoveUp = 0;
	protected CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Skill5_LV_CounterAttack = 0;
	protected CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Skill6_LV_FuriousAttack = 0;

	/// <summary>
	/// Player level at which each skill button unlocks even without a saved flag. Start overwrites
	/// every limit from MissionTables except m_iCounterAttack_LimitLv, which keeps its default of
	/// 5.
	/// </summary>
	protected int m_iTremor_LimiLv = 1; 
	protected int m_iWhirlWind_LimitLv = 12;
	protected int m_iStunShield_LimitLv = 8;
	protected int m_iRoll_LimitLv = 5;
	protected int m_iCounterAttack_LimitLv = 5;
	protected int m_iFuriousAttack_LimitLv = 14;

	public Transform     m_PauseMenu;
	public DHInGameLoadText m_dhInGameLoadText;
    /// <summary>
    /// Callback signature pairing the sending GameObject with an eID event code.
    /// </summary>
    public delegate void eIDDelegate(GameObject go, eID IneID);
	public GameObject    Noti_MessageToPlayer;

	public GameObject m_AutoAttackBtn;
	public eIDDelegate onEventController                   = null;
	protected UISprite m_sprAttWhile                    = null;
	protected UISprite m_sprAttTremor                   = null;
	protected UISprite m_sprAttShield                   = null;
	protected UISprite m_sprPowerMoveUp                 = null;
	protected UISprite m_sprCountAttack                 = null;
	public UISprite m_sprFuriousAttack                 = null;
	protected UISprite m_sprAttBase                     = null;

	public GameObject m_PowerMoveUp_BTN                 = null;
	public GameObject m_Attack_Basic                    = null;
	public GameObject m_Attack_Whilwing                 = null;
	public GameObject m_Attack_LandTremor               = null;
	public GameObject m_Attack_shield                   = null;
	public GameObject m_CountAttack                   = null;
	public GameObject m_FuriousAttack                   = null;

	/// <summary>
	/// IEnHPInCrease keeps regenerating until this becomes true.
	/// </summary>
	protected bool bUIGameOver                          = false;
	/// <summary>
	/// Set while the pause popup's opening animation is still playing in OnPausePopupShow.
	/// </summary>
	protected bool m_bWorking;

	/// <summary>
	/// Maximum player HP. It is the denominator for the health slider and percent text, and the cap
	/// applied by potion healing and regeneration.
	/// </summary>
	public float staticPlayerHP;
	public UISlider m_HealthSlider; //플레이어 HP.

	public GameObject m_Joystic;	// 조이스틱.

	public bool m_bAutoModeUse;		//배틀모드인가..

	protected bool m_bSuperUnlimitWorking               = false;

	public UILabel m_PlayerHP;

	public UILabel m_PlayerMPtxt;
	public UISlider m_MP_Slider; //플레이어MP.
	
	//==========================================pet.
	public UISlider m_sliderPetHP;	//펫 HP
	public UISprite m_sliderPetExp;	//펫 경험치.
	public UISprite m_sprPetFace;	//펫 이미지.
	public UILabel	m_uiPetLevel;	//펫 레벨.
	public GameObject m_objPetHirachy;
	//==========================================
	public UILabel	m_uiManaCount;						//마나 포션카운트
	public UILabel	m_uiPotionCount;					//포션카운트.
	public bool  m_bGameExit = false;
	protected bool  m_bUnlimitUsed = false;

	public UISprite  m_HP_Bottle;
	public UISprite  m_MP_Bottle;

	public UILabel		m_RivalTxt;
	public UILabel		m_RivabalPrice;
	public UISprite	    m_sprRivalPetFace;				//펫 이미지.
	public GameObject	m_Reivalbtn;
	/// <summary>
	/// Multiplier in GetPetPrice. GetPetPrice raises any value of 0 or less to 1 and stores it back
	/// here.
	/// </summary>
	protected int		iRivialCount_pet;				//펫 리벌 카운트.
	
	void Awake()
    {
	}
	
	// Use this for initialization
    void Start()
    {
		// The next-explore button starts hidden whatever the mode.
		if(m_objNextExploreBtn != null)
		{
			m_objNextExploreBtn.SetActive(false);
		}
		// These three names match the virtual methods of the same names below, and OnDestroy
		// removes the same three.
		LVEventListener.AddListener("OnRewardAds_Button",this);
		LVEventListener.AddListener("OnGoldReward",this);
		LVEventListener.AddListener("ExploreNext",this);
		
		// Skill unlock levels come from fixed rows of the mission table. OpenSkill builds its
		// saved mission keys from the same row numbers.
		m_iTremor_LimiLv 		= DHGlobal.s_ScriptCSVPool.MissionTables[136].totalCount;
		m_iWhirlWind_LimitLv 	= DHGlobal.s_ScriptCSVPool.MissionTables[139].totalCount;
		m_iStunShield_LimitLv 	= DHGlobal.s_ScriptCSVPool.MissionTables[138].totalCount;
		m_iRoll_LimitLv 		= DHGlobal.s_ScriptCSVPool.MissionTables[137].totalCount;
		m_iFuriousAttack_LimitLv = DHGlobal.s_ScriptCSVPool.MissionTables[169].totalCount;
		
		m_bWorking = false;
		// Mirrors the global potion counts into prefs, storing 0 for any count that is not
		// positive.
		if (SingltonBase<DHGlobal>.Instance.g_iHPotionCount > 0) 
		{
			TPlayerPrefs.SetInt ("hpotion_count", SingltonBase<DHGlobal>.Instance.g_iHPotionCount);
		}else{
			TPlayerPrefs.SetInt ("hpotion_count", 0);
		}

		if (SingltonBase<DHGlobal>.Instance.g_iManaCount > 0) 
		{
			TPlayerPrefs.SetInt ("mpotion_count", SingltonBase<DHGlobal>.Instance.g_iManaCount);
		}else {
			TPlayerPrefs.SetInt ("mpotion_count", 0);
		}
		m_bMonsterSlider_Rest = false;
		// Only pet-explore mode shows the kill counter and boss slider and starts the polling
		// coroutine. Every other mode hides them.
		if ( SingltonBase<DHGlobal>.Instance.g_eGameMode ==  eGameMode.EXPLORE_FOR_PET) 
		{
			if( m_uiExploreModetxt != null)
				m_uiExploreModetxt.enabled = true;
			if(m_ExploreModeBossSlider != null)
				m_ExploreModeBossSlider.gameObject.SetActive(true);
			StartCoroutine("IEExPloreModeWorking");
		}else {
			if( m_uiExploreModetxt != null)
				m_uiExploreModetxt.enabled = false;
			if(m_ExploreModeBossSlider != null)
				m_ExploreModeBossSlider.gameObject.SetActive(false);
		}

		// The subclass hook runs before the two GetComponent assignments below, so OnStart cannot
		// count on this method having filled m_BWMissionLoadText or m_dhInGameLoadText yet.
		OnStart();


		m_BWMissionLoadText		= GetComponent<BWMissionLoadText>();
		m_dhInGameLoadText		= GetComponent<DHInGameLoadText>();
	}

	/// <summary>
	/// Chooses sprite names by character: the female archer gets the "aw" set and every other
	/// character gets the default set. m_objMessage[3] on each button's DHUIButtonMessage holds the
	/// gray locked icon. Every m_spr field and button referenced here must already be assigned, or
	/// the call throws.
	/// </summary>
	protected void SetButtonName()
	{
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			m_sprAttBase.spriteName = "sword_icon_aw";
			m_sprAttTremor.spriteName = "skill_2_aw";

			m_sprAttWhile.spriteName = "skill_3_aw";
			m_sprAttShield.spriteName = "skill1aw";
			m_sprPowerMoveUp.spriteName = "skill_4aw";
			
			m_sprCountAttack.spriteName = "skill5_aw";
			m_sprFuriousAttack.spriteName = "skill_6";

			m_PowerMoveUp_BTN.GetComponent<DHUIButtonMessage>().m_objMessage[3].GetComponent<UISprite>().spriteName = "skill_a_e";
			m_CountAttack.GetComponent<DHUIButtonMessage>().m_objMessage[3].GetComponent<UISprite>().spriteName = "skill5_aw_gray";
			m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[3].GetComponent<UISprite>().spriteName = "skill_2_aw_gray";
			m_Attack_Whilwing.GetComponent<DHUIButtonMessage>().m_objMessage[3].GetComponent<UISprite>().spriteName = "skill_3_aw_gray";
			m_Attack_shield.GetComponent<DHUIButtonMessage>().m_objMessage[3].GetComponent<UISprite>().spriteName = "skill1aw_gray";
			m_FuriousAttack.GetComponent<DHUIButtonMessage>().m_objMessage[3].GetComponent<UISprite>().spriteName = "skill_6_gray";			
		}else{
			m_sprAttBase.spriteName = "sword_icon";
			m_sprAttTremor.spriteName = "skill_2";
			
			m_sprAttWhile.spriteName = "skill_3";
			m_sprAttShield.spriteName = "skill_1";
			m_sprPowerMoveUp.spriteName = "skill_a";
			
			m_sprCountAttack.spriteName = "skill5";
			m_sprFuriousAttack.spriteName = "skill_6";

			m_PowerMoveUp_BTN.GetComponent<DHUIButtonMessage>().m_objMessage[3].GetComponent<UISprite>().spriteName = "skill_a_e";
			m_CountAttack.GetComponent<DHUIButtonMessage>().m_objMessage[3].GetComponent<UISprite>().spriteName = "skill5_gray";
			m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[3].GetComponent<UISprite>().spriteName = "skill_2_gray";
			m_Attack_Whilwing.GetComponent<DHUIButtonMessage>().m_objMessage[3].GetComponent<UISprite>().spriteName = "skill_3_gray";
			m_Attack_shield.GetComponent<DHUIButtonMessage>().m_objMessage[3].GetComponent<UISprite>().spriteName = "skill_1_gray";
			m_FuriousAttack.GetComponent<DHUIButtonMessage>().m_objMessage[3].GetComponent<UISprite>().spriteName = "skill_6_gray";			
		}

		// The extra attack button is shown only for the female archer.
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			m_objArcherAtkBtn.SetActive(true);
		}else {
			m_objArcherAtkBtn.SetActive(false);
		}
	}

	/// <summary>
	/// Swaps the pet status panel for the revive button. OnHideRivalBtn reverses the swap.
	/// </summary>
	protected void OnShowRivalBtn()
	{
		m_objPetHirachy.SetActive(false);
		m_Reivalbtn.SetActive(true);
	}
	protected void OnHideRivalBtn()
	{
		m_objPetHirachy.SetActive(true);
		m_Reivalbtn.SetActive(false);
	}
	/// <summary>
	/// Price for the current pet, based on its level bracket: under 10 costs 200, then 300, 400,
	/// 500 and 600 for each next ten levels, and 700 from level 50 up. When the rival count is
	/// above 1, the base is multiplied by the count. For example, a level 25 pet with count 3 costs
	/// 400 * 3 = 1200.
	/// </summary>
	protected int GetPetPrice()
	{
		int Plv = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV;
		int iPrice = 200;
		int iResultPrice = 200;

		// Reading the price normalizes the count as a side effect.
		if(iRivialCount_pet <= 0)
		{
			iRivialCount_pet = 1;
		}

		if(Plv < 10)
		{
			iPrice = 200;
			if(iRivialCount_pet <= 1)
			{
				iResultPrice = 200;
			}else {
				iResultPrice = iRivialCount_pet * iPrice;
			}
		}else if(Plv >= 10 && Plv <20)
		{
			iPrice = 300;
			if(iRivialCount_pet <= 1)
			{
				iResultPrice = iPrice;
			}else {
				iResultPrice = iRivialCount_pet * iPrice;
			}
		}
		else if(Plv >= 20 && Plv <30)
		{
			iPrice = 400;
			if(iRivialCount_pet <= 1)
			{
				iResultPrice = iPrice;
			}else {
				iResultPrice = iRivialCount_pet * iPrice;
			}
		}else if(Plv >= 30 && Plv <40)
		{
			iPrice = 500;
			if(iRivialCount_pet <= 1)
			{
				iResultPrice = iPrice;
			}else {
				iResultPrice = iRivialCount_pet * iPrice;
			}
		}else if(Plv >= 40 && Plv <50)
		{
			iPrice = 600;
			if(iRivialCount_pet <= 1)
			{
				iResultPrice = iPrice;
			}else {
				iResultPrice = iRivialCount_pet * iPrice;
			}
		}else  {
			iPrice = 700;
			if(iRivialCount_pet <= 1)
			{
				iResultPrice = iPrice;
			}else {
				iResultPrice = iRivialCount_pet * iPrice;
			}
		}
		return iResultPrice;
	}

	/// <summary>
	/// Polls the global kill count every 0.35 seconds and shows it as text and as slider progress.
	/// For example, 20 kills against a target of 50 shows "20/50" with the slider at 0.4.
	/// </summary>
	private IEnumerator IEExPloreModeWorking()
	{
		m_uiExploreModetxt.enabled = true;
		m_ExploreModeBossSlider.gameObject.SetActive(true);
		m_ExploreModeBossSlider.value = 0f;
		
		int ExploreLv 	= TPlayerPrefs.GetInt("ExploreLv",0);
		// The target is the IRewardGem column of the row for the saved explore level (0 if none is
		// saved).
		fMAX_EXPLORE_MODE_ENEMY = DHGlobal.s_ScriptCSVPool.ExploreLVInfoTable[ExploreLv].IRewardGem;
		
		m_uiExploreModetxt.text = SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill.ToString() + "/" + fMAX_EXPLORE_MODE_ENEMY.ToString();
		float m_fkillcount = SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill ;
		
		m_ExploreModeBossSlider.value =  m_fkillcount/fMAX_EXPLORE_MODE_ENEMY;
		
		// If the kill count already meets the target on entry, the loop is skipped. In that case
		// no boss notification is posted, and only the message sequence after the loop runs.
		while(m_ExploreModeBossSlider.value < 1f && SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill < fMAX_EXPLORE_MODE_ENEMY)
		{
			m_uiExploreModetxt.text = SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill.ToString() + "/" + fMAX_EXPLORE_MODE_ENEMY.ToString();
			m_fkillcount = SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill ;
			m_ExploreModeBossSlider.value =  m_fkillcount/fMAX_EXPLORE_MODE_ENEMY;
			
			yield return new WaitForSeconds(0.35f);
			// Checked again after the wait, so the boss notifications fire once, in the same
			// iteration that ends the loop.
			if(m_ExploreModeBossSlider.value >= 1f || SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill >= fMAX_EXPLORE_MODE_ENEMY)
			{
				// Clamps an overshoot so the text never reads above the target, for example 52
				// becomes 50.
				if(SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill > fMAX_EXPLORE_MODE_ENEMY)
				{
					SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill = (int)fMAX_EXPLORE_MODE_ENEMY;
				}
				m_uiExploreModetxt.text = SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill.ToString() + "/" + fMAX_EXPLORE_MODE_ENEMY.ToString();
				m_fkillcount = SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill ;
				m_ExploreModeBossSlider.value =  m_fkillcount/fMAX_EXPLORE_MODE_ENEMY;

				DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager",eID.FINAL_EXPLORE_BOSS_APPEAR);
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.EXPLORE_BOSS_APEAR);
			}
			
		}
		// After the boss is called, the player message alternates between the two ids every 0.25
		// seconds.
		yield return new WaitForSeconds(0.25f);
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.RECOVER_FROM_DIE);
		yield return new WaitForSeconds(0.25f);
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.EXPLORE_BOSS_APEAR);
		
		yield return new WaitForSeconds(0.25f);
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.RECOVER_FROM_DIE);
		
		yield return new WaitForSeconds(0.25f);
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.EXPLORE_BOSS_APEAR);
		
		yield return new WaitForSeconds(0.25f);
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.RECOVER_FROM_DIE);
	}
	protected virtual void OnShowPausePopup()
	{
		
	}

	public virtual void OnEventPvPHPUI (float InDemage ,bool bPvp)
	{
		
	} 
	
	/// <summary>
	/// Truncates toward zero, so 379 of 1000 gives 37.9, which shows as 37.
	/// </summary>
	protected int iShowPercent(float currentValue, float fTotalValue)
	{
		float iCurrentPercent = (currentValue/fTotalValue)*100;
		return (int)iCurrentPercent;
	}
	
	/// <summary>
	/// Drops the UI references and unregisters the three listener names added in Start, then lets
	/// the subclass clean up through OnExitDestroy.
	/// </summary>
	private void OnDestroy()
	{
		m_uiExploreModetxt 	= null;
		m_ExploreModeBossSlider 	= null;
		m_BWMissionLoadText 		= null;
		m_PauseMenu					= null;
		m_dhInGameLoadText			= null;
		Noti_MessageToPlayer			= null;
		m_AutoAttackBtn				= null;
		m_sprAttWhile				= null;
		m_sprAttTremor				= null;
		m_sprAttShield				= null;
		m_sprPowerMoveUp			= null;
		m_PowerMoveUp_BTN			= null;
		m_Attack_Basic				= null;
		m_Attack_Whilwing			= null;
		m_Attack_LandTremor			= null;
		m_Attack_shield				= null;
		m_HealthSlider				= null;
		m_Joystic					= null;
		m_PlayerHP					= null;
		m_sliderPetHP				= null;
		m_sliderPetExp				= null;
		m_sprPetFace				= null;
		m_uiPetLevel				= null;
		m_objPetHirachy				= null;
		m_PlayerMPtxt				= null;
		m_MP_Slider					= null;

		m_uiManaCount 				= null;
		m_uiPotionCount				= null;
		m_HP_Bottle					= null;
		m_MP_Bottle					= null;

		LVEventListener.RemoveListener("OnGoldReward",this);
		LVEventListener.RemoveListener("OnRewardAds_Button",this);
		LVEventListener.RemoveListener("ExploreNext",this);
		OnExitDestroy();
	}

	/// <summary>
	/// Heals 25% of max HP with one potion, capped at max. For example, with a max of 1000 and 900
	/// current, 900 + 250 = 1150 is cut to 1000. Nothing happens at full HP, with no potions, or
	/// while the bottle sprite is still refilling.
	/// </summary>
	protected void OnAddPotion()
	{
		float fPlayerHp = staticPlayerHP;
		if(SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP >= fPlayerHp)
		{
			return;
		}

		// A fill below 1 means IEHP_BottleFill is still running, so the bottle acts as the potion
		// cooldown.
		if (SingltonBase<DHGlobal>.Instance.g_iHPotionCount > 0 &&  m_HP_Bottle.fillAmount >= 1f) 
		{
			// Only the global count is reduced here. The prefs copy written in Start is not
			// updated.
			SingltonBase<DHGlobal>.Instance.g_iHPotionCount = SingltonBase<DHGlobal>.Instance.g_iHPotionCount - 1;
			float iPlus = staticPlayerHP*(25/100.0f);
			UnityEngine.Debug.Log("fHp:"+iPlus+"staticPlayerHP:"+staticPlayerHP);
			SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP = SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP + iPlus;
			if (SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP > staticPlayerHP) 
			{
				SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP = staticPlayerHP;
			}
			float plusHP = SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP/staticPlayerHP;
			m_HealthSlider.value = plusHP;
			if(m_PlayerHP != null)
			{
				m_PlayerHP.text = iShowPercent (SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP,staticPlayerHP )+"/100 %";
			}
			m_uiPotionCount.text = SingltonBase<DHGlobal>.Instance.g_iHPotionCount.ToString();

			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.RECOVER_FROM_DIE);
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.SND_POTION);
			
			// Emptying the bottle and starting the refill blocks the next potion for about 10
			// seconds.
			m_HP_Bottle.fillAmount = 0f;
			StartCoroutine("IEHP_BottleFill");
		}
	}

	/// <summary>
	/// Restores 30% of max MP per potion, capped at max. For example, with a total of 200 and 50
	/// current, 50 + 60 = 110. Like OnAddPotion, it needs a potion and a full bottle, and it
	/// returns at once when MP is full.
	/// </summary>
	protected void OnAddMana()
	{
		if(DHMP.fCurrentMP/DHMP.fTotalMP >= 1f)
		{
			return;
		}
		
		if (SingltonBase<DHGlobal>.Instance.g_iManaCount > 0 && m_MP_Bottle.fillAmount >= 1.0f) 
		{
			SingltonBase<DHGlobal>.Instance.g_iManaCount = SingltonBase<DHGlobal>.Instance.g_iManaCount - 1;
			float iPlus = DHMP.fTotalMP*(30/100.0f);
			
			DHMP.fCurrentMP = DHMP.fCurrentMP + iPlus;
			if (DHMP.fCurrentMP > DHMP.fTotalMP) 
			{
				DHMP.fCurrentMP = DHMP.fTotalMP;
			}
			float fMP = (float)DHMP.fCurrentMP / (float)DHMP.fTotalMP;
			m_MP_Slider.value = fMP;
			m_PlayerMPtxt.text = iShowPercent(DHMP.fCurrentMP, DHMP.fTotalMP )+"/100 %";
			m_uiManaCount.text = SingltonBase<DHGlobal>.Instance.g_iManaCount.ToString();
			
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.SND_POTION);

			m_MP_Bottle.fillAmount = 0f;
			StartCoroutine("IEMP_BottleFill");
		}
	}

	/// <summary>
	/// Refills the HP bottle sprite over 10 seconds. ft grows by deltaTime * 0.1 each frame, so it
	/// reaches 1 at about the same time as the 10-second deadline. Both Time.time and deltaTime
	/// stop when timeScale is 0, so the refill pauses with the game.
	/// </summary>
	protected IEnumerator IEHP_BottleFill()
	{
		float ftime = Time.time + 10f;
		float fFill = 0f;
		float ft = 0f;
		while((ftime - Time.time) > 0)
		{
			fFill = Mathf.Lerp(0f,1f,ft = ft+Time.deltaTime*0.1f);
			m_HP_Bottle.fillAmount = fFill;
			yield return new WaitForEndOfFrame();
		}
		// Forces a full bottle in case frame timing left the last lerp just under 1.
		m_HP_Bottle.fillAmount = 1f;
	}
	/// <summary>
	/// Same 10-second refill as IEHP_BottleFill, applied to the MP bottle, which gates OnAddMana.
	/// </summary>
	protected IEnumerator IEMP_BottleFill()
	{
		float ftime = Time.time + 10f;
		float fFill = 0f;
		float ft = 0f;
		while((ftime - Time.time) > 0)
		{
			fFill = Mathf.Lerp(0f,1f,ft = ft+Time.deltaTime*0.1f);
			m_MP_Bottle.fillAmount = fFill;
			yield return new WaitForEndOfFrame();
		}
		m_MP_Bottle.fillAmount = 1f;
	}

	void Update()
    {
	
	}
	/// <summary>
	/// Records the current loading scene as the previous one, stores the explore scene as the
	/// destination in DHGlobal.m_LoadingSceneName, then switches to the loader scene.
	/// </summary>
	protected virtual  void ExploreNext()
	{
		UnityEngine.Debug.Log("=================ExploreNext====================");
		string strExploreScene = DHExploreDungeon.GetExplreScene();
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		DHGlobal.m_LoadingSceneName		= strExploreScene;
		SceneManager.LoadScene("DHLoaderScene");
	}

	protected virtual void OnRewardAds_Button()
	{
		
	}
	protected virtual void OnGoldReward()
	{
		
	}

	/// <summary>
	/// Auto mode is allowed only in single and stage-boss modes. It is switched on when the saved
	/// best score for the current stage is at least 1.
	/// </summary>
	protected virtual void OnAutoModeUsed()
	{
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE ||
		   SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS )
		{
			int max_Stage;
			string strScene 	= SceneManager.GetActiveScene().name;
			int normal_y = 0, normal_x = 0;
			// Takes the last three characters of the scene name, so a name shorter than three
			// characters throws. A tail starting with "0" gets a "1" prefix: "012" becomes "1012".
			string m_strTail = strScene.Substring(strScene.Length - 3, 3);

			if(m_strTail.Substring(m_strTail.Length - 3, 1) == "0")
			{
				m_strTail = "1"+m_strTail;
			}
			normal_x = TPlayerPrefs.GetInt("cur_stag_normal", 0);
			normal_y = TPlayerPrefs.GetInt("cur_chap_normal", 0);
	        // The warrior's score key is built from the saved chapter and stage. Other characters
	        // use the scene tail and their player index.
	        max_Stage = TPlayerPrefs.GetInt("max_normal_score"+normal_y + "_"+ normal_x, 0);
			
			if(DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
			{
				normal_x =  TPlayerPrefs.GetInt("cur_stag_normal_"+(int)DHGlobal.g_CurrentPlayerIndex, 0);
        		normal_y =  TPlayerPrefs.GetInt("cur_chap_normal_"+(int)DHGlobal.g_CurrentPlayerIndex, 0);
        		max_Stage = TPlayerPrefs.GetInt("max_normal_score"+(m_strTail) +"_"+ (int)DHGlobal.g_CurrentPlayerIndex , 0);
			}

			if(max_Stage >= 1)						
			{
				m_bAutoModeUse = true;
			}else{
				m_bAutoModeUse = false;
			}
			
			// These overrides can only turn auto mode on, never off. The warrior needs the
			// stage-one tutorial flag and the Korean language setting; other characters need only
			// the language.
			if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
			{
				if((bool)TPlayerPrefs.GetBool("tutor_stage1",false) && SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
				{
					m_bAutoModeUse = true;
				}
			}else {
				if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
				{
					m_bAutoModeUse = true;
				}
			}
		}else{
			m_bAutoModeUse = false;
		}
	}
	protected virtual void OnStart()
    {
	}
	protected virtual void OnExitDestroy()
    {
			
	}

	public virtual void OnStageTutotialStart()
	{
		
	}
	
	public virtual void OnEventBtn(GameObject obj, eID IneID)
    {
	}

    public virtual void OnEventGauge(GameObject obj, eID IneID)
    {
	}

    public virtual void onEventUI(GameObject obj, eID IneID)
    {
		
	}
	public virtual void OnPositionEnemy(Vector3 Invec,int order, bool InShow)
    {
    }

    public virtual void OnEventHPUI(GameObject go ,float InDemage)
	{
	}
	
	
    /// <summary>
    /// Shows a mission message for 2 seconds. A call made while the panel is already active is
    /// dropped instead of queued. The text comes from m_BWMissionLoadText, which Start fills.
    /// </summary>
    protected virtual IEnumerator OnNotiTOPlayer(eMISSION_NAME m_Message)
	{
		
		if (Noti_MessageToPlayer.activeSelf == false) 
		{
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.FX_SOUND_MISSION_CLEAR);
			string  strMissionMsg = null;
			strMissionMsg=  m_BWMissionLoadText.GetList(m_Message);
            
			Noti_MessageToPlayer.SetActive(true);
            Noti_MessageToPlayer.GetComponent<DHNotiToPlayerInGame>().OnMessageToPlayer(strMissionMsg);
            yield return new WaitForSeconds(2f);
			Noti_MessageToPlayer.SetActive(false);
		}
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Enables or disables the colliders of unlocked skill buttons only; locked buttons are left as
	/// they are. The level used is the live character level, not the one saved in prefs.
	/// </summary>
	protected virtual void OnButtonLock(bool istrue)
	{
		int iPassiveLock = SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel;
		if(Skill2_LV_WhrilWind >= 1 || iPassiveLock >= m_iWhirlWind_LimitLv)
		{
			m_Attack_Whilwing.GetComponent<Collider>().enabled = istrue;
		}
		
		if(Skill1_LV_Tremor >= 1 ||   iPassiveLock >= m_iTremor_LimiLv)
		{
			m_Attack_LandTremor.GetComponent<Collider>().enabled = istrue;
		}
		if(Skill3_LV_ShieldStun >= 1 ||  iPassiveLock >= m_iStunShield_LimitLv)
		{
			m_Attack_shield.GetComponent<Collider>().enabled = istrue;
		}
		if(Skill4_LV_SpeedMoveUp >= 1 || iPassiveLock >= m_iRoll_LimitLv)
		{
			m_PowerMoveUp_BTN.GetComponent<Collider>().enabled = istrue;
		}
		if(Skill5_LV_CounterAttack >= 1 || iPassiveLock >= m_iCounterAttack_LimitLv)
		{
			m_CountAttack.GetComponent<Collider>().enabled = istrue;
		}
		if(Skill6_LV_FuriousAttack >= 1 || iPassiveLock >= m_iFuriousAttack_LimitLv)
		{
			m_FuriousAttack.GetComponent<Collider>().enabled = istrue;
		}
	}
	/// <summary>
	/// Rereads the current character's skill keys. The button is enabled when the skill was unlocked
	/// or when the level passed in reaches its limit.
	/// </summary>
	protected virtual void ReFreshSKill(int level)
	{
		int Index = (int)DHGlobal.g_CurrentPlayerIndex;
		// The warrior (index 0) keeps skills 1 to 5 under unsuffixed keys. Other characters append
		// their index, and skill 6 always uses the indexed key.
		if(Index == 0)
		{
			Skill1_LV_Tremor 		= ObscuredPrefs.GetInt("act_skill_1");
			Skill2_LV_WhrilWind 	= ObscuredPrefs.GetInt("act_skill_2"); 
			Skill3_LV_ShieldStun 	= ObscuredPrefs.GetInt("act_skill_3");
			Skill4_LV_SpeedMoveUp 	= ObscuredPrefs.GetInt("act_skill_4");
			Skill5_LV_CounterAttack = ObscuredPrefs.GetInt("act_skill_5");
		}else {
			Skill1_LV_Tremor 		= ObscuredPrefs.GetInt("act_skill1_"+Index);
			Skill2_LV_WhrilWind 	= ObscuredPrefs.GetInt("act_skill2_"+Index); 
			Skill3_LV_ShieldStun 	= ObscuredPrefs.GetInt("act_skill3_"+Index);
			Skill4_LV_SpeedMoveUp 	= ObscuredPrefs.GetInt("act_skill4_"+Index);
			Skill5_LV_CounterAttack = ObscuredPrefs.GetInt("act_skill5_"+Index);
		}
		Skill6_LV_FuriousAttack = ObscuredPrefs.GetInt("act_skill6_"+(int)DHGlobal.g_CurrentPlayerIndex);
			
		// Unlocked means a full, visible icon and a clickable collider. Locked means an empty
		// fill, no collider and a hidden m_objMessage[1].
		if(Skill1_LV_Tremor >= 1 ||   level >= m_iTremor_LimiLv)
		{
			m_Attack_LandTremor.GetComponent<Collider>().enabled = true;
			m_sprAttTremor.enabled = true;
			m_sprAttTremor.fillAmount = 1f;
		}else{
			m_Attack_LandTremor.GetComponent<Collider>().enabled = false;
			m_sprAttTremor.fillAmount = 0f;
			m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
		}
		
		if(Skill2_LV_WhrilWind >= 1 || level >= m_iWhirlWind_LimitLv)
		{
			m_Attack_Whilwing.GetComponent<Collider>().enabled = true;
			m_sprAttWhile.enabled = true;
			m_sprAttWhile.fillAmount = 1f;
		}else{
			m_Attack_Whilwing.GetComponent<Collider>().enabled = false;
			m_sprAttWhile.fillAmount = 0f;
			m_Attack_Whilwing.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
		}
		if(Skill3_LV_ShieldStun >= 1 ||  level >= m_iStunShield_LimitLv)
		{
			// While riding and with the stun flag set, the shield button is not changed in either
			// direction.
			if(SingltonBase<DHGlobal>.Instance.g_bRiderOn && m_bActive_Stun)
			{
				
			}else {
				m_Attack_shield.GetComponent<Collider>().enabled = true;
				m_sprAttShield.enabled = true;
				m_sprAttShield.fillAmount = 1f;
			}
		}else{
			m_Attack_shield.GetComponent<Collider>().enabled = false;
			m_sprAttShield.fillAmount = 0f;
			m_Attack_shield.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
		}

		if(Skill4_LV_SpeedMoveUp >= 1 || level >= m_iRoll_LimitLv)
		{
			m_PowerMoveUp_BTN.GetComponent<Collider>().enabled = true;
			m_sprPowerMoveUp.fillAmount = 1f;
			m_sprPowerMoveUp.enabled = true;
		}else{
			m_PowerMoveUp_BTN.GetComponent<Collider>().enabled = false;
			m_sprPowerMoveUp.fillAmount = 0f;
			m_PowerMoveUp_BTN.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
		}
		if(Skill5_LV_CounterAttack >= 1 || level >= m_iCounterAttack_LimitLv)
		{
			m_CountAttack.GetComponent<Collider>().enabled = true;
			m_sprCountAttack.fillAmount = 1f;
			m_sprCountAttack.enabled = true;
		}else{
			m_CountAttack.GetComponent<Collider>().enabled = false;
			m_sprCountAttack.fillAmount = 0f;
			m_CountAttack.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
		}
		if(Skill6_LV_FuriousAttack >= 1 || level >= m_iFuriousAttack_LimitLv)
		{
			m_FuriousAttack.GetComponent<Collider>().enabled = true;
			m_sprFuriousAttack.fillAmount = 1f;
			m_sprFuriousAttack.enabled = true;
		}else{
			m_FuriousAttack.GetComponent<Collider>().enabled = false;
			m_sprFuriousAttack.fillAmount = 0f;
			m_FuriousAttack.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
		}
	}
	/// <summary>
	/// Saves the unlock flag for every skill whose limit the saved level has passed, then lets
	/// ReFreshSKill reread and apply them. The Skill fields are read before the writes, and the
	/// final ReFreshSKill call picks up the new values.
	/// </summary>
	public virtual void OnSkillOpenCheck(bool m_InInitial)
	{
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt iLevel = ObscuredPrefs.GetInt("p_lv_"+(int)DHGlobal.g_CurrentPlayerIndex);
		int Index = (int)DHGlobal.g_CurrentPlayerIndex;
		
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			Skill1_LV_Tremor 		= ObscuredPrefs.GetInt("act_skill_1");
			Skill2_LV_WhrilWind 	= ObscuredPrefs.GetInt("act_skill_2"); 
			Skill3_LV_ShieldStun 	= ObscuredPrefs.GetInt("act_skill_3");
			Skill4_LV_SpeedMoveUp 	= ObscuredPrefs.GetInt("act_skill_4");
			Skill5_LV_CounterAttack = ObscuredPrefs.GetInt("act_skill_5");
			Skill6_LV_FuriousAttack = ObscuredPrefs.GetInt("act_skill6_"+(int)DHGlobal.g_CurrentPlayerIndex);

			// The test is strictly greater than the limit. A level equal to the limit saves
			// nothing here, but ReFreshSKill still enables that button because its own test is
			// at-or-above.
			if(iLevel > m_iTremor_LimiLv && Skill1_LV_Tremor <= 0)
			{
				ObscuredPrefs.SetInt("act_skill_1",1);
			}
			if(iLevel > m_iRoll_LimitLv && Skill4_LV_SpeedMoveUp <= 0)
			{
				ObscuredPrefs.SetInt("act_skill_4",1);
			}
			if(iLevel > m_iStunShield_LimitLv && Skill3_LV_ShieldStun <= 0)
			{
				ObscuredPrefs.SetInt("act_skill_3",1);
			}
			if(iLevel > m_iWhirlWind_LimitLv && Skill2_LV_WhrilWind <= 0)
			{
				ObscuredPrefs.SetInt("act_skill_2",1);
			}
			if(iLevel > m_iCounterAttack_LimitLv && Skill5_LV_CounterAttack <= 0)
			{
				ObscuredPrefs.SetInt("act_skill_5",1);
			}
			if(iLevel > m_iFuriousAttack_LimitLv && Skill6_LV_FuriousAttack <= 0)
			{
				ObscuredPrefs.SetInt("act_skill6_"+(int)DHGlobal.g_CurrentPlayerIndex,1);
			}
		}else {
			Skill1_LV_Tremor 		= ObscuredPrefs.GetInt("act_skill1_"+Index);
			Skill2_LV_WhrilWind 	= ObscuredPrefs.GetInt("act_skill2_"+Index); 
			Skill3_LV_ShieldStun 	= ObscuredPrefs.GetInt("act_skill3_"+Index);
			Skill4_LV_SpeedMoveUp 	= ObscuredPrefs.GetInt("act_skill4_"+Index);
			Skill5_LV_CounterAttack = ObscuredPrefs.GetInt("act_skill5_"+Index);
			Skill6_LV_FuriousAttack = ObscuredPrefs.GetInt("act_skill6_"+Index);

			if(iLevel > m_iTremor_LimiLv && Skill1_LV_Tremor <= 0)
			{
				ObscuredPrefs.SetInt("act_skill1_"+Index,1);
			}
			if(iLevel > m_iRoll_LimitLv && Skill4_LV_SpeedMoveUp <= 0)
			{
				ObscuredPrefs.SetInt("act_skill4_"+Index,1);
			}
			if(iLevel > m_iStunShield_LimitLv && Skill3_LV_ShieldStun <= 0)
			{
				ObscuredPrefs.SetInt("act_skill3_"+Index,1);
			}
			if(iLevel > m_iWhirlWind_LimitLv && Skill2_LV_WhrilWind <= 0)
			{
				ObscuredPrefs.SetInt("act_skill2_"+Index,1);
			}
			if(iLevel > m_iCounterAttack_LimitLv && Skill5_LV_CounterAttack <= 0)
			{
				ObscuredPrefs.SetInt("act_skill5_"+Index,1);
			}
			if(iLevel > m_iFuriousAttack_LimitLv && Skill6_LV_FuriousAttack <= 0)
			{
				ObscuredPrefs.SetInt("act_skill6_"+(int)DHGlobal.g_CurrentPlayerIndex,1);
			}
		}
		ReFreshSKill(iLevel);
    }
	
	/// <summary>
	/// Unlocks and announces a skill only when the saved level exactly equals a case label and is
	/// also at or above that skill's table limit. It saves the flag and a mission key built from
	/// the same table row, then refreshes the buttons.
	/// </summary>
	protected virtual void OpenSkill()
    {
		int Index = (int)DHGlobal.g_CurrentPlayerIndex;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt iLevel = ObscuredPrefs.GetInt("p_lv_"+Index);
		switch((int)iLevel)
		{
		// The Skill fields compared in these cases hold their last loaded values; they are reread
		// only by the closing ReFreshSKill.
		case 1:
			if(iLevel >= m_iTremor_LimiLv && Skill1_LV_Tremor <= 0)
			{
				DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", eMISSION_NAME.OPEN_SKILL_LAND_TREMOR);
				if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
				{
					ObscuredPrefs.SetInt("act_skill_1",1);
				}else {
					ObscuredPrefs.SetInt("act_skill1_"+Index,1);
				}
				TPlayerPrefs.SetInt("ms_all_"+136+"_"+(int)DHGlobal.g_CurrentPlayerIndex,1);
			}
			break;
		// Reaching this level unlocks both the roll (skill 4) and the counter attack (skill 5)
		// together.
		case 5:
			if(iLevel >= m_iRoll_LimitLv && Skill4_LV_SpeedMoveUp <= 0)
			{
				DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", eMISSION_NAME.OPEN_SKILL_FORWARD_ROLL);
				if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
				{
					ObscuredPrefs.SetInt("act_skill_4",1);
					ObscuredPrefs.SetInt("act_skill_5",1);
				}else {
					ObscuredPrefs.SetInt("act_skill4_"+Index,1);
					ObscuredPrefs.SetInt("act_skill5_"+Index,1);
				}
				TPlayerPrefs.SetInt("ms_all_"+137+"_"+(int)DHGlobal.g_CurrentPlayerIndex,m_iRoll_LimitLv);
			}
			break;
		case 8:
			if(iLevel >= m_iStunShield_LimitLv && Skill3_LV_ShieldStun <= 0)
			{
				DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", eMISSION_NAME.OPEN_SKILL_STUN_SHIELD);
				if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
				{
					ObscuredPrefs.SetInt("act_skill_3",1);
				}else {
					ObscuredPrefs.SetInt("act_skill3_"+Index,1);
				}
				TPlayerPrefs.SetInt("ms_all_"+138+"_"+(int)DHGlobal.g_CurrentPlayerIndex,m_iStunShield_LimitLv);
			}
			break;
		case 12:
			if(iLevel >= m_iWhirlWind_LimitLv && Skill2_LV_WhrilWind <= 0)
			{
				DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", eMISSION_NAME.OPEN_SKILL_WHIRLWIND);
				if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
				{
					ObscuredPrefs.SetInt("act_skill_2",1);
				}else {
					ObscuredPrefs.SetInt("act_skill2_"+Index,1);
				}
				TPlayerPrefs.SetInt("ms_all_"+139+"_"+(int)DHGlobal.g_CurrentPlayerIndex,m_iWhirlWind_LimitLv);
			}
			break;
		// Skill 6 uses the indexed key for every character, the warrior included.
		case 14:
			if(iLevel >= m_iFuriousAttack_LimitLv && Skill6_LV_FuriousAttack <= 0)
			{
				DungeonDLL.DHNotificationCenter.instance.PostNotification("MissionComplete", eMISSION_NAME.OPEN_SKILL_FURIOUS_ATTACK);
				ObscuredPrefs.SetInt("act_skill6_"+(int)DHGlobal.g_CurrentPlayerIndex,1);
				TPlayerPrefs.SetInt("ms_all_"+169+"_"+(int)DHGlobal.g_CurrentPlayerIndex,m_iFuriousAttack_LimitLv);
			}
			break;
		}
		ReFreshSKill(iLevel);
	}

	protected virtual void CountMonsterDead()
    {
	}

	//============================조이스틱/버튼 Controller관련===============================//
	protected virtual  void ControllerType(CONTROLTYPE InCONTROLTYPE , bool istrue)
    {
		if(InCONTROLTYPE == CONTROLTYPE.JOYSTICK)
		{
			m_Joystic.SetActive (istrue);
		}else {
			if(m_Joystic.gameObject.activeSelf)
			{
				m_Joystic.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Opens the pause menu and hides the controller. It waits until the opening animation stops or
	/// 1.2 seconds pass, and only then freezes time and audio. Setting timeScale to 0 earlier would
	/// also stop the scaled-time animation and the Time.time deadline.
	/// </summary>
	private IEnumerator OnPausePopupShow()
	{
		m_PauseMenu.gameObject.SetActive(true);
		ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler, false);
		m_PauseMenu.GetComponent<DHPausePopUp>().OnSetText(m_dhInGameLoadText.GetList(eInGame.TITLE)
		                                                   ,m_dhInGameLoadText.GetList(eInGame.GOTO_WORLDMAP),
		                                                   m_dhInGameLoadText.GetList(eInGame.OK));
		
		float fTime = Time.time + 1.2f;
		while(m_PauseMenu.GetComponent<DHPausePopUp>().m_animation.isPlaying && ((fTime - Time.time) > 0))
		{
			m_bWorking = true;
			// The labels are set again every frame while the animation plays.
			m_PauseMenu.GetComponent<DHPausePopUp>().OnSetText(m_dhInGameLoadText.GetList(eInGame.TITLE)
			                                                   ,m_dhInGameLoadText.GetList(eInGame.GOTO_WORLDMAP),
			                                                   m_dhInGameLoadText.GetList(eInGame.OK));
			yield return new WaitForEndOfFrame();
		}
		m_bWorking = false;
		
		Time.timeScale = 0f;
		AudioListener.pause = true;
	}

	protected virtual void SetOnPauseMenu()
	{
		StartCoroutine("OnPausePopupShow");
	}

	// 후려치기.
	protected virtual IEnumerator WorkingProgrssbar_WhirlWind()
    {
		m_Attack_Whilwing.GetComponent<Collider>().enabled = false;
		m_sprAttWhile.fillAmount = 0f;
		m_Attack_Whilwing.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
		m_bActive_whirwind = true;
		
		float ft = 0f;
		// The cooldown is read from the skill table at row level - 1, or from the archer's table
		// for the female archer. Any value of 0 or less falls back to 5 seconds.
		int fTableData = DHSkill.GetCoolTime (eSKILL.ACTIVE_SKILL_2_WHIRLWIND, Skill2_LV_WhrilWind - 1);
		
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			fTableData = DHSkill_FemaleArcher.GetCoolTime (eSKILL.ACTIVE_SKILL_2_WHIRLWIND, Skill2_LV_WhrilWind - 1);
		}
		
		if(fTableData <= 0)
		{
			fTableData = 5;
		}
		float fWDelay = Time.time + fTableData;
		float fMount = 0f;
	
		
		while(m_bActive_whirwind)
		{
			// Adding deltaTime / cooldown each frame brings the fill to 1 after the cooldown has
			// passed. For example, with a 5-second cooldown at 60 fps, each frame adds about
			// 0.0033. The Time.time deadline ends the loop even if the lerp lags behind.
			fMount = Mathf.Lerp(0f,1f,ft = ft+Time.deltaTime/fTableData);
			if(!SingltonBase<DHGlobal>.Instance.g_bRiderOn)
			{
                m_sprAttWhile.fillAmount = fMount;
            }else {
                m_sprAttWhile.fillAmount = 0f;
            }
			
			
			if(fMount >= 1f || ((Time.time - fWDelay) > 0))
			{
				m_bActive_whirwind = false;
			}
			yield return new WaitForEndOfFrame();
        }
		// While riding, the icon stays empty and the collider stays off when the cooldown ends.
		if( !SingltonBase<DHGlobal>.Instance.g_bRiderOn)
		{
			m_sprAttWhile.color = new Color( 1f, 1f, 1f, 1f );
			m_sprAttWhile.fillAmount = 1f;	
			
			m_Attack_Whilwing.GetComponent<Collider>().enabled = true;
		}
		// Ready flash: m_objMessage[2] shows for 0.5 seconds and m_objMessage[1] for 1 second.
		m_Attack_Whilwing.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(true);
		m_Attack_Whilwing.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(true);
		
		yield return new WaitForSeconds(0.5f);
		m_Attack_Whilwing.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(false);
		yield return new WaitForSeconds(0.5f);
		m_Attack_Whilwing.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
		
		// The unlock is repeated after the flash, so a rider state that ended during the flash
		// still gets the button back.
		if( !SingltonBase<DHGlobal>.Instance.g_bRiderOn)
		{
			m_sprAttWhile.color = new Color( 1f, 1f, 1f, 1f );
			m_sprAttWhile.fillAmount = 1f;	
			m_Attack_Whilwing.GetComponent<Collider>().enabled = true;	
		}
	}

	// 땅진동.
	protected virtual IEnumerator SetEnegyTremor()
    {
		// Runs only when the tremor flag is false, and marks it true for the length of the
		// cooldown. A call made during the cooldown just waits one frame.
		if (!m_bActive_bTremor)
		{
			m_bActive_bTremor = true;
			
			m_Attack_LandTremor.GetComponent<Collider>().enabled = false;
			m_sprAttTremor.fillAmount = 0f;
			m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
			
			// 쿨타임.
			int fTableData = DHSkill.GetCoolTime (eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, Skill1_LV_Tremor - 1);
			if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
			{
				fTableData = DHSkill_FemaleArcher.GetCoolTime (eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, Skill1_LV_Tremor - 1);
			}
			
			// Only the female archer gets the 5-second fallback. For other characters a cooldown
			// of 0 makes deltaTime / 0 infinite, Lerp clamps it to 1, and the loop ends on the
			// first frame.
			if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER && fTableData <= 0)
			{
				fTableData = 5;
			}
			float fWDelay = Time.time + fTableData;
			float ft = 0f;
			float fMount = 0f;
			
			while(m_bActive_bTremor)
			{
				fMount = Mathf.Lerp(0f,1f,ft = ft+Time.deltaTime/fTableData);
				
                if( !SingltonBase<DHGlobal>.Instance.g_bRiderOn)
				{
                    m_sprAttTremor.fillAmount = fMount;
                }else {
                    m_sprAttTremor.fillAmount = 0f;
                }
				
				if(fMount >= 1f || ((Time.time - fWDelay) > 0))
				{
					m_bActive_bTremor = false;
				}
				yield return new WaitForEndOfFrame();
            }
			
			if(!SingltonBase<DHGlobal>.Instance.g_bRiderOn  )
            {
				m_sprAttTremor.color = new Color(1f, 1f, 1f, 1f );
				m_sprAttTremor.fillAmount = 1f;
				
				m_Attack_LandTremor.GetComponent<Collider>().enabled = true;
            }
			m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(true);
			m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(true);
			yield return new WaitForSeconds(0.5f);
			m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(false);
			yield return new WaitForSeconds(0.5f);
			m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
			if(!SingltonBase<DHGlobal>.Instance.g_bRiderOn)
			{
				m_sprAttTremor.color = new Color( 1f, 1f, 1f, 1f );
				m_sprAttTremor.fillAmount = 1f;	
				m_Attack_LandTremor.GetComponent<Collider>().enabled = true;
			}
		}
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// The counter-attack cooldown ignores the rider state: the icon fills and the button unlocks
	/// in every case. A cooldown of 0 or less falls back to 1 second.
	/// </summary>
	protected virtual IEnumerator CountAttack()
    {
		m_CountAttack.GetComponent<Collider>().enabled = false;
		m_sprCountAttack.fillAmount = 0f;
		m_CountAttack.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
		m_bActive_CountAttack = true;
		
		// 쿨타임.
		int fTableData = DHSkill.GetCoolTime (eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK, Skill5_LV_CounterAttack - 1);
		
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			fTableData = DHSkill_FemaleArcher.GetCoolTime (eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK, Skill5_LV_CounterAttack - 1);
		}
		
		if(fTableData <= 0)
		{
			fTableData = 1;
		}
		
		float fWDelay = Time.time + fTableData;
		float ft = 0f;
		float fMount = 0f;
        while(m_bActive_CountAttack)
        {
			fMount = Mathf.Lerp(0f,1f,ft = ft+Time.deltaTime/fTableData);
			m_sprCountAttack.fillAmount = fMount;
			
			if(fMount >= 1f || ((Time.time - fWDelay) > 0))
			{
				m_bActive_CountAttack = false;
			}
			yield return new WaitForEndOfFrame();
        }
		m_sprCountAttack.color = new Color( 1f, 1f, 1f,1f );
		m_sprCountAttack.fillAmount = 1f;		
		m_CountAttack.GetComponent<Collider>().enabled = true;
		m_CountAttack.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(true);
		m_CountAttack.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(true);
		yield return new WaitForSeconds(0.5f);
		m_CountAttack.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(false);
		yield return new WaitForSeconds(0.5f);
		m_CountAttack.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);

	}

	// 힘껏 구르기.
	protected virtual IEnumerator SetPowerMoveUp()
    {
		m_PowerMoveUp_BTN.GetComponent<Collider>().enabled = false;
		m_sprPowerMoveUp.fillAmount = 0f;
		m_PowerMoveUp_BTN.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
		m_bActive_MoveUp_ = true;
		
		// 쿨타임.
		int fTableData = DHSkill.GetCoolTime (eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL, Skill4_LV_SpeedMoveUp - 1);
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			fTableData = DHSkill_FemaleArcher.GetCoolTime (eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL, Skill4_LV_SpeedMoveUp - 1);
		}
		
		if(fTableData <= 0)
		{
			fTableData = 5;
		}
		float fWDelay = Time.time + fTableData;
		float ft = 0f;
		float fMount = 0f;
		
		while(m_bActive_MoveUp_)
		{
			fMount = Mathf.Lerp(0f,1f,ft = ft+Time.deltaTime/fTableData);
			
			if(!SingltonBase<DHGlobal>.Instance.g_bRiderOn)
			{
				m_sprPowerMoveUp.fillAmount = fMount;
			}else {
				m_sprPowerMoveUp.fillAmount = 0f;	
			}
			
			if(fMount >= 1f || ((Time.time - fWDelay) > 0))
			{
				m_bActive_MoveUp_ = false;
			}
			yield return new WaitForEndOfFrame();
		}
		
		if(!SingltonBase<DHGlobal>.Instance.g_bRiderOn)
		{
			m_sprPowerMoveUp.color = new Color( 1f, 1f, 1f, 1f );
			m_sprPowerMoveUp.fillAmount = 1f;	
			m_PowerMoveUp_BTN.GetComponent<Collider>().enabled = true;
		}		
		
		if(!SingltonBase<DHGlobal>.Instance.g_bRiderOn)
        {			
			m_PowerMoveUp_BTN.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(true);
        }
		m_PowerMoveUp_BTN.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(true);
		yield return new WaitForSeconds(0.5f);
		m_PowerMoveUp_BTN.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(false);
		yield return new WaitForSeconds(0.5f);
		m_PowerMoveUp_BTN.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
		if(!SingltonBase<DHGlobal>.Instance.g_bRiderOn)
		{
			m_sprPowerMoveUp.color = new Color( 1f, 1f, 1f, 1f );
			m_sprPowerMoveUp.fillAmount = 1f;	
			m_PowerMoveUp_BTN.GetComponent<Collider>().enabled = true;
		}		
	}

	// 방패 스턴. 
	protected virtual IEnumerator SetEnegyShiledDash()
    {
		m_Attack_shield.GetComponent<Collider>().enabled = false;
		m_sprAttShield.fillAmount = 0f;
		m_Attack_shield.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
		
		float ft = 0f;
		m_bActive_Stun = true;
		
		// 쿨타임.
		int fTableData = DHSkill.GetCoolTime (eSKILL.ACTIVE_SKILL_3_SD_STUN, Skill3_LV_ShieldStun - 1);
		
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			fTableData = DHSkill_FemaleArcher.GetCoolTime (eSKILL.ACTIVE_SKILL_3_SD_STUN, Skill3_LV_ShieldStun - 1);
		}
		
		if(fTableData <= 0)
		{
			fTableData = 5;
		}
		float fWDelay = Time.time + fTableData;
		float fMount = 0f;
		while(m_bActive_Stun)
		{
			fMount = Mathf.Lerp(0f,1f,ft = ft+Time.deltaTime/fTableData);
			
			if(!SingltonBase<DHGlobal>.Instance.g_bRiderOn)
			{
				m_sprAttShield.fillAmount = fMount;
			}else {
				m_sprAttShield.fillAmount = 0f;
			}
			
			if(fMount >= 1f || ((Time.time - fWDelay) > 0))
			{
				m_bActive_Stun = false;
			}
			yield return new WaitForEndOfFrame();
		}
		if( !SingltonBase<DHGlobal>.Instance.g_bRiderOn)
		{
			m_sprAttShield.color = new Color( 1f, 1f, 1f, 1f );
			m_sprAttShield.fillAmount = 1f;	
			
			m_Attack_shield.GetComponent<Collider>().enabled = true;
		}
		
		m_Attack_shield.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(true);
		m_Attack_shield.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(true);
		yield return new WaitForSeconds(0.5f);
		m_Attack_shield.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(false);
		yield return new WaitForSeconds(0.5f);
		m_Attack_shield.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
		
		if( !SingltonBase<DHGlobal>.Instance.g_bRiderOn)
		{
			m_sprAttShield.color = new Color( 1f, 1f, 1f, 1f );
			m_sprAttShield.fillAmount = 1f;	
			m_Attack_shield.GetComponent<Collider>().enabled = true;	
		}	
	}

	/// <summary>
	/// Furious-attack cooldown on the same pattern, looked up with the skill 6 level minus one.
	/// </summary>
	protected virtual IEnumerator IEFuriousAttack()
    {
		m_FuriousAttack.GetComponent<Collider>().enabled = false;
		m_sprFuriousAttack.fillAmount = 0f;
		m_FuriousAttack.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
		
		float ft = 0f;
		// Furious attack drives its loop with its own m_bActive_FuriousAttack flag.
		m_bActive_FuriousAttack = true;
		
		// 쿨타임.
		int fTableData = DHSkill.GetCoolTime (eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK, Skill6_LV_FuriousAttack - 1);
		
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			fTableData = DHSkill_FemaleArcher.GetCoolTime (eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK, Skill6_LV_FuriousAttack - 1);
		}
		
		if(fTableData <= 0)
		{
			fTableData = 5;
		}
		float fWDelay = Time.time + fTableData;
		float fMount = 0f;
		while(m_bActive_FuriousAttack)
		{
			fMount = Mathf.Lerp(0f,1f,ft = ft+Time.deltaTime/fTableData);
			
			if(!SingltonBase<DHGlobal>.Instance.g_bRiderOn)
			{
				m_sprFuriousAttack.fillAmount = fMount;
			}else {
				m_sprFuriousAttack.fillAmount = 0f;
			}
			
			if(fMount >= 1f || ((Time.time - fWDelay) > 0))
			{
				m_bActive_FuriousAttack = false;
			}
			yield return new WaitForEndOfFrame();
		}
		if( !SingltonBase<DHGlobal>.Instance.g_bRiderOn)
		{
			m_sprFuriousAttack.color = new Color( 1f, 1f, 1f, 1f );
			m_sprFuriousAttack.fillAmount = 1f;	
			
			m_FuriousAttack.GetComponent<Collider>().enabled = true;
		}
		
		m_FuriousAttack.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(true);
		m_FuriousAttack.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(true);
		yield return new WaitForSeconds(0.5f);
		m_FuriousAttack.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(false);
		yield return new WaitForSeconds(0.5f);
		m_FuriousAttack.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
		
		if( !SingltonBase<DHGlobal>.Instance.g_bRiderOn)
		{
			m_sprFuriousAttack.color = new Color( 1f, 1f, 1f, 1f );
			m_sprFuriousAttack.fillAmount = 1f;	
			m_FuriousAttack.GetComponent<Collider>().enabled = true;	
		}	
	}

	/// <summary>
	/// Regeneration loop. Every 0.5 seconds it alternates between adding fGetBackHp to HP and
	/// fGetBackMP to MP, each capped at its maximum, so each resource ticks about once per second.
	/// In PvP battle the sliders still move but the percent text is not updated.
	/// </summary>
	protected virtual IEnumerator IEnHPInCrease()
	{
		float newHP		=  SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP/staticPlayerHP;
		while(!bUIGameOver)
		{
			newHP = SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP/staticPlayerHP;
			
			if(newHP < 1f)
			{
				SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP = SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP + DHCharacterInfo.fGetBackHp;
				
				if(SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP > staticPlayerHP)
				{
					SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP = staticPlayerHP;
				}
				newHP = SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP/staticPlayerHP;
				
				if(SingltonBase<DHGlobal>.Instance.g_eGameMode !=  eGameMode.PVP_BATTLE)
				{
					if(m_PlayerHP != null)
					{
						m_PlayerHP.text =   iShowPercent((float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP,staticPlayerHP )+"/100 %";
					}
				}
				m_HealthSlider.value =  newHP;
			}
			yield return new WaitForSeconds(0.5f);
			
			float fInCurrentMP	=  DHMP.fCurrentMP/DHMP.fTotalMP;
			if(fInCurrentMP < 1f)
			{
				DHMP.fCurrentMP = DHMP.fCurrentMP + DHCharacterInfo.fGetBackMP;
				if(DHMP.fCurrentMP > DHMP.fTotalMP)
				{
					DHMP.fCurrentMP = DHMP.fTotalMP;
				}
				
				fInCurrentMP =  DHMP.fCurrentMP/DHMP.fTotalMP;
				m_MP_Slider.value =  fInCurrentMP;
				
				if(SingltonBase<DHGlobal>.Instance.g_eGameMode !=  eGameMode.PVP_BATTLE)
				{
					m_PlayerMPtxt.text =   iShowPercent(DHMP.fCurrentMP,DHMP.fTotalMP )+"/100 %";
				}
				
				
				// Skill icon availability is rechecked only after MP has changed, and not while
				// riding.
				if(!SingltonBase<DHGlobal>.Instance.g_bRiderOn)
				{
					ReFreshSkillActiveState();
				}
				
			}
			yield return new WaitForSeconds(0.5f);
		}
	}

	/// <summary>
	/// For each unlocked skill from 1 to 5, hides the icon when current MP is below that skill's
	/// cost and shows it otherwise. Locked skills are not touched. For example, with 20 MP and a
	/// whirlwind cost of 30, the whirlwind icon is hidden.
	/// </summary>
	protected void ReFreshSkillActiveState()
    {
		if(Skill2_LV_WhrilWind >= 1)
        {
			if(DHMP.fCurrentMP < DHMP.fSpent_WhirlWind)
			{
				m_sprAttWhile.enabled = false;
			}else{
				m_sprAttWhile.enabled = true;
			}
		}
		if(Skill3_LV_ShieldStun >= 1)
        {
			if(DHMP.fCurrentMP < DHMP.fSpent_ShieldDash)
			{
				m_sprAttShield.enabled = false;
			}else{
				m_sprAttShield.enabled = true;
			}
		}
		
		if(Skill1_LV_Tremor >= 1)
		{
			if(DHMP.fCurrentMP < DHMP.fSpent_Tremor)
			{
				m_sprAttTremor.enabled = false;
			}else{
                m_sprAttTremor.enabled = true;
            }
		}
		
		if(Skill4_LV_SpeedMoveUp >= 1)
        {
			if(DHMP.fCurrentMP < DHMP.fSpent_PowerMoveUP)
			{
				m_sprPowerMoveUp.enabled = false;
			}else{
				m_sprPowerMoveUp.enabled = true;
			}
		}
		
		if(Skill5_LV_CounterAttack >= 1)
		{
			if(DHMP.fCurrentMP < DHMP.fSpent_CountAttadkUP)
			{
				m_sprCountAttack.enabled = false;
			}else{
				m_sprCountAttack.enabled = true;
			}
		}
	}


	/// <summary>
	/// Last pause state seen by OnPauseGame, used to drop the duplicate focus and pause callbacks.
	/// </summary>
	private bool m_bAppPaused = false;
	void OnPauseGame (bool pauseStatus)
	{
		// Focus and pause both arrive for one leave or return; only the first of them counts.
		if (m_bAppPaused == pauseStatus) return;
		m_bAppPaused = pauseStatus;
			// Going to the background saves everything and starts the server upload.
			if (pauseStatus)
			{
				SingltonBase<DHGlobal>.Instance.SaveDataAll();
				StateGameToServer(pauseStatus);
				
			}
		else
        {
			//광고가 종료될때까지 게임이 정지되지 않도록 예외처리를 해율.
            if(!SingltonBase<DHGlobal>.Instance.m_bPassAds)
            {
                OnShowPausePopup();
            }
            // The ads pass covers only one resume, because it is cleared every time.
            SingltonBase<DHGlobal>.Instance.m_bPassAds = false;
		}
	// The stamina and mission timers receive every state change that gets past the duplicate
	// check.
	DHStaminaTimer.OnPauseTimer(pauseStatus);
	DHMissionManager.OnMissionPauseTimer(pauseStatus);
	}
	/// <summary>
	/// A focus change goes through the same path, so losing focus counts as a pause and gaining it
	/// counts as a resume.
	/// </summary>
	void OnApplicationFocus( bool focusStatus )
	{
		OnPauseGame(!focusStatus);
	}
	/// <summary>
	/// Unity pause callback; it shares the same path as focus changes.
	/// </summary>
	protected void OnApplicationPause(bool pauseStatus)
	{
		OnPauseGame(pauseStatus);
	}

    /// <summary>
    /// On quit the app saves and uploads, then ends its own process through IECloseGame.
    /// </summary>
    private void OnApplicationQuit()
    {
		StartCoroutine( "IECloseGame" );
	}

	/// <summary>
	/// Starts DHGlobal's upload coroutine with argument 1 on this component, so it runs only while
	/// this object is active. InStatus does not affect the call.
	/// </summary>
	public void StateGameToServer(bool InStatus)
	{
		StartCoroutine(SingltonBase<DHGlobal>.Instance.OnLoginStoreDataToServer(1));
	}
	
	//--------------------------------------------------------------------------------------
		private IEnumerator IECloseGame()
        {
		SingltonBase<DHGlobal>.Instance.SaveDataAll();
		StateGameToServer(true);
		yield return new WaitForEndOfFrame ();
		
		ProcessThreadCollection pt = Process.GetCurrentProcess().Threads;
		foreach (ProcessThread p in pt)
		{
			p.Dispose();
		}
		Process.GetCurrentProcess().Kill();
		yield return new WaitForEndOfFrame ();
	}
}
