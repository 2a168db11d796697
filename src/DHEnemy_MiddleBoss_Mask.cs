/*
 * Runs a middle-boss enemy as a set of state coroutines (appear, idle, following, attacking, ice
 * and die-stand), most of which loop once per frame while eCurrentState keeps their state and then
 * call NextState to hand over. The setup overrides configure the distance thresholds, shaders,
 * stats taken from the balance tables and MiddleBossTable row 5, a NavMeshAgent, a trigger capsule
 * collider and a hidden health gauge. The blink and intro coroutines swap shaders and rim values
 * on every material of the skinned mesh renderer. Distances are compared as squared magnitudes
 * against squared thresholds. Subscriptions made in Initialize and AddEvent are removed in
 * OnDestroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DungeonDLL;
public class DHEnemy_MiddleBoss_Mask : EnemyAIBase
{
	public GameObject OnFXShowWhrle;
	public GameObject OnFXAnimation;
	public Transform m_DisSolvPosition;
	private bool bFinish;
	/// <summary>
	/// The default of 20 only lasts until SetLevel sets 500. SetOption can then lower it to 40, and
	/// whichever of the two runs later decides the value.
	/// </summary>
	private float _moveDistanceSquared = 20f;
	private float _idleDistanceSquared = 20f;
	public float firingAngle = 45.0f;
	public float gravity = 8;
	public bool m_bFinishWork
	{
		get
		{
			return bFinish;
		}
		set
		{
			bFinish = value;
		}
	}
	/// <summary>
	/// The thresholds are squared, so 500 is about 22.4 units, 100 is 10 units and the 4.5 attack
	/// range is about 2.12 units.
	/// </summary>
	public override void SetLevel()
	{
		this.m_bPlayerDie = false;
		_moveDistanceSquared = 500f;
		_idleDistanceSquared = 100f;
		this._minAttackEffectRangeSquared = 4.5f;
		this.originshader = Shader.Find("Mobile/Bumped Specular_Alpha");
		this.Blinkshader = Shader.Find("Character/Ghost Shader");
		this.OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
		this.DisolveShader = Shader.Find("HotCake/DisSolve");
		if (this.objSkinMeshRender == null)
		{
			this.objSkinMeshRender = transform.Find("goblin ranger");
		}
		// This runs after the four Shader.Find calls, so OnBlink assigns loaded shaders: the
		// outline shader while in the area, otherwise the original one.
		OnBlink(false, 0);
		enemydLayer = LayerMask.NameToLayer("Enemy");
		PlayerdLayer = LayerMask.NameToLayer("Player");
		this.m_bHIted = false;
		this.isEnemyDie = false;
		this.OnFXShowWhrle.SetActive(false);
	}
	protected override void OnBlink(bool Blink, int id)
	{
		if (this.objSkinMeshRender == null)
		{
			return;
		}
		// A blink-on sets m_bHitBlinkWoking, so every later call returns here until the flag is
		// cleared. That is why OnBlinkTime clears it before its blink-off call.
		if (this.m_bHitBlinkWoking)
		{
			return;
		}
		if (Blink)
		{
			foreach (var item in this.objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				item.shader = Blinkshader;
				item.SetColor("_RimColor", new Color(1f, 1f, 1f, 0.0f));
				item.SetFloat("_Brightness", 3f);
				item.SetFloat("_RimPower", 0.2f);
				this.m_bHitBlinkWoking = true;
			}
			return;
		}
		foreach (var item in this.objSkinMeshRender.GetComponent<Renderer>().materials)
		{
			// While the attack state has set the in-area flag, materials get a solid red rim
			// outline instead of the original shader.
			if (m_isInArea)
			{
				item.shader = OutLineshader;
				item.SetColor("_RimColor", new Color(1f, 0f, 0f, 1f));
				item.SetFloat("_RimPower", 1.5f);
				continue;
			}
			item.shader = originshader;
		}
	}
	public override void AddAnimation()
	{
		m_Enmeynimation = GetComponent<DHMiddleBossAnimation>();
		
		Debug.Log("m_Enmeynimation>>>>" + m_Enmeynimation);
		// This needs a DHMiddleBossAnimation on the same object, because the enemy type is read
		// straight from it.
		this.m_EnemyType = m_Enmeynimation.m_EnemyType;
	}
	public override void Initialize()
	{
		this.m_bHitBlinkWoking = false;
		DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(OnStartShowAnimation), "OnStartShowAnimation");
	}
	protected override void SetCSV()
	{
		// In a single boss raid, the game level is replaced before the balance levels below are
		// read.
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
		}
		int iAtkLv = DHGameBalance.GetAtkLv();
		int iDefLv = DHGameBalance.GetDefLv();
		int iHpLv = DHGameBalance.GetHpLevel();
		int iEXPLV = DHGameBalance.GetEXP();
		int BossEXPLv = DHGameBalance.GetBossEXP();
		// Warriors use the plain keys and other characters add their player index, so each
		// character keeps its own chapter. Crack of time reads the max chapter instead of the
		// current one.
		int iCurStageindex = TPlayerPrefs.GetInt("cur_chap_normal");
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			iCurStageindex = TPlayerPrefs.GetInt("max_chap_lv");
		}
		if(DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
		{
			iCurStageindex = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex);
			if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
			{
				iCurStageindex = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
			}
		}
		nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MiddleBossTable[5].rewardcoin;
		enemy_hp = DHGameBalance.GetAddHPByChapter_MiddleBoss(iCurStageindex, MIDDLE_BOSS.MASK) + iHpLv + AddHP_By_Slider;
		fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_MiddleBoss(iCurStageindex, MIDDLE_BOSS.MASK) + iAtkLv + AddATK_By_Slider;
		fEnemyDef = DHGameBalance.GetAddDefByChapter_MiddleBoss(iCurStageindex, MIDDLE_BOSS.MASK) + iDefLv + AddDef_By_Slider;
		// Worked example: with hard_exp 30, normal_exp 20, iEXPLV 2 and BossEXPLv 3, HERO gives
		// 55, HARD gives 35 and any other mode gives 25.
		if(SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO){
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[5].hard_exp + DHGlobal.s_ScriptCSVPool.MiddleBossTable[5].normal_exp + iEXPLV + BossEXPLv;
		}else if(SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD){
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[5].hard_exp + iEXPLV + BossEXPLv;
		}else{
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[5].normal_exp + iEXPLV + BossEXPLv;
		}
		fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
		fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);
		// This runs after the mode-based sum, so crack of time always gives zero experience.
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME){
			iEnemyExpToPlayer = 0;
		}
		ForTest();
	}
	public override void InitialFindScript()
	{
		isPassAleady = false;		
		agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		if (agent == null)
		{
			gameObject.AddComponent<NavMeshAgent>();
			agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		}
		// In Unity a lower avoidance value is more important, so at 70 this agent yields to agents
		// at the default of 50.
		agent.avoidancePriority = 70;
		
		agent.stoppingDistance = 0.5f;
	}
	//监听音效接口
	public override void AddEvent()
	{	
		if (m_DHDungeonPoolManager == null)	
		{	
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}
		OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
	}
	public override void SetOption(EnemyOption InEnemyOption)
	{
		if (InEnemyOption == EnemyOption.BOSS_ZONE)
		{
			_moveDistanceSquared = 40;
			_idleDistanceSquared = Mathf.Min(_idleDistanceSquared, _moveDistanceSquared);
		}
	}
	void OnDestroy()
	{
		this.m_DHDungeonPoolManager = null;
		OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
		GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
		DHNotificationCenter.instance.RemoveObserver(this, "OnStartShowAnimation");
	}
	public override void AddCollider()
	{
		//add CapsuleCollider
		gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0, 0.5f, 0);
		gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
		gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
		gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
	}
	
	public override void AddGaugeBar()
	{
		m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
		scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
		m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(this.transform);
		m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.35f);
		m_Gauge.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
		m_Gauge.gameObject.SetActive(false);
	}
	//逻辑程序
	private IEnumerator ICE_STATE()
	{
		// Freezes the boss for 4 seconds: gravity is off and the animation is stopped, the time is
		// checked at each end of frame, and then the boss goes to idle with sub-state 2.
		float fTime = Time.time + 4f;
		SetInArea(false);
		if(GetComponent<Rigidbody>() != null)
		{
			GetComponent<Rigidbody>().useGravity = false;
			GetComponent<Rigidbody>().Sleep();
		}
		m_Enmeynimation.AnimationStop();
		bool isWorking = true;
		while(isWorking)
		{
			if(Time.time - fTime > 0)
			{
				isWorking = false;
			}
			yield return new WaitForEndOfFrame();
 		}
		m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
		this.SetNextState(EnemyState.IDLE, (int)EnemySubState.ID_STAT2);
		NextState();
	}
	
	private IEnumerator APPEAR_STATE()
	{
		SetInArea(false);
		// Each frame in APPEAR it replays the appear animation, asks for IDLE with sub-state 5 and
		// starts the intro coroutine.
		while(this.eCurrentState == EnemyState.APPEAR)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
			this.SetNextState(EnemyState.IDLE,(int)EnemySubState.ID_STAT5);
			StartCoroutine("OnStartAnimationBoss");
			yield return new WaitForEndOfFrame();
		}
		NextState();
	}
	//执行动画
	public void OnStartShowAnimation(object obj)
	{
		StartCoroutine("OnStartAnimationBoss");
	}
	/// <summary>
	/// Shows the mesh and the whirl effect, slows the "Take_001" clip to 0.65 speed and fades the
	/// red rim for 1.5 seconds. Because ft grows by 0.75 per second, the Lerp reaches 0 after about
	/// 1.33 seconds and stays clamped there. Afterwards the original shader comes back with a dim
	/// rim, and the boss goes to idle unless it is in BOSS_SHOW.
	/// </summary>
	private IEnumerator OnStartAnimationBoss()
	{
		yield return new WaitForEndOfFrame();
		this.objSkinMeshRender.gameObject.SetActive(true);
		if(OnFXShowWhrle != null)
		{
			OnFXShowWhrle.SetActive(true);
		}
		if(OnFXAnimation != null)
		{
			OnFXAnimation.GetComponent<Animation>()["Take_001"].speed = 0.65f;
		}
		foreach(var item in this.objSkinMeshRender.GetComponent<Renderer>().materials)
		{
			
			item.shader = Blinkshader;
			item.SetColor("_RimColor", new Color(1.0f, 0f, 0f, 1f));
			item.SetFloat("_RimPower", 2.0f);
			item.SetFloat("_Brightness", 3.0f);
		}
		float fTime = Time.time + 1.5f;
		float ft = 0;
		while(Time.time - fTime < 0)
		{
			ft += Time.deltaTime * 0.75f;
			foreach(var item in this.objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				item.SetFloat("_RimPower", Mathf.Lerp(2.0f, 0f, ft));
			}
			yield return new WaitForEndOfFrame();
		}
		
		foreach(var item in this.objSkinMeshRender.GetComponent<Renderer>().materials)
		{
			item.shader = this.originshader;
			item.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1f));
			item.SetFloat("_RimPower", 0.5f);
		}
		
		if(this.eCurrentState != EnemyState.BOSS_SHOW)
		{
			this.SetNextState(EnemyState.IDLE, (int)EnemySubState.ID_STAT2);
			NextState();
		}
	}
	private IEnumerator IDLE_STATE()
	{		
		SetInArea(false);
		if(GetComponent<Rigidbody>() != null)
		{
			GetComponent<Rigidbody>().useGravity = false;
			GetComponent<Rigidbody>().Sleep();
		}
		yield return new WaitForEndOfFrame();
		// Range(0, 100) returns 0 to 99, so only 51 to 99 pass: a 49% chance to shout.
		int irnd = UnityEngine.Random.Range(0, 100);
		if(irnd > 50)
		{
			OnEventSound(gameObject, eID.MONSTER_ZOMBIE_SHOUT);
		}		
		while (this.eCurrentState == EnemyState.IDLE) 
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
			if(!m_bPlayerDie)
			{
				var enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;
				// Within about 2.12 units the boss attacks, within the idle threshold it follows,
				// and farther away it keeps idling. Nothing is checked once the player has died.
				if(enemyDistance < _minAttackEffectRangeSquared)
				{
					this.SetNextState(EnemyState.ATTACKING,(int)EnemySubState.ID_STAT12);
				}
				else
				if (enemyDistance < _idleDistanceSquared) 
				{
					this.SetNextState(EnemyState.FOLLOWING,(int)EnemySubState.ID_STAT4);
					yield return new WaitForEndOfFrame(); 
				}
			}
			yield return new WaitForEndOfFrame();
		}
		NextState();
	}
	//跟随状态
	private IEnumerator FOLLOWING_STATE()
	{
		SetInArea(false);
		//启用ridbody
		if(GetComponent<Rigidbody>() != null)
		{
			GetComponent<Rigidbody>().WakeUp();
			GetComponent<Rigidbody>().useGravity = true;
			GetComponent<Rigidbody>().isKinematic = false;
			GetComponent<CapsuleCollider>().isTrigger = false;
		}
		// The agent is off for one frame while the rigidbody wakes and the collider turns solid,
		// and then it is turned back on.
		agent.enabled = false;
		yield return new WaitForEndOfFrame();
		agent.enabled = true;
		m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.MOVE, 0.5f);
		while (this.eCurrentState == EnemyState.FOLLOWING) 
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
			Vector3 difference =  OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position- m_Transform.position;
			var distanceSquared = difference.sqrMagnitude;
			if(agent.enabled)
			{
				agent.Resume();
				agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
			}
			// The move threshold is far larger than the attack range, so at most one of these two
			// requests fires in a frame.
			if (distanceSquared > _moveDistanceSquared)
				this.SetNextState(EnemyState.IDLE,(int)EnemySubState.ID_STAT5);
			
			if(distanceSquared < _minAttackEffectRangeSquared)
			{
				this.SetNextState(EnemyState.ATTACKING,(int)EnemySubState.ID_STAT6);
			}
			yield return new WaitForEndOfFrame();
		}		
		NextState();
 	}

	/// <summary>
	/// A 0.25-second hit flash. The flag is cleared before the blink-off call, otherwise OnBlink
	/// would ignore that call.
	/// </summary>
	private IEnumerator OnBlinkTime()
	{
		OnBlink(true, 60);
		yield return new WaitForSeconds(0.25f);
		this.m_bHitBlinkWoking = false;
		OnBlink(false, 60);
	}

	//死亡状态/
	private IEnumerator DIE_STAND_STATE()
	{
		if(GetComponent<Collider>().enabled == false)
		{
			// yield return null only waits one frame, so the death steps still run even when the
			// collider is disabled.
			yield return null;
		}
		isEnemyDie = true;
		OnBlink(true, 3);
		agent.enabled = false;
		OnEventSound(gameObject, eID.MONSTER_DIE);
		// Victory is posted for a boss raid and any unlisted mode. Crack of time, pet exploring
		// and battlefield post nothing.
		switch(SingltonBase<DHGlobal>.Instance.g_eGameMode)
		{
		case eGameMode.SINGLE_BOSS_RAID:
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
			break;
		case eGameMode.CRACK_OF_TIME:
		case eGameMode.EXPLORE_FOR_PET:
		case eGameMode.DF_BATTLE_FIELD:
			break;
		default:
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
			break;
		}
		OnBlink(false, 4);
		OnDieGroundFX();
		OnDieSkeleton_Explde();
		GetHitedMessage(this.gameObject, eID.MONSTER_DIE);
		OnGoundOff();
		OnBonus();
		// Destroying the object triggers OnDestroy, which removes the event subscriptions.
		Destroy(gameObject);		
	}
	//攻击状态

	private IEnumerator ATTACKING_STATE()
	{	
		SetInArea(true);
		if(agent.enabled ==true) agent.Stop();
				
		if(GetComponent<Rigidbody>() != null)
		{
			GetComponent<Rigidbody>().useGravity = false;
			GetComponent<Rigidbody>().Sleep();
		}
		if(GetComponent<Collider>() != null)	GetComponent<Collider>().isTrigger = true;	

		while (this.eCurrentState == EnemyState.ATTACKING) 
		{
			// This relies on the Unity object bool conversion, so a missing or destroyed focus
			// counts as false.
			if(OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
			{
				var enemyDistance = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
				if(enemyDistance < _minAttackEffectRangeSquared)
				{
					if(!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
					{
						m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
					}					
				}
				else
				{
					if(!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
					{
						// It sets eCurrentState directly, and only after the current attack
						// animation ends, which lets a swing finish before the loop leaves for
						// FOLLOWING or IDLE.
						this.eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)? EnemyState.FOLLOWING : EnemyState.IDLE;
						m_Enmeynimation.SetFullCurrentAnimatoin(0f);
					}
				}
			}
			else 
			{
				if(!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
				{
					this.eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)? EnemyState.FOLLOWING : EnemyState.IDLE;
					m_Enmeynimation.SetFullCurrentAnimatoin(0f);
				}
			}
			
			yield return new WaitForEndOfFrame();
		}
		NextState();
	}
	/// <summary>
	/// Plays the mask attack sound and then applies an enemy hit to the player.
	/// </summary>
	public void OnEnemyHitPlayerSkill()
	{
		OnEventSound(gameObject, eID.SND_MASKER_ATTACK);
		OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
	}
	protected override void OnInsideHited_FX()
	{
		OnEventSound(gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
	}

	/// <summary>
	/// Writes _Amount to every material and returns true while the value is below 1. For example,
	/// 0.4 returns true and 1.0 returns false.
	/// </summary>
	bool OnChangeMount(float fValue)
	{
		foreach(var item in this.objSkinMeshRender.GetComponent<Renderer>().materials)
		{
			item.SetFloat("_Amount", fValue);
		}
		if(fValue >= 1.0)
		{
			return false;
		}
		return true;
	}
	private void OnRidbody()
	{
	}
	private void Update()
	{
	}
	/// <summary>
	/// Unity runs LateUpdate after every Update, so the boss faces its target after movement has
	/// been applied that frame.
	/// </summary>
	private void LateUpdate()
	{
		LookAtTarget();
	}

	protected override IEnumerator SimulateProjectile()
	{
		yield return null;
	}	
	public void SetDestroyFinish()
	{
	}
	private IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood)
	{
		yield return new WaitForEndOfFrame();
	}
	
	
	
	/// <summary>
	/// Gives outside callers the inherited HitedCount.
	/// </summary>
	public int GetCount()
	{
		return HitedCount;
	}
}
