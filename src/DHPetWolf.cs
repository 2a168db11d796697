/*
 * Drives a wolf pet as a coroutine state machine. Initialize loads the selected pet's stats,
 * decides whether the NavMeshAgent runs, subscribes to hit and death notifications and starts the
 * pet in CUTE. Each *_STATE coroutine loops while eCurrentState still matches, plays its animation
 * and requests the next state through SetNextState. When the loop ends, the coroutine calls
 * NextState. Distances are compared as squared lengths against the inherited thresholds. Observers
 * added in Initialize are removed in Exit, so the two must stay paired.
 */
using System;
using System.Collections;
using DungeonDLL;
using UnityEngine;

public class DHPetWolf : PetAIBase
{
	private int AttackCount;

	public override void Initialize()
	{
		// Ranking, lobby, store, explore lobby and inventory screens count as out of gameplay. In
		// those modes the NavMeshAgent is disabled, and IDLE_STATE goes back to CUTE after a
		// random wait.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.MAIN_LOBBY || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PET_STORE || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_LOBBY || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY)
		{
			bInGamePlay = false;
		}
		else
		{
			bInGamePlay = true;
		}
		// This is a squared reach: 1.75 is about 1.32 units, so the attack state falls back to
		// CLOSE_TO_ENEMY once the enemy is farther than that.
		_AttackDistanceSquared = 1.75f;
		// A level of zero or less becomes 1.
		if (m_Lv <= 0)
		{
			m_Lv = 1;
		}
		// A negative selected ID is reset to 0 in the global itself, so Pet_UpdateAbility gets a
		// non-negative index and later readers of the global see the corrected value.
		if (SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0)
		{
			SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0;
		}
		// Pet_UpdateAbility fills DHPetInfo's fields, and the following lines copy them, so it
		// must run first.
		DHPetInfo.Pet_UpdateAbility(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID);
		Attack = DHPetInfo.iAtk;
		Critical = DHPetInfo.fCritical;
		fDef = DHPetInfo.iDef;
		fHP = DHPetInfo.iHealth;
		m_ePetProperty = DHPetInfo.m_ePetProperty;
		fAtkUpToPlayer = DHPetInfo.fAtkUpToPlayer;
		fDefUpToPlayer = DHPetInfo.fDefUpToPlayer;
		fHpUpToPlayer = DHPetInfo.fHpUpToPlayer;
		m_PetAnimation = GetComponent<DHPetWolfAnimation>();
		m_Transform = transform;
		// The agent is looked up by type name. If it is missing, it is added and fetched again, so
		// the states below can use agent without a null check.
		agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		if (agent == null)
		{
			base.gameObject.AddComponent<NavMeshAgent>();
			agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		}
		if (!bInGamePlay)
		{
			agent.enabled = false;
		}
		else
		{
			agent.enabled = true;
		}
		originshader = Shader.Find("Bumped Diffuse");
		Blinkshader = Shader.Find("Character/Ghost Shader");
		DissolveShader = Shader.Find("HotCake/DisSolve");
		DHNotificationCenter.instance.AddObserver(this, OnPetHited, "OnPetHited");
		DHNotificationCenter.instance.AddObserver(this, OnPetDie, "OnPetDie");
		// Every pet begins in CUTE, and NextState(0) applies that request straight away.
		SetNextState(PetState.CUTE, 4);
		NextState(0);
		StartCoroutine("IELateUpdate");
	}

	protected override void Exit()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnPetHited");
		DHNotificationCenter.instance.RemoveObserver(this, "OnPetDie");
	}

	private void OnPetHited(object obj)
	{
		if (!m_bDead)
		{
			// The payload must be a boxed int, or the cast throws. The HP value is forwarded
			// unchanged to the HP display through OnPetHPUI.
			int iHp = (int)obj;
			SetNextState(PetState.HITED, 5);
			DHNotificationCenter.instance.PostNotification("OnPetHPUI", iHp);
			StartCoroutine("OnBlinkTime");
		}
	}

	private void OnPetDie(object obj)
	{
		// m_bDead is set only at the end of this block, but the guard still turns later death
		// notifications into no-ops, so DIE01 and OnDeadTime start only on the first one.
		if (!m_bDead)
		{
			m_bSubWarriorDead = true;
			Debug.LogWarning("OnSubWarriorPlayer Die");
			m_PetAnimation.PetAnimation(PetAnimatoin.DIE01, 1);
			StartCoroutine("OnDeadTime");
			m_bDead = true;
			if (fHP < 0f)
			{
				Debug.LogWarning("Destory ---------------------");
			}
		}
	}

	protected override IEnumerator CUTE_STATE()
	{
		yield return new WaitForSeconds(0.25f);
		// After the 0.25 s delay the CUTE animation plays for 3 seconds, then the pet requests
		// IDLE and applies it at once.
		float fTime = Time.time + 3f;
		while (eCurrentState == PetState.CUTE)
		{
			m_PetAnimation.PetAnimation(PetAnimatoin.CUTE, 3);
			if (fTime - Time.time < 0f)
			{
				SetNextState(PetState.IDLE, 4);
				NextState(0);
			}
			yield return new WaitForEndOfFrame();
		}
		// If a hit interrupts CUTE, the loop exits with HITED pending, and NextState here moves
		// into it. The timed exit has already called NextState inside the loop.
		if (eCurrentState == PetState.HITED)
			NextState(0);
	}

	protected override IEnumerator IDLE_STATE()
	{
		// Integer Random.Range excludes its upper bound, so fTime lands 5, 6 or 7 seconds ahead.
		// Out of gameplay, the pet switches to CUTE once that time passes.
		float fTime = Time.time + (float)UnityEngine.Random.Range(5, 8);
		if (m_bDead)
		{
			yield return null;
		}
		else
		{
			if (!bInGamePlay)
			{
				agent.enabled = false;
			}
			// The agent is halted for the whole idle and resumed after the loop, just before
			// NextState.
			if (agent.enabled)
			{
				agent.Stop();
			}
			yield return new WaitForEndOfFrame();
			int radius = 4;
			while (eCurrentState == PetState.IDLE)
			{
				if (!bInGamePlay)
				{
					if (fTime - Time.time < 0f)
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
				if ((bool)targetPlayer)
				{
					Vector3 difference = targetPlayer.position - m_Transform.position;
					float distancePlayerToSubWarriorSquared = difference.sqrMagnitude;
					// Beyond the idle distance the pet turns toward the player's facing and
					// requests FOLLOW. Within it, the pet scans 4 units for an object tagged enemy
					// and requests CLOSE_TO_ENEMY if one is found.
					if (distancePlayerToSubWarriorSquared > _idleDistanceSquared)
					{
						m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2f);
						SetNextState(PetState.FOLLOW, 4);
						yield return new WaitForEndOfFrame();
					}
					else
					{
						targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");
						if ((bool)targetEnemy)
						{
							m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2f);
							SetNextState(PetState.CLOSE_TO_ENEMY, 0);
						}
					}
				}
				yield return new WaitForEndOfFrame();
			}
			if ((bool)agent && agent.enabled)
			{
				agent.Resume();
			}
			NextState(900);
			yield return new WaitForEndOfFrame();
		}
	}

	private IEnumerator CHASE_PLAYER_STATE()
	{
		if (m_bDead)
		{
			yield return null;
		}
		else
		{
			while (eCurrentState == PetState.CHASE_PLAYER)
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);
				// The pet paths to the player's exact position until the squared distance drops
				// under _chaseToFollowDistance, then hands over to FOLLOW.
				Vector3 difference = targetPlayer.position - m_Transform.position;
				float distanceSubWarriorToPlayer = difference.sqrMagnitude;
				if (agent.enabled)
				{
					agent.Resume();
					agent.SetDestination(targetPlayer.position);
				}
				LookAtTarget();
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

	private IEnumerator CLOSE_TO_ENEMY_STATE()
	{
		if (m_bDead)
		{
			yield return null;
		}
		else
		{
			while (eCurrentState == PetState.CLOSE_TO_ENEMY)
			{
				// A lost target sends the pet back to IDLE. Otherwise it paths to the enemy and
				// requests ATTACK once within _EnemyDistanceSquared.
				if (targetEnemy == null)
				{
					SetNextState(PetState.IDLE, 5);
				}
				else
				{
					m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);
					Vector3 differenceplayer = targetEnemy.position - m_Transform.position;
					float distancePlayerToSubWarrior = differenceplayer.sqrMagnitude;
					if (agent.enabled)
					{
						agent.Resume();
						agent.SetDestination(targetEnemy.position);
					}
					LookAtTarget();
					if (distancePlayerToSubWarrior < _EnemyDistanceSquared)
					{
						SetNextState(PetState.ATTACK, 5);
					}
				}
				yield return new WaitForEndOfFrame();
			}
			NextState(0);
			yield return new WaitForEndOfFrame();
		}
	}

	private IEnumerator FOLLOW_STATE()
	{
		if (!m_bDead)
		{
			yield return new WaitForEndOfFrame();
			int radius = 4;
			while (eCurrentState == PetState.FOLLOW)
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);
				Vector3 difference = targetPlayer.position - m_Transform.position;
				float distanceSubWarriorToPlayer = difference.sqrMagnitude;
				if (agent.enabled)
				{
					agent.Resume();
					// The destination is offset 1.75 units along world x, so the pet ends up
					// beside the player rather than on top of them.
					agent.SetDestination(targetPlayer.position + new Vector3(1.75f, 0f, 0f));
				}
				// Coming within the idle distance means IDLE. Otherwise an enemy found within 4
				// units takes priority over following.
				if (distanceSubWarriorToPlayer < _idleDistanceSquared)
				{
					SetNextState(PetState.IDLE, 5);
				}
				else
				{
					targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");
					if ((bool)targetEnemy)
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
	/// While closing on an enemy, the pet faces it fully, or faces the player if the enemy is gone.
	/// In other states it faces the player with pitch and roll zeroed, so it stays upright when
	/// heights differ.
	/// </summary>
	private void LookAtTarget()
	{
		if (GetCurrentState(PetState.CLOSE_TO_ENEMY))
		{
			if ((bool)targetEnemy)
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
			m_Transform.LookAt(targetPlayer);
			m_Transform.rotation = Quaternion.Euler(0f, m_Transform.rotation.eulerAngles.y, 0f);
		}
	}

	private void OnDrawGizmos()
	{
	}

	private IEnumerator HITED_STATE()
	{
		// The hit animation is shown for one frame before ATTACK is requested, so a hit pet turns
		// to fight straight away.
		while (eCurrentState == PetState.HITED)
		{
			m_PetAnimation.PetAnimation(PetAnimatoin.HIT, 2);
			yield return new WaitForEndOfFrame();
			SetNextState(PetState.ATTACK, 5);
		}
		NextState(0);
	}

	private IEnumerator ATTACK_STATE()
	{
		AttackCount = 0;
		// isSwitch flips on each pass: one pass refreshes the enemy distance and the next
		// refreshes the player distance, so each value is at most one swing old.
		bool isSwitch = true;
		Vector3 Distance = Vector3.zero;
		float distancePetToEnemy = 0f;
		// Both distances are measured on entry, so the first exit check has values before any
		// refresh.
		if ((bool)targetEnemy)
		{
			Distance = targetEnemy.position - m_Transform.position;
			distancePetToEnemy = Distance.sqrMagnitude;
		}
		Vector3 PlayerBtnPet = targetPlayer.position - m_Transform.position;
		float distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
		while (eCurrentState == PetState.ATTACK)
		{
			if (targetEnemy == null)
			{
				SetNextState(PetState.FOLLOW, 5);
			}
			else
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.ATTACK, 5);
				if (isSwitch)
				{
					if (targetEnemy == null)
					{
						PlayerBtnPet = targetPlayer.position - m_Transform.position;
						distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
					}
					else
					{
						Distance = targetEnemy.position - m_Transform.position;
						distancePetToEnemy = Distance.sqrMagnitude;
					}
				}
				else
				{
					PlayerBtnPet = targetPlayer.position - m_Transform.position;
					distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
				}
				isSwitch = !isSwitch;
				// The pet faces along the last stored enemy offset, which may date from the
				// previous swing.
				Vector3 direction = Distance.normalized;
				m_Transform.rotation = Quaternion.LookRotation(direction);
				if (agent.enabled)
				{
					agent.Stop();
				}
				yield return new WaitForSeconds(0.5f);
				AttackCount++;
				if (AttackCount > 1)
				{
					AttackCount = 0;
				}
				// A player left behind wins over an enemy out of reach: if both hold, CHASE_PLAYER
				// is requested.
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
		// The agent, stopped during each swing, is resumed before leaving the attack state.
		if ((bool)agent && agent.enabled)
		{
			agent.Resume();
		}
		NextState(0);
	}
}
