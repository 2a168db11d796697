/*
 * Implements the AI for a tiger pet as a set of state coroutines that chase the player, follow,
 * idle, approach enemies and attack. Initialize copies the selected pet's stats, sets up the
 * NavMeshAgent and shaders, and subscribes to hit and death notifications; Exit removes those
 * subscriptions. Each state loop runs while eCurrentState matches its state and picks the next
 * state with SetNextState, then calls NextState once the loop ends. Distance thresholds are
 * compared against squared distances, so the fields set in Initialize are squared units.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

public class DHPTigerSaddle : PetAIBase
{
	/// <summary>
	/// Toggles between 0 and 1 on each attack swing in ATTACK_STATE and is reset to 0 when that
	/// state starts.
	/// </summary>
	private int AttackCount=0;			

	override public void Initialize()
	{
		// Outside gameplay modes (menus, lobbies, store, inventory) the pet only idles and plays
		// cute animations, and its NavMeshAgent is disabled.
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK 		|| 
			SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY	|| 
			SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.NONE 				||
            SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PET_STORE          ||
            SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_LOBBY      ||
            SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY 
			)
		{
			this.bInGamePlay = false;
		}
		else
		{
			this.bInGamePlay = true;
		}


		// All four thresholds are compared with sqrMagnitude, so 20 means about 4.47 units, 15
		// about 3.87, 7 about 2.65 and 10 about 3.16.
		_chaseToFollowDistance = 20.0f;
		_AttackDistanceSquared	= 15.0f;
		_EnemyDistanceSquared 	= 7.0f;
		_idleDistanceSquared 	= 10.0f;


		if(m_Lv <= 0)
		{
			m_Lv = 1;
		}

		// A negative selected pet ID is clamped to 0 before it is used to look up abilities.
		if(SingltonBase< DHGlobal >.Instance.g_CurrentSelectedPetID < 0)
		{
			SingltonBase< DHGlobal >.Instance.g_CurrentSelectedPetID = 0;
		}

		// update attribute.
		DHPetInfo.Pet_UpdateAbility( SingltonBase< DHGlobal >.Instance.g_CurrentSelectedPetID );
		
		// Pet_UpdateAbility must run first so these DHPetInfo values belong to the selected pet.
		Attack  = DHPetInfo.iAtk;
		Critical= DHPetInfo.fCritical;
		fDef    = DHPetInfo.iDef;
		fHP     = DHPetInfo.iHealth;

		m_ePetProperty	 = DHPetInfo.m_ePetProperty;

		fAtkUpToPlayer 	 = DHPetInfo.fAtkUpToPlayer;
		fDefUpToPlayer 	 = DHPetInfo.fDefUpToPlayer;
		fHpUpToPlayer    = DHPetInfo.fHpUpToPlayer;


		m_PetAnimation = 		GetComponent<DHPetListAnimation>();
		m_Transform    =		transform;
		agent 	       = 		GetComponent<NavMeshAgent>();
		// Adds an agent when none is present, so agent is non-null for the rest of the component's
		// life.
		if( agent == null )
		{
			gameObject.AddComponent<NavMeshAgent>();
			agent 	       = 		GetComponent<NavMeshAgent>();
		}
		if( !bInGamePlay )
		{
			agent.enabled = false;
		}
		else
		{
			agent.enabled = true;
		}


		// Shader.Find returns null when a shader is not included in the build.
		originshader = Shader.Find("Bumped Diffuse");
		Blinkshader  = Shader.Find("Character/Ghost Shader");

		DissolveShader = Shader.Find("HotCake/DisSolve");

		// These subscriptions are paired with the RemoveObserver calls in Exit.
		DHNotificationCenter.instance.AddObserver(this,OnPetHited,"OnPetHited");
		DHNotificationCenter.instance.AddObserver(this,OnPetDie,"OnPetDie");

		SetNextState( PetState.CUTE , 4);
		NextState(9);	
		StartCoroutine("IELateUpdate");
	}

	protected override void AddShadow()
	{
		// Takes the shadow projector from the dungeon pool when a DungeonManager exists, otherwise
		// loads the prefab by resource path.
		GameObject ShadowPrefab = null;
		if( DHUIScene.DungeonManager != null )
		{
			ShadowPrefab  = (GameObject)Object.Instantiate( 
				DHUIScene.DungeonManager.m_PoolManager.GetObjectList( eID.SHADOW_PROJECTOR )
				,new Vector3( 0 , 0 , 0)
				,Quaternion.identity
				);

		}
		else
		{
			ShadowPrefab = (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("Blob/shadow"),new Vector3( 0 , 0 , 0) , Quaternion.identity);
		}
		ShadowPrefab.SetActive( true );
		ShadowPrefab.transform.parent   = m_Dummy_Bottom;
		ShadowPrefab.transform.localPosition = new Vector3(0,0,0);
		// A 270 degree X rotation points the projector down at the ground beneath m_Dummy_Bottom.
		ShadowPrefab.transform.localRotation = Quaternion.Euler(new Vector3(270,0,0));
		ShadowPrefab.transform.localScale    = new Vector3(2.5f,2.5f,2.5f);

		// Places a buff effect one unit above the top FX dummy.
		GameObject fxMark = (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FXBuff"),new Vector3( 0 , 0 , 0) , Quaternion.identity);
		fxMark.transform.parent   		= m_DummyTOPFX;
		fxMark.transform.localPosition  = new Vector3(0,1,0);
		fxMark.transform.localRotation  = Quaternion.Euler(new Vector3(270,0,0));
		fxMark.transform.localScale     = new Vector3(1f, 1f, 1f);
	}

	protected override void Exit()
	{
		DHNotificationCenter.instance.RemoveObserver(this,"OnPetHited");
		DHNotificationCenter.instance.RemoveObserver(this,"OnPetDie");
	}

	/// <summary>
	/// Ignored once the pet is dead; otherwise the integer payload is forwarded to the HP UI, and
	/// the pet enters HITED and starts blinking.
	/// </summary>
	private void OnPetHited(object obj)
	{
		if( m_bDead )
		{
			return;
		}

		int iHited = (int)obj;// get hitted value form Broad Cast.
		SetNextState( PetState.HITED , 5 );
		DHNotificationCenter.instance.PostNotification("OnPetHPUI",iHited);
		StartCoroutine("OnBlinkTime");	
	}


	/// <summary>
	/// m_bDead is set after the death animation starts, so repeated death notifications return
	/// early and do not restart OnDeadTime.
	/// </summary>
	private void OnPetDie(object obj)
	{
		if( m_bDead )
		{
			return;
		}
		m_bSubWarriorDead =true;
		Debug.LogWarning("OnSubWarriorPlayer Die");

		m_PetAnimation.PetAnimation( PetAnimatoin.DIE01 , 1 );
		StartCoroutine("OnDeadTime");	
		m_bDead = true;
	}

	protected override IEnumerator CUTE_STATE()
	{
		yield return new WaitForSeconds(0.25f);
		// The cute animation runs for 2 seconds after the initial 0.25 second delay, then the pet
		// switches to IDLE.
		float fTime = Time.time + 2.0f;
		while( eCurrentState == PetState.CUTE )
		{
			m_PetAnimation.PetAnimation( PetAnimatoin.CUTE , 3 );
			if( fTime - Time.time  < 0 )
			{
				SetNextState( PetState.IDLE , 4 );
				NextState(10);
			}
			yield return new WaitForEndOfFrame();

		}
		// Only a HITED interruption triggers an immediate NextState here.
		if( eCurrentState == PetState.HITED )
			NextState(0);
	}

	protected override IEnumerator IDLE_STATE()
	{

		// While the rider is mounted, the pet hands control to STOP_AI instead of idling.
		if(SingltonBase< DHGlobal >.Instance.g_bRiderOn)
		{
			Debug.Log("================IDLE_STATEIDLE_STATEIDLE_STATEIDLE_STATE===================");
            SetNextState(PetState.STOP_AI, 0);
			NextState(900);
			yield return new WaitForEndOfFrame();
		}
		else
		{
			// Random.Range with int arguments excludes the maximum, so the idle deadline is 5, 6
			// or 7 seconds.
			float fTime = Time.time + Random.Range(5,8);

			if( m_bDead )
			{
				yield return null;
				yield break;
			}

			if( !bInGamePlay )
			{
				agent.enabled = false;
			}
			
			if( agent != null && agent.enabled )
			{
				agent.Stop();
			}


			yield return new WaitForEndOfFrame();
			// ========================= sound.
			if( OnEventSound != null )
			{
				OnEventSound(this.gameObject , eID.SND_BEAR_RUN_STOP);
			}

			// ========================= sound.

			int radius = 4;
			// The loop is polled every 0.5 seconds; outside gameplay, passing the deadline
			// switches to CUTE.
			while( eCurrentState == PetState.IDLE )
			{
				if( !bInGamePlay )
				{
					if( fTime - Time.time  < 0 )
					{
						SetNextState( PetState.CUTE , 4 );
					}
					else
					{
						m_PetAnimation.PetAnimation( PetAnimatoin.IDLE , 3 );
					}				
				}
				else
				{
					m_PetAnimation.PetAnimation( PetAnimatoin.IDLE , 3 );
				}

				if( targetPlayer != null )
				{
					// A squared distance above 10 (about 3.16 units) starts following; otherwise
					// enemies within radius 4 tagged "enemy" are searched.
					if( ( targetPlayer.position - m_Transform.position ).sqrMagnitude > _idleDistanceSquared )
					{
						m_Transform.rotation = Quaternion.Slerp( m_Transform.rotation , targetPlayer.rotation, Time.deltaTime*2.0f);
						SetNextState( PetState.FOLLOW , 4 );
						yield return new WaitForSeconds(0.5f);
					}
					else
					{
						targetEnemy = DHUtility.FindNearestTarget( m_Transform ,radius , "enemy" );
						if( targetEnemy != null )
						{
							m_Transform.rotation = Quaternion.Slerp( m_Transform.rotation , targetPlayer.rotation, Time.deltaTime*2.0f);
							SetNextState( PetState.CLOSE_TO_ENEMY, 0 );
						}
					}
					
				}

				yield return new WaitForSeconds(0.5f);	
			}

			// Undoes the agent.Stop issued on entry to IDLE.
			if( agent != null && agent.enabled )
			{
				agent.Resume();
			}

			NextState(900);
			yield return new WaitForEndOfFrame();	
		}
	}

	/// <summary>
	/// Steers toward targetEnemy every frame and switches to ATTACK once the squared distance drops
	/// below 7; a lost target returns the pet to IDLE.
	/// </summary>
	IEnumerator CLOSE_TO_ENEMY_STATE()
	{	
		if( !m_bDead )
		{
			while( eCurrentState == PetState.CLOSE_TO_ENEMY )
			{
				if( targetEnemy == null )
				{
					SetNextState( PetState.IDLE , 5 );
				}
				else
				{

					// ========================= Animation.
					m_PetAnimation.PetAnimation( PetAnimatoin.RUN , 5 );
					
					Vector3 difference = targetEnemy.position - m_Transform.position;
					float distanceSquared = difference.sqrMagnitude;
					// ========================= Navigation.
					if( agent.enabled )
					{
						agent.Resume();
						agent.SetDestination( targetEnemy.position );
					}
					this.LookAtTarget();
					// ========================= Navigation.
					if( distanceSquared < _EnemyDistanceSquared )
					{
						SetNextState( PetState.ATTACK , 5 );	
					}
				}

				yield return new WaitForEndOfFrame();	
			}
			
			NextState(12);
			yield return new WaitForEndOfFrame();	
		}
	}

	/// <summary>
	/// Reads targetPlayer without a null check, so the player must be assigned before this state
	/// runs. Re-paths every 0.5 seconds and drops to FOLLOW within squared distance 20.
	/// </summary>
	IEnumerator CHASE_PLAYER_STATE()
	{
		if( !m_bDead )
		{		
			// ========================= sound.
			if( OnEventSound != null )
			{
				OnEventSound(this.gameObject , eID.TIGER);
			}
			// ========================= sound.
			
			while( eCurrentState == PetState.CHASE_PLAYER )
			{	
				
				// ========================= Animation.
				m_PetAnimation.PetAnimation( PetAnimatoin.RUN , 6);
				
				Vector3 difference = targetPlayer.position - m_Transform.position;
				float distanceSubWarriorToPlayer = difference.sqrMagnitude;
				
				// ========================= Navigation.
				if( agent.enabled )
				{
					agent.Resume();
					agent.SetDestination( targetPlayer.position );
				}
				this.LookAtTarget();
				// ========================= Navigation.
				
				if( distanceSubWarriorToPlayer < _chaseToFollowDistance )
				{
					SetNextState( PetState.FOLLOW , 5 );	
				}
				yield return new WaitForSeconds(0.5f);	
			}
			
			NextState(13);
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForEndOfFrame();
	}

	IEnumerator FOLLOW_STATE()
	{
		
		if( !m_bDead )
		{		
			// ========================= sound.
			if( OnEventSound != null )
			{
				OnEventSound(this.gameObject , eID.TIGER);
			}
			// ========================= sound.
			
			yield return new WaitForEndOfFrame();
		
			int radius = 4;
			while( eCurrentState == PetState.FOLLOW )
			{	
				
				// ========================= Animation.
				m_PetAnimation.PetAnimation( PetAnimatoin.RUN , 4 );
				
				Vector3 difference = targetPlayer.position - m_Transform.position;
				float distanceSquared = difference.sqrMagnitude;
				
				// ========================= Navigation.
				if( agent.enabled )
				{
					agent.Resume();
					// The destination is offset 1.75 units along world X from the player.
					agent.SetDestination( targetPlayer.position + new Vector3( 1.75f , 0.0f , 0.0f ) );
				}
				this.LookAtTarget();
				// ========================= Navigation.
				
				if( distanceSquared < _idleDistanceSquared )
				{
					SetNextState( PetState.IDLE , 5 );	
				}
				else
				{
					targetEnemy = DHUtility.FindNearestTarget( m_Transform ,radius , "enemy" );
					if( targetEnemy != null )
					{
						SetNextState( PetState.CLOSE_TO_ENEMY , 333 );	
					}	
				}
				yield return new WaitForEndOfFrame();	
			}
			
			NextState(700);


			yield return new WaitForEndOfFrame();
		}
	}
	
	/// <summary>
	/// In CLOSE_TO_ENEMY the pet faces the enemy, or the player if the enemy is gone. In all other
	/// states it faces the player, keeping only yaw so it stays upright.
	/// </summary>
	private void LookAtTarget()
	{
		if( GetCurrentState( PetState.CLOSE_TO_ENEMY ) )
		{
			if( targetEnemy != null )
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
			// follow player.
			m_Transform.LookAt(targetPlayer);
			m_Transform.rotation = Quaternion.Euler(0.0f,m_Transform.rotation.eulerAngles.y,0.0f);
		}
	}
	
	void OnDrawGizmos() 
	{
	}


	/// <summary>
	/// Plays the hit animation for one frame, then counterattacks with ATTACK, or RIDER_ATTACK
	/// while the rider is mounted.
	/// </summary>
	IEnumerator HITED_STATE()
	{
		while( eCurrentState == PetState.HITED )
		{	
			m_PetAnimation.PetAnimation( PetAnimatoin.HIT , 2 );	
			yield return new WaitForEndOfFrame();
			
			if( !SingltonBase<DHGlobal>.Instance.g_bRiderOn )
			{
				SetNextState( PetState.ATTACK , 5 );
			}
			else
			{
				SetNextState( PetState.RIDER_ATTACK , 5 );
			}
		}
		
		NextState(15);
	}

	IEnumerator ATTACK_STATE()
	{


		AttackCount = 0;
		bool isSwitch = true;
		Vector3 Distance = Vector3.zero;
		float distancePetToEnemy= 0.0f;
		if( targetEnemy != null )
		{
			Distance  = targetEnemy.position - m_Transform.position;
			distancePetToEnemy= Distance.sqrMagnitude;
		}
		Vector3 PlayerBtnPet = targetPlayer.position - m_Transform.position;
		float distancPetToPlayer = PlayerBtnPet.sqrMagnitude;

		// ========================= sound.
		int rnd = Random.Range(0 , 100);
		// Random.Range(0,100) yields 0 to 99, so values 61 to 99 play the sound, a 39% chance.
		if( OnEventSound != null && rnd > 60 )
		{
			
			if( isSwitch )
			{
				OnEventSound(this.gameObject , eID.TIGER);
			}
			else 
			{
				OnEventSound(this.gameObject , eID.TIGER);
			}
			
		}
		// ========================= sound.

		while( eCurrentState == PetState.ATTACK )
		{
			if( targetEnemy == null )
			{
				SetNextState( PetState.FOLLOW , 5 );	
			}
			else
			{
				// ========================= Animation.
				m_PetAnimation.PetAnimation( PetAnimatoin.ATTACK , 5);	
				
				// Swings alternate: odd swings refresh the enemy distance and even swings refresh
				// the player distance, so each distance is at most two swings stale.
				if(isSwitch)
				{
					if( targetEnemy == null )
					{
						PlayerBtnPet = targetPlayer.position - m_Transform.position;
						distancPetToPlayer = PlayerBtnPet.sqrMagnitude;							
					}
					else
					{
						Distance  = targetEnemy.position - m_Transform.position;
						distancePetToEnemy= Distance.sqrMagnitude;						
					}

				}
				else
				{
					PlayerBtnPet = targetPlayer.position - m_Transform.position;
					distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
				}
				isSwitch = !isSwitch;

				// Faces along the last stored enemy offset; Distance stays zero when no enemy was
				// present at entry.
				Vector3 direction = Distance.normalized;
				m_Transform.rotation = Quaternion.LookRotation(direction);
				
				// ========================= Navigation.
				if( agent.enabled )
				{
					agent.Stop();
				}
				// ========================= Navigation.
				yield return new WaitForSeconds(0.5f);	
				
				AttackCount++;
				
				if( AttackCount > 1 )
				{
					AttackCount = 0;
				}
				// Leaving the player takes priority: a squared distance beyond 20 switches to
				// CHASE_PLAYER even if an enemy is close. Otherwise an enemy beyond squared
				// distance 15 makes the pet approach again.
				if( distancPetToPlayer > _chaseToFollowDistance )
				{
					SetNextState( PetState.CHASE_PLAYER , 56 );	
				}
				else if( distancePetToEnemy > _AttackDistanceSquared )
				{
					SetNextState( PetState.CLOSE_TO_ENEMY , 55 );	
				}
				yield return new WaitForEndOfFrame();	
			}
			yield return new WaitForSeconds(0.5f);	
		}

		// Undoes the agent.Stop issued on each swing.
		if( agent != null && agent.enabled )
		{
			agent.Resume();
		}
		
		NextState(8);
	}

}
