/*
 * Drives one pet's behaviour as a set of state coroutines: idle, cute, follow, chase the player,
 * close on an enemy, attack and hit. Initialize reads the game mode, copies combat stats from
 * DHPetInfo, sets up the NavMeshAgent and registers the hit and death notifications. It then
 * starts in CUTE. Each state coroutine loops while eCurrentState still holds its state and asks
 * for a change through SetNextState, then calls NextState once the loop ends. Every distance check
 * compares a squared magnitude against a squared threshold, so no square roots are taken.
 */
using DungeonDLL;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class DHVeloSauria : PetAIBase
{

    //---Customize
    private int AttackCount;
    //---

    //construct
    public DHVeloSauria()
    {
    }


    /// <summary>
    /// Must run before any state coroutine, since those read agent, m_Transform, targetPlayer and
    /// the distance fields that are set here.
    /// </summary>
    public override void Initialize()
    {
        // Menu and lobby modes show the pet without gameplay; bInGamePlay later decides whether
        // the agent runs and whether IDLE drifts back to CUTE.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK ||
            SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY ||
            SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TITLE_SCREEN ||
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

        // Keeps the level at 1 or above.
        if (m_Lv <= 0)
        {
            m_Lv = 1;
        }

        // Clamps a negative selection to 0 so Pet_UpdateAbility gets a valid index.
        if (SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0)
        {
            SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0;
        }

        // Pet_UpdateAbility has to run first, because the stat fields copied below are read
        // straight from DHPetInfo afterwards.
        DHPetInfo.Pet_UpdateAbility(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID);
        Attack = DHPetInfo.iAtk;
        Critical = DHPetInfo.fCritical;
        fDef = DHPetInfo.iDef;
        fHP = DHPetInfo.iHealth;
        m_ePetProperty = DHPetInfo.m_ePetProperty;
        fAtkUpToPlayer = DHPetInfo.fAtkUpToPlayer;
        fDefUpToPlayer = DHPetInfo.fDefUpToPlayer;
        fHpUpToPlayer = DHPetInfo.fHpUpToPlayer;
        m_PetAnimation = GetComponent<DHVeloSauriaAnimation>();
        m_Transform = transform;
        agent = ((NavMeshAgent)GetComponent("NavMeshAgent"));
        // Adds a NavMeshAgent if the prefab has none, so later agent calls have a component to
        // work on.
        if (agent == null)
        {
            gameObject.AddComponent<NavMeshAgent>();
            agent = ((NavMeshAgent)GetComponent("NavMeshAgent"));
        }

        if (!bInGamePlay)
        {
            agent.enabled = false;
        }
        else
        {
            agent.enabled = true;
        }

        originshader = UnityEngine.Shader.Find("Bumped Diffuse");
        Blinkshader = UnityEngine.Shader.Find("Character/Ghost Shader");
        DissolveShader = UnityEngine.Shader.Find("HotCake/DisSolve");
        // These observers stay registered until Exit removes them under the same names.
        DHNotificationCenter.instance.AddObserver(this, OnPetHited, "OnPetHited");
        DHNotificationCenter.instance.AddObserver(this, OnPetDie, "OnPetDie");
        // The pet always starts in CUTE; after 2 s CUTE_STATE hands over to IDLE.
        SetNextState(PetState.CUTE, 4);
        NextState(0);
        StartCoroutine("IELateUpdate");
        //Init SetUp Distance

        _AttackDistanceSquared = 5.5f;
        // The thresholds are squared distances: 7 is about 2.65 units, 6 is about 2.45 units and
        // 10.5 is about 3.24 units.
        _idleDistanceSquared = 7f;
        _chaseToFollowDistance = 10.5f;
        _EnemyDistanceSquared = 6f;
    }

    /// <summary>
    /// Takes the blob shadow from the dungeon pool when a DungeonManager exists and loads the
    /// prefab otherwise. It lays the shadow flat under the bottom dummy at 2.5 scale and hangs a
    /// buff effect one unit above the top FX dummy.
    /// </summary>
    protected override void AddShadow()
    {
        GameObject Shodow_Platform = null;
        if (DHUIScene.DungeonManager != null)
        {
            Shodow_Platform =
                (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SHADOW_PROJECTOR),
                    new Vector3(0, 0, 0), Quaternion.identity);
        }
        else
        {
            Shodow_Platform = GameObject.Instantiate(PNGResourceLoader.GetPrefab("Blob/shadow"), new Vector3(0, 0, 0),
                Quaternion.identity) as GameObject;
        }
        Shodow_Platform.SetActive(true);
        Shodow_Platform.transform.parent = m_Dummy_Bottom;
        Shodow_Platform.transform.localPosition = new Vector3(0, 0, 0);
        Shodow_Platform.transform.localRotation = Quaternion.Euler(new Vector3(270, 0, 0));
        Shodow_Platform.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);

        GameObject FX_Platform = GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/FXBuff"), new Vector3(0, 0, 0),
            Quaternion.identity) as GameObject;
        FX_Platform.transform.parent = m_DummyTOPFX;
        FX_Platform.transform.localPosition = new Vector3(0, 1f, 0);
        FX_Platform.transform.localRotation = Quaternion.Euler(new Vector3(270, 0, 0));
        FX_Platform.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    protected override void Exit()
    {
        DHNotificationCenter.instance.RemoveObserver(this, "OnPetHited");
        DHNotificationCenter.instance.RemoveObserver(this, "OnPetDie");
    }

    /// <summary>
    /// obj must be a boxed int, or the cast throws. That value is passed on unchanged to the HP UI,
    /// and the pet switches to HITED and starts blinking.
    /// </summary>
    private void OnPetHited(object obj)
    {
        if (m_bDead)
        {
            return;
        }

        int HPPos = (int)obj;
        SetNextState(PetState.HITED, 5);
        DHNotificationCenter.instance.PostNotification("OnPetHPUI", HPPos);
        StartCoroutine("OnBlinkTime");
    }

    /// <summary>
    /// The m_bDead guard means a repeated death notification plays the die animation and starts
    /// OnDeadTime only once.
    /// </summary>
    private void OnPetDie(object obj)
    {
        if (m_bDead)
        {
            return;
        }

        m_bSubWarriorDead = true;
        Debug.LogWarning("OnSubWarriorPlayer Die");
        m_PetAnimation.PetAnimation(PetAnimatoin.DIE01, 1);
        StartCoroutine("OnDeadTime");
        m_bDead = true;
    }

    protected override IEnumerator CUTE_STATE()
    {
        // Plays the CUTE animation for 2 s after a 0.25 s delay, then moves to IDLE. If a hit
        // interrupts it, it hands over straight away.
        yield return new WaitForSeconds(0.25f);
        float fTime = Time.time + 2f;
        while (eCurrentState == PetState.CUTE)
        {
            m_PetAnimation.PetAnimation(PetAnimatoin.CUTE, 3);
            if (fTime - Time.time < 0.0f)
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
        // Random.Range with int arguments excludes the upper bound, so the idle lasts 5, 6 or 7
        // seconds before an out-of-game pet turns cute again.
        float fTime = Time.time + UnityEngine.Random.Range(5, 8);
        if (m_bDead)
        {
            yield return null;
        }

        else
        {
            // Outside gameplay the agent is kept off, so the Stop call below is skipped.
            if (!bInGamePlay)
            {
                agent.enabled = false;
            }

            if (agent != null)
            {
                if (agent.enabled)
                {
                    agent.Stop();
                }
            }

            yield return new WaitForEndOfFrame();
            if (OnEventSound != null && fTime == 6f)
            {
                OnEventSound(gameObject, eID.RAPTOR_SND);
            }
            int radius = 4;
            while (eCurrentState == PetState.IDLE)
            {
                // Only out-of-game pets cycle back to CUTE; in gameplay IDLE waits for the player
                // to move away or an enemy to appear.
                if (!bInGamePlay)
                {
                    if (fTime - Time.time < 0.0f)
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
                    Vector3 distance = targetPlayer.position - m_Transform.position;
                    float distanceSubWarriorToPlayer = distance.sqrMagnitude;
                    // A player farther than about 2.65 units (squared distance 7) sends the pet to
                    // FOLLOW. Otherwise it searches for an enemy within 4 units and, on finding
                    // one, moves to CLOSE_TO_ENEMY.
                    if (distanceSubWarriorToPlayer > _idleDistanceSquared)
                    {
                        m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2f);
                        SetNextState(PetState.FOLLOW, 4);
                        yield return new WaitForSeconds(0.5f);
                    }
                    else
                    {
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
            // Undoes the Stop from entry so the next state's SetDestination moves the pet again.
            if (agent != null)
            {
                if (agent.enabled)
                {
                    agent.Resume();
                }
            }

            NextState(900);
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Runs at a target enemy every 0.5 s. It falls back to IDLE once the target is lost and moves
    /// to ATTACK once inside about 2.45 units.
    /// </summary>
    IEnumerator CLOSE_TO_ENEMY_STATE()
    {
        if (!m_bDead)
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
                    float distanceSqared = difference.sqrMagnitude;

                    if (agent.enabled)
                    {
                        agent.Resume();
                        agent.SetDestination(targetEnemy.position);
                    }

                    LookAtTarget();

                    if (distanceSqared < _EnemyDistanceSquared)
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
    /// Runs straight to the player until inside about 3.24 units (squared 10.5), then moves to
    /// FOLLOW. targetPlayer must be set.
    /// </summary>
    IEnumerator CHASE_PLAYER_STATE()
    {
        if (!m_bDead)
        {
            while (eCurrentState == PetState.CHASE_PLAYER)
            {

                m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 6);

                Vector3 distance = targetPlayer.position - m_Transform.position;
                float distanceSubWarriorToPlayer = distance.sqrMagnitude;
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

    /// <summary>
    /// Trails the player, aiming 1.75 units along world x from the player's position. It drops to
    /// IDLE inside the idle radius; otherwise it scans 4 units for an enemy and switches to
    /// CLOSE_TO_ENEMY on a hit.
    /// </summary>
    private IEnumerator FOLLOW_STATE()
    {
        if (!m_bDead)
        {
            yield return new WaitForEndOfFrame();

            Vector3 difference;
            float distanceSubWarriorToPlayer;
            int radius = 4;

            while (eCurrentState == PetState.FOLLOW)
            {
                m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);

                difference = targetPlayer.position - m_Transform.position;
                distanceSubWarriorToPlayer = difference.sqrMagnitude;

                if (agent.enabled)
                {
                    agent.Resume();
                    agent.SetDestination(targetPlayer.position + (new Vector3(1.75f, 0, 0)));
                }

                if (distanceSubWarriorToPlayer < _idleDistanceSquared)
                {
                    SetNextState(PetState.IDLE, 5);
                }
                else
                {
                    targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");

                    if (targetEnemy != null)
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

    /// <summary>
    /// While closing on an enemy the pet faces it with a full 3D LookAt, or faces the player if the
    /// target is gone. In every other state it faces the player with pitch and roll zeroed, so it
    /// turns only around the vertical axis.
    /// </summary>
    void LookAtTarget()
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
            m_Transform.rotation = Quaternion.Euler(0, m_Transform.rotation.eulerAngles.y, 0);
        }
    }

    void OnDrawGizmos()
    {

    }

    IEnumerator HITED_STATE()
    {
        // Plays the hit animation for one frame, then counter-attacks: RIDER_ATTACK when
        // g_bRiderOn is set, ATTACK otherwise.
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

    /// <summary>
    /// Each pass refreshes only one distance, alternating by isSwitch. The enemy distance is
    /// refreshed on odd passes and the player distance on even ones, so each value can be one pass
    /// old.
    /// </summary>
    private IEnumerator ATTACK_STATE()
    {
        AttackCount = 0;
        bool isSwitch = true;
        Vector3 Distance = Vector3.zero;
        float distancePetToEnemy = 0;
        if (targetEnemy != null)
        {
            Distance = targetEnemy.position - m_Transform.position;
            distancePetToEnemy = Distance.sqrMagnitude;
        }
        Vector3 PlayerBtnPet = targetPlayer.position - m_Transform.position;
        float distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
        int rnd = UnityEngine.Random.Range(0, 100);
        if (OnEventSound != null && rnd > 60)
        {
            if (isSwitch)
            {
                OnEventSound(gameObject, eID.RAPTOR_SND);
            }
            else
            {
                OnEventSound(gameObject, eID.RAPTOR_SND);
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

                // Faces along the last measured enemy offset and stops the agent so the attack
                // plays in place.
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
                // The player check comes first. For example, with the player at squared distance
                // 12 (> 10.5) and the enemy at 8 (> 5.5), the pet chases the player rather than
                // closing on the enemy.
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
        // Resumes the agent stopped during the attack before the next state takes over.
        if (agent != null)
        {
            if (agent.enabled)
            {
                agent.Resume();
            }
        }
        NextState(5);
    }
}
