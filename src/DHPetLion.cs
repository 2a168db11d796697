/*
 * Runs a lion pet as a coroutine state machine built on PetAIBase. Initialize reads the global
 * game mode to decide whether the pet is in live play, copies the selected pet's stats from
 * DHPetInfo, sets up a NavMeshAgent and two notification handlers, then starts in CUTE. Each
 * *_STATE coroutine loops while eCurrentState still names its own state. It moves the agent and
 * picks a successor with SetNextState, then calls NextState once the state has changed. Distances
 * are compared as squared magnitudes, so every threshold here is a squared length. LateUpdate
 * fills targetPlayer, which the follow, chase and attack states read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

public class DHPetLion : PetAIBase
{
	/// <summary>
	/// Swing counter. It is reset each time the attack state starts and wrapped after each swing,
	/// so it runs 0, 1, 0, 1.
	/// </summary>
	private int	AttackCount;
	
// [ filelocal ]-----------------------------------
	public override void Initialize()
	{
		// Rank view, the lobbies, pet store, inventory and NONE mark the pet as not in play. Any
		// other mode, including one not listed here, counts as live play.
		if ( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK
			|| SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY
			|| SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.NONE
			|| SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PET_STORE
			|| SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_LOBBY
			|| SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY )
		{
			bInGamePlay	= false;
		}
		else
		{
			bInGamePlay	= true;	
		}
	
		// Squared reach. 1.75 is about 1.32 units, so an enemy 1.2 units away (1.44 squared) is in
		// reach and one 1.5 units away (2.25 squared) is not.
		_AttackDistanceSquared = 1.75f;	
		// The level is raised to at least 1.
		if( m_Lv <= 0 )
			m_Lv = 1;
		
		// g_CurrentSelectedPetID가 0과 같거나 작을때 강제로 0을 셋팅, 그렇지 않으면 버그 발생함.
		if( SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0 )
		{
			SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0;
		}
			
		// Pet_UpdateAbility has to run before the reads below, because they take DHPetInfo's
		// shared fields for the selected pet ID.
		DHPetInfo.Pet_UpdateAbility( SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID );
		Attack = DHPetInfo.iAtk;
		Critical = DHPetInfo.fCritical;
		fDef = DHPetInfo.iDef;
		fHP = DHPetInfo.iHealth;
		m_ePetProperty = DHPetInfo.m_ePetProperty;
		fAtkUpToPlayer = DHPetInfo.fAtkUpToPlayer;
		fDefUpToPlayer = DHPetInfo.fDefUpToPlayer;
		fHpUpToPlayer = DHPetInfo.fHpUpToPlayer;	
		
		m_PetAnimation = GetComponent<DHPetLionAnimation>();
		m_Transform = transform;
		// The agent is looked up by type name. If the object has none, one is added and fetched
		// again, so agent is set before it is enabled or disabled below.
		agent = ( UnityEngine.NavMeshAgent ) GetComponent( "NavMeshAgent" );
		if ( agent == null )
		{
			gameObject.AddComponent<UnityEngine.NavMeshAgent>();
			agent = ( UnityEngine.NavMeshAgent ) GetComponent( "NavMeshAgent" );
		}
		
		// Outside live play the agent is switched off so the pet stays in place. The state
		// coroutines test agent.enabled before each navigation call.
		if ( bInGamePlay == false )
			agent.enabled = false;
		else
			agent.enabled = true;
		
		// Shader.Find returns null for a shader name that is not included in the build, so these
		// names must match shaders that ship with the build.
		originshader = UnityEngine.Shader.Find( "Bumped Diffuse" );
		Blinkshader = UnityEngine.Shader.Find( "Character/Ghost Shader" );
		DissolveShader = UnityEngine.Shader.Find("HotCake/DisSolve");	

		// Exit removes these same two notification names, so a rename here needs the same change
		// there.
		DHNotificationCenter.instance.AddObserver( this, OnPetHited, "OnPetHited" );
		DHNotificationCenter.instance.AddObserver( this, OnPetDie, "OnPetDie" );
		
		SetNextState( PetState.CUTE, 4 );
		NextState( 0 );
	 	// This coroutine is started by its string name, so the name must match a coroutine method
	 	// reachable from this object.
	 	StartCoroutine( "IELateUpdate" );
	}
		
	protected override void Exit()
	{
		DHNotificationCenter.instance.RemoveObserver( this, "OnPetHited" );
		DHNotificationCenter.instance.RemoveObserver( this, "OnPetDie" );
	}

	void OnPetHited( object obj )
	{
		// Hits are ignored once the pet is dead.
		if ( m_bDead == true )
			return;
		
		// The payload is unboxed straight to int, so any other boxed type throws
		// InvalidCastException.
		int damage = ( int ) obj;
		SetNextState( PetState.HITED, 5 );
		// The damage amount is forwarded unchanged to the HP display notification.
		DHNotificationCenter.instance.PostNotification( "OnPetHPUI", damage );
		StartCoroutine( "OnBlinkTime" );
	}
	
	void OnPetDie( object obj )
	{
		// A repeated death notification does nothing, because m_bDead is set below on the first
		// one.
		if ( m_bDead == true )
			return;
		
		m_bSubWarriorDead = true;

		UnityEngine.Debug.LogWarning( "OnSubWarriorPlayer Die" );
		m_PetAnimation.PetAnimation( PetAnimatoin.DIE01, 1 );
		StartCoroutine( "OnDeadTime" );
		// The state coroutines check this flag when they start.
		m_bDead = true;
		
		if ( fHP < 0 )
			UnityEngine.Debug.LogWarning( "Destory ---------------------" );
	}
	
// [ filelocal ]-----------------------------------	
	protected override IEnumerator CUTE_STATE()
	{
		// After a quarter-second delay the cute animation plays for three seconds, then the state
		// switches to IDLE.
		yield return new UnityEngine.WaitForSeconds( 0.25f );
		
		float fTime = UnityEngine.Time.time + 3;
		while( eCurrentState == PetState.CUTE )
		{ 			
			m_PetAnimation.PetAnimation( PetAnimatoin.CUTE, 3 );
			
			// On timeout this branch requests IDLE and calls NextState itself. The check after the
			// loop therefore only handles a hit that arrives during the cute phase.
			if ( fTime - Time.time < 0 )
			{
				SetNextState( PetState.IDLE, 4 );
				NextState( 0 );			
			}
			
			yield return new UnityEngine.WaitForEndOfFrame();			
		}
		if( eCurrentState == PetState.HITED )
			NextState( 0 );
	}
	
// [ file local ]-----------------------------------
	protected override IEnumerator IDLE_STATE()
	{
		// Random.Range with int arguments excludes the upper bound, so this gives 5, 6 or 7
		// seconds. The timer only matters for display-only pets going back to CUTE.
		float fTime = UnityEngine.Time.time + UnityEngine.Random.Range( 5, 8 );

		// autoKils..
		if ( m_bDead == true )
		{
			yield return null;
			yield break;		
		}
		
		// The display-only rule is applied again here, and any path in progress is halted while
		// the pet idles.
		if ( bInGamePlay == false )
			agent.enabled = false;

		if ( agent.enabled == true )
			agent.Stop();
				
		yield return new UnityEngine.WaitForEndOfFrame();		
		// Radius in units for the enemy search passed to FindNearestTarget.
		int radius = 4;
		while ( (int)eCurrentState == (int)PetState.IDLE ) 
		{
			if ( bInGamePlay == false )
			{
				// Only display-only pets return to CUTE on the timer. In live play the pet idles
				// until the player moves away or an enemy turns up.
				if ( fTime - Time.time < 0 )	
					SetNextState( PetState.CUTE, 4 );
				else
					m_PetAnimation.PetAnimation( PetAnimatoin.IDLE, 3 );
			}
			else
			{
				m_PetAnimation.PetAnimation( PetAnimatoin.IDLE, 3 );	
			}
			
			if( targetPlayer != null )
			{
				float distance = (targetPlayer.position - m_Transform.position).sqrMagnitude;
				// When the player is beyond the idle radius, the pet turns toward the player's
				// facing (Slerp by 2 × deltaTime) and starts following.
				if ( distance > _idleDistanceSquared )
				{
					m_Transform.rotation = UnityEngine.Quaternion.Slerp( m_Transform.rotation, targetPlayer.rotation, UnityEngine.Time.deltaTime*2f );
					SetNextState( PetState.FOLLOW, 4 );
					yield return new UnityEngine.WaitForEndOfFrame();	
				}
				else
				{
					// When the player is close, the pet looks for the nearest object tagged
					// "enemy" within 4 units and goes after it.
					targetEnemy = DHUtility.FindNearestTarget( m_Transform, radius, "enemy" );
					if ( targetEnemy != null )
					{
						m_Transform.rotation = UnityEngine.Quaternion.Slerp( m_Transform.rotation, targetPlayer.rotation, UnityEngine.Time.deltaTime*2f );
						SetNextState( PetState.CLOSE_TO_ENEMY, 0 );	
					}
				}	
			}
			yield return new UnityEngine.WaitForEndOfFrame();				
		}
	
		// The agent stopped on entry is resumed so the next movement state can path.
		if ( agent != null && agent.enabled == true )
			agent.Resume();
		
		NextState( 900 );
		yield return new UnityEngine.WaitForEndOfFrame();			
	}			
// [ file local ]-----------------------------------
	IEnumerator CHASE_PLAYER_STATE()
	{
		// autoKils..
		if ( m_bDead == true )
		{
			yield return null;
			yield return new UnityEngine.WaitForEndOfFrame();
			yield break;		
		}	
		
		// The pet runs to the player's current position every frame. Once the squared distance
		// falls under _chaseToFollowDistance, it hands over to FOLLOW.
		while ( eCurrentState == PetState.CHASE_PLAYER ) 
		{ 
			m_PetAnimation.PetAnimation( PetAnimatoin.RUN, 4  );
								
			UnityEngine.Vector3 difference = targetPlayer.position - m_Transform.position;
			float distanceSubWarriorToPlayer = difference.sqrMagnitude;

			if ( agent.enabled == true )
			{
				// Resume is needed here because ATTACK stops the agent before it can request this
				// state.
				agent.Resume();
				agent.SetDestination( targetPlayer.position );
			}
			
			this.LookAtTarget();
			
			if ( distanceSubWarriorToPlayer < _chaseToFollowDistance ) 		
				SetNextState( PetState.FOLLOW, 5 );

			yield return new UnityEngine.WaitForEndOfFrame();		
		}	
		NextState( 0 );		
		yield return new UnityEngine.WaitForEndOfFrame();		
		yield return new UnityEngine.WaitForEndOfFrame();		
	}

// [ file local ]-----------------------------------
	IEnumerator CLOSE_TO_ENEMY_STATE()
	{
		// autoKils..
		if ( m_bDead == true )
		{
			yield return null;
			yield break;		
		}
		
		while ( eCurrentState == PetState.CLOSE_TO_ENEMY ) 
		{ 
			// If the enemy is lost, the pet falls back to IDLE. Otherwise it runs at the enemy and
			// switches to ATTACK once the squared distance is under _EnemyDistanceSquared, which
			// this class never sets itself.
			if ( targetEnemy == null )
			{
				SetNextState( PetState.IDLE, 5 );
			}
			else
			{
				m_PetAnimation.PetAnimation( PetAnimatoin.RUN, 4  );
				UnityEngine.Vector3 difference = targetEnemy.position - m_Transform.position;
				float distanceSquared = difference.sqrMagnitude;

				if ( agent.enabled == true )
				{			
					agent.SetDestination( targetEnemy.position );
				}
				this.LookAtTarget();
						
				if ( distanceSquared < _EnemyDistanceSquared )
					SetNextState( PetState.ATTACK, 5 );
			}
			
			yield return new UnityEngine.WaitForEndOfFrame();		
		}
		
		NextState( 0 );		
		yield return new UnityEngine.WaitForEndOfFrame();		
	}
		
// [ file local ]-----------------------------------
	IEnumerator FOLLOW_STATE()
	{
		// autoKils..
		if ( m_bDead == true )
		{
			yield break;		
		}
		
		yield return new UnityEngine.WaitForEndOfFrame();
		int radius = 4;
		while ( eCurrentState == PetState.FOLLOW ) 
		{ 
			m_PetAnimation.PetAnimation( PetAnimatoin.RUN, 4 );
				
			UnityEngine.Vector3 difference = targetPlayer.position - m_Transform.position;
			float distanceSquared = difference.sqrMagnitude;
			
			
			if ( agent.enabled == true )
			{
				// The destination sits 1.75 units along world X from the player, so the lion stops
				// beside the player rather than on them. The offset does not turn with the player.
				agent.SetDestination( targetPlayer.position + new UnityEngine.Vector3( 1.75f, 0, 0 ) );
			}

			
			// Inside the idle radius the pet stops following. Otherwise it scans 4 units for an
			// enemy every frame, and a found enemy takes priority.
			if ( distanceSquared < _idleDistanceSquared ) 		
				SetNextState( PetState.IDLE, 5 );
			else
			{
				targetEnemy = DHUtility.FindNearestTarget( m_Transform, radius, "enemy" );
				if ( targetEnemy != null )
					SetNextState( PetState.CLOSE_TO_ENEMY, 0 );
			}
			
			yield return new UnityEngine.WaitForEndOfFrame();		
		}
		
		NextState( 700 );
		yield return new UnityEngine.WaitForEndOfFrame();		
	}

	void LateUpdate()
	{
		// autoKils..
		if ( m_bDead == true )
			return;	
		
		// The player is found by tag, only in live play and only while none is set. Once it is
		// found, later frames skip the search.
		if ( targetPlayer == null && bInGamePlay == true )
		{	
			if ( targetPlayer == null )
				targetPlayer = GameObject.FindGameObjectWithTag("Player").transform;
			return;
		}
	}
	
	private void LookAtTarget()
	{
		// While closing on an enemy the pet faces it fully in 3D. In every other state it faces
		// the player, then pitch and roll are removed so it stays upright.
		if ( GetCurrentState( PetState.CLOSE_TO_ENEMY ) )
		{
			if ( targetEnemy != null )
			{
				m_Transform.LookAt( targetEnemy );
			}
			else
			{
				m_Transform.LookAt( targetPlayer );
			}
		}
		else
		{
			m_Transform.LookAt( targetPlayer );		
			m_Transform.rotation = UnityEngine.Quaternion.Euler(0,m_Transform.rotation.eulerAngles.y,0);
		}
	}
	
	
	private void OnDrawGizmos()
	{
	}
	
// [ file local ]-----------------------------------
	IEnumerator HITED_STATE()
	{
		// The hit animation plays for one frame, then the pet counterattacks: ATTACK on foot, or
		// RIDER_ATTACK when the global rider flag is on.
		while ( eCurrentState == PetState.HITED ) 
		{ 
			m_PetAnimation.PetAnimation( PetAnimatoin.HIT, 2 );
			yield return new UnityEngine.WaitForEndOfFrame();
			
			if ( !SingltonBase<DHGlobal>.Instance.g_bRiderOn )
				SetNextState( PetState.ATTACK, 5 );
			else
				SetNextState( PetState.RIDER_ATTACK, 5 );
		}
		NextState( 0 );
	}
	
	
// [ file local ]-----------------------------------
	IEnumerator ATTACK_STATE()
	{
		AttackCount = 0;		
		bool isSwitch = true;
		
		UnityEngine.Vector3 Distance = UnityEngine.Vector3.zero;
		float distancePetToEnemy = 0.0f;
		// Both distances are measured on entry. With no enemy, the enemy distance stays 0, and the
		// loop sends a null enemy to FOLLOW before that value is used.
		if ( null != targetEnemy )
		{
			Distance = targetEnemy.position - m_Transform.position;
			distancePetToEnemy = Distance.sqrMagnitude;
		}
		
		UnityEngine.Vector3 PlayerBtnPet = targetPlayer.position - m_Transform.position;		
		float distancPetToPlayer = PlayerBtnPet.sqrMagnitude;

		while ( eCurrentState == PetState.ATTACK ) 
		{
			if ( targetEnemy == null)
				SetNextState( PetState.FOLLOW, 5 );
			else
			{
				m_PetAnimation.PetAnimation( PetAnimatoin.ATTACK, 5 );

				// Swings alternate which distance is measured again: enemy, then player, then
				// enemy. Each value is therefore at most one swing old.
				if ( isSwitch == true )
				{
					if ( targetEnemy == null )
					{	
						PlayerBtnPet= targetPlayer.position - m_Transform.position;		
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
					PlayerBtnPet= targetPlayer.position - m_Transform.position;		
					distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
	
				}
				isSwitch = !isSwitch;
				
				// The pet faces along the last measured pet-to-enemy vector, which is one swing
				// old on swings that refresh the player distance.
				UnityEngine.Vector3 direction = Distance.normalized;
				m_Transform.rotation = UnityEngine.Quaternion.LookRotation( direction );
	
				// The pet is held in place while swinging. The Resume after the loop restores
				// movement.
				if ( agent.enabled == true )
					agent.Stop ();

				// The lion swings on a fixed half-second cadence.
				yield return new UnityEngine.WaitForSeconds( 0.5f );
				
				AttackCount++;
				if ( AttackCount > 1 )
					AttackCount = 0;

				// A distant player takes priority, and the pet breaks off to chase. Otherwise it
				// closes in again when the enemy has moved outside the 1.75 squared reach.
				if ( distancPetToPlayer > _chaseToFollowDistance )
					SetNextState( PetState.CHASE_PLAYER, 5 );
				else if( distancePetToEnemy > _AttackDistanceSquared )
					SetNextState( PetState.CLOSE_TO_ENEMY, 5 );		
			}
			yield return new UnityEngine.WaitForEndOfFrame();
		}
		
		// The Stop from the swing is undone before the next state takes over.
		if ( agent != null && agent.enabled == true )
			agent.Resume();
		
		NextState( 0 );
	}

}
