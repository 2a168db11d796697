/*
 * Drives an eagle pet as a coroutine state machine that moves between CUTE, IDLE, FOLLOW,
 * CHASE_PLAYER, CLOSE_TO_ENEMY, ATTACK and HITED. Each state coroutine loops once per frame while
 * eCurrentState matches its state, calls SetNextState to request a change, and calls NextState
 * after its loop ends. Initialize copies stats from DHPetInfo, prepares the NavMeshAgent and
 * subscribes to hit and death notifications; Exit removes those subscriptions. Hit and death
 * handlers push the machine into HITED or mark the pet dead, and the dead flag makes later states
 * return at once.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHPetEagle : PetAIBase
{
	/// <summary>
	/// The DHPetEagleAnimation component is read from this transform, so it must be assigned before
	/// Initialize runs.
	/// </summary>
	public Transform m_Dummy_Animation;

	/// <summary>
	/// Reset at the start of each ATTACK_STATE, then cycles 0, 1, 0 after each finished swing.
	/// </summary>
	int AttackCount = 0;

	/// <summary>
	/// In the listed modes bInGamePlay is false, which keeps the NavMeshAgent disabled and lets
	/// IDLE time out into CUTE.
	/// </summary>
	public override void Initialize()
	{
		//观看排行模式 或者 征服地牢结算
		if(DHGlobal.Instance.g_eGameMode == 
			eGameMode.VIEW_RANK||
			DHGlobal.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY ||
			DHGlobal.Instance.g_eGameMode == eGameMode.CONQUEST ||
			DHGlobal.Instance.g_eGameMode == eGameMode.PET_STORE ||
			DHGlobal.Instance.g_eGameMode == eGameMode.EXPLORE_LOBBY ||
			DHGlobal.Instance.g_eGameMode == eGameMode.INVENTORY)
		{
			bInGamePlay = false;
		}
		else
		{
			bInGamePlay = true;
		}

		// Both values are squared and are compared with sqrMagnitude. For example, an enemy 1.2
		// units away gives 1.44, which is more than 1.0, so the pet keeps closing in.
		_AttackDistanceSquared = 1.75f;
		_EnemyDistanceSquared = 1.0f;
		// Clamps the level to at least 1.
		if(m_Lv <= 0)
		{
			m_Lv = 1;
		}

		// A negative selected pet ID is clamped to 0 before the stats lookup.
		if(DHGlobal.Instance.g_CurrentSelectedPetID < 0)
		{
			DHGlobal.Instance.g_CurrentSelectedPetID = 0;
		}

		// The stats are copied right after Pet_UpdateAbility runs for the selected pet ID.
		DHPetInfo.Pet_UpdateAbility(DHGlobal.Instance.g_CurrentSelectedPetID);
		this.Attack = DHPetInfo.iAtk;
		this.Critical = DHPetInfo.fCritical;
		this.fDef = DHPetInfo.iDef;
		this.fHP = DHPetInfo.iHealth;
		this.m_ePetProperty = DHPetInfo.m_ePetProperty;
		this.fAtkUpToPlayer = DHPetInfo.fAtkUpToPlayer;
		this.fDefUpToPlayer = DHPetInfo.fDefUpToPlayer;
		this.fHpUpToPlayer = DHPetInfo.fHpUpToPlayer;

		this.m_PetAnimation = m_Dummy_Animation.GetComponent<DHPetEagleAnimation>();
		this.m_Transform  	= this.transform;
		this.agent 			= GetComponent("NavMeshAgent") as NavMeshAgent;
		// If the agent is missing, one is added and fetched again, so later states can use agent.
		if(this.agent == null)
		{
			this.gameObject.AddComponent<NavMeshAgent>();
			this.agent 		= gameObject.GetComponent("NavMeshAgent") as NavMeshAgent;
		}

		if(!bInGamePlay)
		{
			this.agent.enabled = false;
		}
		else
		{
			this.agent.enabled = true;
		}


		originshader = Shader.Find("Transparent/Cutout/Diffuse");
		Blinkshader = Shader.Find("Character/Ghost Shader");
		DissolveShader = Shader.Find("HotCake/DisSolve");

		// These two observers are removed again in Exit.
		DHNotificationCenter.instance.AddObserver(this, OnPetHited,"OnPetHited");
		DHNotificationCenter.instance.AddObserver(this, OnPetDie,"OnPetDie");
		// Every pet starts in CUTE.
		SetNextState(PetState.CUTE, 4);
		NextState(0);

		StartCoroutine("IELateUpdate");
	}

	protected override void Exit()
	{

		DHNotificationCenter.instance.RemoveObserver(this, "OnPetHited");
		DHNotificationCenter.instance.RemoveObserver(this, "OnPetDie");
	}


	//宠物被击
	void OnPetHited(System.Object obj)
	{
		// Hits are ignored once the pet is dead.
		if(m_bDead) return;

		// The payload must be a boxed int; any other type throws InvalidCastException on unboxing.
		int iDamgeValue = (int)obj;

		SetNextState(PetState.HITED, 5);

		DHNotificationCenter.instance.PostNotification("OnPetHPUI", iDamgeValue);
		StartCoroutine("OnBlinkTime");
	}

	void OnPetDie(System.Object obj)
	{
		if(m_bDead) return;

		// m_bDead makes later hit and death notifications return early and makes state coroutines
		// return at entry.
		m_bSubWarriorDead = true;
		m_PetAnimation.PetAnimation(PetAnimatoin.DIE01, 1);
		StartCoroutine("OnDeadTime");
		m_bDead = true;
		
		if(fHP < 0)
		{
			Debug.LogWarning("Destory ---------------------");
		}
	}

	protected override IEnumerator CUTE_STATE()
	{
		// After a 0.25 s pause, the cute animation plays for 3 s and then switches to IDLE.
		yield return new WaitForSeconds(0.25f);

		float fTime = Time.time + 3.0f;
		while(eCurrentState == PetState.CUTE)
		{
			m_PetAnimation.PetAnimation(PetAnimatoin.CUTE, 3);

			if(fTime-Time.time < 0)
			{
				SetNextState(PetState.IDLE, 4);
				NextState(0);
			}
			yield return new WaitForEndOfFrame();
		}
		// The timer path already called NextState, so after the loop only a HITED interruption
		// needs it here.
		if(eCurrentState == PetState.HITED)
			NextState(0);
	}
	
	protected override IEnumerator IDLE_STATE()
	{
		// Random.Range with ints excludes the upper bound, so the idle timer lasts 5, 6 or 7
		// seconds.
		float fTime = Time.time + Random.Range(5,8);

		if(m_bDead)
		{
			yield return null;
			yield break;
		}

		if(!bInGamePlay)
		{
			agent.enabled = false;
		}

		// The agent is stopped while idling and resumed when the loop ends.
		if(agent.enabled)
		{
			agent.Stop();
		}

		yield return new WaitForEndOfFrame();

		int radius = 4;
		while(eCurrentState == PetState.IDLE)
		{
			// Outside gameplay, IDLE goes back to CUTE once the timer runs out.
			if(!bInGamePlay)
			{
				if(fTime-Time.time < 0)
				{
					SetNextState(PetState.CUTE, 4);
				}
				else
				{
					m_PetAnimation.PetAnimation(PetAnimatoin.IDLE, 3);
				}
			}
			else
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.IDLE, 3);
			}
			
			if(targetPlayer != null)
			{
				// Turns gradually toward the player's facing direction at a rate of deltaTime
				// times 2.
				var targetRotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2);
				m_Transform.rotation = targetRotation;
				
				Vector3 difference = targetPlayer.position - m_Transform.position;
				float distanceSquared = difference.sqrMagnitude;

				// Beyond the idle distance the pet follows; otherwise it looks for an "enemy"
				// within radius 4.
				if (distanceSquared > _idleDistanceSquared)
				{
					SetNextState(PetState.FOLLOW, 4);
					yield return new WaitForEndOfFrame();
				}
				else
				{
					targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");
					if(targetEnemy != null)
					{
						SetNextState(PetState.CLOSE_TO_ENEMY, 0);
					}
				}
			}
			yield return new WaitForEndOfFrame();
		}

		if(agent != null)
		{
			if(agent.enabled)
			{
				agent.Resume();
			}
		}

		NextState(900);
		yield return new WaitForEndOfFrame();
	}

	IEnumerator CHASE_PLAYER_STATE()
	{
		if(m_bDead)yield return null;
		else
		{
			while(eCurrentState == PetState.CHASE_PLAYER)
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);
				
				// targetPlayer is used without a null check in this state.
				Vector3 difference = targetPlayer.position - m_Transform.position;
				float distanceSubWarriorToPlayer = difference.sqrMagnitude;
				
				if(agent.enabled)
				{
					agent.Resume();
					agent.SetDestination(targetPlayer.position);
				}
				
				this.LookAtTarget();
				
				// The squared distance is compared with _chaseToFollowDistance, so that field
				// holds a squared value.
				if (distanceSubWarriorToPlayer < _chaseToFollowDistance)
				{
					SetNextState(PetState.FOLLOW, 5);
				}
				yield return new WaitForEndOfFrame();
			}
			NextState(0);
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForEndOfFrame();
	}

	IEnumerator CLOSE_TO_ENEMY_STATE()
	{
		if(m_bDead)
		{
			yield return null;
			yield break;
		}

		while(eCurrentState == PetState.CLOSE_TO_ENEMY)
		{
			// If the target is lost, the pet goes back to IDLE; within a squared distance of 1.0
			// (one unit) it attacks.
			if(targetEnemy == null)
			{
				SetNextState(PetState.IDLE, 5);
			}
			else
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);

				Vector3 difference = targetEnemy.position - m_Transform.position;
				float distanceSquared = difference.sqrMagnitude;

				if(agent.enabled)
				{
					agent.SetDestination(targetEnemy.position);
				}

				this.LookAtTarget();

				if(distanceSquared < _EnemyDistanceSquared)
				{
					SetNextState(PetState.ATTACK, 5);
				}
			}
			yield return new WaitForEndOfFrame();
		}
		NextState(0);
		yield return new WaitForEndOfFrame();
	}

	
	IEnumerator FOLLOW_STATE()
	{
		if(!m_bDead)
		{
			yield return new WaitForEndOfFrame();

			int radius = 4;

			// Keeps moving toward the player until it is inside the idle distance, and scans for
			// enemies on every frame it is still outside it.
			while(eCurrentState == PetState.FOLLOW)
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);

				Vector3 difference = targetPlayer.position - m_Transform.position;
				float distanceSquared = difference.sqrMagnitude;

				agent.SetDestination(targetPlayer.position);
				this.LookAtTarget();

				if(distanceSquared<_idleDistanceSquared)
				{
					SetNextState(PetState.IDLE, 5);
				}
				else
				{
					targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");
					if(targetEnemy != null)
					{
						SetNextState(PetState.CLOSE_TO_ENEMY, 0);
					}
				}
				
				yield return new WaitForEndOfFrame();
			}

			NextState(700);
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Near an enemy the pet turns fully toward it, or toward the player if the enemy is gone.
	/// Otherwise it faces the player using only the yaw, so it stays upright.
	/// </summary>
	void LookAtTarget()
	{
		
		if(GetCurrentState(PetState.CLOSE_TO_ENEMY))
		{
			if(targetEnemy != null)
			{
				m_Transform.LookAt(targetEnemy);
			}
			else
			{
				m_Transform.LookAt(targetPlayer);
			}
		}
		else
		{
			this.m_Transform.LookAt(targetPlayer);
			this.m_Transform.rotation = Quaternion.Euler(0,this.m_Transform.rotation.eulerAngles.y, 0);
		}
	}

	
	void OnDrawGizmos() {
		
	}

	IEnumerator HITED_STATE()
	{	
		// Plays the hit animation for one frame and then requests ATTACK.
		while(eCurrentState == PetState.HITED)
		{
			m_PetAnimation.PetAnimation(PetAnimatoin.HIT, 2);
	
			yield return new WaitForEndOfFrame();
			SetNextState(PetState.ATTACK, 5);
		}

		NextState(0);
		
	}

	//轉向目標,發動攻擊
	IEnumerator ATTACK_STATE()
	{
		AttackCount = 0;
		
		// Alternates which distance is refreshed on each swing, enemy first and then player. Each
		// distance is therefore refreshed on every other swing.
		bool isSwitch = true;
		
		Vector3 Distance = Vector3.zero;
		float distancePetToEnemy = 0;
		if(targetEnemy != null)
		{
			Distance = targetEnemy.position - this.m_Transform.position ;
			distancePetToEnemy = Distance.sqrMagnitude;
		}

		Vector3 PlayerBtnPet = targetPlayer.position - this.m_Transform.position ;
		float distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
		
		while(eCurrentState == PetState.ATTACK)
		{
			if(targetEnemy == null)
			{	
				SetNextState(PetState.FOLLOW, 5);
			}
			else
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.ATTACK, 5);

				if(isSwitch)
				{
					if(targetEnemy == null)
					{
						PlayerBtnPet = targetPlayer.position - this.m_Transform.position ;
						distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
					}
					else
					{
						Distance = targetEnemy.position - this.m_Transform.position ;
						distancePetToEnemy = Distance.sqrMagnitude;
					}
				}
				else
				{
					PlayerBtnPet = targetPlayer.position - this.m_Transform.position ;
					distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
				}
				isSwitch = !isSwitch;

				// On player-refresh swings Distance keeps the last enemy offset, so the pet faces
				// where the enemy was at that refresh.
				Vector3 direction = Distance.normalized;
				this.m_Transform.rotation = Quaternion.LookRotation(direction);
				
				if(agent.enabled)
				{
					agent.Stop();
				}
				
				// Waits for the attack clip length before the distances are checked.
				float fdelatim= m_PetAnimation.GetAnimTime(PetAnimatoin.ATTACK);
				
				yield return new WaitForSeconds(fdelatim);

				AttackCount++;
				if(AttackCount > 1)
				{
					AttackCount = 0;
				}


				// Distance to the player is checked first, so a pet left too far behind drops the
				// enemy and chases. Otherwise an enemy farther than 1.75 squared, about 1.32
				// units, is approached again.
				if (distancPetToPlayer > _chaseToFollowDistance)
				{
					SetNextState(PetState.CHASE_PLAYER, 5);
				}
				else if (distancePetToEnemy > _AttackDistanceSquared)
				{
					SetNextState(PetState.CLOSE_TO_ENEMY, 5);
				}
			}
			yield return new WaitForEndOfFrame();
		}

		// Resumes the agent that was stopped during the swings.
		if(agent != null)
		{
			if(agent.enabled)
			{
				agent.Resume();
			}
		}
		NextState(0);
	}
}
