/*
 * Runs a pet companion as a coroutine state machine that follows the player, approaches and
 * attacks nearby objects tagged as enemies, and reacts to hit and death notifications. Initialize
 * copies the selected pet's stats from DHPetInfo, makes sure a NavMeshAgent exists, and keeps
 * navigation off on non-play screens. It also subscribes to "OnPetHited" and "OnPetDie", which
 * Exit unsubscribes. Each state coroutine loops while eCurrentState matches its state and asks for
 * the next state through SetNextState. Most choices compare squared distances to targetPlayer and
 * targetEnemy, so the distance fields hold squared values.
 */
using UnityEngine;
using System.Collections;

public class DHPWolfSaddle : PetAIBase {

/// <summary>
/// Reset to 0 when ATTACK_STATE starts and stepped once per attack cycle, wrapping after it passes
/// 1, so it reads 1, 0, 1, 0 across cycles.
/// </summary>
private int AttackCount;

public DHPWolfSaddle() : base() { }

public override void Initialize(){
		
	// On these lobby, store and inventory screens bInGamePlay is false, which keeps the agent
	// disabled and lets IDLE_STATE alternate between idle and cute animations on a timer.
	if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK ||
	   SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY ||
	   SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.LOGIN ||
	   SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PET_STORE ||
	   SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_LOBBY ||
	   SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY)
	{
		bInGamePlay = false;
	}
	else
		bInGamePlay = true;
	
	// Squared range that ATTACK_STATE compares with the squared enemy distance, so 2.65 is a reach
	// of about 1.63 units.
	_AttackDistanceSquared = 2.65f;
	
	if(m_Lv <= 0) m_Lv = 1;
	// A negative selected pet ID is clamped to 0 before Pet_UpdateAbility runs, and that call
	// comes before the DHPetInfo fields are copied below.
	if(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0)
		SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0;
	DHPetInfo.Pet_UpdateAbility(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID);
	
	Attack = DHPetInfo.iAtk;
	Critical = DHPetInfo.fCritical;
	fDef =	DHPetInfo.iDef;
	fHP = DHPetInfo.iHealth;
	
	m_ePetProperty = DHPetInfo.m_ePetProperty;
	fAtkUpToPlayer = DHPetInfo.fAtkUpToPlayer;
	fDefUpToPlayer = DHPetInfo.fDefUpToPlayer;
	fHpUpToPlayer = DHPetInfo.fHpUpToPlayer;
	
	m_PetAnimation			= GetComponent<DHPetListAnimation>();
	
	m_Transform = transform;
	// The agent is looked up, added if missing and looked up again, so later code can read
	// agent.enabled without a null check.
	agent = (UnityEngine.NavMeshAgent)GetComponent("NavMeshAgent");
	
	if (agent == null) {
		gameObject.AddComponent<UnityEngine.NavMeshAgent>();
		agent = (UnityEngine.NavMeshAgent)GetComponent("NavMeshAgent");
    }
	
	if(bInGamePlay == false) agent.enabled = false;
	else agent.enabled = true;
	
	// Shader.Find returns null for shaders that are not included in the build.
	originshader = Shader.Find("Bumped Diffuse");
	Blinkshader = Shader.Find("Character/Ghost Shader");
	DissolveShader = Shader.Find("HotCake/DisSolve");
	
	// These subscriptions stay active until Exit removes the same two names.
	DungeonDLL.DHNotificationCenter.instance.AddObserver(this, OnPetHited, "OnPetHited");
	DungeonDLL.DHNotificationCenter.instance.AddObserver(this, OnPetDie, "OnPetDie");
	
	// IELateUpdate is started by name, so it can also be stopped by name.
	SetNextState(PetState.CUTE,4);
	NextState((int)PetState.IDLE);
	StartCoroutine("IELateUpdate");
}

/// <summary>
/// Uses the pooled shadow projector when a dungeon manager exists and otherwise loads the
/// Blob/shadow prefab. The shadow is attached under m_Dummy_Bottom at 2.5x scale, and a buff effect
/// is placed one unit above m_DummyTOPFX.
/// </summary>
protected override void AddShadow(){
	GameObject _Shadow = null;
	if(DHUIScene.DungeonManager != null){
		_Shadow = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SHADOW_PROJECTOR),new Vector3(0,0,0), Quaternion.identity);
	}else{
		_Shadow = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Blob/shadow"),new Vector3(0,0,0),Quaternion.identity);
	}
	_Shadow.SetActive(true);
	_Shadow.transform.parent = m_Dummy_Bottom;
	_Shadow.transform.localPosition = new Vector3(0,0,0);
	_Shadow.transform.localRotation = Quaternion.Euler(new Vector3(270, 0, 0));
	_Shadow.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
	
	GameObject _BuffFX = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FXBuff"),new Vector3(0,0,0), Quaternion.identity);
	_BuffFX.transform.parent = m_DummyTOPFX;
	_BuffFX.transform.localPosition = new Vector3(0,1.0f,0);
	_BuffFX.transform.localRotation = Quaternion.Euler(new Vector3(270, 0, 0));
	_BuffFX.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
}

protected override void Exit(){
	DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnPetHited");
	DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this,"OnPetDie");
}

/// <summary>
/// Dead pets ignore hits. The payload is unboxed as an int, so whoever posts this notification must
/// send an int damage value, which is forwarded to the HP UI.
/// </summary>
void OnPetHited(object obj){
	if(m_bDead) return;
	int _damage = (int)obj;
	
	SetNextState(PetState.HITED,5);
	
	DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPetHPUI",_damage);
	//blink players
	StartCoroutine("OnBlinkTime");
}

/// <summary>
/// The m_bDead guard makes the death animation and OnDeadTime run only once.
/// </summary>
void OnPetDie(object obj){
	if(m_bDead) return;
	m_bSubWarriorDead = true;
	
	Debug.LogWarning("OnSubWarriorPlayer Die");
	
	m_PetAnimation.PetAnimation(PetAnimatoin.DIE01,1);
	StartCoroutine("OnDeadTime");
	
	m_bDead = true;
}

/// <summary>
/// After a 0.25 s delay, plays the cute animation every frame for 2 seconds and then requests IDLE.
/// NextState(0) is called only if a hit switched the state to HITED during the loop.
/// </summary>
protected override IEnumerator CUTE_STATE (){
	
	yield return new WaitForSeconds(0.25f);
	
	float fTime = Time.time + 2.0f;
	while(eCurrentState == PetState.CUTE)
	{	
		m_PetAnimation.PetAnimation(PetAnimatoin.CUTE,3);
		
		if( fTime - Time.time < 0.0f ){
			SetNextState(PetState.IDLE,4);
			NextState((int)PetState.IDLE);
		}
		yield return new WaitForEndOfFrame();
	}
	if(eCurrentState == PetState.HITED)
		NextState(0);
}

protected override IEnumerator IDLE_STATE(){
	
	// Random.Range with ints excludes the maximum, so off-play idle lasts 5, 6 or 7 seconds before
	// CUTE is requested.
	float fTime = Time.time + Random.Range(5,8);
	
	if(m_bDead){
		yield return null;
		yield break;
	}
	
	if(bInGamePlay == false)
		agent.enabled = false;
		
	// Path movement is halted while idle and resumed after the loop ends.
	if(agent != null && agent.enabled == true)
		agent.Stop();

	yield return new WaitForEndOfFrame();
	if(OnEventSound != null)
		OnEventSound(gameObject,eID.SND_BEAR_RUN_STOP);

	int radius = 4;
	while(eCurrentState == PetState.IDLE)
	{
		if(bInGamePlay == false)
		{
			if(fTime - Time.time < 0.0f){
				SetNextState(PetState.CUTE,4);
			}else{
				m_PetAnimation.PetAnimation(PetAnimatoin.IDLE,3);
			}
		}else{
			m_PetAnimation.PetAnimation(PetAnimatoin.IDLE,3);
		}
		
		if(targetPlayer != null)
		{
			// A player beyond the squared idle distance triggers FOLLOW, with an extra 0.5 s wait
			// that makes this poll take 1 s. Otherwise the nearest "enemy" within radius 4
			// triggers CLOSE_TO_ENEMY.
			if((targetPlayer.position - m_Transform.position).sqrMagnitude > _idleDistanceSquared)
			{
				m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation,targetPlayer.rotation,Time.deltaTime * 2.0f);
				SetNextState(PetState.FOLLOW,4);
				yield return new WaitForSeconds(0.5f);
			}else{
				
				targetEnemy = DHUtility.FindNearestTarget(m_Transform,radius,"enemy");
				if(targetEnemy != null)
				{
					m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation,targetPlayer.rotation,Time.deltaTime * 2.0f);
					SetNextState(PetState.CLOSE_TO_ENEMY,0 );
				}
			}
		}
		
		yield return new WaitForSeconds(0.5f);
	}
	
	if(agent != null && agent.enabled == true)
		agent.Resume();
	
	NextState(900);
	yield return new WaitForEndOfFrame();
}

/// <summary>
/// Every 0.5 s, re-aims the agent at the enemy's current position. It switches to ATTACK once the
/// squared distance drops below _EnemyDistanceSquared, and back to IDLE if the target is gone.
/// </summary>
IEnumerator CLOSE_TO_ENEMY_STATE(){
	if(m_bDead) yield break;
	while(eCurrentState == PetState.CLOSE_TO_ENEMY)
	{
		if(targetEnemy == null){
			SetNextState(PetState.IDLE,5);
		}else{
			m_PetAnimation.PetAnimation(PetAnimatoin.RUN,5);
			
				Vector3 difference = targetEnemy.position - m_Transform.position;
				float distanceSquared = difference.sqrMagnitude;
				
				if(agent.enabled == true) {
					agent.Resume();
					agent.SetDestination(targetEnemy.position);
                }
				
				LookAtTarget();
				
				if(distanceSquared < _EnemyDistanceSquared) {
					SetNextState(PetState.ATTACK,5);
				}
		}
		yield return new WaitForSeconds(0.5f);
	}
	
	NextState((int)PetState.IDLE);
	yield return new WaitForEndOfFrame();
	
}

/// <summary>
/// Runs after the player every 0.5 s until the squared distance is below _chaseToFollowDistance,
/// which therefore holds a squared value, then hands over to FOLLOW.
/// </summary>
IEnumerator CHASE_PLAYER_STATE(){
	
	if(m_bDead){
		yield return new WaitForEndOfFrame();
		yield break;
	}
	if(OnEventSound != null)
		OnEventSound(gameObject,eID.TIGER);
	
	while(eCurrentState == PetState.CHASE_PLAYER)
	{
		m_PetAnimation.PetAnimation(PetAnimatoin.RUN,6);
		Vector3 difference = targetPlayer.position - m_Transform.position;
		float distanceSubWarriorToPlayer = difference.sqrMagnitude;
		
		if(agent.enabled == true){
			agent.Resume();
			agent.SetDestination(targetPlayer.position);
		}

		LookAtTarget();
		
		if(distanceSubWarriorToPlayer < _chaseToFollowDistance) {
			SetNextState(PetState.FOLLOW,5);
		}
		
		yield return new WaitForSeconds(0.5f);
	}
	
	NextState((int)PetState.IDLE);
	yield return new WaitForEndOfFrame();
	
	yield return new WaitForEndOfFrame();
}

/// <summary>
/// Polls every frame rather than every 0.5 s, so both the enemy search and the destination update
/// run once per frame while following.
/// </summary>
IEnumerator FOLLOW_STATE(){
	
	if(m_bDead) yield break;
	
	if(OnEventSound != null)
		OnEventSound(gameObject,eID.TIGER);

	yield return new WaitForEndOfFrame();
	int radius = 4;
	
	while(eCurrentState == PetState.FOLLOW)
	{
		m_PetAnimation.PetAnimation(PetAnimatoin.RUN,4);
		
			Vector3 difference = targetPlayer.position - m_Transform.position;
			
			float distanceSquared = difference.sqrMagnitude;
			
			if(agent.enabled == true){
				agent.Resume();
				// The 1.75 world-X offset gives the pet a spot beside the player instead of on top
				// of them.
				agent.SetDestination(targetPlayer.position + new Vector3(1.75f,0,0));
			}
			
			LookAtTarget();
			
			// Close enough to the player means IDLE. Only when still far does it look for an enemy
			// within radius 4.
			if(distanceSquared < _idleDistanceSquared) {
				SetNextState(PetState.IDLE,5);
			}else{
				targetEnemy = DHUtility.FindNearestTarget(m_Transform,radius,"enemy");
				if(targetEnemy != null){
					SetNextState(PetState.CLOSE_TO_ENEMY,333);
				}
			}
		yield return new WaitForEndOfFrame();
	}
	
	NextState(700);
	yield return new WaitForEndOfFrame();
}


/// <summary>
/// While approaching an enemy the pet turns fully toward it. In every other state it faces the
/// player with pitch and roll removed, so it stays upright.
/// </summary>
private void LookAtTarget()
{
	if(GetCurrentState(PetState.CLOSE_TO_ENEMY) == true){
		if(targetEnemy != null)
			m_Transform.LookAt(targetEnemy);
		else
			m_Transform.LookAt(targetPlayer);
	}else{
		m_Transform.LookAt(targetPlayer);
		m_Transform.rotation = Quaternion.Euler(0.0f,m_Transform.rotation.eulerAngles.y,0.0f);
	}
}

private void OnDrawGizmos() {
}

/// <summary>
/// Plays the hit animation for a single frame, then asks for ATTACK or RIDER_ATTACK depending on
/// whether the global rider flag is on.
/// </summary>
IEnumerator HITED_STATE()
{
	while(eCurrentState == PetState.HITED)
	{
		m_PetAnimation.PetAnimation(PetAnimatoin.HIT,2);
		yield return new WaitForEndOfFrame();
		if(SingltonBase<DHGlobal>.Instance.g_bRiderOn == false)
			SetNextState(PetState.ATTACK,5);
		else
			SetNextState(PetState.RIDER_ATTACK,5);

	}
	
	NextState((int)PetState.IDLE);
}

/// <summary>
/// Each cycle takes about 1 s plus a frame. isSwitch alternates which distance gets refreshed: on
/// the first cycle the enemy distance, on the second the player distance, and so on, while the
/// other value keeps its last reading.
/// </summary>
IEnumerator ATTACK_STATE()
{
	AttackCount=0;

	bool isSwitch = true;
	Vector3 Distance = Vector3.zero;
	float distancePetToEnemy = 0.0f;
	if(targetEnemy!=null)
	{
		Distance = targetEnemy.position - m_Transform.position;
		distancePetToEnemy = Distance.sqrMagnitude;
	}
	
	Vector3 PlayerBtnPet = targetPlayer.position - m_Transform.position;
	float distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
	
	// Random.Range(0,100) gives 0 to 99, so the attack sound plays for values 61 to 99, 39 chances
	// in 100.
	int rnd = Random.Range(0,100);
	if(OnEventSound != null && rnd > 60 )
	{
		if(isSwitch == true)
		{
			OnEventSound(gameObject,eID.TIGER);
		}else{
			OnEventSound(gameObject,eID.TIGER);
		}
	}
	
	while(eCurrentState == PetState.ATTACK) {
		if(targetEnemy == null) {
			SetNextState(PetState.FOLLOW,5);
		}else{
			m_PetAnimation.PetAnimation(PetAnimatoin.ATTACK,5);
			if(isSwitch == true)
			{
				if(targetEnemy == null){
					PlayerBtnPet = targetPlayer.position - m_Transform.position;
					distancPetToPlayer = PlayerBtnPet.sqrMagnitude;	
				}else{
					Distance = targetEnemy.position - m_Transform.position;
					distancePetToEnemy = Distance.sqrMagnitude;
				}
			}else{
				PlayerBtnPet = targetPlayer.position - m_Transform.position;
				distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
			}
			isSwitch = !isSwitch;
			
			// The pet faces along the most recent enemy offset, which can be from the previous
			// cycle.
			Vector3 direction = Distance.normalized;
        	m_Transform.rotation = Quaternion.LookRotation(direction);
        	
			if(agent.enabled == true)
				agent.Stop();
			
			yield return new WaitForSeconds(0.5f);
			
			AttackCount++;

			if(AttackCount > 1){
				AttackCount = 0;
			}
			
			// A player who is too far takes priority and leads to CHASE_PLAYER. Only when the
			// player is near does an enemy beyond attack range lead to CLOSE_TO_ENEMY.
			if(distancPetToPlayer > _chaseToFollowDistance)
			{
				SetNextState(PetState.CHASE_PLAYER,56);
			}else{
				
				if(distancePetToEnemy > _AttackDistanceSquared)
				{
					SetNextState(PetState.CLOSE_TO_ENEMY,55);
				}
				
			}
			
			
			yield return new WaitForEndOfFrame();
			
		}
		
		yield return new WaitForSeconds(0.5f);
	}
	
	// Resumes the agent that each attack cycle stopped.
	if(agent != null && agent.enabled == true)
		agent.Resume();
		
	NextState(5);
}

}
