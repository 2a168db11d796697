/*
 * Drives a pet bear as a state machine of coroutines. Each state coroutine loops while
 * eCurrentState stays its own state, asks for a change through SetNextState, and calls NextState
 * once its loop ends. Initialize loads stats from DHPetInfo, sets up the NavMeshAgent and
 * subscribes to the hit and death notifications, which Exit removes. The states share
 * targetPlayer, targetEnemy and agent. Idle leads to following or closing on an enemy, closing
 * leads to attacking, and attacking leads back to chasing the player or re-closing. A hit passes
 * through HITED into an attack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHPetBear : PetAIBase
{
    /// <summary>
    /// Set to 0 when ATTACK_STATE starts, then advanced once per swing: the first swing makes it 1,
    /// and the second makes it 2, which resets it to 0.
    /// </summary>
    int AttackCount;

    public override void Initialize()
    {
        // Menu, lobby, store and inventory modes count as outside gameplay. In those modes the
        // agent is disabled and idle periodically switches to CUTE.
        if (DHGlobal.Instance.g_eGameMode == eGameMode.VIEW_RANK ||
            DHGlobal.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY ||
            DHGlobal.Instance.g_eGameMode == eGameMode.LOBBY ||
            DHGlobal.Instance.g_eGameMode == eGameMode.PET_STORE ||
            DHGlobal.Instance.g_eGameMode == eGameMode.EXPLORE_LOBBY ||
            DHGlobal.Instance.g_eGameMode == eGameMode.INVENTORY)
        {
            bInGamePlay = false;
        }
        else
        {
            bInGamePlay = true;
        }

        // This is a squared distance compared with sqrMagnitude in ATTACK_STATE, so the real reach
        // is about 1.63 units.
        _AttackDistanceSquared = 2.65f;
        if (m_Lv <= 0)
            m_Lv = 1;

        // A negative selected pet id is clamped to 0 before the ability lookup.
        if (DHGlobal.Instance.g_CurrentSelectedPetID < 0)
            DHGlobal.Instance.g_CurrentSelectedPetID = 0;

        // Pet_UpdateAbility runs for the selected pet id before the static DHPetInfo fields are
        // copied below.
        DHPetInfo.Pet_UpdateAbility(DHGlobal.Instance.g_CurrentSelectedPetID);
        Attack = DHPetInfo.iAtk;
        Critical = DHPetInfo.fCritical;
        fDef = DHPetInfo.iDef;
        fHP = DHPetInfo.iHealth;
        
        m_ePetProperty = DHPetInfo.m_ePetProperty;
        fAtkUpToPlayer = DHPetInfo.fAtkUpToPlayer;
        fDefUpToPlayer = DHPetInfo.fDefUpToPlayer;
        fHpUpToPlayer = DHPetInfo.fHpUpToPlayer;
        m_PetAnimation = GetComponent<DHPetBearAnimation>();
        m_Transform = transform;
        // If no NavMeshAgent exists, one is added and fetched again, so later code can use agent.
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        if ((agent == null))
        {
            gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }
        // The agent is enabled only during gameplay. The states check agent.enabled before they
        // stop, resume or route it.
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
        // Both observers are registered by name, and Exit removes them with the same names.
        DungeonDLL.DHNotificationCenter.instance.AddObserver(this, new DungeonDLL.DHNotificationCenter.NTCFunction(OnPetHited), "OnPetHited");
        DungeonDLL.DHNotificationCenter.instance.AddObserver(this, new DungeonDLL.DHNotificationCenter.NTCFunction(OnPetDie), "OnPetDie");
        // The pet starts in CUTE. NextState(0) starts the state flow, and IELateUpdate is started
        // by name.
        SetNextState(PetState.CUTE, 4);
        NextState(0);
        StartCoroutine("IELateUpdate");
    }

    protected override void AddShadow()
    {
        GameObject newObject_Shadow = null;
        // The shadow comes from the dungeon pool when a DungeonManager exists, and otherwise from
        // the loaded prefab. In both cases it is parented under the bottom dummy, turned 270
        // degrees on x and scaled by 2.5.
        if (DHUIScene.DungeonManager != null)
        {
            newObject_Shadow = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SHADOW_PROJECTOR), new Vector3(0, 0, 0), Quaternion.identity);
        }
        else
        {
            newObject_Shadow = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Blob/shadow"), new Vector3(0, 0, 0), Quaternion.identity);
        }
            
        newObject_Shadow.SetActive(true);
        newObject_Shadow.transform.parent = m_Dummy_Bottom;
        newObject_Shadow.transform.localPosition = new Vector3(0, 0, 0);
        newObject_Shadow.transform.localRotation = Quaternion.Euler(new Vector3(270, 0, 0));
        newObject_Shadow.transform.localScale = new Vector3(2.5F, 2.5F, 2.5F);

        // The buff effect is always created and sits one unit above the top FX dummy.
        GameObject newObject_FX = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FXBuff"), new Vector3(0, 0, 0), Quaternion.identity);
        newObject_FX.transform.parent = m_DummyTOPFX;
        newObject_FX.transform.localPosition = new Vector3(0, 1, 0);
        newObject_FX.transform.localRotation = Quaternion.Euler(new Vector3(270, 0, 0));
        newObject_FX.transform.localScale = new Vector3(1, 1, 1);
    }
    protected override void Exit()
    {
        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnPetHited");
        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnPetDie");        
    }

    void OnPetHited(object obj)
    {
        // Hits after death are ignored. The payload is unboxed as an int HP and passed on to
        // OnPetHPUI.
        if (m_bDead) return;

        int iHP = (int)obj;
        SetNextState(PetState.HITED, 5);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPetHPUI", iHP);

        StartCoroutine("OnBlinkTime");
    }

    void OnPetDie(object obj)
    {
        // m_bDead is set after OnDeadTime starts, so a second death notice does nothing.
        if (m_bDead) return;

        m_bSubWarriorDead = true;
        Debug.LogWarning("OnSubWarriorPlayer Die");
        m_PetAnimation.PetAnimation(PetAnimatoin.DIE01, 1);
            
        StartCoroutine("OnDeadTime");
        m_bDead = true;
    }

    protected override IEnumerator IDLE_STATE()
    {
        // The integer Random.Range excludes its maximum, so this adds 5, 6 or 7 seconds.
        float fTime = Time.time + Random.Range(5, 8);
        // A dead pet yields once and ends without calling NextState.
        if (m_bDead)
        {
            yield return null;
            yield break;
        }


        if (!bInGamePlay)
        {
            agent.enabled = false;
        }
        
        if (agent != null && agent.enabled)
        {
            agent.Stop();
        }

        yield return new WaitForEndOfFrame();
        if(OnEventSound != null)
        OnEventSound(gameObject, eID.SND_BEAR_RUN_STOP);
        int radius = 4;        

        // The loop checks every 0.5 s. Outside gameplay, entering at Time.time 10 with a roll of 6
        // switches to CUTE on the first check after time 16.
        while (eCurrentState == PetState.IDLE)
        {
            if (!bInGamePlay)
            {
                if (fTime - Time.time < 0)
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

            if (targetPlayer != null)
            {
                Vector3 btwPetAndPlayer = targetPlayer.position - m_Transform.position;
                // If the player is beyond the idle range, the pet turns toward the player's facing
                // and switches to FOLLOW. The extra wait makes this pass take 1 s.
                if (btwPetAndPlayer.sqrMagnitude > _idleDistanceSquared)
                {
                    m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2f);
                    SetNextState(PetState.FOLLOW, 4);
                    yield return new WaitForSeconds(0.5f);
                }
                else
                {                    
                    // Within the idle range, the pet looks for the nearest "enemy" target within
                    // radius 4 and goes after it if one is found.
                    targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");
                    if (targetEnemy != null)
                    {
                        m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2f);
                        SetNextState(PetState.CLOSE_TO_ENEMY, 0);
                    }
                }
            }
            yield return new WaitForSeconds(0.5f);
        }

        // This resumes the agent that was stopped when the state began.
        if (agent != null && agent.enabled)
        {
            agent.Resume();
        }

        NextState(900);
        yield return new WaitForEndOfFrame();
    }

    IEnumerator CLOSE_TO_ENEMY_STATE()
    {
        if (!m_bDead)
        {
            while (eCurrentState == PetState.CLOSE_TO_ENEMY)
            {                
                // If the target is lost, the pet returns to IDLE. Otherwise it routes toward the
                // enemy until it is inside _EnemyDistanceSquared.
                if (targetEnemy == null)
                {
                    SetNextState(PetState.IDLE, 5);
                }
                else
                {
                    m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 5);
                    
                    Vector3 btwPetAndEnemy = targetEnemy.position - m_Transform.position;
                    float distanceSubWarriorToEnemy = btwPetAndEnemy.sqrMagnitude;
                    if (agent.enabled)
                    {
                        agent.Resume();
                        agent.SetDestination(targetEnemy.position);
                    }
                    LookAtTarget();
                    // Both sides are squared distances.
                    if (distanceSubWarriorToEnemy < _EnemyDistanceSquared)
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
    /// The pet runs toward the player and checks every 0.5 s. Once the squared distance drops below
    /// _chaseToFollowDistance, it switches to FOLLOW.
    /// </summary>
    IEnumerator CHASE_PLAYER_STATE()
    {
        if (!m_bDead)
        {
            if (OnEventSound != null)
                OnEventSound(gameObject, eID.SND_BEAR_RUN);

            while (eCurrentState == PetState.CHASE_PLAYER)
            {
                m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 6);
                Vector3 btwPetAndPlayer = targetPlayer.position - m_Transform.position;
                float distanceSubWarriorToPlayer = btwPetAndPlayer.sqrMagnitude;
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

    IEnumerator FOLLOW_STATE()
    {
        if (!m_bDead)
        {
            if (OnEventSound != null)
                OnEventSound(gameObject, eID.SND_BEAR_RUN);

            yield return new WaitForEndOfFrame();
            int radius = 4;
            while (eCurrentState == PetState.FOLLOW)
            {                
                m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);
                Vector3 btwPetAndPlayer = targetPlayer.position - m_Transform.position;
                float distanceSubWarriorToPlayer = btwPetAndPlayer.sqrMagnitude;
                if (agent.enabled)
                {
                    agent.Resume();
                    // The destination is 1.75 units along world x from the player, so the bear
                    // stops beside the player rather than on top of them.
                    agent.SetDestination(targetPlayer.position + new Vector3(1.75f, 0, 0));

                }
                LookAtTarget();
                // Close enough means IDLE. Otherwise the pet scans radius 4 for an enemy. This
                // state checks every frame, not every 0.5 s.
                if (distanceSubWarriorToPlayer < _idleDistanceSquared)
                {          
                    SetNextState(PetState.IDLE, 5);
                }
                else
                {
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

    void LookAtTarget()
    {
        // While closing on an enemy, the pet faces it fully and may tilt. Otherwise it faces the
        // player with only the yaw kept, so it stays upright.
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
    /// The hit animation plays for one frame. Then the pet switches to RIDER_ATTACK if g_bRiderOn
    /// is set, and to ATTACK if not.
    /// </summary>
    IEnumerator HITED_STATE()
    {        
        while (eCurrentState == PetState.HITED)
        {
            m_PetAnimation.PetAnimation(PetAnimatoin.HIT, 2);
            yield return new WaitForEndOfFrame();

            if (!DHGlobal.Instance.g_bRiderOn)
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
        float distancePetToEnemy = 0.0f;
       
        // Distances are taken once at entry. If there is no enemy, the enemy distance stays 0.
        if (targetEnemy != null)
        {
            Distance = targetEnemy.position - m_Transform.position;
            distancePetToEnemy = Distance.sqrMagnitude;
        }

        Vector3 PlayerBtnPet = targetPlayer.position - m_Transform.position;
        float distancPetToPlayer = PlayerBtnPet.sqrMagnitude;

        // A roll of 61 to 99 plays a sound, which is 39 rolls in 100. isSwitch is still true at
        // this point, so the sound is ATK1.
        int rnd = Random.Range(0, 100);

        if (OnEventSound != null)
        {
            if (rnd > 60)
            {
                if (isSwitch)
                {
                    OnEventSound(gameObject, eID.SND_BEAR_ATK1);
                }
                else
                {
                    OnEventSound(gameObject, eID.SND_BEAR_ATK2);
                }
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

                // isSwitch alternates the passes: one pass refreshes the enemy distance and the
                // next refreshes the player distance.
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


                // The pet faces along the last stored pet-to-enemy vector, and the agent stops so
                // the swing happens in place.
                Vector3 direction = Distance.normalized;
                m_Transform.rotation = Quaternion.LookRotation(direction);
                if(agent.enabled)
                {
                    agent.Stop();
                }
                yield return new WaitForSeconds(0.5f);
                
                AttackCount++;
                if (AttackCount > 1)
                {
                    AttackCount = 0;
                }
                // Chasing the player comes first. If the player is beyond the chase range, the pet
                // leaves even when the enemy is still within reach. Otherwise an enemy beyond
                // _AttackDistanceSquared sends it back to CLOSE_TO_ENEMY.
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
            // Together with the 0.5 s wait above, each swing pass takes about one second.
            yield return new WaitForSeconds(0.5f);
        }

        // This resumes the agent stopped during the swings, then calls NextState.
        if (agent != null && agent.enabled)
        {
            agent.Resume();
        }

        NextState(5);
    }

}
