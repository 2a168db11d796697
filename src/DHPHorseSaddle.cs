/*
 * Drives a horse pet as a coroutine state machine built on PetAIBase. Initialize decides from the
 * game mode whether the pet is in live play. It copies the selected pet's stats from DHPetInfo,
 * prepares a NavMeshAgent, subscribes to hit and death notifications and starts in CUTE. Each
 * state coroutine loops while eCurrentState matches, queues a successor with SetNextState and
 * hands over through NextState once its loop ends. In play the pet cycles through following the
 * player, idling, closing on an enemy within radius 4, attacking, and chasing back to the player
 * when it falls too far behind.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using DungeonDLL;

// PET AI
public class DHPHorseSaddle : PetAIBase
{
	/// <summary>
	/// Reset on entering ATTACK and bumped once per swing, wrapping to 0 after 1, so it alternates
	/// 1, 0, 1, 0.
	/// </summary>
	private int AttackCount = 0;
	public override void Initialize()
	{
		// Only these menu and lobby modes count as outside gameplay; any other mode, including
		// NONE being absent from a future list, leaves bInGamePlay true.
		if (
			(
				DHGlobal.Instance.g_eGameMode == eGameMode.VIEW_RANK ||
				DHGlobal.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY ||
				DHGlobal.Instance.g_eGameMode == eGameMode.NONE ||
				DHGlobal.Instance.g_eGameMode == eGameMode.PET_STORE ||
				DHGlobal.Instance.g_eGameMode == eGameMode.EXPLORE_LOBBY ||
				DHGlobal.Instance.g_eGameMode == eGameMode.INVENTORY
			)
		)
		{
			bInGamePlay = false;
		}
		else
		{
			bInGamePlay = true;
		}
		// Squared distance, compared with sqrMagnitude in ATTACK_STATE: an enemy farther than
		// about 1.63 units (sqrt of 2.65) sends the pet back to CLOSE_TO_ENEMY.
		_AttackDistanceSquared = (2.65f);

		// A level of zero or below is raised to 1.
		if (m_Lv <= 0)
		{
			m_Lv = 1;
		}

		// A negative selected pet id is clamped to 0 before it is used for the ability lookup.
		if (DHGlobal.Instance.g_CurrentSelectedPetID < 0)
		{
			DHGlobal.Instance.g_CurrentSelectedPetID = 0;
		}

		// Refreshes DHPetInfo for the selected pet; the fields copied below are read only after
		// this call, so the order must stay.
		DHPetInfo.Pet_UpdateAbility (DHGlobal.Instance.g_CurrentSelectedPetID);
		
		this.Attack = DHPetInfo.iAtk;
		this.Critical = DHPetInfo.fCritical;
		this.fDef = DHPetInfo.iDef;
		this.fHP = DHPetInfo.iHealth;
		this.m_ePetProperty = DHPetInfo.m_ePetProperty;
		
		fAtkUpToPlayer =  DHPetInfo.fAtkUpToPlayer;
		fDefUpToPlayer =  DHPetInfo.fDefUpToPlayer;
		fHpUpToPlayer =  DHPetInfo.fHpUpToPlayer;

		m_PetAnimation = GetComponent<DHPetListAnimation>();
		m_Transform = transform;
		// The agent is looked up by type name; if none exists one is added and fetched again, so
		// the states below can use agent without a null check.
		this.agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		if (this.agent == null)
		{
			this.gameObject.AddComponent<NavMeshAgent>();
			this.agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		}
		// Outside gameplay the agent is disabled, which makes every enabled check in the states
		// skip navigation.
		if (bInGamePlay == false)
		{
			this.agent.enabled = false; 
		}
		else
		{
			this.agent.enabled = true;
		}
		
		originshader = Shader.Find ("Bumped Diffuse");
		Blinkshader = Shader.Find ("Character/Ghost Shader");
		DissolveShader = Shader.Find("HotCake/DisSolve");
		// Both observers are removed in Exit under the same names, so the two lists must change
		// together.
		DHNotificationCenter.instance.AddObserver(this, OnPetHited, "OnPetHited");
		DHNotificationCenter.instance.AddObserver(this, OnPetDie, "OnPetDie");
		// Queues CUTE and NextState(0) starts it; IELateUpdate is started by its string name.
		SetNextState(PetState.CUTE , 4 );
		NextState (0);
		StartCoroutine("IELateUpdate");
	}

	/// <summary>
	/// Places a shadow under m_Dummy_Bottom, taken from the dungeon pool when a DungeonManager
	/// exists and loaded as a prefab otherwise, then adds a buff effect one unit up under
	/// m_DummyTOPFX.
	/// </summary>
	protected override void AddShadow ()
	{
		GameObject GOShadow = null;		
		if (DHUIScene.DungeonManager != null)
		{
			GOShadow = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SHADOW_PROJECTOR), new Vector3(0, 0, 0), Quaternion.identity);
		}
		else
		{
			GOShadow = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Blob/shadow"), new Vector3(0, 0, 0), Quaternion.identity);
		}

		GOShadow.SetActive (true);
		GOShadow.transform.parent = m_Dummy_Bottom;
		GOShadow.transform.localPosition = new Vector3(0, 0, 0);
		GOShadow.transform.localRotation = Quaternion.Euler(new Vector3(270, 0, 0));
		GOShadow.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);

		GameObject obj = (GameObject)Instantiate( PNGResourceLoader.GetPrefab("FX/FXBuff"), new Vector3(0, 0, 0), Quaternion.identity);
		obj.transform.parent = m_DummyTOPFX;
		obj.transform.localPosition = new Vector3(0, 1, 0);
		obj.transform.localRotation = Quaternion.Euler(new Vector3(270, 0, 0));
		obj.transform.localScale = new Vector3(1, 1, 1);		
	}
	
	#region State
	protected override void Exit()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnPetHited");
		DHNotificationCenter.instance.RemoveObserver(this, "OnPetDie");
	}
	
	/// <summary>
	/// Hits after death are ignored. The payload is cast to int, so it must be a boxed int; it is
	/// forwarded to the HP UI while HITED is queued and the blink coroutine runs.
	/// </summary>
	void OnPetHited( System.Object obj )
	{
		if(m_bDead)
		{
			return;
		}
		int hited = (int)obj;
		SetNextState(PetState.HITED , 5  );
		DHNotificationCenter.instance.PostNotification("OnPetHPUI", hited );
		StartCoroutine("OnBlinkTime");
	}
		
	/// <summary>
	/// The m_bDead guard makes repeat death notices do nothing; the first one plays the death
	/// animation, starts OnDeadTime and marks the pet dead.
	/// </summary>
	void OnPetDie( System.Object nothing )
	{
		if(m_bDead) return;
		
		m_bSubWarriorDead = true;
		
		Debug.LogWarning("OnSubWarriorPlayer Die");
	
		m_PetAnimation.PetAnimation ( PetAnimatoin.DIE01 , 1 );
		StartCoroutine("OnDeadTime");
		m_bDead = true;
	}

	/// <summary>
	/// After 0.25 s the cute animation plays every frame until 2 s have passed, then the pet
	/// switches to IDLE; if a hit replaced CUTE instead, NextState(0) starts HITED.
	/// </summary>
	protected override IEnumerator CUTE_STATE()
	{
		yield return new WaitForSeconds (0.25f);

		float fTime = Time.time + 2f;

		while (eCurrentState == PetState.CUTE)
		{
			m_PetAnimation.PetAnimation(PetAnimatoin.CUTE, 3);
			if ((fTime - Time.time) < 0f)
			{
				SetNextState (PetState.IDLE,4);
				NextState (0);
			}
			yield return new WaitForEndOfFrame ();
		}
		if (eCurrentState == PetState.HITED)
			NextState (0);
	}

	protected override IEnumerator IDLE_STATE()
	{
		// The int overload of Random.Range excludes its maximum, so the idle timeout is 5, 6 or 7
		// seconds.
		float fTime = Time.time + (UnityEngine.Random.Range(5, 8));

		if (m_bDead)
		{
			yield return null;
		}
		else
		{
			// Outside gameplay the agent is switched off again on every idle entry.
			if (bInGamePlay == false)
			{
				this.agent.enabled = false;
			}

			if (this.agent != null && this.agent.enabled)
			{
				this.agent.Stop();
			}
			yield return new WaitForEndOfFrame();

			if (OnEventSound != null)
			{
				OnEventSound(this.gameObject, eID.SND_BEAR_RUN_STOP);
			}
		
			int radius = 4;
			while (eCurrentState == PetState.IDLE) 
			{
				// Only outside gameplay does the timeout lead to CUTE; in play the pet idles until
				// the player moves away or an enemy comes within radius 4.
				if (bInGamePlay == false)
				{
					if ((fTime - Time.time) < 0f)
					{
						SetNextState(PetState.CUTE, 4);
					}
					else
					{
						m_PetAnimation.PetAnimation(PetAnimatoin.IDLE , 3  ); 
					} 
				}
				else
				{
					m_PetAnimation.PetAnimation(PetAnimatoin.IDLE , 3  ); 
				} 
				
				if (targetPlayer != null)
				{
					// Beyond _idleDistanceSquared the pet turns toward the player's facing and
					// switches to FOLLOW, then waits a further 0.5 s on top of the loop's own 0.5
					// s.
					if ((targetPlayer.position - m_Transform.position).sqrMagnitude > _idleDistanceSquared)
					{
						m_Transform.rotation = Quaternion.Slerp (m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2f);
						SetNextState (PetState.FOLLOW, 4);
						yield return new WaitForSeconds (0.5f);
					}
					else
					{
						targetEnemy = DHUtility.FindNearestTarget (m_Transform, radius, "enemy");
						if (targetEnemy != null)
						{
							m_Transform.rotation = Quaternion.Slerp (m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2f);
							SetNextState (PetState.CLOSE_TO_ENEMY, 0);
						}
					} 
				}	
				yield return new WaitForSeconds(0.5f);
			} 
			
			// Undoes the Stop issued on entering idle before the next state runs.
			if (this.agent != null && this.agent.enabled)
			{
				this.agent.Resume(); 
			}
			NextState(900); 
			yield return new WaitForEndOfFrame();
		}
	} 

	/// <summary>
	/// Every 0.5 s the pet runs toward targetEnemy through the agent; it falls back to IDLE when
	/// the target is gone and moves to ATTACK once the squared distance drops below
	/// _EnemyDistanceSquared.
	/// </summary>
	IEnumerator CLOSE_TO_ENEMY_STATE() 
	{
		if(m_bDead == false)
		{
			while (eCurrentState == PetState.CLOSE_TO_ENEMY) 
			{
				if (targetEnemy == null)
				{
					SetNextState(PetState.IDLE, 5);
				}
				else
				{
					m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 5); 

					Vector3 difference = targetEnemy.position - m_Transform.position;
					float distanceSquared = difference.sqrMagnitude;
					if (this.agent.enabled) 
					{
						this.agent.Resume();
						this.agent.SetDestination(targetEnemy.position);
					}

					this.LookAtTarget(); 

					if (distanceSquared < _EnemyDistanceSquared)
					{
						SetNextState(PetState.ATTACK, 5);
					}						
				}
				yield return new WaitForSeconds(0.5f);
			}
			NextState(0);
			yield return new WaitForEndOfFrame();
		}
	}
	
	/// <summary>
	/// Reached from ATTACK when the player is too far away; the pet runs to the player's exact
	/// position until the squared distance is under _chaseToFollowDistance, then follows.
	/// </summary>
	IEnumerator CHASE_PLAYER_STATE()
	{
		if(m_bDead == false)
		{
			if (OnEventSound != null)
			{
				OnEventSound(this.gameObject, eID.HORSE);
			}

			while (eCurrentState == PetState.CHASE_PLAYER) 
			{ 
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 6);
				
				Vector3 difference = targetPlayer.position - m_Transform.position;
				float distanceSubWarriorToPlayer = difference.sqrMagnitude;

				if (this.agent.enabled) 
				{
					this.agent.Resume();
					this.agent.SetDestination(targetPlayer.position);
				}
				
				this.LookAtTarget();
				
				if (distanceSubWarriorToPlayer < _chaseToFollowDistance)
				{		  
					SetNextState(PetState.FOLLOW, 5); 
				}
				yield return new WaitForSeconds(0.5f);
			}
			NextState(0);
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForEndOfFrame();
	} 

	/// <summary>
	/// Re-checked every frame rather than every 0.5 s. The pet heads for a point 1.75 units along
	/// world X from the player, and an enemy within radius 4 takes over only while it is still
	/// outside idle distance.
	/// </summary>
	IEnumerator FOLLOW_STATE() 
	{
		if (m_bDead == false)
		{
			if (OnEventSound != null)
			{
				OnEventSound(this.gameObject, eID.HORSE);
			}

			yield return new WaitForEndOfFrame();

			int radius = 4;
			while (eCurrentState == PetState.FOLLOW) 
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);
				
				Vector3 difference = targetPlayer.position - m_Transform.position;
				float distanceSquared = difference.sqrMagnitude;
				
				if (this.agent.enabled) 
				{
					this.agent.Resume();
					this.agent.SetDestination(targetPlayer.position + new Vector3(1.75f, 0, 0));
				}

				this.LookAtTarget();
				
				if (distanceSquared < _idleDistanceSquared)
				{
					SetNextState(PetState.IDLE, 5);
				}
				else
				{
					targetEnemy = DHUtility.FindNearestTarget (m_Transform, radius, "enemy");

					if (targetEnemy != null)
					{
						SetNextState(PetState.CLOSE_TO_ENEMY, 333);
					}
				}		

				yield return new WaitForEndOfFrame();
			} 
			NextState(700); 

			yield return new WaitForEndOfFrame();
		}
	}
	
	/// <summary>
	/// While closing on an enemy the pet faces it with a full 3D LookAt; otherwise it faces the
	/// player with pitch and roll zeroed so it stays upright.
	/// </summary>
	void LookAtTarget()
	{
		if (GetCurrentState(PetState.CLOSE_TO_ENEMY))
		{
			if (targetEnemy != null)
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
			m_Transform.rotation = Quaternion.Euler(0, m_Transform.rotation.eulerAngles.y, 0);
		}
	}
	void OnDrawGizmos() 
	{
	}
	
	/// <summary>
	/// A hit plays the hit animation for one frame, then queues ATTACK, or RIDER_ATTACK when
	/// g_bRiderOn is set.
	/// </summary>
	IEnumerator HITED_STATE()
	{
		while (eCurrentState == PetState.HITED) 
		{
			m_PetAnimation.PetAnimation ( PetAnimatoin.HIT , 2  );
			
			yield return new WaitForEndOfFrame();			
			if (SingltonBase<DHGlobal>.Instance.g_bRiderOn == false)
			{
				SetNextState(PetState.ATTACK, 5);
			}
			else
			{
				SetNextState(PetState.RIDER_ATTACK, 5);
			}
			
		}		
		NextState(0);
	}
	
	IEnumerator ATTACK_STATE()
	{	
		AttackCount = 0;
		bool isSwitch = true;
		Vector3 Distance = Vector3.zero;
		float distancePetToEnemy = 0f;
		if (targetEnemy != null)
		{
			Distance = targetEnemy.position - m_Transform.position;
			distancePetToEnemy = Distance.sqrMagnitude;
		} 
		Vector3 PlayerBtnPet = targetPlayer.position - m_Transform.position;
		float distancPetToPlayer = PlayerBtnPet.sqrMagnitude;

		// Range(0, 100) yields 0 to 99, so values 61 to 99 give a 39 percent chance of the horse
		// sound on entering an attack.
		int rnd = UnityEngine.Random.Range(0, 100);
		if (OnEventSound != null && rnd > 60) 
		{
			if (isSwitch)
			{
				OnEventSound(this.gameObject, eID.HORSE);
			}
			else
			{
				OnEventSound(this.gameObject, eID.HORSE);
			}
		}
		
		while (eCurrentState == PetState.ATTACK) 
		{
			if (targetEnemy == null)
			{
				SetNextState(PetState.FOLLOW, 5);
			}
			else
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.ATTACK, 5);
				
				// isSwitch flips every pass, so the enemy and player distances are refreshed on
				// alternate swings, and each may be one swing old when checked.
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
				// Facing uses Distance, the most recently computed enemy vector, even on passes
				// that refreshed only the player distance.
				Vector3 direction = Distance.normalized;
				m_Transform.rotation = Quaternion.LookRotation(direction);	


				if (this.agent.enabled)
				{
					this.agent.Stop();
				}

				// Each swing takes 0.5 s plus a frame, and the loop then waits another 0.5 s, so a
				// full pass lasts just over 1 s.
				yield return new WaitForSeconds(0.5f);					
				
				AttackCount++;
				
				if (AttackCount > 1)
				{
					AttackCount = 0;
				}
			
				// The player check comes first, so a player who has moved too far away wins over
				// an enemy that is out of reach.
				if (distancPetToPlayer > _chaseToFollowDistance) 
				{ 
					SetNextState (PetState.CHASE_PLAYER, 56); 
				}
				else if (distancePetToEnemy > _AttackDistanceSquared) 
				{ 
					SetNextState(PetState.CLOSE_TO_ENEMY, 55);
				}
				yield return new WaitForEndOfFrame();
			}	
			yield return new WaitForSeconds(0.5f);
		}
		
		// Resumes the agent that was stopped on each swing, before the next state runs.
		if ((this.agent != null) && this.agent.enabled)
		{
			this.agent.Resume(); 
		}
		NextState(5);
	}
	#endregion
}
