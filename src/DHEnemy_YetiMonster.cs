/*
 * A Yeti enemy whose behaviour runs as a chain of state coroutines: APPEAR hands over to IDLE,
 * IDLE moves to FOLLOWING or ATTACKING by squared distance to the focus target, and DIE_STAND
 * plays the death sequence. Each state loops while eCurrentState still matches and then calls
 * NextState, so a state ends when something calls SetNextState or writes eCurrentState directly.
 * SetLevel must run first: it sets the distance thresholds, the shaders and the layer ids, and it
 * starts IELateUpdate, which turns the Yeti toward its target every 0.25 s until isEnemyDie is
 * set. SetCSV derives HP, attack, defence, coins and experience from the game mode and chapter
 * level.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHEnemy_YetiMonster : EnemyAIBase
{
	public Transform m_DisSolvPosition;
	private bool bFinish;
	/// <summary>
	/// Squared range. FOLLOWING drops back to IDLE once the target is beyond it. SetLevel sets it
	/// to 500 (about 22.4 units) and SetOption can lower it to 40.
	/// </summary>
	float _moveDistanceSquared = 20f;
	/// <summary>
	/// Squared range inside which IDLE starts FOLLOWING. SetLevel sets it to 80, which is about 8.9
	/// units.
	/// </summary>
	float _idleDistanceSquared = 20f;

	public float firingAngle = 45.0f;
	public float gravity = 8.0f;

	/// <summary>
	/// Every threshold here is compared against sqrMagnitude. For example,
	/// _minAttackEffectRangeSquared 9.5 is about 3.08 units, so a target 3 units away (9 squared)
	/// triggers an attack straight from IDLE.
	/// </summary>
	public override void SetLevel()
	{
		m_bPlayerDie = false;
		_moveDistanceSquared = 500f;
		_idleDistanceSquared = 80f;

		_minAttackEffectRangeSquared = 9.5f;
		
		originshader   = Shader.Find("Mobile/Bumped Diffuse");
		Blinkshader   = Shader.Find("Character/Ghost Shader");
		OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
		DisolveShader = Shader.Find("HotCake/DisSolve");

		if (objSkinMeshRender == null)
		{
			// OnBlink and OnChangeMount rewrite the Renderer materials on this child, and both
			// would fail without it; OnBlink returns early when it is null.
			objSkinMeshRender = transform.Find("Base HumanPelvis");
		}

		OnBlink(false, 0);
		
		enemydLayer = LayerMask.NameToLayer("Enemy");
		PlayerdLayer = LayerMask.NameToLayer("Player");
		
		m_bHIted = false;
		isEnemyDie = false;

		// Started by name, so it can be stopped by name. It runs until isEnemyDie is set in
		// DIE_STAND_STATE.
		StartCoroutine("IELateUpdate");
	}
	
	/// <summary>
	/// Blink true swaps every material to the ghost shader with a white rim and sets
	/// m_bHitBlinkWoking. While that flag is set, every later call returns at once, including Blink
	/// false, until OnBlinkTime or Initialize clears it. Blink false picks the red-rim outline
	/// shader when m_isInArea is true, and the original shader otherwise.
	/// </summary>
	protected override void OnBlink(bool Blink, int id)
	{
		if (objSkinMeshRender == null)
		{
			return; 
		}
		
		if (m_bHitBlinkWoking == true)
		{
			return;
		}
		
		if (Blink == true)
		{
			foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				mat.shader = Blinkshader;
				mat.SetColor("_RimColor", new Color(1f, 1f, 1f, 0f));
				mat.SetFloat("_Brightness", 3f);
				mat.SetFloat("_RimPower", 0.2f);
				
				// The flag is set inside the loop, so it stays false when the renderer has no
				// materials.
				m_bHitBlinkWoking = true;
			}	
		}
		else
		{
			foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				if (m_isInArea == true)
				{
					mat.shader = OutLineshader;
					mat.SetColor("_RimColor", new Color(1f, 0f, 0f, 1f));
					mat.SetFloat("_RimPower", 1.5f);
				}
				else 
				{
					mat.shader = originshader;
				}
			}
		
		}
	}
	
	public override void Initialize()
	{
		m_bHitBlinkWoking = false;
	}
	
	public override void AddAnimation() 
	{ 
		m_Enmeynimation  = this.GetComponent<DFBattleFieldEnemyAnimation>();
		m_EnemyType = m_Enmeynimation.m_EnemyType;
	}
	
	/// <summary>
	/// Health, attack and defence are each the chapter value from the balance tables, plus a
	/// level-based bonus, plus a slider bonus. Only the chapter level itself comes from different
	/// sources per mode.
	/// </summary>
	protected override void SetCSV()
	{
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			// In single boss raid, the global game level is overwritten before any stats are read.
			SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
		}

		MONSTER mon = MONSTER.DF_YETI_MONSTER;
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.DF_BATTLE_FIELD)
		{ 
			int nStat = DHGameBalance.df_GetAtkLv();
			int nDef = DHGameBalance.df_GetDefLv();
			int nHp = DHGameBalance.df_GetHpLevel();
			int nExp = DHGameBalance.df_GetEXP();
			int level = SingltonBase<DHGlobal>.Instance.g_dfLevel;
			// g_dfLevel is bucketed by hundreds: 0–99 gives 1, 250 gives 3, and 900 or more gives
			// 10. A negative value also falls to the final else and gives 10.
			if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 0 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 100)
				level = 1;
			else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 100 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 200)
				level = 2;
			else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 200 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 300)
				level = 3;
			else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 300 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 400)
				level = 4;
			else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 400 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 500)
				level = 5;
			else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 500 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 600)
				level = 6;
			else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 600 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 700)
				level = 7;
			else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 700 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 800)
				level = 8;
			else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 800 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 900)
				level = 9;
			else
				level = 10;

			enemy_hp		   = DHGameBalance.GetAddHPByChapter_Monster(level, mon) + nHp + AddHP_By_Slider;
			fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(level, mon) + nStat + AddATK_By_Slider;
			fEnemyDef		   = DHGameBalance.GetAddDefByChapter_Monster(level, mon) + nDef + AddDef_By_Slider;
			nCoin_Bunus		   = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)mon].rewardcoin;

			// Level 6 and up (g_dfLevel of 500 or more) pays hard_exp; lower levels pay
			// normal_exp.
			if(level > 5)
				iEnemyExpToPlayer  = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)mon].hard_exp + nExp;
			else
				iEnemyExpToPlayer  = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)mon].normal_exp + nExp;
			
			// Negative HP from the summed bonuses is clamped to zero.
			if (enemy_hp <= 0f)
				enemy_hp = 0;
			
			// Damage against the player and against the pet are both derived from the unmodified
			// attack value.
			fAttackDemageByEnemy        = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
			fAtkDemagePetByEnemy        = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);
		}
		else
		{
			// Stage modes read the chapter from preferences, per character for heroes after the first;
			// Crack of Time uses the highest chapter reached instead of the current one.
			int nLevel = TPlayerPrefs.GetInt("cur_chap_normal", 0);
			if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
				nLevel = TPlayerPrefs.GetInt("max_chap_lv", 0);
			
			if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
			{
				nLevel = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
				if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
					nLevel = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			}
			
			int nStat = DHGameBalance.GetAtkLv();
			int nDef  = DHGameBalance.GetDefLv();
			int nHp   = DHGameBalance.GetHpLevel();
			int nExp  = DHGameBalance.GetEXP();

			enemy_hp		   = DHGameBalance.GetAddHPByChapter_Monster(nLevel, mon) + nHp + AddHP_By_Slider;
			fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(nLevel, mon) + nStat + AddATK_By_Slider;
			fEnemyDef		   = DHGameBalance.GetAddDefByChapter_Monster(nLevel, mon) + nDef + AddDef_By_Slider;
			nCoin_Bunus		   = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)mon].rewardcoin;
			
			if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
			{
				// HERO mode pays hard and normal experience added together; HARD pays only
				// hard_exp.
				iEnemyExpToPlayer =	DHGlobal.s_ScriptCSVPool.MonsterTable[(int)mon].hard_exp +
					DHGlobal.s_ScriptCSVPool.MonsterTable[(int)mon].normal_exp + nExp;
			}
			else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
			{
				iEnemyExpToPlayer =	DHGlobal.s_ScriptCSVPool.MonsterTable[(int)mon].hard_exp + nExp;
			}
			else
			{
				iEnemyExpToPlayer =	DHGlobal.s_ScriptCSVPool.MonsterTable[(int)mon].normal_exp + nExp;
			}

			if (enemy_hp <= 0f)
				enemy_hp = 0;

			fAttackDemageByEnemy        = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
			fAtkDemagePetByEnemy        = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);
		}

		// Crack of Time zeroes the experience after either branch has set it.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
			iEnemyExpToPlayer = 0;
	}
	
	/// <summary>
	/// Resets the one-shot SetDestroy guard. It also makes sure a NavMeshAgent exists, adding one
	/// when it is missing, before setting its avoidance priority and a 0.5 stopping distance.
	/// </summary>
	public override void InitialFindScript()
	{
		isPassAleady = false;
		
		agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		if (agent == null)
		{
			gameObject.AddComponent<NavMeshAgent>();
			agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		}
		
		agent.avoidancePriority = 70;
		agent.stoppingDistance = 0.5f;
	}
	
	/// <summary>
	/// Every subscription made here is undone in OnDestroy; a handler added here without its
	/// removal there stays attached after the object is gone.
	/// </summary>
	public override void AddEvent()
	{
		if (m_DHDungeonPoolManager == null)
		{
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}

		OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
	}
	
	/// <summary>
	/// In a boss zone the follow range shrinks to 40, and the idle range is capped to it. With
	/// SetLevel's 80, both become 40 (about 6.3 units). SetLevel overwrites both values, so these
	/// limits hold only if SetOption runs after it.
	/// </summary>
	public override void SetOption(EnemyOption InEnemyOption)
	{
		if (InEnemyOption == EnemyOption.BOSS_ZONE)
		{
			_moveDistanceSquared = 40f;
			_idleDistanceSquared = Mathf.Min(_idleDistanceSquared, _moveDistanceSquared);
		}
	}
	
	void OnDestroy()
	{
		OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
		GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
	}
	
	public override void AddCollider()
	{
		// The capsule is 3 tall with radius 0.5 and starts as a trigger. FOLLOWING_STATE makes it
		// solid, and ATTACKING_STATE turns it back into a trigger.
		gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0f, 0.5f, 0f);
		gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
		gameObject.GetComponent<CapsuleCollider>().height = 3.0f;
		gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
	}
	
	public override void AddGaugeBar()
	{
		m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
		scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
		
		m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(this.transform);
		m_Gauge.transform.localScale = Vector3.one;
		// The gauge is created hidden and follows this transform through SetAddPosition.
		m_Gauge.gameObject.SetActive(false);
	}
	
	IEnumerator APPEAR_STATE(){
		SetInArea(false);
		float fDelayTime = 1.25f;
		// Each pass replays the appear animation, queues IDLE and waits 1.25 s before checking the
		// state again.
		while (eCurrentState == EnemyState.APPEAR)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
			SetNextState(EnemyState.IDLE, 3);
			yield return new WaitForSeconds(fDelayTime);
		}
		
		NextState();
	}
	
	IEnumerator IDLE_STATE(){
		SetInArea(false);
		
		// Gravity is turned off and the body is put to sleep, so the idle Yeti stays where it is
		// instead of drifting.
		if (GetComponent<Rigidbody>() != null)
		{
			GetComponent<Rigidbody>().useGravity = false;
			GetComponent<Rigidbody>().Sleep();
		}
		
		yield return new WaitForEndOfFrame();
		int irnd = UnityEngine.Random.Range(0, 100);
		// Random.Range on ints returns 0–99, so values 51–99 shout: a 49 in 100 chance.
		if (irnd > 50)
			 OnEventSound(gameObject, eID.MONSTER_ZOMBIE_SHOUT);
		
		while (eCurrentState == EnemyState.IDLE)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
			// 플레이어와 거리를 구한다.
			if (m_bPlayerDie == false)
			{
				float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;
				// The attack range is checked first, so a target inside both ranges is attacked
				// rather than followed.
				if (enemyDistance < _minAttackEffectRangeSquared)
				{
					SetNextState(EnemyState.ATTACKING, 12);
				}
				else if (enemyDistance < _idleDistanceSquared)
				{
					SetNextState(EnemyState.FOLLOWING, 4);
				}
			}
			yield return new WaitForEndOfFrame();
		}
		
		NextState();
	}
	
	/// <summary>
	/// Physics are woken up, gravity is turned on and the collider is made solid. The agent is
	/// enabled and resumed unless the Yeti is dying. Each frame the agent is re-aimed at the
	/// target's current position. For example, a target 10 units away (100 squared, under 500)
	/// keeps the chase going, and one 2.5 units away (6.25, under 9.5) switches to attacking.
	/// </summary>
	IEnumerator FOLLOWING_STATE()
	{
		SetInArea(false);
		
		if (GetComponent<Rigidbody>() != null)
		{
			GetComponent<Rigidbody>().WakeUp();
			GetComponent<Rigidbody>().useGravity = true;
			GetComponent<Rigidbody>().isKinematic = false;
			GetComponent<CapsuleCollider>().isTrigger = false;
		}
		
		if (m_bCurrentDie() == false)
		{
			if (agent.enabled == false)
			{
				agent.enabled = true;
			}
			
			agent.Resume();
		}
		
		yield return new WaitForEndOfFrame();
		
		while (eCurrentState == EnemyState.FOLLOWING)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
			Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
			
			float distanceSquared = difference.sqrMagnitude;
			
			if (agent.enabled == true)
			{
				agent.Resume();
				agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
			}
			
			float fDistance = _minAttackEffectRangeSquared;
			
			if (distanceSquared > _moveDistanceSquared)
			{
				SetNextState(EnemyState.IDLE, 5);
			}
			else if (distanceSquared < fDistance)
			{
				SetNextState(EnemyState.ATTACKING, 6);
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		NextState();
	}
	
	/// <summary>
	/// The latch must be cleared before the second OnBlink call, because OnBlink returns
	/// immediately while m_bHitBlinkWoking is set.
	/// </summary>
	IEnumerator OnBlinkTime()
	{
		OnBlink(true, 60);
		yield return new WaitForSeconds(0.25f);
		m_bHitBlinkWoking = false;
		OnBlink(false, 60);
	}
	
	/// <summary>
	/// The death steps are spaced one frame apart, ending with Destroy. Setting isEnemyDie first
	/// stops the IELateUpdate look-at loop.
	/// </summary>
	IEnumerator DIE_STAND_STATE()
	{
		isEnemyDie = true;
		OnBlink(true, 3);
		OnEventSound(gameObject, eID.MONSTER_DIE);
		OnBlink(false, 4);
		OnDieGroundFX();
		
		yield return new WaitForEndOfFrame();
		OnDieSkeleton_Explde();
		
		yield return new WaitForEndOfFrame();
		GetHitedMessage(this.gameObject, eID.MONSTER_DIE);
		yield return new WaitForEndOfFrame();
		OnGoundOff();
		
		yield return new WaitForEndOfFrame();
		OnBonus();
		
		yield return new WaitForEndOfFrame();
		Destroy(gameObject);
	}
	
	IEnumerator ATTACKING_STATE()
	{
		// m_bHIted stays true while the attack loop runs, so a second ATTACKING_STATE started
		// meanwhile skips straight to its final yield.
		if (m_bHIted == false)
		{
			SetInArea(true);
			
			if (agent.enabled == true)
			{
				agent.Stop();
			}
			
			if (GetComponent<Rigidbody>() != null)
			{
				GetComponent<Rigidbody>().useGravity = false;
				GetComponent<Rigidbody>().Sleep();
			}
			
			if (GetComponent<Collider>() != null)
			{
				GetComponent<Collider>().isTrigger = true;
			}
			float fAddDistance = _minAttackEffectRangeSquared;
			
			while (eCurrentState == EnemyState.ATTACKING)
			{
				// While the target is in range, ATTACK02 is restarted whenever it is not playing.
				// Once the target leaves, the state switches only after the current swing
				// finishes, so an attack is never cut off.
				if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) != null)
				{
					
					if ((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < fAddDistance)
					{
						if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02) == false)
						{
							m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK02);
						}
					}
					else
					{
						if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02) == false)
						{
							eCurrentState = EnemyState.FOLLOWING;
							m_Enmeynimation.SetFullCurrentAnimatoin(0f);
						}
					}
				}
				else
				{
					if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02) == false)
					{
						// The focus is queried again here. If it is still missing, the state falls
						// back to IDLE.
						eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) ? EnemyState.ATTACKING : EnemyState.IDLE;
						m_Enmeynimation.SetFullCurrentAnimatoin(0f);
					}
				}
				
				m_bHIted = true;
				yield return new WaitForEndOfFrame();
			}
			
			m_bHIted = false;
			NextState();
		}
		
		yield return new WaitForEndOfFrame();
	}
	
	/// <summary>
	/// Spawns the hand effect at the target's position and rotation, then passes it this transform
	/// and the target position. Finally it turns the effect to the Yeti's facing.
	/// </summary>
	public void OnLongDistanceHitPlayerSkill()
	{
		OnEventSound(gameObject, eID.MONSTER_ZOMBIE_ATTACK);
		GameObject objFX = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.DEADMAN_HAND_ATK),
												   Vector3.zero, Quaternion.identity);
		objFX.transform.position = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position;
		objFX.transform.rotation = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).rotation;
		objFX.SetActive(true);
		objFX.GetComponent<DHDeadMan_HandParent>().OnSendMessageByUndead(m_Transform, OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position);
		objFX.transform.forward = m_Transform.forward;
	}
	
	public void OnEnemyHitPlayerSkill()
	{
		float distance = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
		// The hit reach is 11.2 squared (about 3.35 units), slightly more than the 9.5
		// attack-start range, so a target that stepped back a little is still hit. For example,
		// 3.2 units gives 10.24, which hits.
		if (distance <= 11.2f)
		{
			OnEventSound(gameObject, eID.MONSTER_ZOMBIE_ATTACK);
			OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY);
		}
	}
	
	protected override void OnInsideHited_FX()
	{
		OnEventSound(gameObject, eID.PLAYER_HITED_BY_ENEMY);
	}
	
	/// <summary>
	/// Writes the same _Amount to every material. It returns true while the value is below 1, so a
	/// caller can keep raising it until the return turns false. For example, 0.6 returns true and
	/// 1.0 returns false.
	/// </summary>
	bool OnChangeMount(float fValue)
	{
		foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
		{
			mat.SetFloat("_Amount", fValue);
		}
		
		if (fValue >= 1f)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	
	void OnRidbody()
	{
	}
	
	void Update()
	{
	}
	
	private void LateUpdate()
	{
	}
	
	IEnumerator IELateUpdate()
	{
		while(isEnemyDie == false)
		{
			LookAtTarget();
			yield return new WaitForSeconds(0.25f);
		}
	}
	
	/// <summary>
	/// Runs only once per life, guarded by isPassAleady, which InitialFindScript resets. It spawns
	/// the blood effect 0.5 units up under the same parent as the Yeti, then forces DIE_STAND at
	/// once.
	/// </summary>
	public void SetDestroy(Transform Inplayer, GameObject InBlood)
	{
		if (isPassAleady == true)
		{
			return; 
		}
		
		isPassAleady = true;
		GameObject BloodObj = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0f, 0.5f, 0f), Quaternion.identity);
		BloodObj.transform.parent = transform.parent;
		
		SetNextState(EnemyState.DIE_STAND, 13);
		NextState();
	}
	
	protected override IEnumerator SimulateProjectile()
	{
		yield return null;
	}
	
	
	public void SetDestroyFinish()
	{
	}
	
	IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood)
	{
		yield return new WaitForEndOfFrame();
	}
	
	public bool m_bFinishWork
	{
		get { return bFinish; }
		set { bFinish = value; }
	}
	
	/// <summary>
	/// Returns HitedCount from the base.
	/// </summary>
	public int GetCount()
	{
		return 	HitedCount;
	}
}
