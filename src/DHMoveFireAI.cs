/*
 * Moves an enemy toward the player on a NavMesh and deals fire damage on trigger contact. Damage
 * scales with saved chapter progress and attack level. OnInitiate computes the damage, sets up the
 * NavMeshAgent and starts the movement coroutine. The bTime flag links movement and hitting. While
 * it is false, the enemy chases the player and can hit. A hit sets it true and switches the
 * coroutine to random repositioning until the player leaves the trigger.
 */
using UnityEngine;
using System.Collections;

public class DHMoveFireAI : DHAIEquipBase 
{	
	
	private bool m_bWorking;
	public Animation m_animationThorn;
	/// <summary>
	/// Default value, which OnInitiate overwrites with the scaled enemy attack.
	/// </summary>
	private float WeaponeDemage = 10f;
	/// <summary>
	/// Set by a hit and cleared when the player exits the trigger. While it is set, the enemy does
	/// not hit again or chase.
	/// </summary>
	private bool bTime;
	
	/// <summary>
	/// NavMesh AI
	/// </summary>
	protected UnityEngine.NavMeshAgent agent;

	private Transform m_Transform;

	/// <summary>
	/// On The Wake
	/// </summary>
	protected override void OnInitiate()
	{		
		m_Transform=transform;
		bTime = false;
		
		// The warrior reads the unsuffixed key, while other players read a key suffixed with their
		// index. Both default to chapter 0.
		int nCurrStagePlayer =  TPlayerPrefs.GetInt("cur_chap_normal", 0);
		MONSTER eID = MONSTER.DEADMAN;
		int nAtkLv = DHGameBalance.GetAtkLv();
		
		//1P 가 아니라면 1p를 제외한 나머지를 기준으로 가중치를 구한다.
		if(DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
		{
			//PLAYER 의 curstage 를 불러온다. (싱글 던전의 경우만)
			nCurrStagePlayer =  TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
		}
		
		// The DEADMAN chapter bonus plus the attack level goes through fEnemyAtk to give the
		// damage per hit.
		float fAddAttack = DHGameBalance.GetAddAtkByChapter_Monster(nCurrStagePlayer, eID) + nAtkLv;
		
		WeaponeDemage = DHCharacterInfo.fEnemyAtk(fAddAttack);
		
		//최초 호출
		InitialFindScript(); //NavMesh
		// Must come after InitialFindScript, because the coroutine uses the agent.
		AIReStart();
	}
	
	
	public override void AIStop() 
	{
		m_bWorking = false;
		// Stopping by name works because AIReStart starts the coroutine by the same string.
		StopCoroutine("IEStartMoveAI");
	}
	
	public override void AIReStart() 
	{ 		
		m_bWorking = true;
		StartCoroutine("IEStartMoveAI");
	}
	
	/// <summary>
	/// NavMesh 초기화 NavMesh
	/// </summary>
	private void InitialFindScript()
	{	
		// If no agent exists, one is added. Priority 70 on Unity's 0–99 scale lets agents with
		// lower values push this one aside. The agent halts 0.5 units short of its goal.
		agent = (UnityEngine.NavMeshAgent)GetComponent("NavMeshAgent");
		if(agent==null)
		{
			gameObject.AddComponent<UnityEngine.NavMeshAgent>();
			agent = (UnityEngine.NavMeshAgent)GetComponent("NavMeshAgent");
		}
		
		agent.avoidancePriority = 70;
		agent.stoppingDistance = 0.5f;
	}	

	/// <summary>
	/// 길 찾기 NavMesh
	/// </summary>
	/// <returns>The start move A.</returns>
	private IEnumerator IEStartMoveAI()
	{
		yield return new WaitForEndOfFrame();
		
		int rand = Random.Range (0,100);
		Transform targetPlayer = GameObject.FindGameObjectWithTag("Player").transform;
		while(m_bWorking)
		{
			if(targetPlayer==null) targetPlayer = GameObject.FindGameObjectWithTag("Player").transform;
			// Chases the player and refreshes the destination once per second until a hit sets
			// bTime. Each destination is skipped while the agent is disabled.
			while(bTime == false)
			{
				if(agent.enabled) agent.SetDestination(targetPlayer.position);
				yield return new WaitForSeconds(1f);
			}
			
			// Random.Range(0,100) gives 0 to 99, so rand>50 takes the first branch for 51–99,
			// which is 49 out of 100 cases.
			rand = Random.Range(0,100);
			if(rand>50)
			{
				// Transform.right and forward are directions, so these destinations are offsets
				// from the enemy or the player.
				if(agent.enabled) agent.SetDestination(m_Transform.position + m_Transform.right);
			}
			else
			{
				if(agent.enabled) agent.SetDestination(m_Transform.position - m_Transform.right);
			} 
			// The whole repositioning pass takes about 4.5 s (1 + 1.5 + 1 + 1).
			yield return new WaitForSeconds(1f);
			rand = Random.Range (0,100);
			if(rand>50)
			{
				// Picks a spot one unit to either side of the player.
				if(agent.enabled) agent.SetDestination(targetPlayer.position - targetPlayer.right);
			}
			else 
			{
				if(agent.enabled) agent.SetDestination(targetPlayer.position + targetPlayer.right);
			}
			yield return new WaitForSeconds(1.5f);
			rand = Random.Range (0,100);
			if(rand>50)
			{
				if(agent.enabled) agent.SetDestination(m_Transform.position - m_Transform.forward);
			}
			else
			{
				if(agent.enabled) agent.SetDestination(m_Transform.position + m_Transform.forward);
			}
		yield return new WaitForSeconds(1f);
		rand = Random.Range(0,100);
		if(rand>50)
		{
			// After this last step, the outer loop goes back to chasing if bTime was cleared in
			// the meantime.
			if(agent.enabled) agent.SetDestination(targetPlayer.position + targetPlayer.forward);
		}
		else 
		{
			if(agent.enabled) agent.SetDestination(targetPlayer.position - targetPlayer.forward);
		}
		yield return new WaitForSeconds(1f);
		yield return new WaitForEndOfFrame();
		}
		

	}


	
	//공격력과 히트여부를 넘겨준다.
	private void OnTriggerEnter(Collider other)
	{
		// Enter and stay both hit, but only while bTime is false, so one contact deals one hit
		// until the player exits.
		if(other.tag == "Player")
		{
			if(bTime == false)
			OnHitted(other);
		}
	}
	private void OnTriggerStay(Collider other)
	{
		if(other.tag == "Player")
		{
			if(bTime == false)
			OnHitted(other);
		}
	}
	private void OnTriggerExit(Collider other)
	{
		if(other.tag == "Player")
		{
			// Re-arms hitting and resumes chasing at the coroutine's next check.
			bTime = false;
		}
	}

	private void OnHitted(Collider hit = null)
	{
		// Set first, so stay callbacks in later physics steps do not hit again.
		bTime = true;
		
		DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage(this.gameObject, eID.PLAYER_HITED_BY_ENEMY);
		DHUIScene.DungeonManager.m_PlayerController.OnEventSound(null, eID.SND_ARROW_BEHIT);
		
		// Checked in the order pet, player, player AI, and only the first match takes damage. The
		// message and sound above run for every hit.
		if ( hit.gameObject.GetComponent<PetAIBase>() != null ) //상대가 펫이면
		{
			// Pets receive damage truncated to int, so 12.7 becomes 12.
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPetHited", (int)WeaponeDemage); //펫 데미지 체력 바
		}
		else if( hit.gameObject.GetComponent<DHPlayerManager>() != null ) // 상대가 플레이어 면
		{
			hit.gameObject.GetComponent<DHPlayerManager>().GetMessageFromEnemyToPlayer(null, WeaponeDemage);
		}
		else if(hit.gameObject.GetComponent<DHPlayerAIManager>() != null)//상대가 지네라면
		{
			hit.gameObject.GetComponent<DHPlayerAIManager>().OnGiveDemageToPlayerAI(WeaponeDemage, false);
		}
	
		// Spawns the pooled fire-hit effect 0.2 units above the target's origin. It is parented to
		// this enemy's parent, so it does not move with the enemy.
		GameObject clone =
			(GameObject) Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_FIRE_HIT)
			                                                               , hit.gameObject.transform.position + new Vector3(0f,0.2f,0f)
			                                                               ,  Quaternion.identity ); 
		clone.SetActive(true);	
		clone.transform.parent = this.gameObject.transform.parent;
	}
}
