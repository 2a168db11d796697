/*
 * Drives a spinosaurus pet with the same coroutine state machine as DHPetWolf, but with slower
 * polling. Its idle, follow, chase and close-to-enemy loops re-evaluate every 0.5 seconds instead
 * of every frame, and each attack pass takes about a second. Initialize loads stats, decides
 * whether the NavMeshAgent runs, subscribes to hit and death notifications and starts in CUTE;
 * Exit unsubscribes. AddShadow attaches a shadow and a buff effect to the pet's dummy transforms.
 * While the rider flag is set, a hit leads to RIDER_ATTACK instead of ATTACK.
 */
using System;
using System.Collections;
using DungeonDLL;
using UnityEngine;

public class DHSpinoSauria : PetAIBase
{
	private int AttackCount;

	public override void Initialize()
	{
		// Ranking, lobby, store, explore lobby and inventory screens count as out of gameplay.
		// There the agent is disabled and idling cycles back into CUTE.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.MAIN_LOBBY || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PET_STORE || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_LOBBY || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY)
		{
			bInGamePlay = false;
		}
		else
		{
			bInGamePlay = true;
		}
		// A squared reach of 3.65 is about 1.91 units, wider than the wolf's 1.75 (about 1.32
		// units).
		_AttackDistanceSquared = 3.65f;
		if (m_Lv <= 0)
		{
			m_Lv = 1;
		}
		// A negative selected ID is written back as 0 before the stats lookup that depends on it.
		if (SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0)
		{
			SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0;
		}
		// Pet_UpdateAbility fills DHPetInfo, and the copies below read it, so it must run first.
		DHPetInfo.Pet_UpdateAbility(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID);
		Attack = DHPetInfo.iAtk;
		Critical = DHPetInfo.fCritical;
		fDef = DHPetInfo.iDef;
		fHP = DHPetInfo.iHealth;
		m_ePetProperty = DHPetInfo.m_ePetProperty;
		fAtkUpToPlayer = DHPetInfo.fAtkUpToPlayer;
		fDefUpToPlayer = DHPetInfo.fDefUpToPlayer;
		fHpUpToPlayer = DHPetInfo.fHpUpToPlayer;
		m_PetAnimation = GetComponent<DHSpinoSauriaAnimation>();
		m_Transform = transform;
		// The agent is looked up by type name, added if absent and fetched again, so the states
		// can rely on it.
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
		SetNextState(PetState.CUTE, 4);
		NextState(0);
		StartCoroutine("IELateUpdate");
	}

	protected override void AddShadow()
	{
		GameObject shadow = null;
		// Inside a dungeon the shadow is cloned from the pool's SHADOW_PROJECTOR entry. Elsewhere
		// it is cloned from the Blob/shadow prefab.
		if ((bool)DHUIScene.DungeonManager)
		{
			shadow = (GameObject)UnityEngine.Object.Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SHADOW_PROJECTOR), new Vector3(0f, 0f, 0f), Quaternion.identity);
		}
		else
		{
			shadow = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Blob/shadow"), new Vector3(0f, 0f, 0f), Quaternion.identity);
		}
		shadow.SetActive(true);
		// Parenting comes before the local settings, so position, rotation and scale are relative
		// to m_Dummy_Bottom: centered, turned 270 degrees about x and scaled 2.5.
		shadow.transform.parent = m_Dummy_Bottom;
		shadow.transform.localPosition = new Vector3(0f, 0f, 0f);
		shadow.transform.localRotation = Quaternion.Euler(new Vector3(270f, 0f, 0f));
		shadow.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
		// The FXBuff effect is attached one unit above m_DummyTOPFX with the same 270 degree turn.
		GameObject effect = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FXBuff"), new Vector3(0f, 0f, 0f), Quaternion.identity);
		effect.transform.parent = m_DummyTOPFX;
		effect.transform.localPosition = new Vector3(0f, 1f, 0f);
		effect.transform.localRotation = Quaternion.Euler(new Vector3(270f, 0f, 0f));
		effect.transform.localScale = new Vector3(1f, 1f, 1f);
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
			// The payload must be a boxed int, or the cast throws. The value is forwarded to
			// OnPetHPUI unchanged.
			int iHp = (int)obj;
			SetNextState(PetState.HITED, 5);
			DHNotificationCenter.instance.PostNotification("OnPetHPUI", iHp);
			StartCoroutine("OnBlinkTime");
		}
	}

	private void OnPetDie(object obj)
	{
		// The guard makes repeated death notifications no-ops once m_bDead is set at the end of
		// this block.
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
		// After the 0.25 s delay, CUTE lasts 2 seconds here, then IDLE is requested and applied.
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
		if (eCurrentState == PetState.HITED)
			NextState(0);
	}

	protected override IEnumerator IDLE_STATE()
	{
		// Integer Random.Range excludes 8, so fTime is 5, 6 or 7 seconds ahead.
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
			// The agent is checked for existence too before Stop, and it is resumed after the
			// loop.
			if ((bool)agent && agent.enabled)
			{
				agent.Stop();
			}
			yield return new WaitForEndOfFrame();
			if (OnEventSound != null && fTime == 6f)
			{
				OnEventSound(base.gameObject, eID.TYRANNOSAURUS);
			}
			int radius = 4;
			// Each pass ends with a 0.5 s wait, so distance changes and new enemies are noticed up
			// to half a second late. A FOLLOW request adds a second wait, a full second in all.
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
					Vector3 differenceplayer = targetPlayer.position - m_Transform.position;
					float distancePlayerToSubWarrior = differenceplayer.sqrMagnitude;
					// Beyond the idle distance the pet requests FOLLOW. Within it, an enemy found
					// within 4 units triggers CLOSE_TO_ENEMY.
					if (distancePlayerToSubWarrior > _idleDistanceSquared)
					{
						m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2f);
						SetNextState(PetState.FOLLOW, 4);
						yield return new WaitForSeconds(0.5f);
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
				yield return new WaitForSeconds(0.5f);
			}
			if ((bool)agent && agent.enabled)
			{
				agent.Resume();
			}
			NextState(900);
			yield return new WaitForEndOfFrame();
		}
	}

	private IEnumerator CLOSE_TO_ENEMY_STATE()
	{
		if (!m_bDead)
		{
			while (eCurrentState == PetState.CLOSE_TO_ENEMY)
			{
				// A lost target returns the pet to IDLE. Otherwise it paths to the enemy and
				// requests ATTACK within _EnemyDistanceSquared.
				if (targetEnemy == null)
				{
					SetNextState(PetState.IDLE, 5);
				}
				else
				{
					m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 5);
					Vector3 difference = targetEnemy.position - m_Transform.position;
					float distancePlayerToSubWarrior = difference.sqrMagnitude;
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
			while (eCurrentState == PetState.CHASE_PLAYER)
			{
				// The pet runs to the player's position until the squared distance is under
				// _chaseToFollowDistance, then switches to FOLLOW.
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 6);
				Vector3 differenceplayer = targetPlayer.position - m_Transform.position;
				float distancePlayerToSubWarrior = differenceplayer.sqrMagnitude;
				if (agent.enabled)
				{
					agent.Resume();
					agent.SetDestination(targetPlayer.position);
				}
				LookAtTarget();
				if (distancePlayerToSubWarrior < _chaseToFollowDistance)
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
			yield return new WaitForEndOfFrame();
			int radius = 4;
			while (eCurrentState == PetState.FOLLOW)
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);
				Vector3 differenceplayer = targetPlayer.position - m_Transform.position;
				float distancePlayerToSubWarrior = differenceplayer.sqrMagnitude;
				if (agent.enabled)
				{
					agent.Resume();
					// The destination sits 1.75 units along world x from the player, placing the
					// pet beside them.
					agent.SetDestination(targetPlayer.position + new Vector3(1.75f, 0f, 0f));
				}
				// Reaching the idle distance means IDLE. Otherwise a nearby enemy takes priority
				// over following.
				if (distancePlayerToSubWarrior < _idleDistanceSquared)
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
				yield return new WaitForSeconds(0.5f);
			}
			NextState(700);
			yield return new WaitForEndOfFrame();
		}
	}

	private void LookAtTarget()
	{
		// When closing on an enemy, the pet faces it, or faces the player if it is gone. Otherwise
		// it faces the player with only yaw kept.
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
		// After one frame of the hit animation, the pet counterattacks with RIDER_ATTACK while
		// g_bRiderOn is set, and with plain ATTACK otherwise.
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
		if ((bool)targetEnemy)
		{
			Distance = targetEnemy.position - m_Transform.position;
			distancePetToEnemy = Distance.sqrMagnitude;
		}
		Vector3 PlayerBtnPet = targetPlayer.position - m_Transform.position;
		float distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
		// Range(0, 100) yields 0 to 99, so the sound plays for 61 to 99, 39 chances in 100, and
		// only once per entry into the state.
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
			if (targetEnemy == null)
			{
				SetNextState(PetState.FOLLOW, 5);
			}
			else
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.ATTACK, 5);
				// isSwitch alternates per pass between refreshing the enemy distance and the
				// player distance.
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
				Vector3 direction = Distance.normalized;
				m_Transform.rotation = Quaternion.LookRotation(direction);
				if (agent.enabled)
				{
					agent.Stop();
				}
				// A pass waits 0.5 s, then one frame, then another 0.5 s, so swings are roughly a
				// second apart.
				yield return new WaitForSeconds(0.5f);
				AttackCount++;
				if (AttackCount > 1)
				{
					AttackCount = 0;
				}
				// A player left too far behind is checked first, so chasing the player wins over
				// closing on an enemy.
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
			yield return new WaitForSeconds(0.5f);
		}
		// The agent is resumed on exit, since each swing stopped it.
		if ((bool)agent && agent.enabled)
		{
			agent.Resume();
		}
		NextState(5);
	}
}
