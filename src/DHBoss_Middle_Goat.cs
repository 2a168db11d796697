/*
 * Drives a goat middle boss as a state machine of coroutines. Each *_STATE coroutine loops while
 * eCurrentState still matches, asks for a successor with SetNextState and calls NextState once its
 * loop ends. The setup overrides fill in distance thresholds, shaders, stats from chapter progress
 * and game mode, the NavMeshAgent, event subscriptions, the collider and the health gauge. Idle
 * and following compare squared distances to the focus transform against three thresholds to
 * choose attacking, following or idle. Hits swap material shaders for a short blink, and
 * SetDestroy leads to the death state, which posts victory in most modes, spawns effects and
 * destroys the object; OnDestroy then removes the event handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DungeonDLL;

public class DHBoss_Middle_Goat : EnemyAIBase
{
	public Transform m_DisSolvPosition;
	/// <summary>
	/// Throttles the hit voice in HITTED_STATE: it plays only while this is 0, and it wraps back to
	/// 0 once it passes 3.
	/// </summary>
	int nCountHit = 0;
	bool bFinish= false;
	
   /// <summary>
   /// Squared distances, compared against sqrMagnitude so no square root is needed; SetLevel and
   /// SetOption replace these starting values.
   /// </summary>
   private float _moveDistanceSquared = 20.0f;
	private float _idleDistanceSquared = 20.0f;
	
	public float firingAngle = 45.0f;
	public float gravity = 8.0f;
	
	#region CAPTION LEVEL SCALE
	
	public override void SetLevel()
	{
		m_bPlayerDie = false;
		
		// These give 500, 80 and 9.5, which are radii of about 22.4, 8.9 and 3.1 units: following
		// gives up beyond 22.4, idle notices the target within 8.9, and attacking starts within
		// 3.1.
		_moveDistanceSquared = 20.0f * 25.0f;
		_idleDistanceSquared = 20.0f * 4.0f;	
		_minAttackEffectRangeSquared = 0.1f * 95.0f;
		
		// Looked up by name once here; OnBlink swaps materials between these shaders.
		originshader		= Shader.Find("Bumped Specular");
		Blinkshader			= Shader.Find("Character/Ghost Shader");
		OutLineshader		= Shader.Find("DungenHunter/RimLighting/Bumped");
		DisolveShader		= Shader.Find("HotCake/DisSolve");
		
		if(objSkinMeshRender == null)
		{
			objSkinMeshRender = transform.Find("Base HumanPelvis");
		}
		
		// Applies the resting look (outline or original) before any hit blink.
		OnBlink(false, 0);
		
		enemydLayer = LayerMask.NameToLayer("Enemy");
		PlayerdLayer = LayerMask.NameToLayer("Player");
		
		m_bHIted = false;
		isEnemyDie = false;
	}
	
	public override void AddAnimation()
	{
		m_Enmeynimation = GetComponent<EnemyAnimationBase>();
		m_EnemyType = m_Enmeynimation.m_EnemyType;
	}
	
	public override void Initialize()
	{
		m_bHitBlinkWoking = false;
	}
	
	protected override void SetCSV()
	{
          // In single boss raid the global game level is overwritten from the boss level before
          // the balance levels below are read.
          if (DHGlobal.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
          {
              DHGlobal.Instance.m_iGameLevel = DHUtility.GetBossLevel();
          }

		int atk_level = DHGameBalance.GetAtkLv();
		int def_level = DHGameBalance.GetDefLv();
		int hp_level  = DHGameBalance.GetHpLevel();
		int exp_level = DHGameBalance.GetEXP();
		int boss_exp = DHGameBalance.GetBossEXP();
		
		// Normal mode uses the current chapter and crack of time uses the highest chapter reached.
		int cur_chapter_level = TPlayerPrefs.GetInt("cur_chap_normal", 0);
		//special case
		if( DHGlobal.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
			cur_chapter_level = TPlayerPrefs.GetInt("max_chap_lv", 0);

		// Characters other than WARRIOR keep separate chapter progress under keys suffixed with
		// the character index, replacing the values read just above.
		if( DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
		{
			cur_chapter_level = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			//special case
			if( DHGlobal.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
				cur_chapter_level = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
		}

		// Each stat adds three terms: the goat's chapter-based base value, the level bonus and a
		// slider bonus.
		enemy_hp 			= DHGameBalance.GetAddHPByChapter_MiddleBoss (cur_chapter_level, MIDDLE_BOSS.GOAT) + hp_level + AddHP_By_Slider;
		fOrinAtkDmgByEnemy 	= DHGameBalance.GetAddAtkByChapter_MiddleBoss (cur_chapter_level, MIDDLE_BOSS.GOAT) + atk_level + AddATK_By_Slider;
		fEnemyDef 			= DHGameBalance.GetAddDefByChapter_MiddleBoss (cur_chapter_level, MIDDLE_BOSS.GOAT) + def_level + AddDef_By_Slider;
		
		// Exp comes from row 3 of the middle boss table. With hard 100, normal 40, exp_level 5 and
		// boss_exp 10, HERO gives 155, HARD 115 and any other mode 55.
		if( DHGlobal.Instance.g_eStageGameMode == eMode.HERO)
		{
			iEnemyExpToPlayer 	= DHGlobal.s_ScriptCSVPool.MiddleBossTable[3].hard_exp + exp_level + boss_exp + DHGlobal.s_ScriptCSVPool.MiddleBossTable[3].normal_exp;
		}
		else if( DHGlobal.Instance.g_eStageGameMode == eMode.HARD)
		{
			iEnemyExpToPlayer 	= DHGlobal.s_ScriptCSVPool.MiddleBossTable[3].hard_exp + exp_level + boss_exp;
		}
		else
		{
			iEnemyExpToPlayer 	= DHGlobal.s_ScriptCSVPool.MiddleBossTable[3].normal_exp + exp_level + boss_exp;
		}
		
		nCoin_Bunus 		= DHGlobal.s_ScriptCSVPool.MiddleBossTable[3].rewardcoin;

		// Attack damage against the player and against the pet are both derived from the same
		// original attack value.
		fAttackDemageByEnemy	= DHCharacterInfo.fEnemyAtk (fOrinAtkDmgByEnemy);
		fAtkDemagePetByEnemy	= DHPetInfo.fEnemyAtkPet (fOrinAtkDmgByEnemy);
		
		// Crack of time grants no exp and overrides the branch above.
		if( DHGlobal.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
			iEnemyExpToPlayer = 0;
		
		ForTest();
	}

	public override void InitialFindScript()
	{
		isPassAleady = false;
		// If the agent is missing it is added, then fetched again so that agent is never null
		// below.
		agent  						= (NavMeshAgent)GetComponent(typeof(NavMeshAgent));

		if(agent == null)
		{
			gameObject.AddComponent<NavMeshAgent>();
			agent  						= (NavMeshAgent)GetComponent(typeof(NavMeshAgent));
		}
		
		agent.avoidancePriority		= 30;
		agent.stoppingDistance		= 0.5f;		 	
	}

	public override void AddEvent()
   	{
		if(m_DHDungeonPoolManager == null)
		{
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}

		OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
	}

	public override void SetOption(EnemyOption InEnemyOption)
	{
		if(EnemyOption.BOSS_ZONE == InEnemyOption)
		{
			// Inside a boss zone the boss gives up following beyond about 6.3 units. The clamp
			// keeps the idle detection radius no larger than this, so the 80 set by SetLevel
			// becomes 40.
			_moveDistanceSquared = 40.0f;	
			_idleDistanceSquared = Mathf.Min(_idleDistanceSquared, _moveDistanceSquared);
		}
	}
	
	/// <summary>
	/// id is not read. A blink sets m_bHitBlinkWoking, and while that flag is set every call
	/// returns early, restores included, until something clears the flag.
	/// </summary>
	protected override void OnBlink(bool Blink,int id)
	{
		if(null == objSkinMeshRender) return;
		if(m_bHitBlinkWoking) return;
		
		if(Blink)
		{
			foreach(var mtl in objSkinMeshRender.GetComponent<Renderer>().materials)
			{ 
				mtl.shader = Blinkshader;

				mtl.SetColor("_RimColor", new Color(1, 1, 1, 0));
				mtl.SetFloat("_Brightness", 3);
		
				mtl.SetFloat("_RimPower", 0.2f);

				m_bHitBlinkWoking = true;
			}
		}
		else
		{
			foreach(var mtl in objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				// A boss in its attack area gets an outline shader with a red rim; otherwise it
				// goes back to the original specular shader.
				if(m_isInArea)
				{
					mtl.shader = OutLineshader;
					mtl.SetColor("_RimColor",new Color(1,0,0,1));
				
					mtl.SetFloat("_RimPower", 1.5f);
				}
				else
				{
					mtl.shader = originshader;
					mtl.SetFloat("Shininess", 0.6f);
					mtl.SetColor("_SpecColor", new Color(0,0,0,1));
				}
			}
		}
	}

	/// <summary>
	/// Removes the handlers that AddEvent attached, so the dungeon managers keep no references to
	/// this destroyed object.
	/// </summary>
	void OnDestroy()
	{
		m_DHDungeonPoolManager = null;
		
		OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
		GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
	}
	
	public override void AddCollider()
	{
		// AddComponent returns the new collider; the following lines fetch the first
		// CapsuleCollider again. It starts as a trigger and FOLLOWING_STATE makes it solid.
		gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0.0f, 0.5f, 0.0f);
		gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
		gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
		gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
	}

    
	public override void AddGaugeBar()
	{	
		// The gauge follows this transform and starts hidden.
		m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"),Vector3.zero,Quaternion.identity);
		scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
		m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(this.transform);
		m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.55f);
		m_Gauge.transform.localScale = new Vector3(1.65f, 1.65f, 1.65f);
		m_Gauge.gameObject.SetActive(false);
	}
	
	#endregion CAPTION LEVEL SCALE
	
	#region STATS FUNCTION
	
	/// <summary>
	/// Replays the appear animation and requests IDLE every 1.25 seconds until the state changes,
	/// then resumes the agent if the boss is still alive.
	/// </summary>
	IEnumerator APPEAR_STATE()
	{
		SetInArea(false);
		
		float fDelayTime = 1.25f;

		while (this.eCurrentState == EnemyState.APPEAR)
        {
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);

			SetNextState(EnemyState.IDLE, 3);
			
			yield return new WaitForSeconds(fDelayTime);
        }
		
		if (!m_bCurrentDie())
		{
			if(agent.enabled)
			{
				agent.Resume();
			}
		}
		
		NextState();
	}
	
	IEnumerator IDLE_STATE()
	{
		SetInArea(false);
		// Physics is switched off while idle so the body stays put.
		if(GetComponent<Rigidbody>() != null)
		{
			GetComponent<Rigidbody>().useGravity = false;
			GetComponent<Rigidbody>().Sleep();
		}
		
		yield return new WaitForEndOfFrame();
		
#region READY TO ATTACK LOGIC

		OnEventSound(this.gameObject, eID.GOAT_IDLE_B);

		while (eCurrentState == EnemyState.IDLE)
		{
			
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);

			if(!m_bPlayerDie)
			{
				// Distance is measured to whatever OnFocusTransform returns for the idle state.
				float enemyDistance= (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position- m_Transform.position).sqrMagnitude;
					
#region CAN ATTACK WYTE
					/// 가까이 몬스터들은 바로 공격해준다.!!
				if ( enemyDistance < _minAttackEffectRangeSquared )
				{
					// Example: at 3 units the squared value 9 is under 9.5, so the boss attacks;
					// at 5 units 25 is under 80, so it follows; at 10 units 100 is too far, so it
					// stays idle.
					SetNextState(EnemyState.ATTACKING, 12);
				}
				else
				{					
					if(enemyDistance < _idleDistanceSquared)
					{
						SetNextState(EnemyState.FOLLOWING, 4);
					}
				}

#endregion CAN ATTACK WYTE
			}
		
			yield return new WaitForEndOfFrame();
		}
		
#endregion READY TO ATTACK LOGIC
		
		NextState();
	}
	
	IEnumerator FOLLOWING_STATE()
	{
        SetInArea(false);
		// Following needs real physics: gravity on, non-kinematic and a solid collider.
		if( GetComponent<Rigidbody>() != null )
		{
			GetComponent<Rigidbody>().WakeUp();
			GetComponent<Rigidbody>().useGravity = true;
			GetComponent<Rigidbody>().isKinematic = false;
			GetComponent<CapsuleCollider>().isTrigger=false;
		}
		
		if(!this.m_bCurrentDie())
		{
			if( !agent.enabled )
			{
				agent.enabled = true;
			}
			
			agent.Resume();
		}
		
		yield return new WaitForEndOfFrame();
		
		// The destination is reset every frame so the agent keeps chasing a moving target.
		while (this.eCurrentState == EnemyState.FOLLOWING)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
		    Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
            float distanceSquared = difference.sqrMagnitude;
			
			if(agent.enabled)
			{
				agent.Resume();
				agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
			}

#region LOG PLAYER WYTE
            // Beyond the move distance the boss drops back to idle; otherwise it attacks once
            // inside attack range.
            if( distanceSquared > (_moveDistanceSquared) )
			{
				SetNextState(EnemyState.IDLE, 5);
				
			}
			else 
#endregion LOG PLAYER WYTE
                if ( distanceSquared < (_minAttackEffectRangeSquared) )
			{
				SetNextState(EnemyState.ATTACKING, 6);
			}


			yield return new WaitForEndOfFrame();
		}

		NextState();
	}

    /// <summary>
    /// Clears the blink flag before restoring, because OnBlink ignores every call while that flag
    /// is set.
    /// </summary>
    IEnumerator OnBlinkTime()
    {
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking = false;
        OnBlink(false, 60);
    }

	protected override IEnumerator HITTED_STATE()
	{
		SetInArea(true);
		StartCoroutine("OnBlinkTime");
		
		// The blood effect spawns one unit above the boss and is parented to the boss's parent, so
		// it stays where it was spawned.
		GameObject objCurrentHit = (GameObject)GameObject.Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_RED_BLOOD_HIT),m_Transform.position + new Vector3(0.0f,1.0f,0.0f),Quaternion.identity);
		objCurrentHit.transform.parent = m_Transform.parent;
		objCurrentHit.SetActive(true);
		OnEventSound(this.gameObject, eID.MONSTER_HIT);
		// A critical hit on a boss runs the knock-back coroutine; any other hit only halts the
		// agent.
		if(m_bBossMonster)
		{
			if(m_bCritical)
			{
				StartCoroutine("MonsterHittedMoveBack");
			}
			else
			{
				agent.Stop();
			}
		}

		// A 25% roll plays a voice only when the counter is 0. Later successful rolls take it to
		// 1, 2, 3 and then 4, which resets it to 0, so the voice plays on every fourth successful
		// roll.
		int iRnd=0;
		iRnd = UnityEngine.Random.Range( 0, 100 );
		if( iRnd < 25 && nCountHit == 0 )
		{
			++nCountHit;
			iRnd = UnityEngine.Random.Range( 0, 100 );
			// Random.Range with int bounds yields 0 to 99, so A plays on 49 values and B on 51.
			if( iRnd > 50 )
			{
				OnEventSound(this.gameObject, eID.GOAT_ATK_A);
			}
			else
			{
				OnEventSound(this.gameObject, eID.GOAT_ATK_B);
			}
		}
		else if( iRnd < 25 && nCountHit >= 0 )
		{
			++nCountHit;
			if(nCountHit>3)
				nCountHit = 0;
		}
		
        OnBlink(false, 2);

		// Within attack range the boss goes to idle, which promotes it to attacking on its first
		// check; otherwise it follows.
		if((OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
		{
		   SetNextState(EnemyState.IDLE, 7);			
		}
		else
		{
		   SetNextState(EnemyState.FOLLOWING, 7);		  
		}
		
		NextState();
		yield return new WaitForEndOfFrame();
	}
	
	 IEnumerator DIE_STAND_STATE()
	{
		// A disabled collider only delays the death by one frame; the steps below still run.
		if(!GetComponent<Collider>().enabled)
		{
			yield return null;
		}

        isEnemyDie = true;
        OnBlink(true, 3);
		agent.enabled = false;
		OnEventSound(this.gameObject, eID.MONSTER_DIE);
		// Victory is posted in single boss raid and in every mode not listed; crack of time, pet
		// exploring and battle field post nothing here.
		switch(DHGlobal.Instance.g_eGameMode)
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
		GetHitedMessage(this.gameObject,eID.MONSTER_DIE);
		OnGoundOff();
		OnBonus();
		// Destroying the object triggers OnDestroy, which removes the event handlers.
		Destroy(this.gameObject);
    }
	
	private IEnumerator ATTACKING_STATE()
	{
		SetInArea(true);
		// Attacking stops the agent, freezes the rigidbody and turns the collider into a trigger.
		if( agent.enabled )
		{
			agent.Stop();
		}
		
		if( GetComponent<Rigidbody>() != null )
		{
			GetComponent<Rigidbody>().useGravity = false;
			GetComponent<Rigidbody>().Sleep();
		}
		
		if( GetComponent<Collider>() != null )
		{
			GetComponent<Collider>().isTrigger=true;
		}

		while (eCurrentState == EnemyState.ATTACKING)
		{
			// The focus transform is tested with Unity's bool conversion. Out of range, the state
			// is set directly: FOLLOWING when a focus exists, IDLE when it is gone. The animation
			// is reset in both cases.
			if ( OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) && (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
			{
				m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
			}
			else
			{
				eCurrentState = 
					OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)
					? EnemyState.FOLLOWING : EnemyState.IDLE;
				m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
			}

			yield return new WaitForEndOfFrame();
		}
		NextState();
		yield return new WaitForEndOfFrame();
	}
	
	public void OnEnemyHitPlayerSkill()
	{
		// Gives about an even chance of a voice line (49 of 100 values), then always reports the
		// hit to the player.
		int n = UnityEngine.Random.Range( 0, 100 );
		if(n>50)
		{
			n = UnityEngine.Random.Range( 0, 100 );
			if( n > 50 )
			{
				OnEventSound(this.gameObject, eID.GOAT_ATK_A);
			}
			else
			{
				OnEventSound(this.gameObject, eID.GOAT_ATK_B);
			}
		}

		OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
	}
	protected override void OnInsideHited_FX()
	{
		OnEventSound(this.gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
	}
	
	/// <summary>
	/// Sets _Amount on every material. It returns true while the value is below 1, so a caller can
	/// raise the value each step until it returns false.
	/// </summary>
	private bool OnChangeMount(float fValue)
	{
		foreach(var mtl in objSkinMeshRender.GetComponent<Renderer>().materials)
		{
			mtl.SetFloat("_Amount", fValue);
		}
		
		if(fValue >= 1)
		{
			return false;
		}
		
		return true;
	}
	
	void OnRidbody()
	{

	}
	
	#endregion STATS FUNCTION   
	
	#region STANDART ECHO_LIB EMS
	
	void Update () 
	{
	}
	
	/// <summary>
	/// Faces the target after each frame's movement.
	/// </summary>
	void LateUpdate()
	{
		LookAtTarget();
	}
	
	public void SetDestroy(Transform Inplayer, GameObject InBlood)
	{
		// Runs at most once per life; InitialFindScript resets isPassAleady.
		if(isPassAleady) return;

		isPassAleady = true;
		
		// The given effect prefab spawns half a unit above the boss before the switch to
		// DIE_STAND.
		var real_position = transform.position + new Vector3(0.0f, 0.5f, 0.0f);
		var particle_effect = (GameObject)GameObject.Instantiate(InBlood, real_position, Quaternion.identity);
		particle_effect.transform.parent = transform.parent;
		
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
	
	//DIE ANIMATIONS
 	IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood)
	{
		yield return new WaitForEndOfFrame();
	}

	#endregion STANDART ECHO_LIB EMS
	/// <summary>
	/// Exposes bFinish for read and write.
	/// </summary>
	public bool m_bFinishWork{
		get{return bFinish;}
		set{ bFinish = value;}
	}
	/// <summary>
	/// Returns HitedCount, a field of the base class; this class does not change it.
	/// </summary>
	public int GetCount()
	{
		return HitedCount;
	}
}
