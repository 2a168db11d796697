/*
 * Drives one infernal-dog enemy: the override hooks set shaders, stats, navigation, collider and
 * gauge, and per-state coroutines then run its behaviour. Each state coroutine loops once per
 * frame while eCurrentState still names it, checks the squared distance to the focus transform,
 * asks SetNextState for a change, and calls NextState once the loop ends.
 * _minAttackEffectRangeSquared, _idleDistanceSquared and _moveDistanceSquared decide when it
 * attacks, follows or gives up. Death goes from SetDestroy into DIE_STAND_STATE, which plays
 * effects and bonuses over several frames and then destroys the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHEnemy_Infernal_Dog : EnemyAIBase 
{
	public Transform m_DisSolvPosition;
	/// <summary>
	/// Backing field for m_bFinishWork.
	/// </summary>
	bool bFinish = false;
	/// <summary>
	/// Placeholder values; SetLevel sets the real ones (500 to move, 80 to idle), and SetOption may
	/// then cut the move range to 40 and keep the idle range within it.
	/// </summary>
	float _moveDistanceSquared = 20.0f;
	float _idleDistanceSquared = 20.0f;
	public float firingAngle = 45.0f;
	public float gravity = 8.0f;

	public override void SetLevel()
	{
		m_bPlayerDie		= false;
		_moveDistanceSquared		= 500.0f;
		_idleDistanceSquared		= 80.0f;

		// Squared range, so 3 means about 1.73 world units to the focus transform before
		// attacking; IDLE and FOLLOWING both use it.
		_minAttackEffectRangeSquared		= 3.0f;
		originshader= Shader.Find("Mobile/Bumped Specular_Alpha");
		Blinkshader= Shader.Find("Character/Ghost Shader");
		OutLineshader= Shader.Find("DungenHunter/RimLighting/Bumped");
		DisolveShader= Shader.Find("LansaDex/DisSolve");
		if(objSkinMeshRender==null)
		{
			objSkinMeshRender=transform.Find("Base HumanPelvis");
		}	
		OnBlink(false, 0);
		enemydLayer = LayerMask.NameToLayer("Enemy");
		PlayerdLayer=LayerMask.NameToLayer("Player");
		m_bHIted=false;
		isEnemyDie			= false;

		// This loop ends by itself once isEnemyDie becomes true in DIE_STAND_STATE.
		StartCoroutine("IELateUpdate");
	}


	protected override void OnBlink(bool Blink, int id )
	{
		if(objSkinMeshRender==null)
		{
			return;
		}

		// While a hit blink runs, every call is ignored, including the restore call; OnBlinkTime
		// clears the flag first for that reason.
		if(m_bHitBlinkWoking == true)
		{
			return;
		}

		if(Blink==true)
		{
			foreach( Material m in objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				m.shader=Blinkshader;  
				m.SetColor ("_RimColor",new Color (1f, 1f, 1f, 0f));
				m.SetFloat("_Brightness",  3f);
				m.SetFloat ("_RimPower",0.2f);
				m_bHitBlinkWoking=true;
			}
		}
		else
		{
			foreach( Material m in objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				// Enemies flagged by SetInArea(true), as ATTACKING_STATE does, get a red rim
				// outline instead of the plain shader.
				if(m_isInArea==true)
				{
					m.shader=OutLineshader;  
					m.SetColor ("_RimColor",new Color (1f, 0, 0, 1));
					m.SetFloat ("_RimPower", 1.5f);
				}
				else
				{
					m.shader=originshader;
				}
			}
		}
	}

	public override void AddAnimation()
	{
		m_Enmeynimation = GetComponent<DHEnemyAnimation>();
		m_EnemyType			= m_Enmeynimation.m_EnemyType;
	}


	public override void Initialize()
	{
		m_bHitBlinkWoking   = false;
	}


	protected override void SetCSV()
	{
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			SingltonBase<DHGlobal>.Instance.m_iGameLevel	= DHUtility.GetBossLevel();
		}

		// Warrior uses the unsuffixed keys; other classes append their player index, e.g.
		// "cur_chap_normal_2"; in CRACK_OF_TIME the highest chapter replaces the current one.
		int _iCurrentStage = TPlayerPrefs.GetInt("cur_chap_normal", 0);
		
		// 내성 던전(Time To Kill) 모드
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			_iCurrentStage = TPlayerPrefs.GetInt("max_chap_lv", 0);
		}
		
		if(DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
		{
			_iCurrentStage = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
			
			if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
			{
				_iCurrentStage = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex,0);
			}
		}
		
		MONSTER eMonster		= MONSTER.INFERNAL_DOG;
		int AtkLv				= DHGameBalance.GetAtkLv();
		int DefLv				= DHGameBalance.GetDefLv();
		int HpLv				= DHGameBalance.GetHpLevel();
		int iAddExp				= DHGameBalance.GetEXP();
		switch(m_EnemyType)
		{
		case EnemyType.INFERNAL_DOG:		    eMonster = MONSTER.INFERNAL_DOG; break;
		case EnemyType.INFERNAL_DOG_GRAY:		eMonster = MONSTER.GREY_INFERNAL_DOG; break;
		// Only the red variant doubles the extra experience: a GetEXP of 10 becomes 20.
		case EnemyType.INFERNAL_DOG_RED:		eMonster = MONSTER.RED_INFERNAL_DOG; iAddExp *= 2; break;
		}
		
		enemy_hp				= DHGameBalance.GetAddHPByChapter_Monster(_iCurrentStage, eMonster)  + HpLv  + AddHP_By_Slider;
		fOrinAtkDmgByEnemy		= DHGameBalance.GetAddAtkByChapter_Monster(_iCurrentStage, eMonster)  + AtkLv + AddATK_By_Slider;
		fEnemyDef				= DHGameBalance.GetAddDefByChapter_Monster(_iCurrentStage, eMonster)  + DefLv + AddDef_By_Slider;
		nCoin_Bunus				= DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonster].rewardcoin;
		
		// HERO pays both tables' experience; e.g. hard_exp 30, normal_exp 20 and iAddExp 20 give
		// 70, while HARD would give 50.
		if(SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
		{
			iEnemyExpToPlayer		= DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonster].hard_exp + DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonster].normal_exp + iAddExp;
		}
		else if(SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
		{
			iEnemyExpToPlayer		= DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonster].hard_exp + iAddExp;
		}
		else
		{
			iEnemyExpToPlayer		= DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonster].normal_exp + iAddExp;
		}
		nCoin_Bunus				= DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonster].rewardcoin;

		fAttackDemageByEnemy	= DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
		fAtkDemagePetByEnemy	= DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);
		
		// 맵에서 죽인 경우 경험치 지급하지 않음.
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			iEnemyExpToPlayer = 0;
		}

		ForTest();
	}

	public override void InitialFindScript()
	{
		isPassAleady = false;
		agent =(NavMeshAgent)GetComponent("NavMeshAgent");
		// A missing agent is added so later states can rely on agent being non-null.
		if(agent==null)
		{
			this.gameObject.AddComponent<NavMeshAgent>();
			agent =(NavMeshAgent)GetComponent("NavMeshAgent");
		}
		// In Unity a lower avoidance priority is more important, so 70 lets most other agents push
		// this one aside.
		agent.avoidancePriority = 70;
		agent.stoppingDistance = 0.5f;
	}


	public override void AddEvent()
	{		
		if(m_DHDungeonPoolManager==null)
		{
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}

		OnEventSound			+= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy		   += OnEventEnemy;
	}

	public override void SetOption(EnemyOption InEnemyOption)
	{
		if(InEnemyOption == EnemyOption.BOSS_ZONE)
		{
			_moveDistanceSquared		= 40.0f;
			_idleDistanceSquared		= Mathf.Min(_idleDistanceSquared, _moveDistanceSquared);
		}
	}

	/// <summary>
	/// Removes the handlers so the player controller and sound manager stop calling into a
	/// destroyed dog.
	/// </summary>
	void OnDestroy()
	{
		OnEventSound			-= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy		   -= OnEventEnemy;
		GetHitedMessage         -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
	}

	public override void AddCollider()
	{
		// The capsule starts as a trigger; FOLLOWING_STATE makes it solid and ATTACKING_STATE
		// turns it back.
		this.gameObject.AddComponent<CapsuleCollider>().center= new Vector3(0, 0.5f, 0);
		this.gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
		this.gameObject.GetComponent<CapsuleCollider>().height= 4.5f;
		this.gameObject.GetComponent<CapsuleCollider>().isTrigger= true;

	}


	public override void AddGaugeBar()
	{
		m_Gauge= (GameObject) Instantiate( PNGResourceLoader.GetPrefab("Enemy/enemygauge"),  Vector3.zero , Quaternion.identity );


		scriptEnemyGauge					= m_Gauge.GetComponent<EnemyGauge>();

		m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
		m_Gauge.transform.localScale		= Vector3.one;
		// The gauge stays hidden until other code shows it.
		m_Gauge.gameObject.SetActive(false);

	}

	IEnumerator APPEAR_STATE()
	{
		SetInArea (false);

		Vector3 VecterTemp	= m_Transform.position;

		// Starts three units below ground and rises to TargetStgartHeight over one second.
		m_Transform.position	= new Vector3(VecterTemp.x, -3f, VecterTemp.z);
		float fDealyTime		= Time.time + 1.0f;
		float fth				= 0f;
		// The bottom dummy is detached during the rise so it stays at the target height, then
		// reattached just above the dog.
		m_Dummy_Bottom.parent	= m_Transform.parent;
		m_Dummy_Bottom.position	= new Vector3(VecterTemp.x, TargetStgartHeight, VecterTemp.z);

		while(fDealyTime - Time.time > 0)
		{
			// fth adds up frame time, so the Lerp factor reaches about 1 when the one-second wait
			// ends; at 0.5 s the dog is halfway up.
			float ftheight	= Mathf.Lerp(-3f, TargetStgartHeight, fth += Time.deltaTime);
			m_Transform.position= new Vector3(VecterTemp.x, ftheight, VecterTemp.z);

			yield return new WaitForEndOfFrame();
		}

		m_Dummy_Bottom.parent	= m_Transform;
		m_Dummy_Bottom.position	= new Vector3(VecterTemp.x, m_Transform.position.y+ 0.1f, VecterTemp.z);		// 몬스터 Transform 포지션이 항상 Bottom 밑에 붙어 있어야 함.

		yield return new WaitForEndOfFrame();
		while(eCurrentState == EnemyState.APPEAR)
		{
			m_Enmeynimation.EnemyAnimation (EnemeyAnimtionID.APPEAR);
			SetNextState(EnemyState.IDLE, 3);
			yield return new WaitForEndOfFrame();
		}
		NextState();
	}
	
	IEnumerator IDLE_STATE()
	{
		SetInArea (false);

		yield return new WaitForEndOfFrame();

		// Range(0, 100) returns 0 to 99, so values 51 to 99 play the shout, 49 chances in 100.
		int irnd = Random.Range(0, 100);
		if(irnd > 50)
			OnEventSound(gameObject, eID.MONSTER_ZOMBIE_SHOUT);



		while(eCurrentState == EnemyState.IDLE)
		{
			m_Enmeynimation.EnemyAnimation (EnemeyAnimtionID.IDLE);


			if(m_bPlayerDie ==false)
			{
				float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position- m_Transform.position).sqrMagnitude;

				// Example with default ranges: a target 1 unit away (squared 1) attacks; 5 units
				// away (25, below 80) follows; 10 units away (100) stays idle.
				if(enemyDistance < _minAttackEffectRangeSquared)
				{
					SetNextState(EnemyState.ATTACKING, 12);

				}
				else if(enemyDistance < _idleDistanceSquared)
				{

					SetNextState(EnemyState.FOLLOWING, 4);
					
				}
			}

			yield return new WaitForEndOfFrame();
		}
		NextState();
	}

	IEnumerator FOLLOWING_STATE()
	{
		SetInArea (false);
		
		if( GetComponent<Rigidbody>() !=null)
		{
			
			GetComponent<Rigidbody>().WakeUp();	
			GetComponent<Rigidbody>().useGravity=true;
			GetComponent<Rigidbody>().isKinematic=false; 
			GetComponent<CapsuleCollider>().isTrigger=false ;
		}
		

		
		// The agent is switched off, then back on only while the dog is alive; a dying dog keeps
		// it disabled, so the loop below skips SetDestination.
		agent.enabled = false;
		if(m_bCurrentDie()==false)
		{
			if(agent.enabled != true) agent.enabled = true;
			agent.Resume();
		}
		
		yield return new WaitForEndOfFrame();
		while(eCurrentState == EnemyState.FOLLOWING)
		{
			m_Enmeynimation.EnemyAnimation (EnemeyAnimtionID.MOVE);
			Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
			float distanceSquared = difference.sqrMagnitude;

			if(agent.enabled == true)
			{
				agent.Resume();
				agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
			}

			float fDistance = _minAttackEffectRangeSquared;

			// 500 squared is about 22.4 units; in a boss zone SetOption cuts it to 40, about 6.3
			// units.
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

	IEnumerator OnBlinkTime()
	{
		OnBlink(true, 60);
		yield return new WaitForSeconds(0.25f);
		// The flag must be cleared before the restore call, because OnBlink returns early while it
		// is set.
		m_bHitBlinkWoking  = false;
		OnBlink(false, 60);
	}

	IEnumerator DIE_STAND_STATE()
	{		
		// Setting this ends the IELateUpdate look-at loop.
		isEnemyDie= true;
		OnBlink(true, 3);
		OnEventSound(gameObject, eID.MONSTER_DIE);
		OnBlink(false, 4);

		OnDieGroundFX();
		yield return new WaitForEndOfFrame();
		

		OnDieSkeleton_Explde();
		yield return new WaitForEndOfFrame();

		// Each step waits one frame, and Destroy comes last, which runs OnDestroy and removes the
		// event handlers.
		GetHitedMessage(gameObject, eID.MONSTER_DIE);
		yield return new WaitForEndOfFrame();

		OnGoundOff();
		yield return new WaitForEndOfFrame();
		OnBonus();
		yield return new WaitForEndOfFrame();
		Destroy(gameObject);
	}


	IEnumerator ATTACKING_STATE()
	{
		// m_bHIted is set in the loop and cleared on exit, so a second start of this coroutine
		// while one is running does nothing.
		if(m_bHIted== false)
		{		
			SetInArea (true);
			if(agent.enabled)
				if(agent.pathStatus != NavMeshPathStatus.PathInvalid )
				{
					agent.Stop();
				}
				else
				{
					Debug.Log("agent.XXXX 안에서 걸리다>>>"+ agent.isActiveAndEnabled +"agent.pathStatus:"+ agent.pathStatus );
				}


			if( GetComponent<Rigidbody>() !=null)
			{
				GetComponent<Rigidbody>().useGravity=false;
				GetComponent<Rigidbody>().Sleep();
			}

			if( GetComponent<Collider>() !=null)
			{
				GetComponent<Collider>().isTrigger=true;
			}
	
			float fAddDistance= _minAttackEffectRangeSquared;
			while(eCurrentState == EnemyState.ATTACKING)
			{
				// A Transform compared with true uses Unity's object-to-bool conversion: true only
				// for a live, non-null object.
				if(OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) == true)
				{
					if((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position- m_Transform.position).sqrMagnitude  < fAddDistance)
					{
						if(m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01)==false)
						{
							m_Enmeynimation.EnemyAnimation (EnemeyAnimtionID.ATTACK01);
						}
					}
					else
					{
						if(m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01)==false)
						{
							// The state is written directly rather than through SetNextState, and
							// only after the current attack animation has finished, so a swing is
							// never cut short.
							eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)==true) ? EnemyState.FOLLOWING:EnemyState.IDLE;
							m_Enmeynimation.SetFullCurrentAnimatoin (0);
							
						}
					}
				}
				else
				{
					if(m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01)==false)
					{
						eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)==true) ? EnemyState.FOLLOWING:EnemyState.IDLE;
						m_Enmeynimation.SetFullCurrentAnimatoin (0);
						
					}
				}

				m_bHIted= true;
				yield return new WaitForEndOfFrame();
			}
			m_bHIted =  false;
			NextState();
		}
		yield return new WaitForEndOfFrame();
	}


	public void OnEnemyHitPlayerSkill()
	{
		OnEventSound(gameObject, eID.SND_INFERNAL_D0G_ATTACK);
		OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
	}

	protected override void OnInsideHited_FX()
	{
		OnEventSound(gameObject, eID.PLAYER_HITED_BY_ENEMY);
	}


	bool OnChangeMount(float fValue)
	{
		
		foreach( Material m in objSkinMeshRender.GetComponent<Renderer>().materials)
		{

			m.SetFloat ("_Amount",  fValue);
		}
		// Returns true while the shader amount is below 1, so a caller can loop until it reaches
		// 1; 0.5 gives true, 1.0 gives false.
		if(fValue >=1)
		{
			return false;
		}
		return true;	
	}


	void OnRidbody()
	{
		
	}
	void Update()
	{
	}
	void LateUpdate()
	{	
	}

	IEnumerator IELateUpdate()
	{
		while(isEnemyDie == false)
		{
			LookAtTarget ();
			yield return new WaitForEndOfFrame();
		}
	}
	
	
	public void SetDestroy(Transform Inplayer, GameObject InBlood)
	{
		// Only the first call runs; later calls return at once, so the blood effect and DIE_STAND
		// request happen once.
		if(isPassAleady == true)
		{
			return;
		}
		isPassAleady = true;
		GameObject InFX = (GameObject) Instantiate(InBlood, transform.position+ new Vector3(0f, 0.5f, 0f), Quaternion.identity);

		// The effect is parented to the dog's parent, not the dog, so it outlives the dog's
		// Destroy.
		InFX.transform.parent=transform.parent;


		SetNextState(EnemyState.DIE_STAND , 13);


		NextState();
	}
	protected override IEnumerator SimulateProjectile()
	{

		// Ends after one frame without moving anything.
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
		get{ return bFinish; }
		set{ bFinish = value; }
	}

	public int GetCount()
	{
		// Returns HitedCount from the base class without changing it.
		return HitedCount;
	}
}
