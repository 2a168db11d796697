/*
 * Drives a zombie-type enemy through coroutine states (APPEAR, IDLE, FOLLOWING, ATTACKING,
 * DIE_STAND), switched with SetNextState followed by NextState. SetLevel sets shaders, layers and
 * default ranges and starts a periodic look-at loop, and SetCSV derives hp, attack, defense, coin
 * and experience from the game mode, chapter or battle-field level and the monster table. Each
 * transition compares a squared distance to the focus target against _minAttackEffectRangeSquared,
 * _idleDistanceSquared or _moveDistanceSquared. The long-distance variant spawns a hand object at
 * its target, while the melee variant deals damage only inside a fixed squared distance. Hit and
 * death visuals swap the shaders on the materials of the renderer under objSkinMeshRender.
 */
using UnityEngine;
using System.Collections;

public class DHEnemy_DeadMan : EnemyAIBase
{
    /// <summary>
    /// LONG_DISTANCE_ATTACK widens the attack range in SetLevel and SetCSV and selects the two-band
    /// close/ranged branch in ATTACKING_STATE.
    /// </summary>
    public eDeadmanType m_eDeadmanType;
    public Transform m_DisSolvPosition;
    bool bFinish;
    public bool m_bFinishWork
    {
        get
        {
            return bFinish;
        }
        set
        {
            bFinish = value;
        }
    }
    /// <summary>
    /// These are squared distances, so they are compared with sqrMagnitude and need no square root.
    /// SetLevel replaces both defaults with 500 and 80, and SetOption can lower them afterwards.
    /// </summary>
    private float _moveDistanceSquared = 20.0f;
    private float _idleDistanceSquared = 20.0f;
    public float firingAngle = 45.0f;
    public float gravity = 8.0f;

    ///////////////////SetLevel
    //set all monster status by my level.
    public override void SetLevel()
    {
        m_bPlayerDie = false;
        _moveDistanceSquared = 500.0f;
        _idleDistanceSquared = 80.0f;
        // The melee attack starts when the target is within sqrt(2.5), about 1.58 units. The
        // long-distance value of 30 (about 5.48 units) is later replaced in SetCSV by a value
        // based on the game level.
        _minAttackEffectRangeSquared = 2.5f;
        if (m_eDeadmanType == eDeadmanType.LONG_DISTANCE_ATTACK)
            _minAttackEffectRangeSquared = 30.0f;
        // Shader.Find looks shaders up by name and returns null for a shader not included in the
        // build. These four shaders are the ones OnBlink switches between.
        originshader = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        DisolveShader = Shader.Find("HotCake/DisSolve");

        if (objSkinMeshRender == null)
        {
            // Transform.Find returns null if no child has this name. OnBlink then returns early,
            // so no shader swaps happen.
            objSkinMeshRender = transform.Find("Base HumanPelvis");
        }

        // Puts the normal or outline shader on the materials before the enemy is first seen. This
        // works only while the blink flag is clear, and Initialize clears it.
        OnBlink(false, 0);
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");

        m_bHIted = false;
        isEnemyDie = false;
        // The coroutine is started by name, so the string must match the IELateUpdate method
        // exactly.
        StartCoroutine("IELateUpdate");
    }

    protected override void OnBlink(bool Blink, int id)
    {
        // This early return also leaves the material shaders unchanged when the renderer child was
        // never found.
        if (objSkinMeshRender == null)
        {
            return;
        }
        // While a hit flash is running, every OnBlink call is ignored, including the one that
        // restores the shader. OnBlinkTime clears the flag first so its restore call can take
        // effect.
        if (m_bHitBlinkWoking == true)
        {
            return;
        }

        if (Blink)
        {
            // Renderer.materials gives this object its own material instances, so these shader
            // changes do not reach other enemies that share the same source material.
            foreach (Material currentMaterial in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                currentMaterial.shader = Blinkshader;
                currentMaterial.SetColor("_RimColor", new Color(1F, 1F, 1F, 0.0F));
                currentMaterial.SetFloat("_Brightness", 3);
                currentMaterial.SetFloat("_RimPower", 0.2F);
                m_bHitBlinkWoking = true;
            }
        }
        else
        {
            foreach (Material currentMaterial in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                // Inside the attack area (SetInArea(true) in ATTACKING_STATE), the enemy gets a
                // red rim outline instead of its plain shader.
                if (m_isInArea == true)
                {
                    currentMaterial.shader = OutLineshader;
                    currentMaterial.SetColor("_RimColor", new Color(1F, 0F, 0F, 1.0F));
                    currentMaterial.SetFloat("_RimPower", 1.5F);
                }
                else
                {
                    currentMaterial.shader = originshader;
                }
            }
        }
    }

    public override void AddAnimation()
    {
        // This needs a DHEnemyAnimation on the same object. The enemy type it carries picks the
        // MONSTER row in SetCSV.
        m_Enmeynimation = GetComponent<DHEnemyAnimation>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }

    public override void Initialize()
    {
        m_bHitBlinkWoking = false;
    }

    protected override  void SetCSV()
    {
        // In boss raid mode, this overwrites the global game level, which also changes the
        // long-distance attack range computed at the end of this method.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        }
        // Any enemy type other than the two mapped in the switches below keeps the DEADMAN row.
        MONSTER eMonster = MONSTER.DEADMAN;
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.DF_BATTLE_FIELD)
        {
            switch (m_EnemyType)
            {
                case EnemyType.DEADMAN: eMonster = MONSTER.DEADMAN; break;
                case EnemyType.UNDEADMAN: eMonster = MONSTER.UNDEADMAN; break;
            }
            int iATKLv = DHGameBalance.df_GetAtkLv();
            int iDEFLv = DHGameBalance.df_GetDefLv();
            int iHpLv = DHGameBalance.df_GetHpLevel();
            int iEXPLv = DHGameBalance.df_GetEXP();
            int iLv = SingltonBase<DHGlobal>.Instance.g_dfLevel;

            // This buckets g_dfLevel into tiers of a hundred. For example, 250 gives tier 3 and
            // 950 gives tier 10. Negative values also fall through to the else branch and give
            // tier 10.
            if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 0 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 100)
            {
                iLv = 1;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 100 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 200)
            {
                iLv = 2;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 200 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 300)
            {
                iLv = 3;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 300 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 400)
            {
                iLv = 4;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 400 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 500)
            {
                iLv = 5;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 500 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 600)
            {
                iLv = 6;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 600 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 700)
            {
                iLv = 7;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 700 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 800)
            {
                iLv = 8;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 800 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 900)
            {
                iLv = 9;
            }
            else
            {
                iLv = 10;
            }

            // Each stat is the chapter-table value for the tier, plus the balance-level bonus,
            // plus the slider adjustment.
            enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(iLv, eMonster) + iHpLv + AddHP_By_Slider;
            fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(iLv, eMonster) + iATKLv + AddATK_By_Slider;
            fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(iLv, eMonster) + iDEFLv + AddDef_By_Slider;
            nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonster].rewardcoin;
         
            // Tiers 6 to 10 give hard experience and tiers 1 to 5 give normal experience.
            if (iLv > 5)
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonster].hard_exp + iEXPLv;
            }
            else
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonster].normal_exp + iEXPLv;
            }

            // A negative total from the added bonuses is clamped so hp never starts below zero.
            if (enemy_hp <= 0.0f) { enemy_hp = 0.0f; }

        }
        else
        {
            // The warrior reads unsuffixed preference keys, and other characters append their
            // player index, for example "cur_chap_normal_2". Crack of time mode reads the maximum
            // chapter reached instead of the current one.
            int iLv = TPlayerPrefs.GetInt("cur_chap_normal", 0);

            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            {
                iLv = TPlayerPrefs.GetInt("max_chap_lv", 0);
            }

            if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
            {
                iLv = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
                {
                    iLv = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                }
            }

            int iATKLv = DHGameBalance.GetAtkLv();
            int iDEFLv = DHGameBalance.GetDefLv();
            int iHpLv = DHGameBalance.GetHpLevel();
            int iEXPLv = DHGameBalance.GetEXP();

            switch (m_EnemyType)
            {
                case EnemyType.DEADMAN: eMonster = MONSTER.DEADMAN; break;
                case EnemyType.UNDEADMAN: eMonster = MONSTER.UNDEADMAN; break;
            }

            enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(iLv, eMonster) + iHpLv + AddHP_By_Slider;
            fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(iLv, eMonster) + iATKLv + AddATK_By_Slider;
            fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(iLv, eMonster) + iDEFLv + AddDef_By_Slider;
            nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonster].rewardcoin;

            // HERO mode pays hard plus normal experience, HARD mode pays hard experience, and any
            // other mode pays normal experience. Each of these adds the experience bonus level.
            if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonster].hard_exp + iEXPLv + DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonster].normal_exp;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonster].hard_exp + iEXPLv;
            }
            else
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonster].normal_exp + iEXPLv;
            }

            if (enemy_hp <= 0.0f) { enemy_hp = 0.0f; }
        }
        // The single table attack value is turned into separate damage figures against the player
        // and against the pet.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

        if (m_eDeadmanType == eDeadmanType.LONG_DISTANCE_ATTACK)
            _minAttackEffectRangeSquared = 30 + (SingltonBase<DHGlobal>.Instance.m_iGameLevel * 2);
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            // Crack of time mode always pays zero experience, whatever was computed above.
            iEnemyExpToPlayer = 0;
        }
        ForTest();
    }

    public override void InitialFindScript()
    {
        isPassAleady = false;
        // If the object has no NavMeshAgent, one is added and then fetched again, so agent is set
        // when the settings below are applied.
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        if (agent == null)
        {
            gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }

        // In Unity a lower avoidance priority wins, so an agent set to 70 gives way to agents with
        // lower numbers.
        agent.avoidancePriority = 70;
        agent.stoppingDistance = 0.5f;
    }

    public override void AddEvent()
    {
        if (m_DHDungeonPoolManager == null)
        {
            // The pool manager is taken from the dungeon manager only if none was assigned.
            // OnLongDistanceHitPlayerSkill needs it to get the hand prefab.
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }

        // OnDestroy removes these same handlers so that handlers are not left attached to the
        // dungeon's sound manager and player controller after the enemy is destroyed.
        OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
    }

    public override void SetOption(EnemyOption InEnemyOption)
    {
        // In a boss zone, the enemy gives up the chase beyond sqrt(40) units, and the idle pickup
        // distance is capped to match. For example, an idle value of 80 becomes min(80, 40) = 40.
        // SetLevel overwrites both values, so this must be called after SetLevel to take effect.
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            _moveDistanceSquared = 40.0f;
            _idleDistanceSquared = Mathf.Min(_idleDistanceSquared, _moveDistanceSquared);
        }
    }
   
    private void OnDestroy()
    {
        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
    }

    public override void AddCollider()
    {
        // The capsule starts as a trigger. FOLLOWING_STATE turns the trigger off so the body
        // collides while walking, and ATTACKING_STATE turns it back on.
        gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0, 0.5f, 0);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
        gameObject.GetComponent<CapsuleCollider>().height = 3.0f;
        gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
    }

    #region GaugeBAr
    public override void AddGaugeBar()
    {
        // The gauge is created at the origin and hidden. SetAddPosition ties it to this enemy's
        // transform.
        m_Gauge = (GameObject)Instantiate(

                      PNGResourceLoader.GetPrefab("Enemy/enemygauge"),
                     Vector3.zero,
                     Quaternion.identity
                     );
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
        m_Gauge.transform.localScale = Vector3.one;
        m_Gauge.gameObject.SetActive(false);
    }
    #endregion

    #region FSM
    private IEnumerator APPEAR_STATE()
    {
        SetInArea(false);
        float fDelayTime = 1.25f;
        // Each pass replays the appear animation, queues IDLE and waits 1.25 seconds before
        // checking the state again.
        while (eCurrentState == EnemyState.APPEAR)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
            SetNextState(EnemyState.IDLE, CEnemyFSMSide.SIDE_ID.SIDE_IDLE);
            yield return new WaitForSeconds(fDelayTime);
        }
        NextState();
    }

    private IEnumerator IDLE_STATE()
    {
        SetInArea(false);
        // With gravity off and the rigidbody asleep, the enemy stays put while it waits.
        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().useGravity = false;
            GetComponent<Rigidbody>().Sleep();
        }
        yield return new WaitForEndOfFrame();

        // Random.Range with ints excludes 100, so this gives 0 to 99. Only 51 to 99 pass the
        // check, which is a 49 percent chance to shout.
        int irnd = UnityEngine.Random.Range(0, 100);
        if (irnd > 50)
        {
            OnEventSound(gameObject, eID.MONSTER_ZOMBIE_SHOUT);
        }

        while (eCurrentState == EnemyState.IDLE)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
            if (!m_bPlayerDie)
            {
                Vector3 difference = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position);
                float enemyDistance = difference.sqrMagnitude;
                // The attack range is checked before the pickup distance. For example, a target 5
                // units away gives 25, which is not below the 2.5 melee range but is below 80, so
                // the enemy starts following.
                if (enemyDistance < _minAttackEffectRangeSquared)
                {
                    SetNextState(EnemyState.ATTACKING, CEnemyFSMSide.SIDE_ID.SIDE_ON_SENCE_ATTACKING);
                }
                else if (enemyDistance < _idleDistanceSquared)
                {
                    SetNextState(EnemyState.FOLLOWING, CEnemyFSMSide.SIDE_ID.SIDE_FOLLOWING);
                }
            }
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

    private IEnumerator FOLLOWING_STATE()
    {
        SetInArea(false);

        // Walking needs physics: the rigidbody wakes with gravity on, and the capsule becomes
        // solid instead of a trigger.
        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().WakeUp();
            GetComponent<Rigidbody>().useGravity = true;
            GetComponent<Rigidbody>().isKinematic = false;
            GetComponent<CapsuleCollider>().isTrigger = false;
        }

        // The agent is resumed only while the enemy is alive, so a dying enemy does not start
        // pathing again.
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
                // The destination is refreshed every frame so the path follows a moving target.
                agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
            }
            float fDistance = _minAttackEffectRangeSquared;
            // Leaving the chase beyond 500 (about 22.4 units) while starting it under 80 (about
            // 8.9 units) means a target between the two keeps being followed.
            if (distanceSquared > _moveDistanceSquared)
            {
                SetNextState(EnemyState.IDLE, CEnemyFSMSide.SIDE_ID.SIDE_FOLLOWING_IDLE);
            }
            else if (distanceSquared < fDistance)
            {
                SetNextState(EnemyState.ATTACKING, CEnemyFSMSide.SIDE_ID.SIDE_FOLLOWING_ATTACKING);
            }
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

    private IEnumerator OnBlinkTime()
    {
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        // The flag is cleared before the restore call because OnBlink ignores every request while
        // the flag is set.
        m_bHitBlinkWoking = false;
        OnBlink(false, 60);
    }

    private IEnumerator DIE_STAND_STATE()
    {
        // This ends the IELateUpdate look-at loop.
        isEnemyDie = true;
        OnBlink(true, 3);

        OnEventSound(gameObject, eID.MONSTER_DIE);

        OnBlink(false, 4);
        OnDieGroundFX();

        // Each death step waits for the end of a frame before the next one runs. The final Destroy
        // triggers OnDestroy, which removes the event handlers.
        yield return new WaitForEndOfFrame();
        OnDieSkeleton_Explde();
        yield return new WaitForEndOfFrame();
        GetHitedMessage(gameObject, eID.MONSTER_DIE);
        yield return new WaitForEndOfFrame();
       OnGoundOff();
        yield return new WaitForEndOfFrame();
        OnBonus();
        yield return new WaitForEndOfFrame();
        
        Destroy(gameObject);

    }

    //------------------------------------------------------------------------------
    //Behaviour
    //------------------------------------------------------------------------------
    private IEnumerator ATTACKING_STATE()
    {
        // m_bHIted is set inside the loop and cleared when the loop exits, so a second
        // ATTACKING_STATE that starts while one is running only yields a frame and returns.
        if (m_bHIted == false)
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

            float fAddDistance = _minAttackEffectRangeSquared;
            // A Transform is tested as a bool here, which is false for a null or destroyed object.
            // The distance defaults to 0 when there is no target.
            float fDistanceBWN = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude : 0f;
            while (eCurrentState == EnemyState.ATTACKING)
            {
                if (m_eDeadmanType == eDeadmanType.LONG_DISTANCE_ATTACK)
                {
                    if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
                    {
                        fDistanceBWN = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;

                        // Within 2 units (squared 4), the close attack plays, and from there up to
                        // the attack range the ranged attack plays. A squared distance of exactly
                        // 4 takes the else branch and switches to following.
                        if (4.0f > fDistanceBWN)
                        {
                            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                            yield return new WaitForEndOfFrame();
                        }
                        else if (fDistanceBWN > 4.0f && fDistanceBWN < fAddDistance)
                        {
                            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK02);
                            yield return new WaitForEndOfFrame();
                        }
                        else
                        {
                            // Out of range with a valid target, the enemy follows it.
                            eCurrentState = EnemyState.FOLLOWING;
                            m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
                        }
                    }
                    else
                    {
                        eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.ATTACKING : EnemyState.IDLE);
                    }
                    // Long-distance passes wait an extra 0.15 seconds on top of the frame yield
                    // below.
                    yield return new WaitForSeconds(0.15f);
                }
                else
                {
                    // The melee attack repeats while the target stays in range, and ATTACK01
                    // restarts only after it has stopped playing.
                    if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) && (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < fAddDistance)
                    {
                        if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
                        {
                            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                        }
                    }
                    else
                    {
                        // The enemy leaves for FOLLOWING only once the current swing has finished,
                        // so an attack is never cut short when the target steps away.
                        if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
                        {
                            eCurrentState = EnemyState.FOLLOWING;
                            m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
                        }
                    }
                }
                m_bHIted = true;
                yield return new WaitForEndOfFrame();
            }
            m_bHIted = false;
            NextState();
        }
        yield return new WaitForEndOfFrame();
    }
    public void OnLongDistanceHitPlayerSkill()
    {
        OnEventSound(gameObject, eID.MONSTER_ZOMBIE_ATTACK);
        GameObject clone = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.DEADMAN_HAND_ATK), Vector3.zero, Quaternion.identity);
        // When riding is on and a pet exists, the hand lands on the pet's position instead of the
        // focus target's.
        if (SingltonBase<DHGlobal>.Instance.g_bRiderOn && DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PET) != null)
        {
            clone.transform.position = DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PET).transform.position;
        }
        else
        {
            clone.transform.position = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position;
        }
        clone.transform.rotation = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).rotation;
        clone.SetActive(true);
        if (SingltonBase<DHGlobal>.Instance.g_bRiderOn && DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PET) != null)
        {
            // The hand gets the caster's transform and the same landing point chosen above for its
            // position.
            clone.GetComponent<DHDeadMan_HandParent>().OnSendMessageByUndead(m_Transform, DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PET).transform.position);
        }
        else
        {
            clone.GetComponent<DHDeadMan_HandParent>().OnSendMessageByUndead(m_Transform, OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position);
        }
        // This overwrites the rotation copied from the target, so the hand faces the same way as
        // the enemy.
        clone.transform.forward = m_Transform.forward;
    }

    public void OnEnemyHitPlayerSkill()
    {
        float fDistanceBWNEnemyPlayer = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
        // A hit lands within a squared distance of 3.2 (about 1.79 units), slightly beyond the 2.5
        // melee range, so a target that has just stepped back is still hit.
        if (fDistanceBWNEnemyPlayer <= 3.2f)
        {
            OnEventSound(gameObject, eID.MONSTER_ZOMBIE_ATTACK);
            OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
        }
    }
    protected override void OnInsideHited_FX()
    {
        OnEventSound(gameObject, eID.PLAYER_HITED_BY_ENEMY);
    }
    bool OnChangeMount(float fValue)
    {
        // This sets _Amount on every material. It returns true while the value is below 1 and
        // false once it reaches 1.
        foreach (Material currentMaterial in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            currentMaterial.SetFloat("_Amount", fValue);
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

    IEnumerator IELateUpdate()
    {
        // The enemy turns toward its target every 0.25 seconds rather than every frame. The loop
        // stops when DIE_STAND_STATE sets isEnemyDie.
        while (isEnemyDie == false)
        {
            this.LookAtTarget();
            yield return new WaitForSeconds(0.25f);
        }
    }
    #endregion

    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        
            // isPassAleady is cleared in InitialFindScript and set here, so the blood effect and
            // death state run once per life.
            if (isPassAleady)
                return;
            isPassAleady = true;
            GameObject clone = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0f, 0.5f, 0f),
                Quaternion.identity);

            // The blood effect is parented to the enemy's parent rather than the enemy, so it
            // outlives the Destroy at the end of DIE_STAND_STATE.
            clone.transform.parent = transform.parent;
            SetNextState(EnemyState.DIE_STAND, CEnemyFSMSide.SIDE_ID.SIDE_DIE);
            NextState();

    }

    protected override IEnumerator SimulateProjectile()
    {
        yield return null;
    }

    public void SetDestroyFinish()
    {
    }
    private IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood)
    {
        yield return new WaitForEndOfFrame();
    }
    public int GetCount()
    {
        // This returns the base class hit counter.
        return HitedCount;
    }
}
