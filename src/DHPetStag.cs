/*
 * Drives a stag pet through coroutine states, following the same flow as the rhinoceros pet.
 * Initialize sets stats from DHPetInfo, ensures a NavMeshAgent, subscribes to hit and death
 * notifications and starts in CUTE. Each *_STATE coroutine repeats once per frame while
 * eCurrentState still names it, moving the agent and playing clips through m_PetAnimation. It asks
 * for the next state through SetNextState, and most states call NextState once their loop ends.
 * Movement goes from CUTE to IDLE, from IDLE to FOLLOW or CLOSE_TO_ENEMY, then to ATTACK, and from
 * ATTACK to CHASE_PLAYER or CLOSE_TO_ENEMY.
 */
using UnityEngine;
using DungeonDLL;
using System.Collections;

public class DHPetStag : PetAIBase
{
	/// <summary>
	/// Reset to 0 on each entry to ATTACK_STATE and flipped between 0 and 1 after every swing.
	/// </summary>
	private int AttackCount = 0;
	
	public override void Initialize()
	{	
		// These non-combat screens leave bInGamePlay false, which turns the agent off here and in
		// IDLE.
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK ||
			SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY ||
			SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.BOSS_MODE_LOBBY ||
			SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PET_STORE ||
			SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_LOBBY ||
			SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY)
		
		{
			bInGamePlay = false;
		}
		else
		{
			bInGamePlay = true;
		}
		
		// Used as a squared range: with 1.75 the stag returns to CLOSE_TO_ENEMY once the enemy is
		// more than about 1.32 units away.
		_AttackDistanceSquared = 1.75f;
		
		if( m_Lv <= 0 )
		{
			m_Lv = 1;
		}
		
		// The selected id is clamped to 0 if negative, and Pet_UpdateAbility must run before
		// DHPetInfo's stats are copied below.
		if( SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0 )
		{
			SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0;
		}
		DHPetInfo.Pet_UpdateAbility(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID);
		
		Attack = DHPetInfo.iAtk;
		Critical = DHPetInfo.fCritical;
		fDef = DHPetInfo.iDef;
		fHP = DHPetInfo.iHealth;
		m_ePetProperty = DHPetInfo.m_ePetProperty;
		fAtkUpToPlayer = DHPetInfo.fAtkUpToPlayer;
		fDefUpToPlayer = DHPetInfo.fDefUpToPlayer;
		fHpUpToPlayer = DHPetInfo.fHpUpToPlayer;
		
		m_PetAnimation = this.GetComponent<DHPetStagAnimation>();
		
		
		m_Transform = transform;
		
		// A missing NavMeshAgent is added and looked up again, so agent is never null after this
		// block.
		agent = (NavMeshAgent)this.GetComponent("NavMeshAgent");
		if (agent == null)
		{
			gameObject.AddComponent<NavMeshAgent> ();
			agent = (NavMeshAgent)this.GetComponent("NavMeshAgent");
		}
		
		if( bInGamePlay == false )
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


		// Exit removes both registrations; the handlers stop acting once m_bDead is true.
		DHNotificationCenter.instance.AddObserver(this, OnPetHited, "OnPetHited");
		DHNotificationCenter.instance.AddObserver(this, OnPetDie, "OnPetDie");

		// Starts in CUTE. IELateUpdate is launched by its name as a string, so renaming that
		// coroutine breaks the call.
		SetNextState(PetState.CUTE, 4);
		NextState(0);

		StartCoroutine("IELateUpdate");
	}

	protected override void Exit()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnPetHited");
		DHNotificationCenter.instance.RemoveObserver(this, "OnPetDie");
	}

	/// <summary>
	/// obj is unboxed to int, so the notification must carry a boxed int or the cast throws. The
	/// damage only reaches the HP display, and the stag enters HITED and blinks.
	/// </summary>
	private void OnPetHited(object obj)
	{
		if( m_bDead == true )
			return;

		int damage = (int)obj;		

		SetNextState(PetState.HITED, 5);
		DHNotificationCenter.instance.PostNotification("OnPetHPUI", damage);
		StartCoroutine("OnBlinkTime");
	}
	
	/// <summary>
	/// The m_bDead guard makes this run once: the death clip plays, OnDeadTime starts, and later
	/// hits and deaths are ignored.
	/// </summary>
	private void OnPetDie(object obj)
	{
		if( m_bDead == true )
			return;

		m_bSubWarriorDead = true;
		Debug.LogWarning("OnSubWarriorPlayer Die");
		m_PetAnimation.PetAnimation(PetAnimatoin.DIE01,1);	
		StartCoroutine("OnDeadTime");
		m_bDead = true;

		if(fHP < 0)		Debug.LogWarning("Destory ---------------------");
	}


	/// <summary>
	/// After a 0.25 s delay the cute clip runs for 3 s, then the stag requests IDLE and advances. A
	/// hit that ends the loop early is advanced by the check after it.
	/// </summary>
	protected override IEnumerator CUTE_STATE()
	{
		yield return new WaitForSeconds(0.25f);

		float fTime = Time.time + 3;

		while (eCurrentState == PetState.CUTE)
		{
			m_PetAnimation.PetAnimation(PetAnimatoin.CUTE,3);
			if((fTime - Time.time) < 0.0f)
			{
				SetNextState(PetState.IDLE, 4);
				NextState(0);
			}
			yield return new WaitForEndOfFrame();
		}
		if (eCurrentState == PetState.HITED)
			NextState(0);
	}

	protected override IEnumerator IDLE_STATE()
	{
		// Random.Range(5, 8) on ints yields 5, 6 or 7 seconds, which is the idle time before CUTE
		// outside gameplay.
		float fTime = Time.time + Random.Range(5, 8);

		if(m_bDead == true)
		{
			yield return null;
		}
		else
		{

			
			// Outside gameplay the agent is switched off here; an enabled agent is stopped so the
			// stag holds still.
			if(bInGamePlay == false)
			{
				
				agent.enabled = false;
			}
			if( agent.enabled == true )
				agent.Stop();
			
			yield return new WaitForEndOfFrame();
			int radius = 4;

			while( eCurrentState == PetState.IDLE )
			{
				if(bInGamePlay == false)
				{
					if( (fTime - Time.time) < 0.0f )
					{
						SetNextState(PetState.CUTE, 4);
					}else
					{
						m_PetAnimation.PetAnimation(PetAnimatoin.IDLE,3);	
					}
				}
				else
				{
					m_PetAnimation.PetAnimation(PetAnimatoin.IDLE,3);	
				}
				
				if( targetPlayer != null )
				{
					// Beyond the squared idle distance the stag turns and follows. Otherwise it
					// searches a radius of 4 for an enemy to approach.
					if( (targetPlayer.position - m_Transform.position).sqrMagnitude > this._idleDistanceSquared )
					{
						m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation,
						                                        Time.deltaTime * 2);
						SetNextState(PetState.FOLLOW, 4);
						yield return new WaitForEndOfFrame();
					}
					else
					{
						targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");
						if(targetEnemy != null)
						{
							m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation,
							                                        Time.deltaTime * 2);
							SetNextState(PetState.CLOSE_TO_ENEMY, 0);
						}
					}
				}
				yield return new WaitForEndOfFrame();
			}

			// IDLE stopped the agent, so it is resumed before the next state needs it to move.
			if( this.agent != null )
			{
				if( this.agent.enabled == true )
				{
					this.agent.Resume();
				}
			}
			
			NextState(900);
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Heads straight for the player until the squared distance falls below _chaseToFollowDistance,
	/// then requests FOLLOW. That field is therefore a squared value, and targetPlayer must be set.
	/// </summary>
	private IEnumerator CHASE_PLAYER_STATE()
	{
		if(m_bDead == true)
		{
			yield return null;
		}
		else
		{
			while (this.eCurrentState == PetState.CHASE_PLAYER)
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN,4);
				
				var difference = targetPlayer.position - m_Transform.position;
				
				var distanceSubWarriorToPlayer = difference.sqrMagnitude;

				if( agent.enabled == true )
				{			
					this.agent.Resume();
					this.agent.SetDestination(targetPlayer.position);
				}
				
				this.LookAtTarget();
				
				if( distanceSubWarriorToPlayer < this._chaseToFollowDistance )
				{
					this.SetNextState(PetState.FOLLOW, 5);
				}
				yield return new WaitForEndOfFrame();
			}
			NextState(0);
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Moves toward targetEnemy each frame and requests ATTACK inside _EnemyDistanceSquared. A null
	/// target returns the stag to IDLE.
	/// </summary>
	private IEnumerator CLOSE_TO_ENEMY_STATE()
	{
		
		
		if(m_bDead == true)
		{
			yield return null;
		}
		else
		{
			
			while (this.eCurrentState == PetState.CLOSE_TO_ENEMY)
			{
				
				if (targetEnemy == null)
				{
					this.SetNextState(PetState.IDLE, 5);
				}
				else
				{
					
					
					m_PetAnimation.PetAnimation(PetAnimatoin.RUN,4);
					
					
					
					var difference = targetEnemy.position - m_Transform.position;
					
					var distanceSquared = difference.sqrMagnitude;
					
					
					if( agent.enabled == true )
					{
						this.agent.Resume();
						this.agent.SetDestination(targetEnemy.position);
					}
					
					this.LookAtTarget();
					
					
					if (distanceSquared < this._EnemyDistanceSquared)
					{
						this.SetNextState(PetState.ATTACK, 5);
					}
				}
				yield return new WaitForEndOfFrame();
			}
			NextState(0);
			yield return new WaitForEndOfFrame();
		}
	}

	
	/// <summary>
	/// Aims for a point 1.75 units along world X from the player and idles within
	/// _idleDistanceSquared. Otherwise it looks for an enemy within radius 4 every frame.
	/// </summary>
	private IEnumerator FOLLOW_STATE()
	{
		
		if(m_bDead == false)
		{
			yield return new WaitForEndOfFrame();
			int radius = 4;

			while (this.eCurrentState == PetState.FOLLOW)
			{
				
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN,4);
				
				var difference = targetPlayer.position - m_Transform.position;
				
				var distanceSquared = difference.sqrMagnitude;
				
				if( agent.enabled == true )
				{
					this.agent.Resume();
					this.agent.SetDestination(targetPlayer.position + (new Vector3(1.75f, 0, 0)));
				}
				
				if (distanceSquared < this._idleDistanceSquared)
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
	/// In CLOSE_TO_ENEMY the stag faces the enemy, or the player if the enemy is null. In other
	/// states it faces the player with only the yaw kept.
	/// </summary>
	private void LookAtTarget()
	{
		if (this.GetCurrentState(PetState.CLOSE_TO_ENEMY))
		{
			if (this.targetEnemy != null)
			{
				this.m_Transform.LookAt(targetEnemy);
			}
			else
			{
				this.m_Transform.LookAt(targetPlayer);
			}
		}
		else
		{
			this.m_Transform.LookAt(targetPlayer);
			this.m_Transform.rotation = Quaternion.Euler(0, this.m_Transform.rotation.eulerAngles.y, 0);
		}
	}

	void OnDrawGizmos()
	{
		
	}
	
	/// <summary>
	/// Plays the hit clip for one frame and then always requests ATTACK.
	/// </summary>
	private IEnumerator HITED_STATE()
	{
		while (this.eCurrentState == PetState.HITED)
		{
			m_PetAnimation.PetAnimation(PetAnimatoin.HIT,2);	
			yield return new WaitForEndOfFrame();
			SetNextState(PetState.ATTACK, 5);
		}
		NextState(0);
	}
	
	/// <summary>
	/// Each pass attacks, faces the enemy, stops the agent and waits 0.5 s before checking range. A
	/// player beyond _chaseToFollowDistance leads to CHASE_PLAYER before an enemy beyond
	/// _AttackDistanceSquared leads to CLOSE_TO_ENEMY. The two distances are refreshed on alternate
	/// passes.
	/// </summary>
	private IEnumerator ATTACK_STATE()
	{ 
		AttackCount = 0;
		bool isSwitch = true;
		
		var Distance = Vector3.zero;
		var distancePetToEnemy = 0f;
		
		if(targetEnemy != null)
		{
			Distance = targetEnemy.position - m_Transform.position;
			
			distancePetToEnemy = Distance.sqrMagnitude;
		}
		
		var PlayerBtnPet = targetPlayer.position - m_Transform.position;
		
		var distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
		
		while (this.eCurrentState == PetState.ATTACK)
		{
			if(targetEnemy == null)
			{
				this.SetNextState(PetState.FOLLOW, 5);
			}
			else
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.ATTACK,5);	
				
				if(isSwitch == true)
				{
					if(targetEnemy == null)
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
				
				var direction = Distance.normalized;
				
				m_Transform.rotation = Quaternion.LookRotation(direction);
				
				if( agent.enabled == true )
				{
					this.agent.Stop();
				}
				
				yield return new WaitForSeconds(0.5f);
				
				AttackCount++;
				if(AttackCount > 1)
				{
					AttackCount = 0;
				}
				
				if (distancPetToPlayer > this._chaseToFollowDistance )
				{
					this.SetNextState(PetState.CHASE_PLAYER, 5);
				}
				else if(distancePetToEnemy > _AttackDistanceSquared)
				{
					this.SetNextState(PetState.CLOSE_TO_ENEMY, 5);
				}
			}
			yield return new WaitForEndOfFrame();
		}
		
		// The agent was stopped during every swing, so it is resumed before the state changes.
		if( agent != null && agent.enabled == true )
		{
			this.agent.Resume();
		}
		
		NextState(0);
	}
}
