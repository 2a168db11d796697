/*
 * Drives a middle-boss enemy as state coroutines on top of EnemyAIBase. Setup methods load
 * shaders, then take stats and experience from game balance and the middle-boss table. They also
 * add a NavMeshAgent, a trigger capsule and a hidden gauge, and hook sound and player events. The
 * appear, idle, following and attacking coroutines loop while eCurrentState matches their state,
 * comparing squared distances to the focus transform against the squared ranges set in SetLevel,
 * queue a next state with SetNextState, and call NextState once the loop ends. Material shaders on
 * the skinned mesh are swapped for hit blinks, the in-area outline and the appear look, and death
 * runs through SetDestroy into DIE_STAND_STATE.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using DungeonDLL;

public class DHE_MiddleBoss_DevileDog : EnemyAIBase
{
	/// <summary>
	/// Whirl effect that SetLevel hides and OnStartAnimationBoss turns back on.
	/// </summary>
	public GameObject		OnFXShowWhrle;
	public GameObject	OnFXAnimation;
	public Transform	m_DisSolvPosition;

	private bool bFinish;
	public bool m_bFinishWork { get{ return bFinish; } set{ bFinish = value;} }

	/// <summary>
	/// Distances here are compared squared, so no square root is needed: a value of 100 means a
	/// radius of 10 units.
	/// </summary>
	private float _moveDistanceSquared = 20.0f;
	private float _idleDistanceSquared = 20.0f;

	public float firingAngle = 45.0f;
	public float gravity = 8.0f;

	/// <summary>
	/// Resets flags, sets the squared ranges and loads the four shaders the other methods switch
	/// between. With these values, attack starts within about 2.35 units (5.5), following starts
	/// within 10 (100), and following gives up past about 22.4 units (500).
	/// </summary>
	public override void SetLevel()
	{
		m_bPlayerDie = false;
		_moveDistanceSquared = 500.0f;
		_idleDistanceSquared = 100.0f;
		_minAttackEffectRangeSquared = 5.5f;
	
		originshader = Shader.Find ("Mobile/Bumped Diffuse");        
		Blinkshader = Shader.Find ("Character/Ghost Shader");
		OutLineshader = Shader.Find ("DungenHunter/RimLighting/Bumped");
		DisolveShader = Shader.Find ("HotCake/DisSolve");

		// If no renderer object was assigned, falls back to the child named "goblin ranger"; every
		// shader swap in this class reads its Renderer, so this must succeed.
		if(objSkinMeshRender == null)
		{ objSkinMeshRender = transform.Find("goblin ranger"); }
		
		// Applies the non-blink look right away, either the red outline or the original shader,
		// depending on m_isInArea.
		OnBlink(false, 0);
		
		enemydLayer = LayerMask.NameToLayer("Enemy");
		PlayerdLayer = LayerMask.NameToLayer("Player");
		
		m_bHIted = false;
		isEnemyDie = false;
		OnFXShowWhrle.SetActive(false);
	}

	/// <summary>
	/// The id argument is not read here. A blink sets m_bHitBlinkWoking, and while it is set every
	/// call returns early, so OnBlinkTime must clear the flag before asking for the normal look
	/// back.
	/// </summary>
	protected override void OnBlink(bool Blink,int id)
	{
		if ( objSkinMeshRender == null ) 
		{ return; }

		if( m_bHitBlinkWoking ){ return ; }
		if(Blink)
		{
			foreach ( Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				mat.shader = Blinkshader;
				mat.SetColor("_RimColor",new Color(1.0f, 1.0f, 1.0f, 0.0f));
				mat.SetFloat("_Brightness", 3.0f);
				mat.SetFloat("_RimPower", 0.2f);
				// The flag is set inside the loop, so a renderer with no materials never enters
				// the blinking state.
				m_bHitBlinkWoking = true;
			}	
		}
		else
		{
			foreach ( Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				// While m_isInArea is true (ATTACKING_STATE sets it), the normal look is a red rim
				// outline instead of the original shader.
				if( m_isInArea )
				{
					mat.shader = OutLineshader;
					mat.SetColor("_RimColor",new Color(1.0f, 0, 0, 1.0f));
					mat.SetFloat("_RimPower", 1.5f);	
				}
				else
				{ mat.shader = originshader; }
			}
		}
	}
	public override void AddAnimation()
	{
		m_Enmeynimation = GetComponent<DHMiddleBossAnimation>();
		m_EnemyType = m_Enmeynimation.m_EnemyType;
	}
	
	public override void Initialize()
	{
		m_bHitBlinkWoking = false;		
		// Lets other code start the boss show through the notification center; OnDestroy removes
		// this observer by the same name.
		DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(OnStartShowAnimation), "OnStartShowAnimation");
	}
	

	////////////////////////////////////////////////
	protected override void SetCSV()
	{
		if (DHGlobal.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			DHGlobal.Instance.m_iGameLevel = DHUtility.GetBossLevel();
		}
		
		int iAddAtk = DHGameBalance.GetAtkLv();
		int iAddDef = DHGameBalance.GetDefLv();
		int iAddHp  = DHGameBalance.GetHpLevel();
		int iAdd_Exp = DHGameBalance.GetEXP();
		int iAdd_Exp_Boss = DHGameBalance.GetBossEXP();
		
		// The chapter comes from cur_chap_normal, or from max_chap_lv in CRACK_OF_TIME; for any
		// player index other than WARRIOR, the same keys are read with that index appended.
		int _CurChap = TPlayerPrefs.GetInt("cur_chap_normal", 0); // 운영팀 요청 시작 히스토리 수장 넘겨주기 
		if( DHGlobal.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME ){  _CurChap = TPlayerPrefs.GetInt("max_chap_lv",0); } // 운영팀 요청 시작 히스토리 수장 넘겨주기
		/************************************/
		/* Friend Direct Select */
		if( DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR )
		{
			_CurChap = TPlayerPrefs.GetInt("cur_chap_normal_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			if( DHGlobal.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME ){  _CurChap = TPlayerPrefs.GetInt("max_chap_lv_"+(int)DHGlobal.g_CurrentPlayerIndex,0); } // 운영팀 요청 시작 히스토리 수장 넘겨주기			
		}
		/************************************/
		nCoin_Bunus =DHGlobal.s_ScriptCSVPool.MiddleBossTable[10].rewardcoin;

		// Each stat is the chapter value for HELL_DOG plus the balance level and slider bonus, for
		// example chapter HP 1000 + level 50 + slider 20 gives 1070.
		enemy_hp 				= DHGameBalance.GetAddHPByChapter_MiddleBoss( _CurChap , MIDDLE_BOSS.HELL_DOG)+iAddHp+AddHP_By_Slider;
		fOrinAtkDmgByEnemy 		= DHGameBalance.GetAddAtkByChapter_MiddleBoss( _CurChap , MIDDLE_BOSS.HELL_DOG)+iAddAtk+AddATK_By_Slider;
		fEnemyDef				= DHGameBalance.GetAddDefByChapter_MiddleBoss( _CurChap , MIDDLE_BOSS.HELL_DOG)+iAddDef+AddDef_By_Slider;
		// Experience depends on stage mode: HELL_GATE adds hard_exp twice, HERO adds hard_exp and
		// normal_exp, HARD uses hard_exp, and any other mode uses normal_exp. The extra and boss
		// experience are added in every case.
		if( DHGlobal.Instance.g_eStageGameMode == eMode.HELL_GATE )
		{
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[10].hard_exp+DHGlobal.s_ScriptCSVPool.MiddleBossTable[10].hard_exp
					+iAdd_Exp+iAdd_Exp_Boss;
		}
		else if( DHGlobal.Instance.g_eStageGameMode == eMode.HERO )
		{
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[10].hard_exp+DHGlobal.s_ScriptCSVPool.MiddleBossTable[10].normal_exp
					+iAdd_Exp+iAdd_Exp_Boss;	
		}
		else if( DHGlobal.Instance.g_eStageGameMode == eMode.HARD )
		{ iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[10].hard_exp+iAdd_Exp+iAdd_Exp_Boss; }
		else
		{ iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[10].normal_exp+iAdd_Exp+iAdd_Exp_Boss; }

		fAttackDemageByEnemy =  DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
		fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy); 
		
		// Comes after the mode branches so it overrides them: CRACK_OF_TIME always gives zero
		// experience.
		if( DHGlobal.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME ){ iEnemyExpToPlayer = 0; }
		ForTest();
	}
	
	////////////////////////////////////////////////
	public override void InitialFindScript()
	{
		isPassAleady = false;
		// Adds an agent when none exists and fetches it again, so agent is set for the state
		// coroutines that use it without checks.
		agent = GetComponent("NavMeshAgent") as NavMeshAgent;
		if(agent == null)
		{
			gameObject.AddComponent<NavMeshAgent>();
			agent = GetComponent("NavMeshAgent") as NavMeshAgent;
		}
		agent.stoppingDistance = 0.5f;
		agent.avoidancePriority = 70;	// 충돌회피...  Monster끼리 충돌체크
	}

	/// <summary>
	/// Reuses an already assigned pool manager, then subscribes to the dungeon's sound manager and
	/// player events; OnDestroy undoes these subscriptions.
	/// </summary>
	public override void AddEvent()
	{
		if( m_DHDungeonPoolManager == null )
		{
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}
		OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
	}

	/// <summary>
	/// BOSS_ZONE shrinks the give-up range to 40. The idle range is clamped so it never exceeds it,
	/// e.g. 100 after SetLevel becomes 40.
	/// </summary>
	public override void SetOption(EnemyOption InEnemyOption)
	{
		if( InEnemyOption == EnemyOption.BOSS_ZONE )
		{
			_moveDistanceSquared = 40;	
			_idleDistanceSquared = Mathf.Min(_idleDistanceSquared, _moveDistanceSquared);
		}
	}

	/// <summary>
	/// Detaches every handler and observer this class registers, and also GetHitedMessage from the
	/// player controller, so the dungeon objects keep no references to a destroyed enemy.
	/// </summary>
	void OnDestroy()
	{
		m_DHDungeonPoolManager = null;

		OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
		GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;

		DHNotificationCenter.instance.RemoveObserver(this, "OnStartShowAnimation");
	}
	
	public override void AddCollider()
	{
		// The capsule starts as a trigger: 1.5 high, radius 0.3, centred 0.5 up. FOLLOWING_STATE
		// makes it solid while moving and ATTACKING_STATE makes it a trigger again.
		gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0f, 0.5f, 0f);
		gameObject.GetComponent<CapsuleCollider>().radius = 0.3f;
		gameObject.GetComponent<CapsuleCollider>().height = 1.5f;
		gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
	}
	
	public override void AddGaugeBar()
	{
		// Spawns the health gauge, ties it to this transform with a 0.35 height offset, and leaves
		// it inactive.
		m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
		scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
		m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(this.transform);
		m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.35f);
		m_Gauge.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
		m_Gauge.gameObject.SetActive(false);
	}

	/// <summary>
	/// Freezes the enemy for about 4 seconds. Physics is put to sleep and animation stopped, the
	/// loop waits until Time.time passes the stored end time, and then the enemy goes back to IDLE.
	/// </summary>
	IEnumerator ICE_STATE()
	{
		float fTime = Time.time + 4.0f;
		SetInArea(false);

		if(GetComponent<Rigidbody>() != null )
		{ 
			GetComponent<Rigidbody>().useGravity = false;
			GetComponent<Rigidbody>().Sleep();
		}

		m_Enmeynimation.AnimationStop();

		bool isWorking = true;
		while( isWorking )
		{
			if( ( Time.time - fTime ) > 0.0f )
			{ isWorking = false; }	
			yield return new WaitForEndOfFrame();
		}

		m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
		SetNextState(EnemyState.IDLE, 2);
		NextState();
	}


	/// <summary>
	/// Gives the materials the appear look. Outside BOSS_SHOW it moves on to IDLE at once; while
	/// the state stays APPEAR, it replays the appear animation, queues IDLE and starts
	/// OnStartAnimationBoss on each pass.
	/// </summary>
	IEnumerator APPEAR_STATE()
	{
		SetInArea(false);

		foreach ( Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
		{
			mat.shader = originshader;
			mat.SetColor("_RimColor",new Color(0.15f, 0.01f, 0.01f, 1.0f));
			mat.SetFloat("_RimPower", 0.5f);
		}

		if( eCurrentState != EnemyState.BOSS_SHOW )
		{
			SetNextState(EnemyState.IDLE, 2);
			NextState();			
		}
		
		while(eCurrentState == EnemyState.APPEAR)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
			SetNextState(EnemyState.IDLE, 5);
			StartCoroutine("OnStartAnimationBoss");			
			yield return new WaitForEndOfFrame();
		}
		NextState();
	}

	public void OnStartShowAnimation( object obj )
	{
		StartCoroutine("OnStartAnimationBoss");
	}

	/// <summary>
	/// Shows the mesh one frame in, enables the whirl effect and slows the effect clip "Take_001"
	/// to 0.65 speed. A frame later it resets the materials and, unless in BOSS_SHOW, moves to
	/// IDLE.
	/// </summary>
	IEnumerator OnStartAnimationBoss()
	{
		yield return new WaitForEndOfFrame();
		objSkinMeshRender.gameObject.SetActive(true);

		if( OnFXShowWhrle != null ){ OnFXShowWhrle.SetActive(true); }
		if( OnFXAnimation != null ){ OnFXAnimation.GetComponent<Animation>()["Take_001"].speed = 0.65f; }
		yield return new WaitForEndOfFrame();

		foreach ( Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
		{
			mat.shader = originshader;
			mat.SetColor("_RimColor",new Color(0.15f, 0.01f, 0.01f, 1.0f));
			mat.SetFloat("_RimPower", 0.5f);
		}

		if( eCurrentState != EnemyState.BOSS_SHOW )
		{
			SetNextState(EnemyState.IDLE, 2);
			NextState();			
		}
		else
		{
			Debug.Log("Boss Show Start=============Working");
		}
	}

	/// <summary>
	/// Physics sleeps while idle. About half the time (random values 51 to 99 of 0 to 99) the idle
	/// starts with a shout sound.
	/// </summary>
	IEnumerator IDLE_STATE()
	{
		SetInArea(false);

		if(GetComponent<Rigidbody>() != null )
		{ 
			GetComponent<Rigidbody>().useGravity = false;
			GetComponent<Rigidbody>().Sleep();
		}

		yield return new WaitForEndOfFrame();
		
		int irnd = Random.Range( 0 , 100 );
		if( irnd > 50 )
		{
			OnEventSound(this.gameObject , eID.MONSTER_ZOMBIE_SHOUT );
		}

		while(eCurrentState == EnemyState.IDLE)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);

			// After the player dies no distance checks run, so the enemy stays idle.
			if( !m_bPlayerDie )
			{
				float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;	
			
				// A squared distance of 3 attacks (under 5.5), 60 follows (under 100), and 200
				// keeps idling.
				if(enemyDistance < _minAttackEffectRangeSquared)
				{ SetNextState(EnemyState.ATTACKING, 12); }
				else if(enemyDistance < _idleDistanceSquared)
				{ SetNextState(EnemyState.FOLLOWING, 4); yield return new WaitForEndOfFrame(); }
			}
			yield return new WaitForEndOfFrame();
		}
		NextState();
	}//IEnumerator IDLE_STATE()

	/// <summary>
	/// Turns physics on and makes the collider solid so the enemy collides while walking, and
	/// enables and resumes the agent unless it is dead.
	/// </summary>
	IEnumerator FOLLOWING_STATE()
	{
		SetInArea(false);

		if(GetComponent<Rigidbody>() != null )
		{ 
			GetComponent<Rigidbody>().WakeUp();
			GetComponent<Rigidbody>().useGravity = true;
			GetComponent<Rigidbody>().isKinematic = false;
			GetComponent<CapsuleCollider>().isTrigger = false;
		}

		if(!m_bCurrentDie())
		{
			if(!agent.enabled)
			{ agent.enabled = true; }
			agent.Resume();
		}
		
		yield return new WaitForEndOfFrame();
		
		m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.MOVE, 1.35f);
		while(eCurrentState == EnemyState.FOLLOWING)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
			Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
			float distanceSquared = difference.sqrMagnitude;
			
			// The destination is set again every frame because the target can move.
			if(agent.enabled)
			{
				agent.Resume();
				agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
			}
			
			// Beyond the give-up range it returns to IDLE, e.g. 600 > 500, and inside attack range
			// it attacks. With the set values both cannot hold at once.
			if(distanceSquared > _moveDistanceSquared)
			{ SetNextState(EnemyState.IDLE, 5); }

			if(distanceSquared < _minAttackEffectRangeSquared)
				SetNextState(EnemyState.ATTACKING, 6);
			
			yield return new WaitForEndOfFrame();
		}
		NextState();
	}//IEnumerator FOLLOWING_STATE()

	// Porm Start

	IEnumerator OnBlinkTime()
	{
		OnBlink(true, 60);
		yield return new WaitForSeconds(0.25f);
		m_bHitBlinkWoking = false;
		OnBlink(false, 60);
	}

	/// <summary>
	/// Marks the enemy dead and disables the agent. SINGLE_BOSS_RAID and the default modes post
	/// VICTORY_STAGE, while CRACK_OF_TIME, EXPLORE_FOR_PET and DF_BATTLE_FIELD post nothing.
	/// </summary>
	IEnumerator DIE_STAND_STATE()
	{
		if( !GetComponent<Collider>( ).enabled ){ yield return null; }
		isEnemyDie = true;
		agent.enabled = false;
		OnEventSound(this.gameObject , eID.MONSTER_DIE);
		switch (DHGlobal.Instance.g_eGameMode)
		{
			case eGameMode.SINGLE_BOSS_RAID:
			{
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
			}break;
			case eGameMode.CRACK_OF_TIME:
			case eGameMode.EXPLORE_FOR_PET:
			case eGameMode.DF_BATTLE_FIELD:
			{
			}break;
			default: //eGameMode.SINGLE:
			{
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);							
			}break;
		}
		// The death steps are spread one per frame. OnDeadTime starts 0.75 seconds after the die
		// animation begins.
		OnDieGroundFX();
		yield return new WaitForEndOfFrame();
		GetHitedMessage(gameObject , eID.MONSTER_DIE  );
		yield return new WaitForEndOfFrame();
		OnGoundOff();
		yield return new WaitForEndOfFrame();
		OnEventSound(this.gameObject , eID.SND_MON_SCEAM_DIE );
		yield return new WaitForEndOfFrame();
		m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.DIE);
		yield return new WaitForSeconds( 0.75f );
		StartCoroutine("OnDeadTime");
	}//IEnumerator DIE_STAND_STATE()
	
	/// <summary>
	/// Turns on the in-area outline, stops the agent, puts physics to sleep and turns the collider
	/// back into a trigger while fighting.
	/// </summary>
	IEnumerator ATTACKING_STATE()
	{
		SetInArea(true);
		
		if(agent.enabled)
		{ agent.Stop(); }

		if(GetComponent<Rigidbody>() != null )
		{ 
			GetComponent<Rigidbody>().useGravity = false;
			GetComponent<Rigidbody>().Sleep();
		}
		if(GetComponent<Collider>() != null )
		{ GetComponent<Collider>().isTrigger = true; }

		while(eCurrentState == EnemyState.ATTACKING)
		{		
			if(OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
			{				
				if( !bWorkingAnimation( ) )
				{
					// Range(0, 3) gives 0, 1 or 2, so ATTACK01 plays one time in three and
					// ATTACK02 two times in three.
					int rnd = Random.Range( 0 , 3 );
					if( rnd == 0 ){
							m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.ATTACK01, 1.35f);
							m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01); } //Left Hand
					else {
							m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.ATTACK02, 1.35f);
							m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK02); } //Right Hand
					yield return new WaitForEndOfFrame();

					// The loop is left by writing eCurrentState directly: FOLLOWING when a focus
					// transform exists, otherwise IDLE. The current animation is reset to time 0.
					// Between attacks it leaves at or beyond the range; during an attack, only
					// when strictly beyond it.
					if( (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude >= _minAttackEffectRangeSquared)
					{ eCurrentState = ((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) ? EnemyState.FOLLOWING : EnemyState.IDLE);m_Enmeynimation.SetFullCurrentAnimatoin(0f); }
				}
				else
				{ if( (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude > _minAttackEffectRangeSquared )
				  { eCurrentState = ((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) ? EnemyState.FOLLOWING : EnemyState.IDLE); m_Enmeynimation.SetFullCurrentAnimatoin(0f); }}
				
				yield return new WaitForEndOfFrame();
			}
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForEndOfFrame();
		NextState();
	}//IEnumerator ATTACKING_STATE()


	/// <summary>
	/// True while either attack clip plays, so a new attack is not chosen over a running one.
	/// </summary>
	bool bWorkingAnimation()
	{
		if(m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
		{ return true; }
		if(m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02))
		{ return true; }			
		return false;
	}

	/// <summary>
	/// Hits only if the focus is within squared range 5.5. It plays one of two sounds at random and
	/// reports the hit with the HITED_BY_MANZI_SKILL id.
	/// </summary>
	public void OnEnemyHitPlayerDoubleSkill()
	{
		float fPlayerDistance = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
		if(fPlayerDistance <= _minAttackEffectRangeSquared)
		{ 
			if( Random.Range( 0 , 100 ) > 50 ){
			    OnEventSound(this.gameObject, eID.SND_ARACHNID_ATTACK); }
			else{
			    OnEventSound(this.gameObject, eID.FX_BUTCHER_BOSS_ATK02);}
			OnEnemyHitUs(eID.HITED_BY_MANZI_SKILL,false);
		}
	}

	/// <summary>
	/// Same range check and sounds as the double skill, but reports the hit with
	/// PLAYER_HITED_BY_ENEMY.
	/// </summary>
	public void OnEnemyHitPlayerSkill()
	{
		float fPlayerDistance = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
		if(fPlayerDistance <= _minAttackEffectRangeSquared)
		{ 
			if( Random.Range( 0 , 100 ) > 50 ){
			    OnEventSound(this.gameObject, eID.SND_ARACHNID_ATTACK); }
			else{
			    OnEventSound(this.gameObject, eID.FX_BUTCHER_BOSS_ATK02);}
			OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY,false);
		}	
	}
	
	protected override void OnInsideHited_FX()
	{
	    OnEventSound(this.gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
	}
	
	/// <summary>
	/// Writes _Amount to every material and returns false once the value reaches 1, e.g. 0.5
	/// returns true and 1.0 returns false.
	/// </summary>
	bool OnChangeMount( float fValue )
	{
		foreach ( Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
		{
			mat.SetFloat("_Amount",fValue);
		}

		if( fValue >= 1.0f ){ return false;}

		return true;
	}

	void OnRidbody()
	{
	}
	
	void Update( )
	{
	}

	/// <summary>
	/// Turns toward the target after the frame's Update calls.
	/// </summary>
	void LateUpdate( )
	{ LookAtTarget( ); }

	/// <summary>
	/// The isPassAleady guard makes this run once until InitialFindScript clears it. The blood
	/// effect spawns 0.5 up and is parented to this enemy's parent, not to the enemy itself.
	/// </summary>
	public void SetDestroy(Transform Inplayer , GameObject InBlood )
	{
		if( isPassAleady ){ return ; }
		isPassAleady = true;
		GameObject BloodFx = (GameObject)Instantiate(  InBlood , this.transform.position + new Vector3( 0f , 0.5f ,0f)  , Quaternion.identity);
		BloodFx.transform.parent = this.transform.parent;
		SetNextState(EnemyState.DIE_STAND, 13);
		NextState();
	}
	//프로젝틸 날릴때 계산
	protected override IEnumerator SimulateProjectile()
	{
		yield return null ;
	}
	
	public void SetDestroyFinish()
	{
	}

	IEnumerator OnDieAnimation(Transform Inplayer , GameObject InBlood )
	{
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Returns the inherited HitedCount.
	/// </summary>
	public int GetCount()
	{ return HitedCount; }

	//////////////////////////////////
	// Porm End
	//////////////////////////////////
}
