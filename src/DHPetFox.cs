/*
 * Drives a pet companion through a coroutine state machine. Initialize reads its stats, sets up a
 * NavMeshAgent and notification observers, then enters IDLE. Each X_STATE coroutine loops once per
 * frame while eCurrentState equals its state, plays a looping animation, steers the agent, and
 * requests the next state through SetNextState, based on squared distances to targetPlayer and
 * targetEnemy. IDLE and FOLLOW look for the nearest "enemy" within radius 4, CLOSE_TO_ENEMY runs
 * to it, and ATTACK swings every half second until the enemy is gone or the pet strays too far.
 * Hit and death notifications interrupt this flow from outside.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;
 
public class DHPetFox : PetAIBase
{

    /// <summary>
    /// Steps 1, 0, 1, 0 after each swing in ATTACK_STATE and is reset to 0 each time that state
    /// starts.
    /// </summary>
    private int			AttackCount;


    #region MONOBEHAVIOUR METHODS

    /// <summary>
    /// Order matters here: the gameplay flag is set before the agent is enabled, the pet ID is
    /// clamped before stats are loaded, and observers are registered before the first state starts.
    /// </summary>
    public override void Initialize() {
        // The listed lobby and menu modes mark the pet as not in gameplay. This later disables its
        // NavMeshAgent and lets IDLE switch to CUTE on a timer.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK ||
            SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY ||
            SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.UNDEFINED ||
            SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PET_STORE ||
            SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_LOBBY ||
            SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY) {
            bInGamePlay = false;
        }
        else {
            bInGamePlay = true;
        }


        // Squared reach that ATTACK_STATE uses to fall back to CLOSE_TO_ENEMY. A value of 1.45 is
        // about 1.2 units, so an enemy 1.0 away on x and 0.5 on z (squared 1.25) keeps the pet
        // attacking.
        _AttackDistanceSquared = 1.45f;

        // Level is clamped to at least 1 and the selected pet ID to at least 0, so the ability
        // lookup below never receives a negative ID.
        if (m_Lv <= 0)
            m_Lv = 1;

        if(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0 )
            SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0;


        DHPetInfo.Pet_UpdateAbility(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID);



        // Stats are copied from DHPetInfo only after Pet_UpdateAbility has run for the clamped ID.
        Attack		= DHPetInfo.iAtk;
        Critical	= DHPetInfo.fCritical;
        fDef		= DHPetInfo.iDef;
        fHP			= DHPetInfo.iHealth;
        m_ePetProperty = DHPetInfo.m_ePetProperty;

        fAtkUpToPlayer	= DHPetInfo.fAtkUpToPlayer;
        fDefUpToPlayer	= DHPetInfo.fDefUpToPlayer;
        fHpUpToPlayer	= DHPetInfo.fHpUpToPlayer;


        m_PetAnimation	= (DHPetFoxAnimation)GetComponent<DHPetFoxAnimation>();
        m_Transform		= transform;

        // The agent is looked up by type name. If none exists, one is added and fetched again, so
        // agent is expected to be non-null from here on.
        agent			= (NavMeshAgent)GetComponent("NavMeshAgent");
        if (agent == null) {
            gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }

        // Outside gameplay the agent is turned off so the pet is not moved by pathing.
        if (!bInGamePlay) {
            agent.enabled	= false;
        }
        else {
            agent.enabled	= true;
        }


        // Shaders are found by name at runtime, and Shader.Find returns them only if they are
        // included in the build.
        originshader	= Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader		= Shader.Find("Character/Ghost Shader");
        DissolveShader  = Shader.Find("HotCake/DisSolve");

        // Exit removes these two observers again, so the event names must match in both places.
        DHNotificationCenter.instance.AddObserver(this, OnPetHited, "OnPetHited");
        DHNotificationCenter.instance.AddObserver(this, OnPetDie, "OnPetDie");


        // The fox starts in IDLE. IELateUpdate is started by name, so the string must match the
        // method name exactly.
        SetNextState(PetState.IDLE, 0);
        NextState(0);
        StartCoroutine("IELateUpdate");
    }

    protected override void Exit() {
        DHNotificationCenter.instance.RemoveObserver(this, "OnPetHited");
        DHNotificationCenter.instance.RemoveObserver(this, "OnPetDie");
    }


    /// <summary>
    /// Adds a trigger box only when none exists. Centred 0.5 up with a height of 1.5, it spans
    /// local y from -0.25 to 1.25 and is 0.8 wide on x and z.
    /// </summary>
    protected override void AddBoxCollider()
    {
        
        if (m_Transform.GetComponent<BoxCollider>() == null)
        {
            m_Transform.gameObject.AddComponent<BoxCollider>();
            m_Transform.GetComponent<BoxCollider>().center = new Vector3(0, 0.5f, 0);
            m_Transform.GetComponent<BoxCollider>().size = new Vector3(0.8f, 1.5f, 0.8f);
            m_Transform.GetComponent<BoxCollider>().isTrigger = true;
        }

    }


    #endregion



    #region DHNotificationCenter

    /// <summary>
    /// Ignored once dead. obj must be a boxed int or the unboxing cast throws. The damage is
    /// forwarded unchanged to the HP UI, then HITED is requested and the blink effect starts.
    /// </summary>
    void OnPetHited(object obj) {
        if (m_bDead)
            return;

        int Damage = (int)obj;

        SetNextState(PetState.HITED, 5);

        DHNotificationCenter.instance.PostNotification("OnPetHPUI", Damage);


        StartCoroutine("OnBlinkTime");
    }


    /// <summary>
    /// The body runs at most once: m_bDead is set after the death animation and OnDeadTime start,
    /// and the guard above rejects later calls here and in OnPetHited.
    /// </summary>
    void OnPetDie(object obj) {
        if (m_bDead)
            return;

        m_bSubWarriorDead = true;
        Debug.LogWarning("OnSubWarriorPlayer Die");

        m_PetAnimation.PetAnimation(PetAnimatoin.DIE01 , 1);


        StartCoroutine("OnDeadTime");
        m_bDead = true;

        if (fHP < 0) {
            Debug.LogWarning("Destory ---------------------");
        }
    }

    #endregion


    #region NoDraw_ANIMATION
    /// <summary>
    /// Stops the agent, then each frame plays IDLE and checks the player. Beyond
    /// _idleDistanceSquared it turns slightly toward the player's heading and requests FOLLOW;
    /// otherwise it searches radius 4 for an enemy and requests CLOSE_TO_ENEMY. With no
    /// targetPlayer it just idles.
    /// </summary>
    protected override IEnumerator IDLE_STATE() {

        // The int overload of Random.Range excludes 8, so the CUTE timeout falls 5, 6 or 7 seconds
        // after entry. It only applies outside gameplay.
        float fTime = Time.time + Random.Range(5, 8);


        if (m_bDead) {
            yield return null;
        }
        else {

            if (!bInGamePlay) {
                agent.enabled	= false;
            }


            if (agent.enabled) {
                agent.Stop();
            }

            yield return new WaitForEndOfFrame();

            int radius = 4;
            
            while (eCurrentState == PetState.IDLE) {

                if (!bInGamePlay) {
                    if (fTime - Time.time < 0) {
                        SetNextState(PetState.CUTE, 4);
                    }
                    else {
                        m_PetAnimation.PetAnimation(PetAnimatoin.IDLE, 3);
                    }
                }
                else {
                    m_PetAnimation.PetAnimation(PetAnimatoin.IDLE, 3);
                }
                
                    

                if (targetPlayer != null) {
                    Vector3 difference	= (targetPlayer.position - m_Transform.position);
                    float distance		= difference.sqrMagnitude;
                    if (distance > _idleDistanceSquared) {
                        // One Slerp step with t = Time.deltaTime * 2 (about 0.033 at 60 fps) turns
                        // only a small part of the way toward the player's facing.
                        m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2);
                        SetNextState(PetState.FOLLOW, 4);
                        yield return new WaitForEndOfFrame();
                    }
                    else {
                        targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");
                        if (targetEnemy != null) {
                            m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2);
                            SetNextState(PetState.CLOSE_TO_ENEMY, 0);
                        }
                    }
                }
                yield return new WaitForEndOfFrame();
            }

            // Undoes the Stop above when leaving idle, but only if the agent is enabled.
            if (agent != null) {
                if (agent.enabled) {
                    agent.Resume();
                }
            }


            NextState(900);
            yield return new WaitForEndOfFrame();
        }
    }


    /// <summary>
    /// targetPlayer must be assigned here, as it is read without a null check. Each frame the agent
    /// is resumed and sent straight to the player; once the squared distance drops under
    /// _chaseToFollowDistance, FOLLOW is requested. When dead it ends after one frame without
    /// calling NextState.
    /// </summary>
    IEnumerator CHASE_PLAYER_STATE() {

        if (m_bDead) {
            yield return null;
        }
        else {

            while (eCurrentState == PetState.CHASE_PLAYER) {

                m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);


                Vector3 difference			= (targetPlayer.position - m_Transform.position);
                float distanceSubWarriorToPlayer	= difference.sqrMagnitude;

                if (agent.enabled) {
                    agent.Resume();
                    agent.SetDestination(targetPlayer.position);
                }

                LookAtTarget();

                if (distanceSubWarriorToPlayer < _chaseToFollowDistance) {
                    SetNextState(PetState.FOLLOW, 5);
                }
                yield return new WaitForEndOfFrame();
            }

            NextState(0);
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame();
    }


    /// <summary>
    /// Runs toward targetEnemy each frame and requests ATTACK once inside _EnemyDistanceSquared. If
    /// the enemy reference becomes null, it falls back to IDLE.
    /// </summary>
    IEnumerator CLOSE_TO_ENEMY_STATE() {
        if (m_bDead) {
            yield return null;

        }
        else {
            while (eCurrentState == PetState.CLOSE_TO_ENEMY) {
                if (targetEnemy == null) {
                    SetNextState(PetState.IDLE, 5);
                }
                else {


                    

                    m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);

                    Vector3 difference	= (targetEnemy.position - m_Transform.position);
                    float distanceSquared = difference.sqrMagnitude;

                    if (agent.enabled) {
                        agent.SetDestination(targetEnemy.position);
                    }

                    LookAtTarget();

                    if (distanceSquared < _EnemyDistanceSquared) {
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
    /// Paths to a point 1.75 units along world x from the player, whatever way the player faces.
    /// Being close enough to idle takes priority, so the radius-4 enemy scan only runs while the
    /// pet is outside _idleDistanceSquared.
    /// </summary>
    IEnumerator FOLLOW_STATE() {
        if (!m_bDead) {


            yield return new WaitForEndOfFrame();


            int radius = 4;

            while (eCurrentState == PetState.FOLLOW) {

                m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);


                Vector3 difference	= (targetPlayer.position - m_Transform.position);
                float distanceSquared = difference.sqrMagnitude;

                if (agent.enabled) {
                    agent.SetDestination(targetPlayer.position + new Vector3(1.75f, 0.0f, 0.0f));
                }

                if (distanceSquared < _idleDistanceSquared) {
                    SetNextState(PetState.IDLE, 5);
                }
                else {
                    targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");
                    if (targetEnemy != null) {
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
    /// While approaching an enemy the pet faces it fully, including pitch. In every other state it
    /// faces the player, and the rotation is flattened to yaw so it stays upright when the player
    /// is higher or lower.
    /// </summary>
    void LookAtTarget() {
        if (GetCurrentState(PetState.CLOSE_TO_ENEMY)) {
            if (targetEnemy != null) {
                m_Transform.LookAt(targetEnemy);
            }
            else {
                m_Transform.LookAt(targetPlayer);
            }
        }
        else {
            m_Transform.LookAt(targetPlayer);
            m_Transform.rotation = Quaternion.Euler(0, m_Transform.rotation.eulerAngles.y, 0);
        }
    }

    /// <summary>
    /// Waits 0.25 s, plays CUTE for 3 s, then requests IDLE and applies it with NextState(0). If a
    /// hit switches the state to HITED in the meantime, NextState(0) is also called on the way out.
    /// </summary>
    protected override IEnumerator CUTE_STATE() {

        yield return new WaitForSeconds(0.25f);

        float fTime = Time.time + 3;

        while (eCurrentState == PetState.CUTE) {

            m_PetAnimation.PetAnimation(PetAnimatoin.CUTE, 3);

            if (fTime - Time.time < 0) {
                SetNextState(PetState.IDLE, 4);
                NextState(0);
            }

            yield return new WaitForEndOfFrame();
        }
        if (eCurrentState == PetState.HITED) {
            NextState(0);
        }
    }

    #endregion



    #region POSE_ANIMATION

    void OnDrawGizmos() {
    }

    /// <summary>
    /// Plays HIT for a single frame, then requests ATTACK, so a hit makes the pet strike back.
    /// </summary>
    IEnumerator HITED_STATE() {
        while (eCurrentState == PetState.HITED) {
            m_PetAnimation.PetAnimation(PetAnimatoin.HIT, 2);
            yield return new WaitForEndOfFrame();
            SetNextState(PetState.ATTACK, 5);
        }
        NextState(0);
    }

    /// <summary>
    /// Each pass plays ATTACK, refreshes one of the two distances, faces the enemy, stops the agent
    /// and waits 0.5 s before deciding. The player check comes first, so straying too far from the
    /// player sends the pet to CHASE_PLAYER even with an enemy in reach.
    /// </summary>
    IEnumerator ATTACK_STATE() {

        AttackCount = 0;
        bool isSwitch = true;


        Vector3 Distance = Vector3.zero;
        float distancePetToEnemy = 0.0f;


        if (targetEnemy != null) {
            Distance = (targetEnemy.position - m_Transform.position);
            distancePetToEnemy = Distance.sqrMagnitude;
        }



        Vector3 PlayerBtnPet = (targetPlayer.position - m_Transform.position);
        float distancPetToPlayer = PlayerBtnPet.sqrMagnitude;

        while (eCurrentState == PetState.ATTACK) {
            if (targetEnemy == null) {
                SetNextState(PetState.FOLLOW, 5);
            }
            else {
                m_PetAnimation.PetAnimation(PetAnimatoin.ATTACK, 5);

                // isSwitch alternates which distance is refreshed: the enemy distance on pass 1,
                // the player distance on pass 2, the enemy again on pass 3. Each value can
                // therefore be about a second old.
                if (isSwitch) {
                    if (targetEnemy == null) {
                        PlayerBtnPet = (targetPlayer.position - m_Transform.position);
                        distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
                    }
                    else {
                        Distance = (targetEnemy.position - m_Transform.position);
                        distancePetToEnemy = Distance.sqrMagnitude;
                    }
                }
                else {
                    PlayerBtnPet = (targetPlayer.position - m_Transform.position);
                    distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
                }
                isSwitch = !isSwitch;

                // Faces along the last refreshed enemy vector, which may be one pass old.
                Vector3 direction  = Distance.normalized;
                m_Transform.rotation = Quaternion.LookRotation(direction);

                agent.Stop();
                yield return new WaitForSeconds(0.5f);


                // The first swing raises AttackCount from 0 to 1; the next raises it to 2, which
                // wraps to 0.
                AttackCount++;
                if (AttackCount > 1) {
                    AttackCount = 0;
                }

                if (distancPetToPlayer > _chaseToFollowDistance) {
                    SetNextState(PetState.CHASE_PLAYER, 5);
                }
                else if (distancePetToEnemy > _AttackDistanceSquared) {
                    SetNextState(PetState.CLOSE_TO_ENEMY, 5);
                }
            }
            yield return new WaitForEndOfFrame();
        }

        // Resumes pathing after the loop, since every swing stopped the agent.
        if (agent != null) {
            if (agent.enabled) {
                agent.Resume();
            }
        }


        NextState(0);
    }
    #endregion

}
