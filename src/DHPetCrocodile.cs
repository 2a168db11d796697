/*
 * Drives a crocodile pet as a coroutine state machine built on PetAIBase. Initialize copies the
 * selected pet's stats, makes sure a NavMeshAgent exists, subscribes to the hit and death
 * notifications and enters CUTE. Each *_STATE coroutine loops while eCurrentState names it, queues
 * a successor with SetNextState and calls NextState after its loop. A hit always leads straight to
 * ATTACK, and the pet adds its own trigger box collider.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;
using UnityEngine;

public class DHPetCrocodile : PetAIBase
{
	/// <summary>
	/// Steps 0, 1, 0 in ATTACK_STATE and is reset each time that state starts.
	/// </summary>
	private int AttackCount;

	public override void Initialize()
	{
		// Lobby, ranking, pet store, inventory and NONE modes turn the agent off and let
		// IDLE_STATE fall back to CUTE.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.NONE || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PET_STORE || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_LOBBY || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY)
		{
			this.bInGamePlay = false;
		}
		else
		{
			this.bInGamePlay = true;
		}
		// This is a squared distance, about 1.32 world units.
		this._AttackDistanceSquared = 1.75f;
		if (this.m_Lv <= 0)
		{
			this.m_Lv = 1;
		}
		// A negative pet ID is clamped to 0; Pet_UpdateAbility must run before the DHPetInfo reads
		// that follow.
		if (SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0)
		{
			SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0;
		}
		DHPetInfo.Pet_UpdateAbility(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID);
		this.Attack = DHPetInfo.iAtk;
		this.Critical = DHPetInfo.fCritical;
		this.fDef = DHPetInfo.iDef;
		this.fHP = DHPetInfo.iHealth;
		this.m_ePetProperty = DHPetInfo.m_ePetProperty;
		this.fAtkUpToPlayer = DHPetInfo.fAtkUpToPlayer;
		this.fDefUpToPlayer = DHPetInfo.fDefUpToPlayer;
		this.fHpUpToPlayer = DHPetInfo.fHpUpToPlayer;
		this.m_PetAnimation = base.GetComponent<DHPetCrocodileAnimation>();
		this.m_Transform = base.transform;
		// If the type-name lookup finds no agent, one is added and looked up again.
		this.agent = (NavMeshAgent)base.GetComponent("NavMeshAgent");
		if (this.agent == null)
		{
			base.gameObject.AddComponent<NavMeshAgent>();
			this.agent = (NavMeshAgent)base.GetComponent("NavMeshAgent");
		}
		if (!this.bInGamePlay)
		{
			this.agent.enabled = false;
		}
		else
		{
			this.agent.enabled = true;
		}
		this.originshader = Shader.Find("Bumped Diffuse");
		this.Blinkshader = Shader.Find("Character/Ghost Shader");
		this.DissolveShader = Shader.Find("HotCake/DisSolve");
		// Exit removes exactly these two names; keep the two lists in step.
		DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(this.OnPetHited), "OnPetHited");
		DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(this.OnPetDie), "OnPetDie");
		base.SetNextState(PetState.CUTE, 4);
		base.NextState(0);
		base.StartCoroutine("IELateUpdate");
	}

	protected override void Exit()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnPetHited");
		DHNotificationCenter.instance.RemoveObserver(this, "OnPetDie");
	}

	protected override void AddBoxCollider()
	{
		// The box is added only when the pet has none, so an authored collider is kept; the new
		// one is a trigger of 1.5 × 1.5 × 2 units centred 1 unit up.
		if (this.m_Transform.GetComponent<BoxCollider>() == null)
		{
			this.m_Transform.gameObject.AddComponent<BoxCollider>();
			this.m_Transform.GetComponent<BoxCollider>().center = new Vector3(0f, 1f, 0f);
			this.m_Transform.GetComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 2f);
			this.m_Transform.GetComponent<BoxCollider>().isTrigger = true;
		}
	}

	private void OnPetHited(object obj)
	{
		// The handler does nothing once the pet is dead; obj must be a boxed int, or the cast
		// throws.
		if (this.m_bDead)
		{
			return;
		}
		int iChangedHP = (int)obj;
		base.SetNextState(PetState.HITED, 5);
		DHNotificationCenter.instance.PostNotification("OnPetHPUI", iChangedHP);
		base.StartCoroutine("OnBlinkTime");
	}

	private void OnPetDie(object obj)
	{
		// Setting m_bDead makes the death animation and OnDeadTime run only once.
		if (this.m_bDead)
		{
			return;
		}
		this.m_bSubWarriorDead = true;
		Debug.LogWarning("OnSubWarriorPlayer Die");
		this.m_PetAnimation.PetAnimation(PetAnimatoin.DIE01, 1);
		base.StartCoroutine("OnDeadTime");
		this.m_bDead = true;
		if (this.fHP < 0f)
		{
			Debug.LogWarning("Destory ---------------------");
		}
	}

	protected override IEnumerator CUTE_STATE()
	{
		// CUTE plays for about 3 s after a 0.25 s wait; entering at time 10 queues IDLE just after
		// 13.25.
		yield return new WaitForSeconds(0.25f);
		float fTime = Time.time + 3f;
		while (this.eCurrentState == PetState.CUTE)
		{
			this.m_PetAnimation.PetAnimation(PetAnimatoin.CUTE, 3);
			if (fTime - Time.time < 0f)
			{
				base.SetNextState(PetState.IDLE, 4);
				base.NextState(0);
			}
			yield return new WaitForEndOfFrame();
		}
		// A hit queued during CUTE is handed over only here.
		if (this.eCurrentState == PetState.HITED)
			base.NextState(0);
		yield break;
	}

	protected override IEnumerator IDLE_STATE()
	{
		// The int Random.Range excludes 8, so the timer is 5, 6 or 7 seconds.
		float fTime = Time.time + (float)UnityEngine.Random.Range(5, 8);
		if (this.m_bDead)
		{
			yield return null;
		}
		else
		{
			if (!this.bInGamePlay)
			{
				this.agent.enabled = false;
			}
			if (this.agent.enabled)
			{
				this.agent.Stop();
			}
			yield return new WaitForEndOfFrame();
			int radius = 4;
			while (this.eCurrentState == PetState.IDLE)
			{
				if (!this.bInGamePlay)
				{
					if (fTime - Time.time < 0f)
					{
						base.SetNextState(PetState.CUTE, 4);
					}
					else
					{
						this.m_PetAnimation.PetAnimation(PetAnimatoin.IDLE, 3);
					}
				}
				else
				{
					this.m_PetAnimation.PetAnimation(PetAnimatoin.IDLE, 3);
				}
				if (this.targetPlayer != null)
				{
					// Beyond _idleDistanceSquared the pet eases toward the player's heading and
					// queues FOLLOW; closer in, an enemy within radius 4 queues CLOSE_TO_ENEMY.
					if ((this.targetPlayer.position - this.m_Transform.position).sqrMagnitude > this._idleDistanceSquared)
					{
						this.m_Transform.rotation = Quaternion.Slerp(this.m_Transform.rotation, this.targetPlayer.rotation, Time.deltaTime * 2f);
						base.SetNextState(PetState.FOLLOW, 4);
						yield return new WaitForEndOfFrame();
					}
					else
					{
						this.targetEnemy = DHUtility.FindNearestTarget(this.m_Transform, radius, "enemy");
						if (this.targetEnemy != null)
						{
							this.m_Transform.rotation = Quaternion.Slerp(this.m_Transform.rotation, this.targetPlayer.rotation, Time.deltaTime * 2f);
							base.SetNextState(PetState.CLOSE_TO_ENEMY, 0);
						}
					}
				}
				yield return new WaitForEndOfFrame();
			}
			// Here the agent is resumed once after idling ends, not on every pass.
			if (this.agent != null)
			{
				this.agent.Resume();
			}
			base.NextState(900);
			yield return new WaitForEndOfFrame();
		}
		yield break;
	}

	private IEnumerator CHASE_PLAYER_STATE()
	{
		if (this.m_bDead)
		{
			yield return null;
		}
		else
		{
			while (this.eCurrentState == PetState.CHASE_PLAYER)
			{
				this.m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);
				Vector3 difference = this.targetPlayer.position - this.m_Transform.position;
				float distanceSubWarriorToPlayer = difference.sqrMagnitude;
				// Every agent call below checks enabled first, because the agent stays off outside
				// gameplay.
				if (this.agent.enabled)
				{
					this.agent.Resume();
					this.agent.SetDestination(this.targetPlayer.position);
				}
				this.LookAtTarget();
				// The pet falls back to FOLLOW once its squared distance drops below
				// _chaseToFollowDistance.
				if (distanceSubWarriorToPlayer < this._chaseToFollowDistance)
				{
					base.SetNextState(PetState.FOLLOW, 5);
				}
				yield return new WaitForEndOfFrame();
			}
			base.NextState(0);
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForEndOfFrame();
		yield break;
	}

	private IEnumerator CLOSE_TO_ENEMY_STATE()
	{
		if (this.m_bDead)
		{
			yield return null;
		}
		else
		{
			while (this.eCurrentState == PetState.CLOSE_TO_ENEMY)
			{
				// A destroyed enemy compares equal to null under Unity's == overload, and the pet
				// returns to IDLE.
				if (this.targetEnemy == null)
				{
					base.SetNextState(PetState.IDLE, 5);
				}
				else
				{
					this.m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);
					Vector3 difference = this.targetEnemy.position - this.m_Transform.position;
					float distanceSquared = difference.sqrMagnitude;
					if (this.agent.enabled)
					{
						this.agent.Resume();
						this.agent.SetDestination(this.targetEnemy.position);
					}
					this.LookAtTarget();
					// Entering range at _EnemyDistanceSquared queues ATTACK.
					if (distanceSquared < this._EnemyDistanceSquared)
					{
						base.SetNextState(PetState.ATTACK, 5);
					}
				}
				yield return new WaitForEndOfFrame();
			}
			base.NextState(0);
			yield return new WaitForEndOfFrame();
		}
		yield break;
	}

	private IEnumerator FOLLOW_STATE()
	{
		if (!this.m_bDead)
		{
			yield return new WaitForEndOfFrame();
			int radius = 4;
			while (this.eCurrentState == PetState.FOLLOW)
			{
				this.m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);
				Vector3 difference = this.targetPlayer.position - this.m_Transform.position;
				float distanceSquared = difference.sqrMagnitude;
				if (this.agent.enabled)
				{
					this.agent.Resume();
					// The offset of 1.75 along world X parks the pet beside the player.
					this.agent.SetDestination(this.targetPlayer.position + new Vector3(1.75f, 0f, 0f));
				}
				if (distanceSquared < this._idleDistanceSquared)
				{
					base.SetNextState(PetState.IDLE, 5);
				}
				else
				{
					this.targetEnemy = DHUtility.FindNearestTarget(this.m_Transform, radius, "enemy");
					if (this.targetEnemy != null)
					{
						base.SetNextState(PetState.CLOSE_TO_ENEMY, 0);
					}
				}
				yield return new WaitForEndOfFrame();
			}
			base.NextState(700);
			yield return new WaitForEndOfFrame();
		}
		yield break;
	}

	private void LookAtTarget()
	{
		// An approaching pet faces the enemy with pitch included; otherwise it faces the player
		// with only the yaw kept.
		if (base.GetCurrentState(PetState.CLOSE_TO_ENEMY))
		{
			if (this.targetEnemy != null)
			{
				this.m_Transform.LookAt(this.targetEnemy);
			}
			else
			{
				this.m_Transform.LookAt(this.targetPlayer);
			}
		}
		else
		{
			this.m_Transform.LookAt(this.targetPlayer);
			this.m_Transform.rotation = Quaternion.Euler(0f, this.m_Transform.rotation.eulerAngles.y, 0f);
		}
	}

	private void OnDrawGizmos()
	{
	}

	private IEnumerator HITED_STATE()
	{
		while (this.eCurrentState == PetState.HITED)
		{
			this.m_PetAnimation.PetAnimation(PetAnimatoin.HIT, 2);
			yield return new WaitForEndOfFrame();
			// After one frame of the hit animation, ATTACK is always queued, with no rider check.
			base.SetNextState(PetState.ATTACK, 5);
		}
		base.NextState(0);
		yield break;
	}

	private IEnumerator ATTACK_STATE()
	{
		this.AttackCount = 0;
		// Odd passes refresh the enemy distance and even passes the player distance, so each
		// decision lags by at most one 0.5 s strike.
		bool isSwitch = true;
		Vector3 Distance = Vector3.zero;
		float distancePetToEnemy = 0f;
		if (this.targetEnemy != null)
		{
			Distance = this.targetEnemy.position - this.m_Transform.position;
			distancePetToEnemy = Distance.sqrMagnitude;
		}
		Vector3 PlayerBtnPet = this.targetPlayer.position - this.m_Transform.position;
		float distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
		while (this.eCurrentState == PetState.ATTACK)
		{
			if (this.targetEnemy == null)
			{
				base.SetNextState(PetState.FOLLOW, 5);
			}
			else
			{
				this.m_PetAnimation.PetAnimation(PetAnimatoin.ATTACK, 5);
				if (isSwitch)
				{
					if (this.targetEnemy == null)
					{
						PlayerBtnPet = this.targetPlayer.position - this.m_Transform.position;
						distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
					}
					else
					{
						Distance = this.targetEnemy.position - this.m_Transform.position;
						distancePetToEnemy = Distance.sqrMagnitude;
					}
				}
				else
				{
					PlayerBtnPet = this.targetPlayer.position - this.m_Transform.position;
					distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
				}
				isSwitch = !isSwitch;
				Vector3 direction = Distance.normalized;
				this.m_Transform.rotation = Quaternion.LookRotation(direction);
				if (this.agent.enabled)
				{
					this.agent.Stop();
				}
				yield return new WaitForSeconds(0.5f);
				this.AttackCount++;
				if (this.AttackCount > 1)
				{
					this.AttackCount = 0;
				}
				// Being far from the player queues CHASE_PLAYER first; otherwise an enemy beyond
				// 1.75 squared queues CLOSE_TO_ENEMY; otherwise the pet strikes again.
				if (distancPetToPlayer > this._chaseToFollowDistance)
				{
					base.SetNextState(PetState.CHASE_PLAYER, 5);
				}
				else if (distancePetToEnemy > this._AttackDistanceSquared)
				{
					base.SetNextState(PetState.CLOSE_TO_ENEMY, 5);
				}
			}
			yield return new WaitForEndOfFrame();
		}
		// The agent stopped during the strikes is resumed before the hand-over.
		if (this.agent != null)
		{
			this.agent.Resume();
		}
		base.NextState(0);
		yield break;
	}
}
