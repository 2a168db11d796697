/*
 * Runs a pet crow as a coroutine state machine built on PetAIBase. Initialize decides whether the
 * pet is in live play from the game mode, copies its stats from DHPetInfo, makes sure a
 * NavMeshAgent exists, registers the hit and death observers, and starts in CUTE. Each state
 * coroutine loops while eCurrentState still matches it, calls SetNextState to ask for a
 * transition, and after leaving the loop calls NextState to start the next state. Hit and death
 * notifications break into this cycle from outside, and Exit removes the same two observers that
 * Initialize added.
 */
using System.Collections;
using DungeonDLL;
using UnityEngine;

public class DHPetCrow : PetAIBase
{
    public Transform m_Dummy_Animation;

    private int AttackCount;

    public override void Initialize()
    {
        // In these lobby, menu and store modes the pet is only on display, so bInGamePlay is false
        // and the NavMeshAgent is disabled further down.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK
            || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY
            || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.NONE
            || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PET_STORE
            || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_LOBBY
            || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY)
        {
            bInGamePlay = false;
        }
        else
        {
            bInGamePlay = true;
        }

        // Both limits are squared distances. CLOSE_TO_ENEMY enters ATTACK under 1, but ATTACK only
        // falls back above 1.75. An enemy at squared distance 1.5 therefore keeps being attacked
        // and does not make the state flicker.
        _AttackDistanceSquared = 1.75f;
        _EnemyDistanceSquared = 1f;

        // Keeps the level at 1 or above.
        if (m_Lv <= 0)
            m_Lv = 1;

        // A negative selected pet ID is clamped to 0 before the ability lookup.
        if (SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0)
            SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0;
        // Pet_UpdateAbility must run first, because the lines below read the DHPetInfo fields it
        // fills in for this pet.
        DHPetInfo.Pet_UpdateAbility(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID);
        Attack = DHPetInfo.iAtk;
        Critical = DHPetInfo.fCritical;
        fDef = DHPetInfo.iDef;
        fHP = DHPetInfo.iHealth;
        m_ePetProperty = DHPetInfo.m_ePetProperty;
        fAtkUpToPlayer = DHPetInfo.fAtkUpToPlayer;
        fDefUpToPlayer = DHPetInfo.fDefUpToPlayer;
        fHpUpToPlayer = DHPetInfo.fHpUpToPlayer;

        // The animation driver sits on the m_Dummy_Animation child, so that child has to carry a
        // DHPetCrowAnimation.
        m_PetAnimation = m_Dummy_Animation.GetComponent<DHPetCrowAnimation>();

        m_Transform = this.transform;

        // The agent is looked up by type name. If it is missing, one is added and fetched again,
        // so agent is set from here on.
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");

        if (agent == null)
        {
            this.gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }

        if (!bInGamePlay)
            agent.enabled = false;
        else
            agent.enabled = true;

        // The agent stops 0.5 units short of its destination.
        agent.stoppingDistance = 0.5f;

        // Shader.Find returns null for any shader that is not included in the build.
        originshader = Shader.Find("Transparent/Cutout/Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        DissolveShader = Shader.Find("HotCake/DisSolve");


        DHNotificationCenter.instance.AddObserver(this, OnPetHited, "OnPetHited");
        DHNotificationCenter.instance.AddObserver(this, OnPetDie, "OnPetDie");

        // Queues CUTE as the first state, and NextState(0) launches it. IELateUpdate is started by
        // its name as a separate coroutine.
        SetNextState(PetState.CUTE, 4);
        NextState(0);
        StartCoroutine("IELateUpdate");
    }

    protected override void Exit()
    {
        DHNotificationCenter.instance.RemoveObserver(this, "OnPetHited");
        DHNotificationCenter.instance.RemoveObserver(this, "OnPetDie");
    }

    protected override void AddBoxCollider()
    {
        // The trigger collider is added only once: centred 1 unit up, 0.6 by 1.5 by 0.6 in size.
        if (m_Transform.GetComponent<BoxCollider>() == null)
        {
            m_Transform.gameObject.AddComponent<BoxCollider>();
            m_Transform.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
            m_Transform.GetComponent<BoxCollider>().size = new Vector3(0.6f, 1.5f, 0.6f);
            m_Transform.GetComponent<BoxCollider>().isTrigger = true;
        }
    }

    /// <summary>
    /// The payload must be a boxed int holding the HP. It is passed on to the UI through OnPetHPUI,
    /// HITED is requested and the blink coroutine starts. After death the notification is ignored.
    /// </summary>
    void OnPetHited(object obj)
    {
        if (m_bDead)
            return;

        int HP = (int)obj;

        Debug.LogWarning("Hited --------------------->:" + HP);
        SetNextState(PetState.HITED, 5);
        DHNotificationCenter.instance.PostNotification("OnPetHPUI", HP);
        StartCoroutine("OnBlinkTime");
    }

    /// <summary>
    /// The m_bDead guard makes death run once. It also stops later hits and makes the state
    /// coroutines end at their next entry. The fHP check only logs.
    /// </summary>
    void OnPetDie(object obj)
    {
        if (m_bDead)
            return;

        m_bSubWarriorDead = true;
        Debug.Log("m_Transform :" + m_Transform);

        m_PetAnimation.PetAnimation(PetAnimatoin.DIE01, 1);

        StartCoroutine("OnDeadTime");

        m_bDead = true;

        if (fHP < 0.0f)
        {
            Debug.LogWarning("Destory ---------------------");
        }
    }

    /// <summary>
    /// Waits 0.25 s, then plays the CUTE animation for 3 s, timed from after that wait, before
    /// asking for IDLE.
    /// </summary>
    protected override IEnumerator CUTE_STATE()
    {

        yield return new WaitForSeconds(0.25f);
        float fTime = Time.time + 3;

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
        // A hit can end the loop with HITED pending, and this starts it. The timeout path has
        // already called NextState inside the loop.
        if (eCurrentState == PetState.HITED)
            NextState(0);

    }

    protected override IEnumerator IDLE_STATE()
    {
        // The int overload of Random.Range leaves out its upper bound, so the idle time is 5, 6 or
        // 7 seconds.
        float fTime = Time.time + UnityEngine.Random.Range(5, 8);

        // A dead pet yields once and ends without calling NextState, so no further state is
        // started.
        if (m_bDead)
            yield return null;
        else
        {
            // Playing the idle animation. The agent is stopped on entry and resumed on exit, so
            // that it does not keep walking while idle.
            if (!bInGamePlay)
                agent.enabled = false;

            if (agent.enabled)
                agent.Stop();

            yield return new WaitForEndOfFrame();
            int radius = 4;

            while (eCurrentState == PetState.IDLE)
            {
                // Outside play, the idle timer sends the pet back to CUTE. A display pet therefore
                // alternates 3 s of CUTE with 5 to 7 s of IDLE.
                if (!bInGamePlay)
                {
                    if (fTime - Time.time < 0.0f)
                    {
                        SetNextState(PetState.CUTE, 4);
                    }
                    else
                        m_PetAnimation.PetAnimation(PetAnimatoin.IDLE, 3);
                }
                else
                    m_PetAnimation.PetAnimation(PetAnimatoin.IDLE, 3);

                if (targetPlayer != null)
                {
                    // Slowly turns the pet to match the player's facing, at a rate of deltaTime
                    // times 2.
                    m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2);

                    // When the player is beyond the idle range the pet follows. Otherwise it looks
                    // for the nearest "enemy" within radius 4 and goes after it.
                    if ((targetPlayer.position - m_Transform.position).sqrMagnitude > _idleDistanceSquared)
                    {
                        SetNextState(PetState.FOLLOW, 4);
                        yield return new WaitForEndOfFrame();
                    }
                    else
                    {

                        targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");
                        if (targetEnemy != null)
                        {
                            SetNextState(PetState.CLOSE_TO_ENEMY, 0);
                        }

                    }
                }
                yield return new WaitForEndOfFrame();

            }

            if (agent != null)
                if (agent.enabled)
                    agent.Resume();

            // Hands over to whichever state was requested while idling.
            NextState(900);
            yield return new WaitForEndOfFrame();
        }

    }

    IEnumerator CHASE_PLAYER_STATE()
    {

        if (m_bDead)
            yield return null;
        else
        {
            // Runs straight at the player and switches to FOLLOW once the squared distance drops
            // below _chaseToFollowDistance.
            while (eCurrentState == PetState.CHASE_PLAYER)
            {
                m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);

                Vector3 difference = targetPlayer.position - m_Transform.position;
                float distanceSubWarriorToPlayer = difference.sqrMagnitude;

                if (agent.enabled)
                {
                    agent.Resume();
                    agent.SetDestination(targetPlayer.position);
                }

                this.LookAtTarget();

                if (distanceSubWarriorToPlayer < _chaseToFollowDistance)
                {
                    SetNextState(PetState.FOLLOW, 5);
                }


                yield return new WaitForEndOfFrame();
            }

            NextState(0);
            yield return new WaitForEndOfFrame();

        }

        yield return new WaitForEndOfFrame();
    }

    IEnumerator CLOSE_TO_ENEMY_STATE()
    {

        if (m_bDead)
            yield return null;
        else
        {
            // A lost enemy sends the pet back to IDLE. Coming within squared distance 1 of the
            // enemy switches it to ATTACK.
            while (eCurrentState == PetState.CLOSE_TO_ENEMY)
            {
                if (targetEnemy == null)
                {
                    SetNextState(PetState.IDLE, 5);
                }
                else
                {
                    m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);
                    Vector3 difference = targetEnemy.position - m_Transform.position;
                    float distanceSquared = difference.sqrMagnitude;


                    if (agent.enabled)
                    {
                        agent.Resume();
                        agent.SetDestination(targetEnemy.position);
                    }

                    LookAtTarget();

                    if (distanceSquared < _EnemyDistanceSquared)
                    {
                        SetNextState(PetState.ATTACK, 5);
                    }
                }

                yield return new WaitForEndOfFrame();
            }

            NextState(0);
            yield return new WaitForEndOfFrame();

        }

    }

    /// <summary>
    /// Runs after the player. Inside the idle range it switches to IDLE. Outside that range it
    /// keeps scanning within radius 4 for enemies, which take priority.
    /// </summary>
    IEnumerator FOLLOW_STATE()
    {

        if (!m_bDead)
        {
            yield return new WaitForEndOfFrame();
            int radius = 4;
            while (eCurrentState == PetState.FOLLOW)
            {
                m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);


                Vector3 difference = targetPlayer.position - m_Transform.position;
                float distanceSquared = difference.sqrMagnitude;

                this.agent.SetDestination(targetPlayer.position);
                LookAtTarget();

                if (distanceSquared < _idleDistanceSquared)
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
                yield return new WaitForEndOfFrame();
            }

            NextState(700);
            yield return new WaitForEndOfFrame();

        }

    }

    /// <summary>
    /// While closing in on an enemy the pet faces it fully, or faces the player if there is no
    /// enemy. In every other state only the yaw is kept, so the crow never tilts toward the player.
    /// </summary>
    void LookAtTarget()
    {
        if (GetCurrentState(PetState.CLOSE_TO_ENEMY))
        {
            if (targetEnemy != null)
                m_Transform.LookAt(targetEnemy);
            else
                m_Transform.LookAt(targetPlayer);
        }
        else
        {
            m_Transform.LookAt(targetPlayer);
            m_Transform.rotation = Quaternion.Euler(0.0f, m_Transform.rotation.eulerAngles.y, 0.0f);
        }
    }
    void OnDrawGizmos()
    {
    }

    /// <summary>
    /// Plays the hit animation for one frame and then always asks for ATTACK, so every hit is
    /// answered.
    /// </summary>
    IEnumerator HITED_STATE()
    {
        while (eCurrentState == PetState.HITED)
        {
            m_PetAnimation.PetAnimation(PetAnimatoin.HIT, 2);
            yield return new WaitForEndOfFrame();
            SetNextState(PetState.ATTACK, 5);

        }


        NextState(0);
    }

    /// <summary>
    /// AttackCount restarts at 0 each time the pet enters ATTACK. Both distances are measured once
    /// before the loop, so the first swing already has values to compare.
    /// </summary>
    IEnumerator ATTACK_STATE()
    {
        AttackCount = 0;

        bool isSwitch = true;
        Vector3 Distance = new Vector3();
        float distancePetToEnemy = 0;

        if (targetEnemy != null)
        {
            Distance = targetEnemy.position - m_Transform.position;
            distancePetToEnemy = Distance.sqrMagnitude;
        }

        Vector3 PlayerBtnPet = targetPlayer.position - m_Transform.position;
        float distancPetToPlayer = PlayerBtnPet.sqrMagnitude;

        while (eCurrentState == PetState.ATTACK)
        {
            if (targetEnemy == null)
            {
                SetNextState(PetState.FOLLOW, 5);
            }
            else
            {
                m_PetAnimation.PetAnimation(PetAnimatoin.ATTACK, 5);



                // isSwitch flips on every swing. One swing refreshes the enemy distance, the next
                // refreshes the player distance, so each value is at most one swing old.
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

                // Faces along the last measured enemy offset and stops the agent so that the pet
                // stands still while it strikes.
                Vector3 direction = Distance.normalized;
                m_Transform.rotation = Quaternion.LookRotation(direction);

                if (agent.enabled)
                    agent.Stop();

                // Each swing waits for the length of the attack clip before deciding what to do
                // next.
                float fdelatim = m_PetAnimation.GetAnimTime(PetAnimatoin.ATTACK);
                yield return new WaitForSeconds(fdelatim);

                // AttackCount goes 0, 1, 0, 1 with each swing.
                AttackCount++;

                if (AttackCount > 1)
                {
                    AttackCount = 0;
                }

                // The player leash comes before the enemy check. If the player is too far away the
                // pet chases them. Otherwise an enemy beyond squared distance 1.75, for example 2,
                // sends the pet back to CLOSE_TO_ENEMY.
                if (distancPetToPlayer > _chaseToFollowDistance)
                {
                    SetNextState(PetState.CHASE_PLAYER, 5);
                }
                else
                {
                    if (distancePetToEnemy > _AttackDistanceSquared)
                    {
                        SetNextState(PetState.CLOSE_TO_ENEMY, 5);
                    }
                }
            }

            yield return new WaitForEndOfFrame();
        }
        // Undoes the Stop from the swing loop before the next state moves the pet.
        if (agent != null)
            if (agent.enabled)
                agent.Resume();

        NextState(0);
    }
}
