/*
 * A pet AI run as a state machine of coroutines. Each *_STATE coroutine loops while eCurrentState
 * matches its state and plays an animation. It may ask for a transition with SetNextState, and on
 * leaving it calls NextState to run the next one. Initialize copies the selected pet's stats,
 * prepares the NavMeshAgent and registers hit and die observers, then starts in CUTE. From there
 * the pet idles near targetPlayer, follows it when far, closes on and attacks enemies found within
 * radius 4, and chases the player when an attack leaves it too far away.
 */
using System.Collections;
using DungeonDLL;
using UnityEngine;

public class DHPRhinoSaddle : PetAIBase
{
	/// <summary>
	/// Reset to 0 on each ATTACK entry, then alternates 0, 1, 0 once per attack iteration.
	/// </summary>
	private int AttackCount;

	public DHPRhinoSaddle()
	{
	}

	public override void Initialize()
	{
		// Menu, lobby and view modes count as outside gameplay: the agent stays disabled and IDLE
		// may drift back to CUTE.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.NONE || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PET_STORE || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_LOBBY || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY)
		{
			bInGamePlay = false;
		}
		else
		{
			bInGamePlay = true;
		}
		// A squared distance, so 2.65 means about 1.63 units; ATTACK moves closer when the enemy
		// is beyond it.
		_AttackDistanceSquared = 2.65f;
		if (m_Lv <= 0)
		{
			m_Lv = 1;
		}
		// A negative selected pet ID is clamped to 0 before Pet_UpdateAbility, and the DHPetInfo
		// values copied below are read after that update.
		if (SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0)
		{
			SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0;
		}
		DHPetInfo.Pet_UpdateAbility(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID);
		base.Attack = DHPetInfo.iAtk;
		base.Critical = DHPetInfo.fCritical;
		base.fDef = DHPetInfo.iDef;
		base.fHP = DHPetInfo.iHealth;
		base.m_ePetProperty = DHPetInfo.m_ePetProperty;
		base.fAtkUpToPlayer = DHPetInfo.fAtkUpToPlayer;
		base.fDefUpToPlayer = DHPetInfo.fDefUpToPlayer;
		base.fHpUpToPlayer = DHPetInfo.fHpUpToPlayer;
		m_PetAnimation = GetComponent<DHPetListAnimation>();
		m_Transform = base.transform;
		// Adds an agent when none exists, because the state coroutines read agent.enabled without
		// a null check.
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
		// Exit removes these same two observer names.
		DHNotificationCenter.instance.AddObserver(this, OnPetHited, "OnPetHited");
		DHNotificationCenter.instance.AddObserver(this, OnPetDie, "OnPetDie");
		// SetNextState only records the request; NextState(0) then starts it.
		SetNextState(PetState.CUTE, 4);
		NextState(0);
		StartCoroutine("IELateUpdate");
	}

	protected override void AddShadow()
	{
		GameObject original = null;
		// Uses the dungeon's pooled shadow when a DungeonManager exists, otherwise a loaded
		// prefab; either way it sits under m_Dummy_Bottom, rotated 270 degrees about X and scaled
		// 2.5.
		original = ((!(DHUIScene.DungeonManager != null)) ? ((GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Blob/shadow"), new Vector3(0f, 0f, 0f), Quaternion.identity)) : ((GameObject)UnityEngine.Object.Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SHADOW_PROJECTOR), new Vector3(0f, 0f, 0f), Quaternion.identity)));
		original.SetActive(true);
		original.transform.parent = m_Dummy_Bottom;
		original.transform.localPosition = new Vector3(0f, 0f, 0f);
		original.transform.localRotation = Quaternion.Euler(new Vector3(270f, 0f, 0f));
		original.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
		// Buff effect placed one unit above m_DummyTOPFX.
		GameObject objFX = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FXBuff"), new Vector3(0f, 0f, 0f), Quaternion.identity);
		objFX.transform.parent = m_DummyTOPFX;
		objFX.transform.localPosition = new Vector3(0f, 1f, 0f);
		objFX.transform.localRotation = Quaternion.Euler(new Vector3(270f, 0f, 0f));
		objFX.transform.localScale = new Vector3(1f, 1f, 1f);
	}

	protected override void Exit()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnPetHited");
		DHNotificationCenter.instance.RemoveObserver(this, "OnPetDie");
	}

	/// <summary>
	/// Ignored once dead. obj must box an int, which is forwarded to the HP UI before the hit state
	/// and blink start.
	/// </summary>
	private void OnPetHited(object obj)
	{
		if (m_bDead)
		{
			return;
		}
		int iHited = (int)obj;
		SetNextState(PetState.HITED, 5);
		DHNotificationCenter.instance.PostNotification("OnPetHPUI", iHited);
		StartCoroutine("OnBlinkTime");
	}

	private void OnPetDie(object obj)
	{
		// Only the first die notification acts; setting m_bDead also blocks later hits and the
		// dead checks in the states.
		if (!m_bDead)
		{
			m_bSubWarriorDead = true;
			Debug.LogWarning("OnSubWarriorPlayer Die");
			m_PetAnimation.PetAnimation(PetAnimatoin.DIE01, 1);
			StartCoroutine("OnDeadTime");
			m_bDead = true;
		}
	}

	protected override IEnumerator CUTE_STATE()
	{
		yield return new WaitForSeconds(0.25f);
		// With the 0.25 second delay, CUTE lasts about 2.25 seconds before switching to IDLE.
		float fTime = Time.time + 2f;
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
		// A hit during CUTE ends the loop without a transition, so HITED is started here; the IDLE
		// path already called NextState inside the loop.
		if (eCurrentState == PetState.HITED)
			NextState(0);
	}

	protected override IEnumerator IDLE_STATE()
	{
		// Random.Range with ints excludes the maximum, so the deadline is 5 to 7 seconds; only
		// non-gameplay modes use it, to return to CUTE.
		float fTime = Time.time + (float)UnityEngine.Random.Range(5, 8);
		if (m_bDead)
		{
			yield return null;
			yield break;
		}
		if (!bInGamePlay)
		{
			agent.enabled = false;
		}
		if ((UnityEngine.Object)agent != (UnityEngine.Object)null && agent.enabled)
		{
			// Stops the agent so the pet stands still; it is resumed when IDLE ends.
			agent.Stop();
		}
		yield return new WaitForEndOfFrame();
		eIDSndDelegate soundEventAction = OnEventSound;
		if (soundEventAction != null)
		{
			soundEventAction(base.gameObject, eID.SND_BEAR_RUN_STOP);
		}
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
			if ((UnityEngine.Object)targetPlayer != (UnityEngine.Object)null)
			{
				// Player beyond the idle distance leads to FOLLOW; this branch waits an extra 0.5
				// seconds, so that iteration takes about 1 second.
				if ((targetPlayer.position - m_Transform.position).sqrMagnitude > _idleDistanceSquared)
				{
					m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2f);
					SetNextState(PetState.FOLLOW, 4);
					yield return new WaitForSeconds(0.5f);
				}
				else
				{
					// Only scanned while the player is close, within radius 4.
					targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");
					if ((UnityEngine.Object)targetEnemy != (UnityEngine.Object)null)
					{
						m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2f);
						SetNextState(PetState.CLOSE_TO_ENEMY, 0);
					}
				}
			}
			yield return new WaitForSeconds(0.5f);
		}
		if ((UnityEngine.Object)agent != (UnityEngine.Object)null && agent.enabled)
		{
			agent.Resume();
		}
		NextState(900);
		yield return new WaitForEndOfFrame();
	}

	private IEnumerator CLOSE_TO_ENEMY_STATE()
	{
		if (!m_bDead)
		{
			while (eCurrentState == PetState.CLOSE_TO_ENEMY)
			{
				// A lost enemy sends the pet back to IDLE.
				if ((UnityEngine.Object)targetEnemy == (UnityEngine.Object)null)
				{
					SetNextState(PetState.IDLE, 5);
				}
				else
				{
					m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 5);
					Vector3 difference = targetEnemy.position - m_Transform.position;
					float distanceSquared = difference.sqrMagnitude;
					if (agent.enabled)
					{
						// Re-paths to the enemy every 0.5 seconds.
						agent.Resume();
						agent.SetDestination(targetEnemy.position);
					}
					LookAtTarget();
					// Within _EnemyDistanceSquared the pet switches to ATTACK.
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

	private IEnumerator CHASE_PLAYER_STATE()
	{
		if (!m_bDead)
		{
			eIDSndDelegate soundEventAction = OnEventSound;
			if (soundEventAction != null)
			{
				soundEventAction(base.gameObject, eID.TIGER);
			}
			while (eCurrentState == PetState.CHASE_PLAYER)
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 6);
				// Heads to the player's exact position until the squared distance drops below
				// _chaseToFollowDistance, then follows.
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
				yield return new WaitForSeconds(0.5f);
			}
			NextState(0);
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForEndOfFrame();
	}

	private IEnumerator FOLLOW_STATE()
	{
		if (!m_bDead)
		{
			eIDSndDelegate soundEventAction = OnEventSound;
			if (soundEventAction != null)
			{
				soundEventAction(base.gameObject, eID.TIGER);
			}
			yield return new WaitForEndOfFrame();
			int radius = 4;
			// Checks every frame, unlike the 0.5 second states.
			while (eCurrentState == PetState.FOLLOW)
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);
				Vector3 difference = targetPlayer.position - m_Transform.position;
				float distanceSquared = difference.sqrMagnitude;
				if (agent.enabled)
				{
					agent.Resume();
					// Aims 1.75 units along world X from the player, so the pet ends up beside it
					// rather than on it.
					agent.SetDestination(targetPlayer.position + new Vector3(1.75f, 0f, 0f));
				}
				LookAtTarget();
				if (distanceSquared < _idleDistanceSquared)
				{
					SetNextState(PetState.IDLE, 5);
				}
				else
				{
					// Only looks for enemies while the player is still beyond the idle distance.
					targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");
					if ((UnityEngine.Object)targetEnemy != (UnityEngine.Object)null)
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

	private void LookAtTarget()
	{
		// While closing on an enemy the pet faces it fully, or faces the player if the enemy is
		// gone.
		if (GetCurrentState(PetState.CLOSE_TO_ENEMY))
		{
			if ((UnityEngine.Object)targetEnemy != (UnityEngine.Object)null)
			{
				m_Transform.LookAt(targetEnemy);
			}
			else
			{
				m_Transform.LookAt(targetPlayer);
			}
			return;
		}
		m_Transform.LookAt(targetPlayer);
		// Other states keep only the yaw, so the pet does not tilt toward a player standing higher
		// or lower.
		m_Transform.rotation = Quaternion.Euler(0f, m_Transform.rotation.eulerAngles.y, 0f);
	}

	private void OnDrawGizmos()
	{
	}

	private IEnumerator HITED_STATE()
	{
		// The hit animation plays for one frame, then a counterattack follows: ATTACK on foot, or
		// RIDER_ATTACK when g_bRiderOn is set.
		while (eCurrentState == PetState.HITED)
		{
			m_PetAnimation.PetAnimation(PetAnimatoin.HIT, 2);
			yield return new WaitForEndOfFrame();
			if (!SingltonBase<DHGlobal>.Instance.g_bRiderOn)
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

	private IEnumerator ATTACK_STATE()
	{
		AttackCount = 0;
		bool isSwitch = true;
		Vector3 Distance = Vector3.zero;
		float distancePetToEnemy = 0f;
		if ((UnityEngine.Object)targetEnemy != (UnityEngine.Object)null)
		{
			Distance = targetEnemy.position - m_Transform.position;
			distancePetToEnemy = Distance.sqrMagnitude;
		}
		Vector3 PlayerBtnPet = targetPlayer.position - m_Transform.position;
		float distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
		// Range(0, 100) yields 0 to 99, so rnd > 60 plays a sound 39% of the time; isSwitch is
		// still true here, so it is always ATK1.
		int rnd = UnityEngine.Random.Range(0, 100);
		if (OnEventSound != null && rnd > 60)
		{
			if (isSwitch)
			{
				OnEventSound(base.gameObject, eID.SND_BEAR_ATK1);
			}
			else
			{
				OnEventSound(base.gameObject, eID.SND_BEAR_ATK2);
			}
		}
		while (eCurrentState == PetState.ATTACK)
		{
			if ((UnityEngine.Object)targetEnemy == (UnityEngine.Object)null)
			{
				SetNextState(PetState.FOLLOW, 5);
			}
			else
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.ATTACK, 5);
				// Iterations alternate: true ones refresh the enemy distance and false ones the
				// player distance, so each value is at most one iteration old.
				if (isSwitch)
				{
					if ((UnityEngine.Object)targetEnemy == (UnityEngine.Object)null)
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
				// Faces along the last refreshed enemy offset, and the agent is stopped so the pet
				// holds position while attacking.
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
				// Player distance takes precedence: a far player leads to CHASE_PLAYER. Otherwise
				// an enemy 2 units away (4 > 2.65) leads to CLOSE_TO_ENEMY, and a closer one keeps
				// the attack going.
				if (distancPetToPlayer > _chaseToFollowDistance)
				{
					SetNextState(PetState.CHASE_PLAYER, 56);
				}
				else if (distancePetToEnemy > _AttackDistanceSquared)
				{
					SetNextState(PetState.CLOSE_TO_ENEMY, 55);
				}
				yield return new WaitForEndOfFrame();
			}
			// With the 0.5 second wait above, each attack iteration takes about a second; with no
			// enemy, the pet falls back to FOLLOW.
			yield return new WaitForSeconds(0.5f);
		}
		// Resumes the agent that the attack loop stopped before handing over.
		if ((UnityEngine.Object)agent != (UnityEngine.Object)null && agent.enabled)
		{
			agent.Resume();
		}
		NextState(5);
	}
}
