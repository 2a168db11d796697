/*
 * Drives one pet's behaviour as a state machine of coroutines. Initialize loads stats from
 * DHPetInfo, sets up the NavMeshAgent, subscribes to the hit and death notifications, and starts
 * in CUTE. Each state coroutine loops while eCurrentState still matches, polling about every 0.5
 * seconds. Inside the loop it calls SetNextState to request a change; once the loop exits it calls
 * NextState to hand over. The notification handlers can interrupt any state, and Exit removes the
 * subscriptions that Initialize adds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

public class DHTyannoSauria : PetAIBase {
	
	/// <summary>
	/// Alternates 0, 1, 0, … with each swing in ATTACK_STATE and is reset to 0 whenever that state
	/// starts.
	/// </summary>
	private int		AttackCount 		= 0;
	
	//==============================================================
	public override void Initialize ()
	{
		// In these menu and lobby modes the pet is only for display: its NavMeshAgent is disabled
		// and IDLE times out back into CUTE.
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK ||
            SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY ||
		    SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TITLE		||
		    SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PET_STORE	||
		    SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_LOBBY ||
            SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY)
		{
			bInGamePlay = false;
		}
		else
		{
			bInGamePlay = true;
		}
		
		// attack
		_AttackDistanceSquared		= 3.65f;
		
		// Level is clamped to at least 1.
		if( m_Lv <= 0 )
			m_Lv = 1;
		
		// A negative selection is clamped to pet 0 before the ability lookup, so the lookup gets a
		// non-negative ID.
		if( SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0 )
			SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0; 
		
		// Pet_UpdateAbility must run first, because it fills the DHPetInfo fields read on the
		// following lines.
		DHPetInfo.Pet_UpdateAbility( SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID );
		Attack				= DHPetInfo.iAtk;
		Critical			= DHPetInfo.fCritical;
		fDef				= DHPetInfo.iDef;
		fHP					= DHPetInfo.iHealth;
		m_ePetProperty		= DHPetInfo.m_ePetProperty;
		
		fAtkUpToPlayer		= DHPetInfo.fAtkUpToPlayer;
		fDefUpToPlayer		= DHPetInfo.fDefUpToPlayer;
		fHpUpToPlayer		= DHPetInfo.fHpUpToPlayer;
		
		m_PetAnimation		= GetComponent<DHTyannoSauriaAnimation>();
		
		m_Transform			= transform;
		// If the agent is missing it is added and fetched again, so agent is non-null from here
		// on.
		agent				= GetComponent("NavMeshAgent") as NavMeshAgent;
		if( agent == null) {
			gameObject.AddComponent<NavMeshAgent>();
			agent			= GetComponent("NavMeshAgent") as NavMeshAgent;
		}
		
		if( !bInGamePlay )
		{
			agent.enabled = false;
		}
		else
		{
			agent.enabled = true;
		}
		
		// Shader
		originshader			 = Shader.Find ("Bumped Diffuse");
		Blinkshader			     = Shader.Find ("Character/Ghost Shader");
		DissolveShader			 = Shader.Find("HotCake/DisSolve");
		
		// These subscriptions must be paired with the RemoveObserver calls in Exit.
		DHNotificationCenter.instance.AddObserver(this,   new DHNotificationCenter.NTCFunction(OnPetHited), 	   "OnPetHited");
		DHNotificationCenter.instance.AddObserver(this,   new DHNotificationCenter.NTCFunction(OnPetDie), 		   "OnPetDie");

		
		SetNextState(PetState.CUTE, 4);
		NextState(0);
		StartCoroutine("IELateUpdate");
	}
	
	protected override void AddShadow()
	{
		GameObject shadow = null;
		// The shadow comes from the dungeon pool when a DungeonManager exists and from a resource
		// prefab otherwise.
		if( DHUIScene.DungeonManager != null )
		{
			shadow = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SHADOW_PROJECTOR), new Vector3(0, 0, 0), Quaternion.identity);
		}
		else
		{
			shadow = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Blob/shadow"), new Vector3(0, 0, 0), Quaternion.identity);
		}
		shadow.SetActive(true);
		// Parenting to the bottom dummy before setting local values makes the position, rotation
		// and scale relative to the pet's feet.
		shadow.transform.parent = m_Dummy_Bottom;
		shadow.transform.localPosition = new Vector3(0,0,0);
		shadow.transform.localRotation = Quaternion.Euler(new Vector3(270,0,0));
		shadow.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
		
		// The buff effect sits one unit above the top FX dummy.
		GameObject FXBuff 		   = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FXBuff"), new Vector3(0, 0, 0), Quaternion.identity);
		FXBuff.transform.parent    = m_DummyTOPFX;
		FXBuff.transform.localPosition = new Vector3(0,1,0);
		FXBuff.transform.localRotation = Quaternion.Euler(new Vector3(270, 0, 0));
		FXBuff.transform.localScale = new Vector3(1, 1, 1);
	}
	
	protected override void Exit()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnPetHited");
		DHNotificationCenter.instance.RemoveObserver(this, "OnPetDie");
	}
	
		
	private void OnPetHited( System.Object obj)
	{
		if( m_bDead )  // Already Dead
			return;
		
		// The payload must be a boxed int, or the cast throws InvalidCastException.
		int tempDmg = (int)obj;
		
		SetNextState(PetState.HITED, 5);
		
		DHNotificationCenter.instance.PostNotification( "OnPetHPUI", tempDmg );
		// Requests HITED, forwards the damage to the HP UI listener, and starts the blink effect.
		StartCoroutine("OnBlinkTime");
	}
	
	// Player Pet Dead
	private void OnPetDie( System.Object obj)
	{
		// m_bDead is set only at the end of this method, so later death notices return here
		// without replaying the animation.
		if( m_bDead )  // Already Dead
			return;
		
		m_bSubWarriorDead = true;
		
		Debug.LogWarning("OnSubWarriorPlayer Die");
		m_PetAnimation.PetAnimation(PetAnimatoin.DIE01, 1);
		StartCoroutine("OnDeadTime");
		
		m_bDead = true;
	}
	
	//===========================================================
	// State
	//===========================================================
	protected override IEnumerator CUTE_STATE() {
		yield return new WaitForSeconds(0.25f);
		
		// The CUTE animation repeats every frame for about 2 seconds after the initial 0.25 second
		// delay, and then the pet switches to IDLE.
		float fTime = Time.time + 2;
		
		while(eCurrentState == PetState.CUTE)
		{	
			m_PetAnimation.PetAnimation(PetAnimatoin.CUTE, 3);
			
			if( fTime - Time.time < 0 )
			{	
				SetNextState(PetState.IDLE, 4);
				NextState(0);
			}
			
			yield return new WaitForEndOfFrame();
		}
		// The IDLE switch already called NextState inside the loop, so only a hit that interrupts
		// CUTE needs the hand-over here.
		if(eCurrentState == PetState.HITED)
			NextState(0);
	}
	
	protected override IEnumerator IDLE_STATE() {
		
		// The integer Random.Range excludes its upper bound, so 5, 6 or 7 seconds are added to the
		// current time.
		float fTime = Time.time + Random.Range(5, 8);
		
		// A dead pet yields once and ends without entering the idle loop.
		if( m_bDead )
		{
			yield return null;
			yield break;
		}
		
		if( bInGamePlay == false )
		{
			agent.enabled = false;
		}
		
		// The agent is stopped while idle and resumed after the loop, before the next state takes
		// over.
		if(agent != null && agent.enabled )
		{	
			agent.Stop();
		}
		yield return new WaitForEndOfFrame();
		
		if( OnEventSound != null && fTime == 6.0f)
			OnEventSound( this.gameObject, eID.TYRANNOSAURUS );
			
		
		const int radius = 4;
		while ( (int)eCurrentState == (int)PetState.IDLE ) {
			// Outside gameplay, idling ends in CUTE after the 5–7 seconds. During gameplay, idle
			// lasts until the player moves away or an enemy comes near.
			if( bInGamePlay == false )
			{
				if( fTime - Time.time < 0 )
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
			
			if( targetPlayer != null )
			{
				// Both sides are squared distances, so no square root is taken. A player beyond
				// the idle range makes the pet follow.
				if( (targetPlayer.position - m_Transform.position).sqrMagnitude > _idleDistanceSquared )
       			{
					m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2.0f );
					SetNextState(PetState.FOLLOW, 4);
					yield return new WaitForSeconds(0.5f);
				}
				else
				{
					// Only when the player is close does the pet look for an enemy within radius 4
					// and go after it.
					targetEnemy   = DHUtility.FindNearestTarget(m_Transform, radius, "enemy" );
					if( targetEnemy != null ){
						m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2.0f );
						SetNextState(PetState.CLOSE_TO_ENEMY, 0);
					}
				}
			}
			
			yield return new WaitForSeconds(0.5f);
		}
		
		if(agent != null && agent.enabled ) {	
			agent.Resume();
		}
		NextState( 900 );
		yield return new WaitForEndOfFrame();
	}
	
	// Closing to Enemy.
	private IEnumerator CLOSE_TO_ENEMY_STATE() {
		// While the enemy exists, the pet runs toward it on the NavMesh every 0.5 seconds and
		// switches to ATTACK once the squared distance falls below _EnemyDistanceSquared. If the
		// enemy is lost it returns to IDLE.
		if( !m_bDead )
		{
			while (eCurrentState == PetState.CLOSE_TO_ENEMY)
			{
				if(targetEnemy == null )
				{
					SetNextState(PetState.IDLE, 5);
				}
				else 
				{	// Enemy is Closing to Pet.
					m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 5);		
					
					Vector3 difference				= targetEnemy.position - m_Transform.position;
					float distanceSquared			= difference.sqrMagnitude;
					
					if(agent.enabled) {
						agent.Resume();
						agent.SetDestination( targetEnemy.position );
					}
					
					this.LookAtTarget();
					if( distanceSquared < _EnemyDistanceSquared ) {
						SetNextState(PetState.ATTACK, 5);
					}
				}
				
				yield return new WaitForSeconds( 0.5f );
			}
			NextState( 0 );
			yield return new WaitForEndOfFrame();
		}
	}
	
	private IEnumerator CHASE_PLAYER_STATE() {
		if(!m_bDead)
		{
			while( eCurrentState == PetState.CHASE_PLAYER ) {
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 6);
				
				// Runs after the player until the squared distance drops under
				// _chaseToFollowDistance, then falls back to FOLLOW.
				Vector3 difference					= targetPlayer.position - m_Transform.position;
				float distanceSubWarriorToPlayer	= difference.sqrMagnitude;

				if(agent.enabled) {
					agent.Resume();
					agent.SetDestination( targetPlayer.position );
				}
				
				this.LookAtTarget();
				if( distanceSubWarriorToPlayer < _chaseToFollowDistance ) {
					SetNextState(PetState.FOLLOW, 5);
				}
				
				yield return new WaitForSeconds(0.5f);
			}
			NextState( 0 );
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForEndOfFrame();
	}
	
	private IEnumerator FOLLOW_STATE()
	{
		if(!m_bDead)
		{
			yield return new WaitForEndOfFrame();
			const int radius = 4;
			while( eCurrentState == PetState.FOLLOW ) {
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);
				
				Vector3 difference			= targetPlayer.position - m_Transform.position;
				float distanceSquared		= difference.sqrMagnitude;
				
				if(agent.enabled) {
                    agent.Resume();
					// The destination is offset 1.75 units along world X, so the pet stops beside
					// the player rather than on the same spot.
					agent.SetDestination( targetPlayer.position + new Vector3(1.75f, 0, 0 ) );
				}
				// Inside idle range the pet goes idle. Otherwise every 0.5 second tick it scans
				// radius 4 and breaks off to engage any enemy it finds.
				if( distanceSquared < _idleDistanceSquared ){
					SetNextState(PetState.IDLE, 5);
				}
				else{
					targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy" );
					if( targetEnemy != null ){
						SetNextState(PetState.CLOSE_TO_ENEMY, 0);
					}
				}
				
				yield return new WaitForSeconds(0.5f);
			}
			NextState( 700 );
			yield return new WaitForEndOfFrame();
		}
	}

	
	
	private void LookAtTarget() {		
		//======================================================
		// Head View..
		//======================================================
		if(GetCurrentState(PetState.CLOSE_TO_ENEMY)) {
			if(targetEnemy != null) {
				m_Transform.LookAt(targetEnemy);
			}
			else {
				m_Transform.LookAt(targetPlayer);
			}
		}
		else {
			 m_Transform.LookAt(targetPlayer);
			// Facing the player keeps only the yaw, so a player on higher ground does not tilt the
			// pet.
			m_Transform.rotation = Quaternion.Euler(0f, m_Transform.rotation.eulerAngles.y, 0f);
		}
	}
	
	
	private void OnDrawGizmos()	{
	}
	
	//###################################################################################
	// Hited State
	//###################################################################################
	private IEnumerator HITED_STATE()
	{
		while (eCurrentState == PetState.HITED)
		{
			// The hit reaction plays for one frame, then the pet turns to ATTACK, or to
			// RIDER_ATTACK while a rider is on.
			m_PetAnimation.PetAnimation(PetAnimatoin.HIT, 2);
			yield return new WaitForEndOfFrame();
			if (!SingltonBase<DHGlobal>.Instance.g_bRiderOn)
			{
				SetNextState (PetState.ATTACK, 5);
			} else
			{
				SetNextState(PetState.RIDER_ATTACK, 5 );
			}
		}
		NextState ( 0 );
	}

	//###################################################################################
	// Attack Target State
	//###################################################################################
	private IEnumerator ATTACK_STATE() {
		
		// First Attakc direction Init to targetEnemy()...
		AttackCount				= 0;
		// isSwitch flips each swing. On one turn the enemy distance is measured again, on the next
		// the player distance, so each value is refreshed every other swing.
		bool  isSwitch			= true;
		Vector3 Distance		= Vector3.zero;
		// Enemy 
		float distancePetToEnemy		= 0f;
		if( targetEnemy != null )
		{
			Distance = targetEnemy.position - m_Transform.position;
			distancePetToEnemy		= Distance.sqrMagnitude;
		}
		
		Vector3 PlayerBtnPet 		= targetPlayer.position - m_Transform.position;
		float distancPetToPlayer	= PlayerBtnPet.sqrMagnitude;
		
		// rnd > 60 holds for 61..99, which is 39 of the 100 values, so an attack sound plays on
		// about 39% of attack-state entries.
		int  rnd					= Random.Range(0, 100);
		
		if( OnEventSound != null && rnd > 60 )
		{
			if( isSwitch )
			{
				OnEventSound(this.gameObject, eID.SND_BEAR_ATK1);
			}
			else 
			{
				OnEventSound(this.gameObject, eID.SND_BEAR_ATK2);
			}
		}
		
		while (eCurrentState == PetState.ATTACK)
		{
			if( targetEnemy == null )
			{
				SetNextState(PetState.FOLLOW, 5);
			}
			else 
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.ATTACK, 5);
				
				if( isSwitch )
				{
					if( targetEnemy == null ) 
					{
						PlayerBtnPet		= targetPlayer.position - m_Transform.position;
						distancPetToPlayer	= PlayerBtnPet.sqrMagnitude;
					}
					else 
					{
						Distance				= targetEnemy.position - m_Transform.position;
						distancePetToEnemy		= Distance.sqrMagnitude;
					}
				}
				else 
				{
					PlayerBtnPet				= targetPlayer.position - m_Transform.position;
					distancPetToPlayer			= PlayerBtnPet.sqrMagnitude;
				}
				
				isSwitch					= !isSwitch;
				
				// The pet faces along Distance, which may be the value measured one swing earlier.
				Vector3 direction			= Distance.normalized;
				m_Transform.rotation		= Quaternion.LookRotation(direction);
				// The agent is stopped during the swing and resumed after the loop.
				agent.Stop();
					
				yield return new WaitForSeconds(0.5f);
				
				AttackCount++;
				if( AttackCount > 1)
				{
					AttackCount = 0;
				}
				
				// Transfer Target is player
				if( distancPetToPlayer > _chaseToFollowDistance )
				{
					// The player being too far takes priority over a distant enemy.
					SetNextState(PetState.CHASE_PLAYER, 56 );
				}
				else if( distancePetToEnemy > _AttackDistanceSquared )
				{
					// For example, an enemy 2 units away gives 4, which is more than 3.65 (about
					// 1.91 units), so the pet closes in again.
					SetNextState(PetState.CLOSE_TO_ENEMY, 55 );
				}
				
				yield return new WaitForEndOfFrame();
			}
			// Each pass waits a further 0.5 seconds, so one swing cycle lasts at least about one
			// second.
			yield return new WaitForSeconds(0.5f);
		}
		
		if(agent != null && agent.enabled ) {	
			agent.Resume();
		}
		NextState( 5 );
	}
}
