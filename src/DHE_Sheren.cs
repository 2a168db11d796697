/*
 * Controls one enemy type in a Unity dungeon through a state machine of coroutines. SetLevel sets
 * the distance ranges, shaders and layers, and SetCSV works out health, attack, defense and
 * experience from the game mode, chapter and level values. APPEAR, IDLE, FOLLOWING, ATTACKING and
 * DIE_STAND each loop while eCurrentState still matches, then call NextState. Distances to the
 * focus target are compared as squared magnitudes against the squared range fields. The states
 * also share the NavMeshAgent, the Rigidbody and collider settings, and the m_bHitBlinkWoking flag
 * that gates shader swaps.
 */
using UnityEngine;
using System.Collections;

public class DHE_Sheren : EnemyAIBase
{
    /// <summary>
    /// When this is LONG_DISTANCE_ATTACK, SetCSV widens _minAttackEffectRangeSquared by twice the
    /// current game level.
    /// </summary>
    public eDeadmanType m_eDeadmanType;

    /// <summary>
    /// Position and rotation source for the missile spawned in OnSnackSpitMissile.
    /// </summary>
    public Transform m_tranMouse;

    public Transform m_DisSolvPosition;

    /// <summary>
    /// Backing field for the m_bFinishWork property.
    /// </summary>
    bool bFinish = false;
    /// <summary>
    /// Compared against squared distances, so the value 7 set in SetLevel means about 2.65 units.
    /// Beyond it ATTACKING_STATE picks ATTACK02, and within it ATTACK01. OnEnemyHitPlayerSkill only
    /// deals damage within it.
    /// </summary>
    protected float _LongdisanceAttackRange = 15;

    /// <summary>
    /// Squared leash distance: FOLLOWING_STATE gives up and returns to IDLE beyond it. SetLevel
    /// raises it to 500 (about 22.4 units), and SetOption BOSS_ZONE lowers it to 40.
    /// </summary>
    float _moveDistanceSquared = 20;

    /// <summary>
    /// IDLE_STATE starts following when the target is closer than this squared distance. The 80
    /// from SetLevel is about 8.9 units.
    /// </summary>
    float _idleDistanceSquared = 20;

    public float firingAngle = 45.0f; // Firing angle

    public float gravity = 8.0f; // The gravity buddy
    public DHE_Sheren() { }

    /// <summary>
    /// Resets the per-spawn flags and ranges, looks up shaders and layers, then starts the look-at
    /// loop. The shaders are found before OnBlink(false) runs, so that call can assign
    /// originshader.
    /// </summary>
    public override void SetLevel()
    {
        m_bPlayerDie = false;

        _moveDistanceSquared = 500.0f;

        _idleDistanceSquared = 80.0f;

        _minAttackEffectRangeSquared = 30;
        _LongdisanceAttackRange = 7;

        if (m_eDeadmanType == eDeadmanType.LONG_DISTANCE_ATTACK)
            _minAttackEffectRangeSquared = 30;

        originshader = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        DisolveShader = Shader.Find("HotCake/DisSolve");

        // Falls back to a child looked up by name. If none exists, objSkinMeshRender stays null
        // and OnBlink returns at once.
        if (objSkinMeshRender == null)
        {
            objSkinMeshRender = transform.Find("Base HumanPelvis");
        }

        // Puts every material into the outline or original shader, depending on m_isInArea.
        OnBlink(false, 0);
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");

        m_bHIted = false;
        isEnemyDie = false;

        // Started by name; the loop ends on its own once isEnemyDie becomes true.
        StartCoroutine("IELateUpdate");
    }

    /// <summary>
    /// With Blink true, each material switches to the ghost shader with a white rim and
    /// m_bHitBlinkWoking is set. Further calls then return early until OnBlinkTime clears the flag.
    /// With Blink false, materials return to the outline or original shader.
    /// </summary>
    protected override void OnBlink(bool Blink, int id)
    {
        if (objSkinMeshRender == null)
        {
            return;
        }

        if (m_bHitBlinkWoking)
        {
            return;
        }

        if (Blink)
        {
            foreach (Material t_Material in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                t_Material.shader = Blinkshader;
                t_Material.SetColor("_RimColor", new Color(1.0f, 1.0f, 1.0f, 0.0f));
                t_Material.SetFloat("_Brightness", 3.0f);
                t_Material.SetFloat("_RimPower", 0.2f);
                m_bHitBlinkWoking = true;
            }
        }
        else
        {
            foreach (Material t_Material in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                // m_isInArea is set true by ATTACKING_STATE, so attacking enemies get a red rim
                // outline.
                if (m_isInArea)
                {
                    t_Material.shader = OutLineshader;
                    t_Material.SetColor("_RimColor", new Color(1.0f, 0.0f, 0.0f, 1.0f));
                    t_Material.SetFloat("_RimPower", 1.5f);
                }
                else
                {
                    t_Material.shader = originshader;
                }
            }
        }
    }

    /// <summary>
    /// Caches the DHEnemyAnimation component, which must already be on this GameObject because its
    /// m_EnemyType is read at once.
    /// </summary>
    public override void AddAnimation()
    {
        m_Enmeynimation = GetComponent<DHEnemyAnimation>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }

    public override void Initialize()
    {
        m_bHitBlinkWoking = false;
    }

    /// <summary>
    /// Fills in combat stats. Battle-field mode uses battle-field level buckets, while every other
    /// mode uses the stored chapter for the current player. Afterwards it derives player and pet
    /// damage and adjusts range and experience for special modes.
    /// </summary>
    protected override void SetCSV()
    {
        // The boss raid overrides m_iGameLevel, which later feeds the long-range widening in this
        // same method.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        }

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.DF_BATTLE_FIELD)
        {
            int g_member_battle = DHGameBalance.df_GetAtkLv();
            int g_member_def = DHGameBalance.df_GetDefLv();
            int g_member_hp = DHGameBalance.df_GetHpLevel();
            int g_member_exp = DHGameBalance.df_GetEXP();

            int g_df_level = SingltonBase<DHGlobal>.Instance.g_dfLevel;

            // Buckets g_dfLevel by hundreds into 1 to 10. For example, 250 gives 3. Values of 900
            // or more, and negative values, fall to the else branch and give 10.
            if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 0 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 100)
            {
                g_df_level = 1;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 100 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 200)
            {
                g_df_level = 2;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 200 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 300)
            {
                g_df_level = 3;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 300 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 400)
            {
                g_df_level = 4;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 400 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 500)
            {
                g_df_level = 5;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 500 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 600)
            {
                g_df_level = 6;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 600 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 700)
            {
                g_df_level = 7;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 700 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 800)
            {
                g_df_level = 8;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 800 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 900)
            {
                g_df_level = 9;
            }
            else
            {
                g_df_level = 10;
            }

            // Each stat is the chapter table value for this monster plus the member level bonus
            // plus the slider addition.
            enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(g_df_level, MONSTER.SHEREN) + g_member_hp + AddHP_By_Slider;
            fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(g_df_level, MONSTER.SHEREN) + g_member_battle + AddATK_By_Slider;
            fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(g_df_level, MONSTER.SHEREN) + g_member_def + AddDef_By_Slider;
            nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.SHEREN].rewardcoin;

            // Buckets 6 to 10 (g_dfLevel of 500 or more, or negative) award hard_exp instead of
            // normal_exp.
            if (g_df_level > 5)
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.SHEREN].hard_exp + g_member_exp;
            }
            else
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.SHEREN].normal_exp + g_member_exp;


            // Keeps health from starting below zero when the added terms are negative.
            if (enemy_hp <= 0)
            {
                enemy_hp = 0;
            }
        }
        else
        {

            // Missing keys default to chapter 0. The warrior reads unsuffixed keys, other players
            // read keys suffixed with their index, and CRACK_OF_TIME reads the max chapter instead
            // of the current one.
            int cur_chap = TPlayerPrefs.GetInt("cur_chap_normal", 0);

            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            {
                cur_chap = TPlayerPrefs.GetInt("max_chap_lv", 0);
            }

            if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
            {
                cur_chap = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

                if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
                {
                    cur_chap = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                }
            }

            int g_member_battle = DHGameBalance.GetAtkLv();
            int g_member_def = DHGameBalance.GetDefLv();
            int g_member_hp = DHGameBalance.GetHpLevel();
            int g_member_exp = DHGameBalance.GetEXP();

            enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(cur_chap, MONSTER.SHEREN) + g_member_hp + AddHP_By_Slider;
            fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(cur_chap, MONSTER.SHEREN) + g_member_battle + AddATK_By_Slider;
            fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(cur_chap, MONSTER.SHEREN) + g_member_def + AddDef_By_Slider;
            nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.SHEREN].rewardcoin;

            // HERO awards hard_exp and normal_exp together, HARD awards only hard_exp, and any
            // other mode awards normal_exp.
            if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.SHEREN].hard_exp + g_member_exp + DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.SHEREN].normal_exp;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.SHEREN].hard_exp + g_member_exp;
            }
            else
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.SHEREN].normal_exp + g_member_exp;


            if (enemy_hp <= 0)
            {
                enemy_hp = 0;
            }
        }

        // Player damage is derived from the raw attack value, which stays in fOrinAtkDmgByEnemy so
        // the pet formula can use it too.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);

        //명령 펫용 대미지 계산식
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

        if (m_eDeadmanType == eDeadmanType.LONG_DISTANCE_ATTACK)
        {
            // Overrides the 30 set in SetLevel. For example, game level 5 gives 30 + 10 = 40,
            // about 6.3 units.
            _minAttackEffectRangeSquared = 30 + (SingltonBase<DHGlobal>.Instance.m_iGameLevel * 2);
        }

        // Experience is computed first and then zeroed in this mode.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            iEnemyExpToPlayer = 0;
        }


        ForTest();
    }

    /// <summary>
    /// Clears isPassAleady so SetDestroy can run again, and makes sure a NavMeshAgent exists by
    /// adding one if it is missing.
    /// </summary>
    public override void InitialFindScript()
    {
        isPassAleady = false;
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");


        if (agent == null)
        {
            gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }

        // In Unity a lower avoidance priority is more important, so 70 lets more important agents
        // push this one aside.
        agent.avoidancePriority = 70;
        agent.stoppingDistance = 0.5f;
    }

    /// <summary>
    /// The pool manager is only fetched if not already set. The sound and player-event
    /// subscriptions are removed again in OnDestroy.
    /// </summary>
    public override void AddEvent()
    {
        if (m_DHDungeonPoolManager == null)
        {
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }

        OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
    }

    /// <summary>
    /// BOSS_ZONE shrinks the leash to 40 and clamps the idle range to it, for example from 80 down
    /// to 40. Otherwise IDLE could start following at a distance where FOLLOWING would immediately
    /// give up.
    /// </summary>
    public override void SetOption(EnemyOption InEnemyOption)
    {
        switch (InEnemyOption)
        {
            case EnemyOption.BOSS_ZONE:
                {
                    _moveDistanceSquared = 40.0f;
                    _idleDistanceSquared = Mathf.Min(_idleDistanceSquared, _moveDistanceSquared);
                    break;
                }
            case EnemyOption.DEFAULT:
                {
                    break;
                }
        }
    }

    /// <summary>
    /// Removes the handlers that AddEvent attached, so the sound manager and player controller keep
    /// no delegates to this destroyed object.
    /// </summary>
    void OnDestroy()
    {
        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
    }

    /// <summary>
    /// Capsule of height 1 centered at 0.5 runs from the feet to 1 unit up. It starts as a trigger;
    /// FOLLOWING_STATE makes it solid, and ATTACKING_STATE makes the collider a trigger again.
    /// </summary>
    public override void AddCollider()
    {
        gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0, 0.5f, 0);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.2f;
        gameObject.GetComponent<CapsuleCollider>().height = 1.0f;
        gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
    }

    /// <summary>
    /// The gauge is created hidden and anchored to this enemy's transform through SetAddPosition.
    /// </summary>
    public override void AddGaugeBar()
    {
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(this.transform);
        m_Gauge.transform.localScale = Vector3.one;
        m_Gauge.gameObject.SetActive(false);
    }

    /// <summary>
    /// Plays the appear animation and requests IDLE, rechecking every 1.25 s until eCurrentState
    /// leaves APPEAR, then moves on with NextState.
    /// </summary>
    IEnumerator APPEAR_STATE()
    {
        SetInArea(false);
        float fDelayTime = 1.25f;

        while (eCurrentState == EnemyState.APPEAR)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
            SetNextState(EnemyState.IDLE, 3);


            yield return new WaitForSeconds(fDelayTime);
        }

        NextState();
    }

    /// <summary>
    /// Freezes physics while standing still. After one frame it may shout: Random.Range(0, 100)
    /// yields 0 to 99, so the test passes for 51 to 99, a 49 in 100 chance.
    /// </summary>
    IEnumerator IDLE_STATE()
    {
        SetInArea(false);

        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().useGravity = false;
            GetComponent<Rigidbody>().Sleep();
        }

        yield return new WaitForEndOfFrame();

        int irnd = Random.Range(0, 100);

        if (irnd > 50)
            OnEventSound(this.gameObject, eID.MONSTER_ZOMBIE_SHOUT);

        while (eCurrentState == EnemyState.IDLE)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);

            if (m_bPlayerDie == false)
            {
                // Only runs while the player is alive. With the SetLevel values, a squared
                // distance under 30 (about 5.5 units) requests ATTACKING, and under 80 requests
                // FOLLOWING.
                float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;

                if (enemyDistance < _minAttackEffectRangeSquared)
                {
                    SetNextState(EnemyState.ATTACKING, 12);
                }
                else if (enemyDistance < _idleDistanceSquared)
                {
                    SetNextState(EnemyState.FOLLOWING, 4);
                }
            }

            yield return new WaitForEndOfFrame();
        }

        NextState();
    }

    /// <summary>
    /// Wakes physics and makes the collider solid for movement, and enables and resumes the agent
    /// unless the enemy is already dead.
    /// </summary>
    IEnumerator FOLLOWING_STATE()
    {
        SetInArea(false);
        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().WakeUp();
            GetComponent<Rigidbody>().useGravity = true;
            GetComponent<Rigidbody>().isKinematic = false;
            GetComponent<CapsuleCollider>().isTrigger = false;
        }

        if (m_bCurrentDie() == false)
        {
            if (agent.enabled == false)
            {
                agent.enabled = true;
            }

            agent.Resume();
        }

        yield return new WaitForEndOfFrame();

        while (eCurrentState == EnemyState.FOLLOWING)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);

            Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
            float distanceSquared = difference.sqrMagnitude;

            if (agent.enabled == true)
            {
                agent.Resume();
                // The destination is refreshed every frame, so the agent tracks a moving target.
                agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
            }

            float fDistance = _minAttackEffectRangeSquared;

            // Leaving the leash (500 squared by default) returns to IDLE. Coming within the attack
            // range (30 squared or more) switches to ATTACKING.
            if (distanceSquared > _moveDistanceSquared)
            {
                SetNextState(EnemyState.IDLE, 5);
            }
            else if (distanceSquared < fDistance)
            {
                SetNextState(EnemyState.ATTACKING, 6);
            }

            yield return new WaitForEndOfFrame();
        }

        NextState();
    }



    /// <summary>
    /// The flag must be cleared before OnBlink(false); otherwise the early return in OnBlink would
    /// leave the ghost shader on.
    /// </summary>
    IEnumerator OnBlinkTime()
    {
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking = false;
        OnBlink(false, 60);
    }

    /// <summary>
    /// Death sequence, with single frames between steps. Setting isEnemyDie stops the IELateUpdate
    /// loop, and the scream plays 0.45 s after the death animation starts. OnDeadTime runs last.
    /// </summary>
    IEnumerator DIE_STAND_STATE()
    {
        OnEventSound(this.gameObject, eID.MONSTER_HIT);
        isEnemyDie = true;
        OnDieGroundFX();

        yield return new WaitForEndOfFrame();

        GetHitedMessage(this.gameObject, eID.MONSTER_DIE);

        yield return new WaitForEndOfFrame();
        OnGoundOff();

        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.DIE);
        yield return new WaitForSeconds(0.45f);

        OnEventSound(this.gameObject, eID.SND_MON_SCEAM_DIE);

        StartCoroutine("OnDeadTime");
    }

    /// <summary>
    /// Stops the agent, freezes physics and makes the collider a trigger, then keeps starting an
    /// attack whenever no attack clip is playing. It breaks back to FOLLOWING once the target moves
    /// out of _minAttackEffectRangeSquared.
    /// </summary>
    IEnumerator ATTACKING_STATE()
    {


        SetInArea(true);


        if (agent.enabled == true)
        {
            agent.Stop();
        }

        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().useGravity = false;
            GetComponent<Rigidbody>().Sleep();
        }

        if (GetComponent<Collider>() != null)
        {
            GetComponent<Collider>().isTrigger = true;
        }

        while (eCurrentState == EnemyState.ATTACKING)
        {
            // If no focus target is available, the loop just waits frames without attacking.
            if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
            {
                float distance = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;

                if (bWorkingAnimation() == false)
                {
                    // Both attack clips are sped to 1.35x. The far clip plays beyond about 2.65
                    // units and the near clip within it.
                    if (distance > _LongdisanceAttackRange)
                    {

                        m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.ATTACK02, 1.35f);

                        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK02);
                    }
                    else
                    {
                        m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.ATTACK01, 1.35f);
                        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                    }

                    yield return new WaitForEndOfFrame();

                    // When the target has moved out of range, the full animation reset lets the
                    // enemy leave the attack pose and follow the target.
                    if (distance >= _minAttackEffectRangeSquared)
                    {
                        // Writing eCurrentState directly ends the while loop, which then leads to
                        // NextState after the following frame waits.
                        eCurrentState = EnemyState.FOLLOWING;
                        m_Enmeynimation.SetFullCurrentAnimatoin(0);
                    }
                }
                else
                {
                    // Also breaks off in the middle of an attack animation if the target has moved
                    // beyond the attack range.
                    if ((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude > _minAttackEffectRangeSquared)
                    {
                        eCurrentState = EnemyState.FOLLOWING;
                        m_Enmeynimation.SetFullCurrentAnimatoin(0);
                    }
                }

                yield return new WaitForEndOfFrame();
            }

            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForEndOfFrame();
        NextState();
    }

    /// <summary>
    /// Reports whether either attack clip is playing, so ATTACKING_STATE does not restart an attack
    /// in progress.
    /// </summary>
    bool bWorkingAnimation()
    {
        if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
        {
            return true;
        }

        if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 공격하면 해야하는 행동. 
    /// </summary>
    public void OnEnemyHitPlayerSkill()
    {
        float distance = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;


        // The range is checked when the hit lands, not when the attack started, so a target that
        // stepped beyond about 2.65 units takes no damage.
        if (distance <= _LongdisanceAttackRange)
        {
            OnEventSound(this.gameObject, eID.SND_ARACHNID_ATTACK);
            OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
        }
    }

    /// <summary>
    /// The inside-hit effect here is only the hit sound.
    /// </summary>
    protected override void OnInsideHited_FX()
    {
        OnEventSound(this.gameObject, eID.PLAYER_HITED_BY_ENEMY);
    }


    /// <summary>
    /// Writes _Amount to every material. It returns true while fValue is below 1 and false once it
    /// reaches 1, so callers can loop until it is done.
    /// </summary>
    bool OnChangeMount(float fValue)
    {
        foreach (Material t_Material in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            t_Material.SetFloat("_Amount", fValue);
        }

        if (fValue >= 1)
        {
            return false;
        }

        return true;
    }

    void OnRidbody()
    {
    }


    void Update()
    {

    }


    void LateUpdate()
    {
    }

    /// <summary>
    /// Turns toward the target every 0.25 s rather than every frame, until death sets isEnemyDie.
    /// </summary>
    IEnumerator IELateUpdate()
    {
        while (!isEnemyDie)
        {
            LookAtTarget();
            yield return new WaitForSeconds(0.25f);
        }
    }

    /// <summary>
    /// The isPassAleady guard makes repeat calls do nothing until InitialFindScript clears it. The
    /// blood effect spawns 0.5 units up, parented to the enemy's parent rather than to the enemy.
    /// DIE_STAND is then requested and entered at once.
    /// </summary>
    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        if (isPassAleady == true)
            return;

        isPassAleady = true;
        GameObject t_BloodEffect = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
        t_BloodEffect.transform.parent = transform.parent;
        SetNextState(EnemyState.DIE_STAND, 13);
        NextState();
    }

    protected override IEnumerator SimulateProjectile()
    {
        yield return null;
    }

    public void SetDestroyFinish()
    {
    }

    IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood)
    {

        yield return new WaitForEndOfFrame();

    }

    public bool m_bFinishWork
    {
        get { return bFinish; }
        set { bFinish = value; }
    }

    /// <summary>
    /// Returns HitedCount as kept by the base class.
    /// </summary>
    public int GetCount()
    {
        return HitedCount;
    }

    /// <summary>
    /// Instantiates a copy of the object from the pool manager and places it at m_tranMouse. It
    /// aims the copy at the selected player and passes fAttackDemageByEnemy, so SetCSV must have
    /// run first.
    /// </summary>
    void OnSnackSpitMissile()
    {
        OnEventSound(this.gameObject, eID.SND_ARACHNID_ATTACK);
        GameObject t_Missile = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_MISSILE), Vector3.zero, Quaternion.identity);
        t_Missile.transform.position = m_tranMouse.position;
        t_Missile.transform.rotation = m_tranMouse.rotation;
        t_Missile.SetActive(true);
        t_Missile.GetComponent<DHEnemyArcherFire>().SetDirection(m_tranMouse.forward, DHUIScene.DungeonManager.m_SelectedPlayer.transform, this.transform);
        t_Missile.GetComponent<DHEnemyArcherFire>().SetDemage(fAttackDemageByEnemy);
    }


}
