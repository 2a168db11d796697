/*
 * Drives a pet as a set of coroutine states (CUTE, IDLE, FOLLOW, CLOSE_TO_ENEMY, ATTACK,
 * CHASE_PLAYER, HITED) built on PetAIBase. Initialize reads the game mode to decide whether the
 * NavMeshAgent moves the pet, copies stats for the selected pet id from DHPetInfo, subscribes to
 * the OnPetHited and OnPetDie notifications and starts in CUTE. Each state coroutine polls on a
 * timer while eCurrentState still holds, chooses the next state with SetNextState from squared
 * distances to targetPlayer and targetEnemy, and most end by calling NextState. Exit removes the
 * two observers that Initialize adds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

public class DHPBoarSaddle : PetAIBase
{
    /// <summary>
    /// Reset to 0 on each ATTACK_STATE entry and incremented after every attack pause, wrapping to
    /// 0 once it passes 1, so between rounds it only holds 0 or 1.
    /// </summary>
    int AttackCount;
   
    // Use this for initialization  
    public override void Initialize()
    {
        // The six listed modes mark the pet as outside gameplay; any other mode counts as
        // gameplay, which decides whether the agent is enabled below and whether IDLE can fall
        // back to CUTE.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK ||
            SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY ||
            SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TOWER_CLIMBING ||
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
        // Squared distance, compared against sqrMagnitude in ATTACK_STATE; 2.65 squared is about
        // 1.63 units of real distance.
        _AttackDistanceSquared = 2.65f;

        // A level of zero or below is clamped to 1.
        if (m_Lv <= 0)
        {
            m_Lv = 1;
        }

        // A negative selected pet id is clamped to 0, and the stat fields are read from DHPetInfo
        // right after Pet_UpdateAbility runs for that id.
        if (SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0)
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

        m_PetAnimation = GetComponent<DHPetListAnimation>();

        m_Transform = transform;

        // The agent is looked up by type name; when none exists one is added and fetched again, so
        // agent is non-null from here on.
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        if (agent == null)
        {
            gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }

        // Outside gameplay the agent stays disabled, and every later Stop, Resume and
        // SetDestination call is guarded on agent.enabled.
        if (bInGamePlay == false)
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
        // The pet enters play in CUTE; IELateUpdate is started by string name, so it can also be
        // stopped by that name.
        SetNextState(PetState.CUTE, 4);
        NextState(0);
        StartCoroutine("IELateUpdate");
    }
    /// <summary>
    /// Parents a shadow under m_Dummy_Bottom and a buff effect under m_DummyTOPFX, both cloned at
    /// the origin and then placed by local position, rotation and scale.
    /// </summary>
    protected override void AddShadow()
    {
        GameObject shadow_Gameobject = null;


        if (DHUIScene.DungeonManager != null)
        {
            // With a dungeon loaded the shadow is cloned from the pool manager's SHADOW_PROJECTOR
            // entry; otherwise it comes from the Blob/shadow prefab.
            shadow_Gameobject = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SHADOW_PROJECTOR), new Vector3(0, 0, 0), Quaternion.identity);
        }
        else
        {
            shadow_Gameobject = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Blob/shadow"), new Vector3(0, 0, 0), Quaternion.identity);
        }

        // Instantiate copies the source's active state, so the clone is activated explicitly
        // whichever source it came from.
        shadow_Gameobject.SetActive(true);
        shadow_Gameobject.transform.parent = m_Dummy_Bottom;

        shadow_Gameobject.transform.localPosition = new Vector3(0, 0, 0);
        shadow_Gameobject.transform.localRotation = Quaternion.Euler(new Vector3(270, 0, 0));
        shadow_Gameobject.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);


        //Buff FX
        GameObject FX_Gameobject = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FXBuff"), new Vector3(0, 0, 0), Quaternion.identity);

        FX_Gameobject.transform.parent = m_DummyTOPFX;
        FX_Gameobject.transform.localPosition = new Vector3(0, 1f, 0);
        FX_Gameobject.transform.localRotation = Quaternion.Euler(new Vector3(270, 0, 0));
        FX_Gameobject.transform.localScale = new Vector3(1f, 1f, 1f);

    }
    protected override void Exit()
    {
        DHNotificationCenter.instance.RemoveObserver(this, "OnPetHited");
        DHNotificationCenter.instance.RemoveObserver(this, "OnPetDie");
    }
    /// <summary>
    /// The payload must be a boxed int, since the unboxing cast throws on any other type. After
    /// death this does nothing; otherwise it queues HITED, forwards the hit value to OnPetHPUI
    /// listeners and starts OnBlinkTime by name.
    /// </summary>
    void OnPetHited(object obj)
    {
        if (m_bDead) return;

        int hitpoint = (System.Int32)obj;

        SetNextState(PetState.HITED, 5);

        DHNotificationCenter.instance.PostNotification("OnPetHPUI", hitpoint);

        StartCoroutine("OnBlinkTime");
    }
    void OnPetDie(object obj)
    {
        // The guard plus m_bDead being set at the end means only the first death notification
        // plays DIE01 and starts OnDeadTime.
        if (m_bDead) return;

        string PlayeName = (string)obj;
         m_bSubWarriorDead = true;
        Debug.LogWarning("OnSubWarriorPlayer Die");
        m_PetAnimation.PetAnimation(PetAnimatoin.DIE01, 1);

        StartCoroutine("OnDeadTime");
        m_bDead = true;
    }
    /// <summary>
    /// Waits 0.25 s and then starts a 2 s timer, so the CUTE animation is replayed each frame for
    /// about 2.25 s after entry before the switch to IDLE.
    /// </summary>
    protected override IEnumerator CUTE_STATE()
    {

        yield return new WaitForSeconds(0.25f);
        float fTime =  Time.time +  2;

        while (eCurrentState == PetState.CUTE)
        {

            m_PetAnimation.PetAnimation(PetAnimatoin.CUTE, 3);

            if ((fTime - Time.time) <0)
            {
                SetNextState(PetState.IDLE, 4);
                NextState(0);
            }
            
            yield return new WaitForEndOfFrame();

        }
        // The timed exit already called NextState inside the loop; only a hit that changed the
        // state needs the call here.
        if (eCurrentState == PetState.HITED)
            NextState(0);

    }

    protected override IEnumerator IDLE_STATE()
    {
        // The int overload of Random.Range excludes its upper bound, so this timer is 5, 6 or 7
        // seconds.
        float fTime = Time.time + Random.Range(5, 8);

        // When dead the coroutine yields once and ends without calling NextState.
        if (m_bDead) { yield return null; }
        else
        { 

            {
                if (bInGamePlay == false)
                {
                    agent.enabled = false;
                }
            }

            // Navigation is halted for the whole idle phase and resumed after the loop so the next
            // state can move again.
            if (agent != null && agent.enabled)
            {
                agent.Stop();
            }
            yield return new WaitForEndOfFrame();

            if (OnEventSound != null)
            {
                OnEventSound(this.gameObject, eID.SND_BEAR_RUN_STOP);
            }



            // Search radius passed to DHUtility.FindNearestTarget with the "enemy" string.
            int radius = 4;




            while (eCurrentState == PetState.IDLE)
            {



                // 대기 중 귀여운 동작 후 쉬는 모션 딜레이 추가.
                if (bInGamePlay == false)
                {
                    // Outside gameplay only, once the 5 to 7 s timer has run out the pet switches
                    // back to CUTE; the timer is not reset, so it stays expired.
                    if ((fTime - Time.time) < 0)
                    {
                        SetNextState(PetState.CUTE, 4);
                    }
                    else
                    {
                        m_PetAnimation.PetAnimation(PetAnimatoin.IDLE, 3);
                    }
                }
                else
                    m_PetAnimation.PetAnimation(PetAnimatoin.IDLE, 3);

                // Without a targetPlayer the pet neither follows nor looks for enemies and just
                // keeps idling.
                if (targetPlayer != null)
                {


                    //  마스터(본인)와의 거리.

                    if ((targetPlayer.position - m_Transform.position).sqrMagnitude > _idleDistanceSquared)
                    {
                        m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2);
                        SetNextState(PetState.FOLLOW, 4);

                        yield return new WaitForSeconds(0.5f);
                    }
                    else
                    {
                        // Enemies are only searched for while the pet is within idle range of the
                        // player; a hit switches to CLOSE_TO_ENEMY.
                        targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");
                        if (targetEnemy != null)
                        {
                            m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2);
                            SetNextState(PetState.CLOSE_TO_ENEMY,0);
                        }
                    }

                    
                }



                yield return new WaitForSeconds(0.5f);

            }
            if (agent != null && agent.enabled)
            {
                agent.Resume();
            }
            NextState(900);

            yield return new WaitForEndOfFrame();
        }
    }
    /// <summary>
    /// Every 0.5 s it re-aims the agent at the enemy's current position and faces it; once the
    /// squared distance falls below _EnemyDistanceSquared it switches to ATTACK, and losing the
    /// enemy drops back to IDLE.
    /// </summary>
    IEnumerator CLOSE_TO_ENEMY_STATE()
    {

        if(m_bDead==false)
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
                    if (agent.enabled)
                    {
                        agent.Resume();
                        agent.SetDestination(targetEnemy.position);
                    }
                    LookAtTarget(1);
                    if (distanceSquared < _EnemyDistanceSquared)
                        SetNextState(PetState.ATTACK, 5);
                }
                yield return new WaitForSeconds(0.5f);
            }
            NextState(0);
            yield return new WaitForEndOfFrame();
        }

    }
    
    /// <summary>
    /// Entered from ATTACK when the pet is too far from the player; runs at the player every 0.5 s
    /// until the squared distance is under _chaseToFollowDistance, then hands over to FOLLOW.
    /// targetPlayer is dereferenced without a check, so it must be set.
    /// </summary>
    IEnumerator CHASE_PLAYER_STATE()
    {
        if (m_bDead == false)
        {
            if (OnEventSound != null)
            {
                OnEventSound(this.gameObject, eID.TIGER);
            }

            while (eCurrentState == PetState.CHASE_PLAYER)
            {
                m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 6);
                Vector3 difference = targetPlayer.position - m_Transform.position;
                float distanceSubWarriorToPlayer = difference.sqrMagnitude;
                if (agent.enabled)
                {
                    agent.Resume();
                    agent.SetDestination(targetPlayer.position);
                }
                LookAtTarget(2);
                if (distanceSubWarriorToPlayer < _chaseToFollowDistance)
                    SetNextState(PetState.FOLLOW, 5);
                yield return new WaitForSeconds(0.5f);
            }
            NextState(0);
            yield return new WaitForEndOfFrame();
        }

            yield return new WaitForEndOfFrame();
        
        
    }

    /// <summary>
    /// Unlike the idle, chase and attack loops this one polls every frame.
    /// </summary>
    IEnumerator FOLLOW_STATE()
    {
        if (m_bDead == false)
        {
            if (OnEventSound != null)
            {
                OnEventSound(this.gameObject, eID.TIGER);
            }

            yield return new WaitForEndOfFrame();

            int radius = 4;

            while (eCurrentState == PetState.FOLLOW)
            {
                m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);
                Vector3 difference = targetPlayer.position - m_Transform.position;
                float distanceSquared = difference.sqrMagnitude;
                if (agent.enabled)
                {
                    agent.Resume();
                    // The destination is 1.75 units along world X from the player, so the agent
                    // does not aim at the player's own position; the distance check below still
                    // uses the player's position.
                    agent.SetDestination(targetPlayer.position + new Vector3(1.75f, 0f, 0f));
                }
                LookAtTarget(3);
                if (distanceSquared < _idleDistanceSquared)
                    SetNextState(PetState.IDLE, 5);
                else
                {
                    // Enemy search only runs while the pet is still outside idle range; any enemy
                    // within radius 4 switches to CLOSE_TO_ENEMY.
                    targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");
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
    /// In CLOSE_TO_ENEMY it faces the enemy, or the player when there is none, without flattening;
    /// in every other state it faces the player and then keeps only the yaw, so height differences
    /// never tilt the model.
    /// </summary>
    void LookAtTarget(int index)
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

            m_Transform.rotation = Quaternion.Euler(0f, m_Transform.rotation.eulerAngles.y, 0f);

        }
    }
    void OnDrawGizmos()
    {
    }
    /// <summary>
    /// Plays HIT for one frame, then queues ATTACK when no rider is on and RIDER_ATTACK when one
    /// is.
    /// </summary>
    IEnumerator HITED_STATE()
    {
        while (eCurrentState == PetState.HITED)
        {
            m_PetAnimation.PetAnimation(PetAnimatoin.HIT, 2);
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
    /// <summary>
    /// Each round plays ATTACK, refreshes one distance, faces along the last enemy offset and stops
    /// the agent, then after 0.5 s checks the player distance first (over _chaseToFollowDistance
    /// goes to CHASE_PLAYER) and only then the enemy distance (over _AttackDistanceSquared goes
    /// back to CLOSE_TO_ENEMY).
    /// </summary>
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
        // rnd runs from 0 to 99, so the sound plays for values 61 to 99, which is 39 of the 100
        // outcomes.
        int rnd = Random.Range(0, 100);

        if (OnEventSound != null && rnd > 60)
        {
            if (isSwitch)
            {
                OnEventSound(this.gameObject, eID.TIGER);// attack..
            }
            else
            {
                OnEventSound(this.gameObject, eID.TIGER);
            }
        }
        while (eCurrentState == PetState.ATTACK)
        {
            // Losing the enemy sends the pet back to FOLLOW.
            if (targetEnemy == null)
            {
                SetNextState(PetState.FOLLOW, 5);
            }
            else
            {
                m_PetAnimation.PetAnimation(PetAnimatoin.ATTACK, 5);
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

                // isSwitch flips every round, so the refreshed distances alternate: round 1
                // updates the enemy distance, round 2 the player distance, round 3 the enemy
                // distance again.
                isSwitch = !isSwitch;
                Vector3 direction = Distance.normalized;

              
                m_Transform.rotation = Quaternion.LookRotation(direction);
                if(agent.enabled)
                agent.Stop();
                yield return new WaitForSeconds(0.5f);
                AttackCount++;
                if (AttackCount > 1)
                    AttackCount = 0;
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
        // Movement is resumed because every attack round stopped the agent.
        if (agent != null && agent.enabled)
        {
            agent.Resume();
        }
        NextState(5);

    }

    
}
