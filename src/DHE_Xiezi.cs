/*
 * Drives one enemy as a set of coroutine states (APPEAR, IDLE, FOLLOWING, ATTACKING, DIE_STAND).
 * Each state loops while eCurrentState still matches it, then hands over through NextState.
 * SetLevel fixes squared-distance thresholds, shaders and layers, and starts a look-at loop that
 * runs every 0.25 s until isEnemyDie is set. SetCSV derives HP, attack, defence, coins and
 * experience from the game mode and saved chapter progress. Every range here is compared against
 * sqrMagnitude, so each threshold is a squared distance. Hit flashes and the in-range outline swap
 * the shader on every material of objSkinMeshRender, gated by m_bHitBlinkWoking.
 */
using System.Collections;
using UnityEngine;

public class DHE_Xiezi : EnemyAIBase
{
    public eDeadmanType m_eDeadmanType;
    public Transform m_DisSolvPosition;

    /// <summary>
    /// Read and written only through the m_bFinishWork property below.
    /// </summary>
    private bool bFinish = false;
    /// <summary>
    /// Squared distance beyond which FOLLOWING drops back to IDLE. SetLevel sets 500 (about 22.4
    /// units) and SetOption with BOSS_ZONE sets 40, so whichever of the two runs last decides the
    /// value.
    /// </summary>
    private float _moveDistanceSquared = 20.0f;
    /// <summary>
    /// Squared distance under which IDLE starts following. SetLevel sets 80, about 8.9 units.
    /// </summary>
    private float _idleDistanceSquared = 20.0f;
    public float firingAngle = 45.0f;
    public float gravity = 8.0f;

    public override void SetLevel()
    {
        m_bPlayerDie = false;
        _moveDistanceSquared = 500.0f;
        _idleDistanceSquared = 80.0f;
        // A melee range of 2.5 squared is about 1.58 units. The long-distance type widens it to 30
        // (about 5.5 units), and SetCSV later replaces that with a value scaled by the game level.
        _minAttackEffectRangeSquared = 2.5f;

        if(m_eDeadmanType == eDeadmanType.LONG_DISTANCE_ATTACK)
        {
            _minAttackEffectRangeSquared = 30.0f;
        }

        // Shader.Find returns null for a shader that is not in the build. OnBlink assigns these
        // fields straight onto the materials.
        originshader = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        DisolveShader = Shader.Find("HotCake/DisSolve");

        if (objSkinMeshRender == null)
        {
            // transform.Find matches only a direct child by this name. Its Renderer is what
            // OnBlink and OnChangeMount recolour.
            objSkinMeshRender = this.transform.Find("Base HumanPelvis");
        }

        // Puts the materials into the non-blink look: the outline shader when in the attack area,
        // otherwise the original one.
        OnBlink(false, 0);
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");
        m_bHIted = false;
        isEnemyDie = false;

        // Started by its string name. The loop ends by itself once DIE_STAND sets isEnemyDie.
        StartCoroutine("IELateUpdate");
    }

    protected override void OnBlink(bool Blink, int id)
    {
        if (objSkinMeshRender == null)
        {
            return;
        }

        // While a flash is active, both blink-on and blink-off calls are ignored. OnBlinkTime
        // clears the flag before its own restore call so that call goes through.
        if (m_bHitBlinkWoking == true)
        {
            return;
        }

        if (Blink == true)
        {
            // Renderer.materials hands back this renderer's own material instances, so these
            // shader swaps affect only this enemy.
            foreach (Material material in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                material.shader = Blinkshader;
                material.SetColor("_RimColor", new Color(1f, 1f, 1f, 0.0f));
                material.SetFloat("_Brightness", 3f);
                material.SetFloat("_RimPower", 0.2f);
                m_bHitBlinkWoking = true;
            }
        }
        else
        {
            foreach (Material material in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                // While in the attack area the enemy gets a red rim outline; elsewhere it returns
                // to the plain bumped shader.
                if (m_isInArea == true)
                {
                    material.shader = OutLineshader;
                    material.SetColor("_RimColor", new Color(1f, 0f, 0f, 1f));
                    material.SetFloat("_RimPower", 1.5f);
                }
                else
                {
                    material.shader = originshader;
                }
            }
        }
    }

    public override void AddAnimation()
    {
        // If no DHEnemyAnimation is on this GameObject, the next line throws, because it reads
        // m_EnemyType through the null result.
        m_Enmeynimation = GetComponent<DHEnemyAnimation>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }

    public override void Initialize()
    {
        m_bHitBlinkWoking = false;
    }

    protected override void SetCSV()
    {
        // Boss raid overwrites the global game level, which the long-distance range at the end of
        // this method reads.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        }

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.DF_BATTLE_FIELD)
        {
            int iAtk = DHGameBalance.df_GetAtkLv();
            int iDef = DHGameBalance.df_GetDefLv();
            int iHp = DHGameBalance.df_GetHpLevel();
            int iExp = DHGameBalance.df_GetEXP();
            int iArenaLevel = SingltonBase<DHGlobal>.Instance.g_dfLevel;

            // The battlefield level is bucketed in steps of 100 into tiers 1 to 10. For example,
            // 250 falls in 200..299 and gives 3. Any value of 900 or more, and any negative value,
            // reaches the final else and gives 10.
            if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 0 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 100)
            {
                iArenaLevel = 1;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 100 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 200)
            {
                iArenaLevel = 2;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 200 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 300)
            {
                iArenaLevel = 3;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 300 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 400)
            {
                iArenaLevel = 4;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 400 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 500)
            {
                iArenaLevel = 5;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 500 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 600)
            {
                iArenaLevel = 6;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 600 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 700)
            {
                iArenaLevel = 7;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 700 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 800)
            {
                iArenaLevel = 8;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 800 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 900)
            {
                iArenaLevel = 9;
            }
            else
            {
                iArenaLevel = 10;
            }

            // Each stat is the chapter value for this monster at the tier, plus the battlefield
            // level bonus, plus the slider bonus.
            enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(iArenaLevel, MONSTER.XIEZI) + iHp + AddHP_By_Slider;
            fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(iArenaLevel, MONSTER.XIEZI) + iAtk + AddATK_By_Slider;
            fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(iArenaLevel, MONSTER.XIEZI) + iDef + AddDef_By_Slider;
            // Coins and experience come from a fixed row of the monster table.
            nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[28].rewardcoin;

            // Tiers 6 to 10 award hard experience and tiers 1 to 5 award normal experience, each
            // plus the battlefield bonus.
            if (iArenaLevel > 5)
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[28].hard_exp + iExp;
            }
            else
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[28].normal_exp + iExp;
            }

            // A negative HP sum is clamped to 0.
            if (enemy_hp <= 0)
            {
                enemy_hp = 0;
            }
        }
        else
        {
            // Chapter progress comes from saved prefs. Normal play reads the current-chapter key
            // and CRACK_OF_TIME reads the max-chapter key. For any character other than WARRIOR,
            // the same keys are used with the character index appended. A missing key yields 0.
            int iLevelValue = TPlayerPrefs.GetInt("cur_chap_normal", 0);
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            {
                iLevelValue = TPlayerPrefs.GetInt("max_chap_lv", 0);
            }
            if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
            {
                iLevelValue = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
                {
                    iLevelValue = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                }
            }

            int iAtk = DHGameBalance.GetAtkLv();
            int iDef = DHGameBalance.GetDefLv();
            int iHp = DHGameBalance.GetHpLevel();
            int iExp = DHGameBalance.GetEXP();

            enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(iLevelValue, MONSTER.XIEZI) + iHp + AddHP_By_Slider;
            fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(iLevelValue, MONSTER.XIEZI) + iAtk + AddATK_By_Slider;
            fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(iLevelValue, MONSTER.XIEZI) + iDef + AddDef_By_Slider;
            nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[28].rewardcoin;

            // HERO mode adds both hard and normal experience on top of the bonus. HARD gives hard
            // experience only, and every other mode gives normal experience.
            if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[28].hard_exp + iExp + DHGlobal.s_ScriptCSVPool.MonsterTable[28].normal_exp;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[28].hard_exp + iExp;
            }
            else
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[28].normal_exp + iExp;
            }

            if (enemy_hp <= 0)
            {
                enemy_hp = 0;
            }
        }

        // The damage values against the player and against the pet are both derived from the base
        // attack after either branch has set it.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

        if(m_eDeadmanType == eDeadmanType.LONG_DISTANCE_ATTACK)
        {
            // Replaces SetLevel's 30 for the long-distance type. At game level 5 the range becomes
            // 30 + 10 = 40 squared, about 6.3 units.
            _minAttackEffectRangeSquared = 30 + (SingltonBase<DHGlobal>.Instance.m_iGameLevel * 2);
        }

        if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            // CRACK_OF_TIME awards no experience, overriding whatever the branches above set.
            iEnemyExpToPlayer = 0;
        }

        ForTest();
    }

    public override void InitialFindScript()
    {
        isPassAleady = false;
        // Looking up by type-name string returns a Component, hence the cast. If no agent exists,
        // one is added and fetched again so agent is never left null.
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");

        if (agent == null)
        {
            gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }
        agent.avoidancePriority = 70;
        agent.stoppingDistance = 0.5f;
    }

    public override void AddEvent()
    {
        if (m_DHDungeonPoolManager == null)
        {
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }
        // OnDestroy removes both of these subscriptions again.
        OnEventSound += new eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += new DHControlBase.eIDDelegate(OnEventEnemy);
    }

    public override void SetOption(EnemyOption InEnemyOption)
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            // A boss zone shrinks the give-up range to 40 squared, about 6.3 units.
            _moveDistanceSquared = 40.0f;
        }
    }

    private void OnDestroy()
    {
        // Removing a freshly built delegate works because delegates with the same target and
        // method compare equal.
        OnEventSound -= new eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= new DHControlBase.eIDDelegate(OnEventEnemy);
        GetHitedMessage -= new eIDDelegate(DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage);
    }

    public override void AddCollider()
    {
        // AddComponent returns the new collider, and the next lines fetch that same collider. It
        // starts as a trigger; FOLLOWING makes it solid and ATTACKING turns it back into a
        // trigger.
        gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0f, 0.5f, 0f);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.3f;
        gameObject.GetComponent<CapsuleCollider>().height = 2f;
        gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
    }

    public override void AddGaugeBar()
    {
        // The gauge is anchored to this transform and starts hidden.
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
        m_Gauge.transform.localScale = Vector3.one;
        m_Gauge.gameObject.SetActive(false);
    }

    IEnumerator APPEAR_STATE()
    {
        SetInArea(false);
        float fDelayTime = 1.25f;

        // The appear animation replays, and IDLE is requested, every 1.25 s until eCurrentState
        // leaves APPEAR.
        while (eCurrentState == EnemyState.APPEAR)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
            SetNextState(EnemyState.IDLE, 3);
            yield return new WaitForSeconds(fDelayTime);
        }

        NextState();
    }

    IEnumerator IDLE_STATE()
    {
        SetInArea(false);

        // While idle, the rigidbody is parked with gravity off and put to sleep; FOLLOWING wakes
        // it again.
        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().useGravity = false;
            GetComponent<Rigidbody>().Sleep();
        }

        yield return new WaitForEndOfFrame();

        // Random.Range with ints excludes the upper bound, giving 0..99. Only 51..99 play the
        // sound, which is 49 chances in 100.
        int irnd = Random.Range(0, 100);

        if (irnd > 50)
        {
            OnEventSound.Invoke(this.gameObject, eID.SND_XIEZI);
        }

        while (eCurrentState == EnemyState.IDLE)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);

            if (m_bPlayerDie == false)
            {
                float fDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;

                // The attack range is tested first, so a target inside both ranges triggers an
                // attack. At 1.5 units (2.25) the enemy attacks; at 5 units (25) it follows; at 10
                // units (100) it stays idle.
                if (fDistance < _minAttackEffectRangeSquared)
                {
                    SetNextState(EnemyState.ATTACKING, 12);
                }
                else if (fDistance < _idleDistanceSquared)
                {
                    SetNextState(EnemyState.FOLLOWING, 4);
                }
            }

            yield return new WaitForEndOfFrame();
        }

        NextState();
    }

    IEnumerator FOLLOWING_STATE()
    {
        SetInArea(false);

        // While following, the body falls under gravity and the capsule from AddCollider becomes
        // solid.
        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().WakeUp();
            GetComponent<Rigidbody>().useGravity = true;
            GetComponent<Rigidbody>().isKinematic = false;
            GetComponent<CapsuleCollider>().isTrigger = false;
        }

        // The agent is enabled and resumed only while the enemy is alive.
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
            float fDistance = difference.sqrMagnitude;

            // The destination is refreshed every frame, so the path tracks a moving target.
            if (agent.enabled == true)
            {
                agent.Resume();
                agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
            }

            float fAttackDistance = _minAttackEffectRangeSquared;

            // Following continues from 80 out to 500 squared. For example, a target at 15 units
            // (225) is still chased, although IDLE would not have started chasing it. Closing
            // inside the attack range switches the state to ATTACKING.
            if (fDistance > _moveDistanceSquared)
            {
                SetNextState(EnemyState.IDLE, 5);
            }
            else if (fDistance < fAttackDistance)
            {
                SetNextState(EnemyState.ATTACKING, 6);
            }

            yield return new WaitForEndOfFrame();
        }

        NextState();
    }

    /// <summary>
    /// The flash lasts 0.25 s. The flag is cleared before the restore call because OnBlink returns
    /// early while it is set.
    /// </summary>
    IEnumerator OnBlinkTime()
    {
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking = false;
        OnBlink(false, 60);
    }

    IEnumerator DIE_STAND_STATE()
    {
        OnEventSound.Invoke(this.gameObject, eID.MONSTER_HIT);
        // Setting isEnemyDie ends the IELateUpdate look-at loop at its next check.
        isEnemyDie = true;
        OnDieGroundFX();
        yield return new WaitForEndOfFrame();
        // The steps are spread over separate frames: the death message goes out one frame after
        // the ground effect, and the ground is switched off a frame later. The die animation
        // starts two frames after that, and OnDeadTime begins 0.75 s later.
        GetHitedMessage.Invoke(this.gameObject, eID.MONSTER_DIE);
        yield return new WaitForEndOfFrame();
        OnGoundOff();

        yield return new WaitForEndOfFrame();

        yield return new WaitForEndOfFrame();
        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.DIE);
        yield return new WaitForSeconds(0.75f);
        OnEventSound.Invoke(this.gameObject, eID.SND_XIEZI);
        StartCoroutine("OnDeadTime");
    }

    IEnumerator ATTACKING_STATE()
    {
        // The body runs only while m_bHIted is false. The loop sets m_bHIted each pass and clears
        // it on exit, so entering while it is still true just waits one frame and ends without
        // calling NextState.
        if (m_bHIted == false)
        {
            SetInArea(true);
            // Movement stops, physics is frozen and the collider becomes a trigger for the length
            // of the attack.
            if (agent.enabled == true) agent.Stop();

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
            // A Unity object converts to false when it is null or destroyed, in which case the
            // start distance is 0.
            float fDistanceBWN = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude : 0f;

            while (eCurrentState == EnemyState.ATTACKING)
            {
                // Long-distance type: under 4 squared (2 units) it plays ATTACK01, and between 4
                // and the range it plays ATTACK02. Beyond that it leaves the state. With a range
                // of 40, a target at 3 units (9) gets ATTACK02, and one at 7 units (49) ends the
                // attack.
                if(m_eDeadmanType == eDeadmanType.LONG_DISTANCE_ATTACK)
                {
                    if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
                    {
                        fDistanceBWN = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;

                        if (4f > fDistanceBWN)
                        {
                            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                            yield return new WaitForEndOfFrame();
                        }
                        else if (fDistanceBWN > 4f && fDistanceBWN < fAddDistance)
                        {
                            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK02);
                            yield return new WaitForEndOfFrame();
                        }
                        else
                        {
                            eCurrentState = ((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) ? EnemyState.FOLLOWING : EnemyState.IDLE);
                            m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
                        }
                    }
                    else
                    {
                        eCurrentState = ((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) ? EnemyState.FOLLOWING : EnemyState.IDLE);
                    }

                    // The long-distance branch re-checks distance only every 0.15 s plus a frame.
                    yield return new WaitForSeconds(0.15f);
                }
                else
                {
                    // Melee type: the state is left only once ATTACK01 is no longer playing, so a
                    // swing already under way finishes before the enemy follows or idles.
                    if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
                    {
                        if ((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < fAddDistance)
                        {
                            if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
                            {
                                m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                            }
                        }
                        else
                        {
                            if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
                            {
                                eCurrentState = ((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) ? EnemyState.FOLLOWING : EnemyState.IDLE);
                                m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
                            }
                        }
                    }
                    else
                    {
                        if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
                        {
                            eCurrentState = ((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) ? EnemyState.FOLLOWING : EnemyState.IDLE);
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

    public void OnEnemyHitPlayerSkill()
    {
        float fAttackDistance = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;

        // A hit lands only if the attack focus is within 3.2 squared, about 1.79 units, at the
        // moment of the call.
        if (fAttackDistance <= 3.2f)
        {
            OnEventSound.Invoke(this.gameObject, eID.SND_XIEZI);
            OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
        }
    }

    protected override void OnInsideHited_FX()
    {
        OnEventSound.Invoke(this.gameObject, eID.PLAYER_HITED_BY_ENEMY);
    }

    bool OnChangeMount(float fValue)
    {
        // Sets the shared _Amount parameter on every material. The method returns true while the
        // value is below 1 and false once it reaches 1.
        foreach (Material material in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            material.SetFloat("_Amount", fValue);
        }

        if (fValue >= 1)
            return false;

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
        // Turns toward the target four times a second instead of every frame, until death.
        while(!isEnemyDie)
        {
            LookAtTarget();

            yield return new WaitForSeconds(0.25f);
        }
    }

    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        // Together with InitialFindScript resetting isPassAleady, this guard lets each spawn enter
        // death only once.
        if (isPassAleady == true)
        {
            return;
        }

        isPassAleady = true;

        // The blood prefab spawns 0.5 units above the enemy and is parented to the enemy's parent
        // rather than the enemy itself.
        GameObject m_Hp = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0f, 0.5f, 0f), Quaternion.identity);
        m_Hp.transform.parent = this.transform.parent;

        // DIE_STAND is requested and then entered immediately through NextState, without waiting
        // for the current state's loop.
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

    #region New Raid Boss
    /// <summary>
    /// A plain accessor over bFinish.
    /// </summary>
    public bool m_bFinishWork
    {
        get { return bFinish; }
        set { bFinish = value; }
    }

    /// <summary>
    /// Returns the inherited HitedCount unchanged.
    /// </summary>
    public int GetCount()
    {
        return HitedCount;
    }
    #endregion
}
