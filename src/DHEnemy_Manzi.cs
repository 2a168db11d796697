/*
 * Drives one melee enemy through appear, idle, follow, attack and death states. Each state is a
 * coroutine that loops while eCurrentState still names it, picks a successor through SetNextState,
 * then hands off through NextState. Setup overrides prepare shaders, distance thresholds, stats
 * from the balance tables, the NavMeshAgent, the collider, the gauge and event links. Distances
 * are compared squared against sqrMagnitude, so each threshold is the square of a range in world
 * units. Attack animations call the public hit methods to deal damage or spawn effects. Death and
 * cutscene kills end in Destroy after a frame-spaced sequence of effects, messages and rewards.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class DHEnemy_Manzi : EnemyAIBase
{
    public eDeadmanType m_eDeadmanType;
    public Transform     m_DisSolvPosition;
    bool bFinish = false;
    /// <summary>
    /// The defaults of 20 only hold until SetLevel, which replaces both thresholds with 500 and 80.
    /// </summary>
    private float _moveDistanceSquared = 20f;//Monster Move
    private float _idleDistanceSquared = 20f;//Monster Idle
    public float firingAngle = 45.0f;
    public float gravity = 8.0f;

    #region VIEW_BASE

    public override void SetLevel()
    {
        m_bPlayerDie = false;
        
        // 500 squared is about 22.4 units: a following enemy farther than this drops back to idle.
        // 80 squared is about 8.9 units: an idle enemy closer than this starts following.
        _moveDistanceSquared = 500f;//Monster Move.  
        _idleDistanceSquared = 80f;//Monster Idle.

        // 4.5 squared is about 2.1 units, the range at which idle or following switches to
        // attacking and at which the attack loop keeps swinging.
        _minAttackEffectRangeSquared = 4.5f;

        originshader = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("BloodWarrior/DHSimpleLineShder");
        DisolveShader = Shader.Find("HotCake/DisSolve");

        if (objSkinMeshRender == null)
        {
            // The renderer is searched by child name only when none was assigned; if the search
            // also fails, OnBlink and the shader swaps do nothing.
            objSkinMeshRender = transform.Find("Base HumanPelvis");
        }
        // Puts the materials into their non-blink shader before the enemy is seen.
        OnBlink(false, 0);

        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");
        m_bHIted = false;

        isEnemyDie = false;
        // Starts the quarter-second facing loop, which runs until isEnemyDie is set in
        // DIE_STAND_STATE.
        StartCoroutine("IELateUpdate");
    }
    protected override void OnBlink(bool Blink, int id)
    {
        if (objSkinMeshRender == null)
        {
            return;
        }
        // While the blink flag is set, every call returns at once, including calls that would
        // restore the normal shader. Whoever sets the flag must clear it before restoring.
        if (m_bHitBlinkWoking) return;
        if (Blink)
        {
            foreach (Material m in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                m.shader = Blinkshader;
                m.SetColor("_RimColor", new Color(1f, 1f, 1f, 0f));
                m.SetFloat("_Brightness", 3f);
                m.SetFloat("_RimPower", .2f);
                // The flag is set inside the loop, so it is only set when the renderer has at
                // least one material.
                m_bHitBlinkWoking = true;
            }
        }
        else
        {
            foreach (Material m in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                // In attack range (SetInArea(true) from ATTACKING_STATE) the materials get the
                // outline shader with a red rim; otherwise they get the plain diffuse shader.
                if (m_isInArea)
                {
                    m.shader = OutLineshader;
                    m.SetColor("_RimColor", new Color(1f, 0f, 0f, 1f));
                    m.SetFloat("_RimPower", 1.5f);
                }
                else
                {
                    m.shader = originshader;
                }
            }
        }
    }
    public override void AddAnimation()
    {
        // Takes the enemy type from the animation component, so that component must be on the same
        // object before this runs.
        m_Enmeynimation = GetComponent<DHEnemyAnimation>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }
    public override void Initialize()
    {
        m_bHitBlinkWoking = false;
    }
    protected override void SetCSV()
    {
        // In a boss raid, the global game level is overwritten before any stats are read.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {//Boss Hp  Set
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        }

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.DF_BATTLE_FIELD)
        {
            int nDfAtk = DHGameBalance.df_GetAtkLv();
            int nDfDef = DHGameBalance.df_GetDefLv();
            int nDfHpLv = DHGameBalance.df_GetHpLevel();
            int nDfExp = DHGameBalance.df_GetEXP();

            int nDfLevel = SingltonBase<DHGlobal>.Instance.g_dfLevel;
            int nDfChap = 10;
            // Chapter comes from the field level in hundreds. For example, 250 gives 250 / 100 + 1
            // = 3 and 899 gives 9. A negative level or one of 900 or more keeps the default of 10.
            if (nDfLevel >= 0 && nDfLevel < 900)
            {
                nDfChap = nDfLevel / 100 + 1;
            }

            enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(nDfChap, MONSTER.MAN_ZI) + nDfHpLv + AddHP_By_Slider; //Hp
            fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(nDfChap, MONSTER.MAN_ZI) + nDfAtk + AddATK_By_Slider;//Atk
            fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(nDfChap, MONSTER.MAN_ZI) + nDfDef + AddDef_By_Slider;//Def

            nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.MAN_ZI].rewardcoin;//Coin

            // Field chapters above 5 pay the hard experience value; chapters 1 to 5 pay the normal
            // value.
            if (nDfChap > 5)
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.MAN_ZI].hard_exp + nDfExp;
            }
            else
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.MAN_ZI].normal_exp + nDfExp;
            }
        }
        else
        {
            // The warrior reads the unsuffixed keys. Any other character reads the same keys with
            // its player index appended, which replaces the warrior's value. Crack of time uses
            // the highest chapter instead of the current one.
            int nCurrentChap = TPlayerPrefs.GetInt("cur_chap_normal", 0);
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            {
                nCurrentChap = TPlayerPrefs.GetInt("max_chap_lv", 0);
            }

            if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
            {
                nCurrentChap = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
                {
                    nCurrentChap = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                }
            }

            int nAtk = DHGameBalance.GetAtkLv();
            int nDef = DHGameBalance.GetDefLv();
            int nHpLv = DHGameBalance.GetHpLevel();
            int nExp = DHGameBalance.GetEXP();

            enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(nCurrentChap, MONSTER.MAN_ZI) + nHpLv + AddHP_By_Slider; //Hp

            fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(nCurrentChap, MONSTER.MAN_ZI) + nAtk + AddATK_By_Slider;//Atk
            fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(nCurrentChap, MONSTER.MAN_ZI) + nDef + AddDef_By_Slider;//Def


            nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.MAN_ZI].rewardcoin;//Coin

            // Hero mode pays hard plus normal experience plus the level bonus. Hard pays hard plus
            // the bonus. Every other mode pays normal plus the bonus.
            if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.MAN_ZI].hard_exp + nExp + DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.MAN_ZI].normal_exp;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.MAN_ZI].hard_exp + nExp;
            }
            else
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.MAN_ZI].normal_exp + nExp;
            }
        }



        // HP is clamped so a negative sum from the balance tables or the slider never starts the
        // enemy below zero.
        if (enemy_hp <= 0f)
        {
            enemy_hp = 0f;
        }

        // Damage to the player and damage to pets are both derived from the same unscaled attack
        // value.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

        // Crack of time grants no experience, whatever the branches above computed.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            iEnemyExpToPlayer = 0;
        }
        ForTest();
    }

    public override void InitialFindScript()
    {
        isPassAleady = false;

        agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        // If the object has no agent, one is added and fetched again, so the agent is not null for
        // the state coroutines.
        if (agent == null)
        {
            gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }
        agent.avoidancePriority = 70;
        // Stopping at 0.5 units keeps the agent short of the target's centre. The attack switch at
        // about 2.1 units normally fires before the agent would stop.
        agent.stoppingDistance = 0.5f;
    }
    public override void AddEvent()
    {
        if (m_DHDungeonPoolManager == null)
        {
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }

        // OnDestroy removes both of these handlers; they must stay paired, or the sound manager
        // and player controller keep references to a destroyed enemy.
        OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
    }

    public override void SetOption(EnemyOption InEnemyOption)
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            // In a boss zone, following gives up beyond about 6.3 units. Idle range is clamped to
            // it, so 80 becomes min(80, 40) = 40 and follow never starts farther out than it is
            // kept up. If SetLevel runs after this, its 500 and 80 replace both values.
            _moveDistanceSquared = 40f;
            _idleDistanceSquared = Mathf.Min(_idleDistanceSquared, _moveDistanceSquared);
        }

    }

    void OnDestroy()
    {
        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
        // This removes a handler that AddEvent does not add.
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
    }
    public override void AddCollider()
    {
        // The capsule is centred 0.5 up with height 3, so it spans from 1 below to 2 above the
        // pivot. It starts as a trigger; following makes it solid and attacking makes it a trigger
        // again.
        gameObject.AddComponent<CapsuleCollider>();
        gameObject.GetComponent<CapsuleCollider>().center = new Vector3(0, 0.5f, 0);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
        gameObject.GetComponent<CapsuleCollider>().height = 3;
        gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
    }
    public override void AddGaugeBar()
    {
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        scriptEnemyGauge.SetAddPosition(this.transform);
        m_Gauge.transform.localScale= new Vector3(1,1,1);
        // The gauge is created hidden and follows this transform once shown.
        m_Gauge.gameObject.SetActive(false);
    }

    #endregion


    #region AI_OVERRIDE

    IEnumerator APPEAR_STATE()
    {
        SetInArea(false);
        float fDelayTime = 1.25f;
        // Each pass replays the appear animation and requests idle, then waits 1.25 seconds before
        // checking the state again.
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

        // While idle, the body floats without gravity and is put to sleep so physics does not move
        // it.
        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().useGravity = false;
            GetComponent<Rigidbody>().Sleep();
        }
        
        yield return new WaitForEndOfFrame();

        // Values 51 to 99 play the shout, so it fires on 49 of 100 rolls.
        int irnd = UnityEngine.Random.Range(0, 100);
        if (irnd > 50)
        {
            OnEventSound(this.gameObject, eID.MONSTER_ZOMBIE_SHOUT);
        }

        while (eCurrentState == EnemyState.IDLE)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);

            // After the player dies the enemy stays idle. Otherwise the closer test runs first, so
            // a target inside 4.5 always triggers attack rather than follow.
            if (!m_bPlayerDie)
            {
                float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;
                if (enemyDistance < _minAttackEffectRangeSquared)
                    SetNextState(EnemyState.ATTACKING, 12);
                else if (enemyDistance < _idleDistanceSquared)
                    SetNextState(EnemyState.FOLLOWING, 4);
            }
            yield return new WaitForEndOfFrame();
        }

        NextState();
    }

    IEnumerator FOLLOWING_STATE()
    {
        SetInArea(false);
        // Following turns physics on and makes the collider solid, but only when a Rigidbody
        // exists. Without one, the capsule stays a trigger.
        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().WakeUp();
            GetComponent<Rigidbody>().useGravity = true;
            GetComponent<Rigidbody>().isKinematic = false;
            GetComponent<CapsuleCollider>().isTrigger = false;
        }  

        
        // The agent is only re-enabled and resumed while the enemy is alive.
        if (!m_bCurrentDie())
        {
            if (!agent.enabled)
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

            if (agent.enabled)
            {
                agent.Resume();

                // The destination is reset every frame, so the path tracks a moving target.
                agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
            }
            float fDistance = _minAttackEffectRangeSquared;

            // Losing the target beyond the move range wins over attacking. Both checks use the
            // squared distance computed before the agent moved this frame.
            if (distanceSquared > _moveDistanceSquared)
                SetNextState(EnemyState.IDLE, 5);

            else if (distanceSquared < fDistance)
                SetNextState(EnemyState.ATTACKING, 6);

            yield return new WaitForEndOfFrame();
        }

        NextState();
    }

    IEnumerator OnBlinkTime()
    {
        this.OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        // The flag is cleared before the restore call; otherwise OnBlink's early return would
        // leave the blink shader on.
        m_bHitBlinkWoking = false;
        this.OnBlink(false, 60);
    }


    IEnumerator DIE_STAND_STATE()
    {
        isEnemyDie = true;
        // The false call that follows finds the blink flag already set, so the blink shader stays
        // on through the death sequence.
        OnBlink(true, 3);
        OnEventSound(this.gameObject, eID.MONSTER_DIE);
        this.OnBlink(false, 4);
        this.OnDieGroundFX();
        // Each step waits a frame, so ground effects, the explosion, the death message, ground
        // removal and the bonus fall on separate frames before the object is destroyed.
        yield return new WaitForEndOfFrame();

        this.OnDieSkeleton_Explde();
        yield return new WaitForEndOfFrame();

        GetHitedMessage(this.gameObject, eID.MONSTER_DIE);
        yield return new WaitForEndOfFrame();

        OnGoundOff();
        yield return new WaitForEndOfFrame();

        this.OnBonus();

        yield return new WaitForEndOfFrame();

        Destroy(gameObject);
    }

    IEnumerator ATTACKING_STATE()
    {
        // m_bHIted stays true for the whole attack loop. A second start while it is set skips the
        // body and only yields a frame.
        if (m_bHIted == false)
        {
             
            SetInArea(true);

            if (agent.enabled)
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
            float fDistanceBWN = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
            // One roll picks the next swing. Values above 50 choose ATTACK01 (49 of 100) and the
            // rest choose ATTACK02 (51 of 100). It is rolled again only after a swing starts.
            int ran = UnityEngine.Random.Range(0, 100);
            while (eCurrentState == EnemyState.ATTACKING)
            {

                if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) != null
                    && (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < fAddDistance)
                {
                    // No new swing starts while either attack clip is still playing. After
                    // starting one, the loop waits 80 percent of the clip length; a 1-second clip
                    // gives a 0.8-second wait.
                    if (ran > 50)
                    {
                        if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) || m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02))
                        {

                        }
                        else
                        {
                            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);

                            float fTime = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.ATTACK01);
                            yield return new WaitForSeconds(fTime * 0.8f);
                            ran = UnityEngine.Random.Range(0, 100);
                        }
                    }
                    else
                    {
                        if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) || m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02))
                        {

                        }
                        else
                        {
                            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK02);

                            float fTime = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.ATTACK02);
                            yield return new WaitForSeconds(fTime * 0.8f);

                            ran = UnityEngine.Random.Range(0, 100);
                        }
                    }
                }
                else
                {
                    // The target is out of range, so the state is written directly once ATTACK01
                    // is no longer playing: follow if a target exists, otherwise idle. The loop
                    // then ends on its next check.
                    if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01)) { }
                    else
                    {
                        eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) != null) ? EnemyState.FOLLOWING : EnemyState.IDLE;
                        m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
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

    //매니지 원거리 공격  
    public void OnLongDistanceHitPlayerSkill()
    {
        // When the rider is on and a pet object exists, the hand effect lands on the pet;
        // otherwise it lands on the focus target. Its rotation comes from the focus target either
        // way.
        OnEventSound.Invoke(this.gameObject, eID.MONSTER_ZOMBIE_ATTACK);
        GameObject handEffect = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.DEADMAN_HAND_ATK), Vector3.zero, Quaternion.identity);
        if (SingltonBase<DHGlobal>.Instance.g_bRiderOn && DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PET) != null)
        {
            handEffect.transform.position = DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PET).transform.position;
        }
        else
        {
            handEffect.transform.position = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position;
        }

        handEffect.transform.rotation = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).rotation;
        handEffect.SetActive(true);
        if (SingltonBase<DHGlobal>.Instance.g_bRiderOn && DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PET) != null)
        {
            handEffect.GetComponent<DHDeadMan_HandParent>().OnSendMessageByUndead(m_Transform, DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PET).transform.position);
        }
        else
        {
            handEffect.GetComponent<DHDeadMan_HandParent>().OnSendMessageByUndead(m_Transform, OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position);
        }

        // Setting forward replaces the rotation copied from the target, so the effect finally
        // faces the same way as the enemy.
        handEffect.transform.forward = m_Transform.forward;
    }

    public void OnEnemyHitPlayerSkillGround()
    {
        float fAddDistance2 = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
        // 5.2 squared is about 2.3 units; only a target that close is damaged. The ground effect
        // spawns either way.
        if (fAddDistance2 <= 5.2f)
        {
            OnEventSound.Invoke(this.gameObject, eID.SND_MASKER_ATTACK);
            OnEnemyHitUs(eID.HITED_BY_MANZI_SKILL, false);
        }

        float Offset = 1f;
        float Offset2 = 1.5f;
        // The bounce effect appears 1 × 1.5 = 1.5 units ahead of the local position.
        GameObject Groundeffect = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE), m_Transform.localPosition + m_Transform.forward * Offset2 * Offset, Quaternion.identity);
        Groundeffect.SetActive(true);
    }

    public void OnEnemyHitPlayerSkill()
    {
        // 4.2 squared is about 2.05 units, slightly inside the 4.5 range that starts attacks, so a
        // swing begun at the edge can miss.
        float fAddDistance = 4.2f;
        float fAddDistance2 = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
        if (fAddDistance2 <= fAddDistance)
        {
            OnEventSound.Invoke(this.gameObject, eID.SND_MASKER_ATTACK);
            OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
        }
    }

    protected override void OnInsideHited_FX()
    {
        OnEventSound.Invoke(this.gameObject, eID.PLAYER_HITED_BY_ENEMY);
    }
    
    bool OnChangeMount(float fValue)
    {
        // Writes the dissolve amount to every material. It returns true while the amount is below
        // 1 and false once it reaches 1, so a caller can loop until it is false.
        foreach (Material m in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            m.SetFloat("_Amount", fValue);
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

    protected override IEnumerator SimulateProjectile()
    {
        yield return null;
    }

    #endregion

    #region CUSTOM_UPDATE_BEHAIVOUR

    void Update()
    {
    }

    void LateUpdate()
    {
    }
    IEnumerator IELateUpdate()
    {
        // Facing is updated four times a second rather than every frame, and stops once death
        // begins.
        while (!isEnemyDie)
        {
            LookAtTarget();
            yield return new WaitForSeconds(0.25f);
        }
    }

    /// <summary>
    /// 캐릭터가 컷씬에서 죽을 때.
    /// </summary>
    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        // The guard makes a second cutscene kill a no-op, so blood spawns and death starts only
        // once.
        if (isPassAleady == true)
            return;

        isPassAleady = true;
        GameObject BLODD = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0f, 0.5f, 0), Quaternion.identity);
        // The blood is parented to this enemy's parent, not to the enemy, so it outlives the
        // Destroy at the end of the death sequence.
        BLODD.transform.parent = this.transform.parent;
        SetNextState(EnemyState.DIE_STAND, 13);
        // Requests the death state and hands off at once instead of waiting for the current
        // state's loop to notice.
        NextState();
    }

    public void SetDestroyFinish()
    {
    }

    #endregion

    #region CUSTOM_SUB_FUNCTION

    IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood)
    {

        yield return new WaitForEndOfFrame();
        
    }

    #endregion
    public bool m_bFinishWork
    {
        // Exposes the private finish flag, which starts false, for other scripts to read and set.
        get { return bFinish; }
        set { bFinish = value; }
    }
    public int GetCount()
    {
        // Returns the base class's hit counter unchanged.
        return HitedCount;
    }
}
