/*
 * Runs an owl pet as a coroutine state machine built on PetAIBase. Its animation component sits on
 * a separate dummy transform, and it adds its own trigger box collider. Initialize reads the
 * global game mode to decide whether the pet is in live play, copies the selected pet's stats from
 * DHPetInfo, sets up a NavMeshAgent and two notification handlers, then starts in CUTE. Each
 * *_STATE coroutine loops while eCurrentState still names its state, picks a successor with
 * SetNextState and calls NextState on exit. All distance checks use squared lengths. An attack
 * lasts as long as the attack clip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

public class DHPetOwl : PetAIBase
{
	/// <summary>
	/// Must be assigned in the inspector and must carry a DHPetOwlAnimation component. Initialize
	/// reads it without a null check.
	/// </summary>
	public Transform m_Dummy_Animation;
		
	/// <summary>
	/// Swing counter. It is reset each time the attack state starts and wrapped after each swing,
	/// so it runs 0, 1, 0.
	/// </summary>
	private int	AttackCount;
	
// [ filelocal ]-----------------------------------
	public override void Initialize()
	{
		
		// Rank view, the lobbies, pet store, inventory and NONE mark the pet as not in play. Any
		// other mode counts as live play.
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
		// Squared attack reach is about 1.32 units. Squared engage distance is 1 unit, so an owl
		// 0.9 units from an enemy (0.81 squared) starts attacking.
		_AttackDistanceSquared = 1.75f;
		_EnemyDistanceSquared = 1f;
		
		
		// The level is raised to at least 1.
		if( m_Lv <= 0 )
			m_Lv = 1;
		
		
		// g_CurrentSelectedPetID가 0과 같거나 작을때 강제로 0을 셋팅, 그렇지 않으면 버그 발생함.
		if( SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0 )
		{
			SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0;
		}
		// This must run before the reads below, because they take DHPetInfo's shared fields for
		// the selected pet.
		DHPetInfo.Pet_UpdateAbility( SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID );
		
		Attack = DHPetInfo.iAtk;
		Critical = DHPetInfo.fCritical;
		fDef = DHPetInfo.iDef;
		fHP = DHPetInfo.iHealth;
		
		m_ePetProperty = DHPetInfo.m_ePetProperty;
		fAtkUpToPlayer = DHPetInfo.fAtkUpToPlayer;
		fDefUpToPlayer = DHPetInfo.fDefUpToPlayer;
		fHpUpToPlayer = DHPetInfo.fHpUpToPlayer;		
						
		// The animation component is on the dummy child rather than on this object.
		m_PetAnimation = m_Dummy_Animation.GetComponent<DHPetOwlAnimation>();
		
		m_Transform = transform;
		// If no agent exists, one is added and fetched again, so agent is set before it is enabled
		// or disabled below.
		agent = ( UnityEngine.NavMeshAgent ) GetComponent( "NavMeshAgent" );
		if ( agent == null )
		{
			gameObject.AddComponent<UnityEngine.NavMeshAgent>();
			agent = ( UnityEngine.NavMeshAgent ) GetComponent( "NavMeshAgent" );
		}
		
		if ( bInGamePlay == false )
			agent.enabled = false;
		else
			agent.enabled = true;
		
		// The owl's base shader is a cutout shader. Shader.Find returns null for names that are
		// not included in the build.
		originshader = UnityEngine.Shader.Find( "Transparent/Cutout/Diffuse" );
		Blinkshader = UnityEngine.Shader.Find( "Character/Ghost Shader" );
		DissolveShader = UnityEngine.Shader.Find("HotCake/DisSolve");			
		
		// Exit removes these same two notification names, so a rename here needs the same change
		// there.
		DHNotificationCenter.instance.AddObserver( this, OnPetHited, "OnPetHited" );
		DHNotificationCenter.instance.AddObserver( this, OnPetDie, "OnPetDie" );
		
		SetNextState( PetState.CUTE, 4 );
		NextState( 0 );
	 	StartCoroutine( "IELateUpdate" );
	}
		
	protected override void Exit()
	{
		DHNotificationCenter.instance.RemoveObserver( this, "OnPetHited" );
		DHNotificationCenter.instance.RemoveObserver( this, "OnPetDie" );
	}

	protected override void AddBoxCollider()
	{
		// The collider is added only if none exists. It is a trigger box 0.8 × 2 × 0.8 with its
		// center 1 unit up, so it spans local heights 0 to 2.
		if ( m_Transform.GetComponent<BoxCollider>() == null )
		{
			m_Transform.gameObject.AddComponent<BoxCollider>();
			m_Transform.GetComponent<BoxCollider>().center		= new Vector3( 0f, 1f, 0f );
			m_Transform.GetComponent<BoxCollider>().size			= new Vector3( 0.8f, 2f, 0.8f );									
			m_Transform.GetComponent<BoxCollider>().isTrigger		= true;
		}
	}
	
	void OnPetHited( object obj )
	{
		if ( m_bDead == true )
			return;
		
		// The payload is unboxed straight to int, so any other boxed type throws
		// InvalidCastException. The damage is forwarded unchanged for the HP display.
		int damage = ( int ) obj;
		SetNextState( PetState.HITED, 5 );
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
		
		Debug.Log( "m_Transform :" + m_Transform );
		UnityEngine.Debug.LogWarning( "OnSubWarriorPlayer Die" );
		m_PetAnimation.PetAnimation( PetAnimatoin.DIE01, 1 );
		StartCoroutine( "OnDeadTime" );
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
			// loop therefore only handles a hit during the cute phase.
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
		// Int Random.Range excludes the upper bound, giving 5, 6 or 7 seconds before display-only
		// pets go back to CUTE.
		float fTime = UnityEngine.Time.time + UnityEngine.Random.Range( 5, 8 );

		// autoKils..
		if ( m_bDead == true )
		{
			yield return null;
			yield break;		
		}
		
		if ( bInGamePlay == false )
			agent.enabled = false;

		// Any path in progress is halted while the pet idles. It is resumed after the loop.
		if ( agent.enabled == true )
			agent.Stop();
				
		yield return new UnityEngine.WaitForEndOfFrame();		
		int radius = 4;
		while ( (int)eCurrentState == (int)PetState.IDLE ) 
		{
			if ( bInGamePlay == false )
			{
				// Only display-only pets go back to CUTE on the timer. In live play the pet idles
				// until the player moves away or an enemy appears.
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
				// While a player is known, the owl turns toward the player's facing every idle
				// frame, whatever the distance.
				m_Transform.rotation = UnityEngine.Quaternion.Slerp( m_Transform.rotation, targetPlayer.rotation, UnityEngine.Time.deltaTime*2f );
			
				float distance = (targetPlayer.position - m_Transform.position).sqrMagnitude;
				// Beyond the idle radius the pet follows. Within it, the pet looks for the nearest
				// "enemy" within 4 units and goes after it.
				if ( distance > _idleDistanceSquared )
				{
					SetNextState( PetState.FOLLOW, 4 );
					yield return new UnityEngine.WaitForEndOfFrame();	
				}
				else
				{
					targetEnemy = DHUtility.FindNearestTarget( m_Transform, radius, "enemy" );
					if ( targetEnemy != null )
					{
						SetNextState( PetState.CLOSE_TO_ENEMY, 0 );	
					}
				}	
			}
			yield return new UnityEngine.WaitForEndOfFrame();				
		}
	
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
		
		// The pet runs to the player each frame until the squared distance falls under
		// _chaseToFollowDistance, then hands over to FOLLOW.
		while ( eCurrentState == PetState.CHASE_PLAYER ) 
		{ 
			m_PetAnimation.PetAnimation( PetAnimatoin.RUN, 4  );
								
			UnityEngine.Vector3 difference = targetPlayer.position - m_Transform.position;
			float distanceSubWarriorToPlayer = difference.sqrMagnitude;

			if ( agent.enabled == true )
			{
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
					// Resume undoes the Stop issued in ATTACK or IDLE before pathing to the enemy.
					agent.Resume();
					agent.SetDestination( targetEnemy.position );
				}
				this.LookAtTarget();
						
				// Squared distance under 1 (set in Initialize) starts the attack.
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
				// The owl paths straight to the player's position with no side offset, and it
				// turns to face the player each frame.
				agent.Resume();
				agent.SetDestination( targetPlayer.position );
			}
			
			this.LookAtTarget();
			
			// Inside the idle radius the pet stops. Otherwise an enemy found within 4 units takes
			// priority over following.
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

	private void LookAtTarget()
	{
		// While closing on an enemy the pet faces it fully in 3D. In other states it faces the
		// player with pitch and roll removed.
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
		// The hit animation plays for one frame, then the owl always counterattacks with ATTACK.
		while ( eCurrentState == PetState.HITED ) 
		{
			m_PetAnimation.PetAnimation( PetAnimatoin.HIT, 2 );
			yield return new UnityEngine.WaitForEndOfFrame();	
			
			SetNextState( PetState.ATTACK, 5 );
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
		// Both distances are measured on entry. A null enemy leaves the enemy distance at 0, but
		// the loop sends a null enemy to FOLLOW first.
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

				// Swings alternate between measuring the enemy distance and the player distance
				// again, so each value is at most one swing old.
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
				
				// The pet faces along the last measured pet-to-enemy vector.
				UnityEngine.Vector3 direction = Distance.normalized;
				m_Transform.rotation = UnityEngine.Quaternion.LookRotation( direction );
	
				if ( agent.enabled == true )
					agent.Stop ();
					
				// Each swing waits the attack clip's own length, so the cadence follows the
				// animation instead of a fixed delay.
				float fdelatim = m_PetAnimation.GetAnimTime( PetAnimatoin.ATTACK );
				yield return new UnityEngine.WaitForSeconds( fdelatim );
				
				AttackCount++;
				if ( AttackCount > 1 )
					AttackCount = 0;

				// A distant player takes priority and sends the pet to chase. Otherwise it closes
				// in again once the enemy is outside the 1.75 squared reach.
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
