/*
 * Runs one soldier unit on the player's side, as a Unity component with a coroutine per state.
 * Each state coroutine loops while eCurrentState equals its state, queues a follow-up state
 * through SetNextState and calls NextState once the state changes. The soldier looks for the
 * nearest object tagged "enemy", either following and attacking it or walking to the
 * "Traget_Player" object and attacking that. SetLevel loads the soldier's own attack, defence and
 * health from saved levels and CSV tables, and SetCSV fills in the opposing monster's stats. The
 * handlers hooked in SetLevel and AddEvent are unhooked in OnDestroy, and SetLevel uses the
 * soldier type that AddAnimation copies in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class DHSlodier : DHSlodierBase
{

    /// <summary>
    /// Fallback target, found by the "Traget_Player" tag in SetLevel and found again in IDLE_STATE
    /// and MOVE_T0_TARGET_STATE. The soldier walks to it and attacks it whenever no enemy is near.
    /// </summary>
    public Transform m_tranSoldierAttackTarget;
    public Transform m_DisSolvPosition;
    /// <summary>
    /// Backing field for m_bFinishWork; new bool() is false.
    /// </summary>
    private bool bFinish = new bool();

    /// <summary>
    /// Squared distance beyond which FOLLOWING_STATE gives up on an enemy and goes back to
    /// MOVE_T0_TARGET. SetLevel sets 500 (about 22.4 units) and SetOption sets 40 for a boss zone,
    /// so whichever of the two runs last decides the value.
    /// </summary>
    private float _moveDistanceSquared = 20;
    public float firingAngle = 45.0f;
    public float gravity = 8.0f;

    /// <summary>
    /// Resets per-life flags, loads the four shaders by name and restores the normal material look.
    /// It then resolves layers, hooks the hit message and loads stats. Each saved level that reads
    /// 0 or below becomes 1, so a save with no "ptop_lv" key reads row 1 of PlayerTopTable.
    /// </summary>
    public override void SetLevel()
    {
        m_bPlayerDie = false;
        _moveDistanceSquared = 500;
        // Compared against squared distances throughout, so 9.5 is an attack radius of about 3.08
        // units.
        _minAttackEffectRangeSquared = 9.5f;
        originshader = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        DisolveShader = Shader.Find("HotCake/DisSolve");
        // When no renderer object was assigned, the child "Base HumanPelvis" is used instead. If
        // that is also missing, OnBlink and the material code have nothing to work on.
        if (objSkinMeshRender == null)
        {
            objSkinMeshRender = transform.Find("Base HumanPelvis");
        }
        // Puts the non-blink shader on the materials, unless a blink is still flagged as running,
        // in which case OnBlink ignores the call.
        OnBlink(false, 0);
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");
        m_bHIted = false;
        isEnemyDie = false;
        // Each call adds one more subscription, and OnDestroy removes one.
        GetHitedMessage += DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
        // Needs an object with this tag in the scene; FindGameObjectWithTag returns null
        // otherwise, and reading .transform then throws.
        m_tranSoldierAttackTarget = GameObject.FindGameObjectWithTag("Traget_Player").transform;

        // The enemy-side top values read below are the defence and health used in damage against
        // the fallback target in OnSoliderHitEnemyOrTarget.
        int ptop_lv = TPlayerPrefs.GetInt("ptop_lv", 0);
        if (ptop_lv <= 0)
        {
            ptop_lv = 1;
        }
        fTopHp = DHGlobal.s_ScriptCSVPool.PlayerTopTable[ptop_lv].Hp;
        fTopDef = DHGlobal.s_ScriptCSVPool.PlayerTopTable[ptop_lv].Def;
        int etop_lv = TPlayerPrefs.GetInt("etop_lv", 0);
        if (etop_lv <= 0)
        {
            etop_lv = 1;
        }
        fEnemyTopHp = DHGlobal.s_ScriptCSVPool.EnemyTopTable[etop_lv].Hp;
        fEnemyTopDef = DHGlobal.s_ScriptCSVPool.EnemyTopTable[etop_lv].Def;
        int lv = 1;
        // Three groups of types read three different tables and saved-level keys. Any type not
        // listed keeps its earlier attack, defence and health.
        switch (m_SoliderType)
        {
            case SoliderType.SOLDIER_00_ROW:
                lv = TPlayerPrefs.GetInt("Soldier_0", 0);
                if (lv <= 0)
                {
                    lv = 1;
                }
                fSoldier_Atk = DHGlobal.s_ScriptCSVPool.SoldierRowInfo[lv].Atk;
                fSoldier_Def = DHGlobal.s_ScriptCSVPool.SoldierRowInfo[lv].Def;
                fSoldier_HP = DHGlobal.s_ScriptCSVPool.SoldierRowInfo[lv].Hp;
                break;
            case SoliderType.SOLDIER_01:
            case SoliderType.SOLDIER_02:
            case SoliderType.SOLIDER_03:
                lv = TPlayerPrefs.GetInt("soldier_1", 0);
                if (lv <= 0)
                {
                    lv = 1;
                }
                fSoldier_Atk = DHGlobal.s_ScriptCSVPool.SolidersInfo[lv].Atk;
                fSoldier_Def = DHGlobal.s_ScriptCSVPool.SolidersInfo[lv].Def;
                fSoldier_HP = DHGlobal.s_ScriptCSVPool.SolidersInfo[lv].Hp;
                break;
            case SoliderType.GENERAL_01:
            case SoliderType.GENERAL_02:
            case SoliderType.DINOSAURIA_0:
            case SoliderType.GLADATOR:
                lv = TPlayerPrefs.GetInt("general_01", 0);
                if (lv <= 0)
                {
                    lv = 1;
                }
                fSoldier_Atk = DHGlobal.s_ScriptCSVPool.GeneralInfo[lv].Atk;
                fSoldier_Def = DHGlobal.s_ScriptCSVPool.GeneralInfo[lv].Def;
                // Health, attack and defence all come from GeneralInfo at the general's level.
                // The level key is "general_01" for every general-type
                // soldier.
                fSoldier_HP = DHGlobal.s_ScriptCSVPool.GeneralInfo[lv].Hp;
                break;
        }
    }
    /// <summary>
    /// Swaps the shader on every material of the skin renderer. While m_bHitBlinkWoking is true,
    /// both blink and unblink calls return at once, so a running blink can't be interrupted. Blink
    /// sets the ghost shader with a white rim and brightness 3; unblink uses the red-rimmed outline
    /// shader when m_isInArea is set, and the original shader otherwise.
    /// </summary>
    protected override void OnBlink(bool Blink, int id)
    {
        if (objSkinMeshRender == null)
        {
            return;
        }
        if (m_bHitBlinkWoking) return;
        if (Blink)
        {
            foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                mat.shader = Blinkshader;
                mat.SetColor("_RimColor", new Color(1, 1, 1, 0));
                mat.SetFloat("_Brightness", 3);
                mat.SetFloat("_RimPower", 0.2f);
                // Set inside the loop, so with no materials the flag stays false.
                m_bHitBlinkWoking = true;
            }
        }
        else
        {
            foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                if (m_isInArea == true)
                {
                    mat.shader = OutLineshader;
                    mat.SetColor("_RimColor", new Color(1, 0, 0, 1));
                    mat.SetFloat("_RimPower", 1.5f);
                }
                else
                {
                    mat.shader = originshader;
                }
            }
        }
    }

    /// <summary>
    /// Takes the soldier type from DHSoldierAnimation, which must be on the same object;
    /// GetComponent returns null otherwise and the next line throws.
    /// </summary>
    public override void AddAnimation()
    {
        m_SoldierAnimBase = GetComponent<DHSoldierAnimation>();
        m_SoliderType = m_SoldierAnimBase.m_SoliderType;
    }
    public override void Initialize()
    {
        // Clears the blink flag so that the first OnBlink calls are not ignored.
        m_bHitBlinkWoking = false;
    }

    /// <summary>
    /// Computes the stats of the opposing monster, always DF_YETI_MONSTER here. Health, attack and
    /// defence are each a chapter base plus a level bonus plus a slider addition. In
    /// DF_BATTLE_FIELD the chapter comes from g_dfLevel in bands of 100; in every other mode it
    /// comes from saved chapter keys.
    /// </summary>
    protected override void SetCSV()
    {
        // In boss raid the global game level is set from the boss level before any lookups below.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();

        }
        MONSTER eMonsterID = MONSTER.DF_YETI_MONSTER;

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.DF_BATTLE_FIELD)
        {
            int nAtk_By_Lv = DHGameBalance.df_GetAtkLv();
            int nDef_By_Lv = DHGameBalance.df_GetDefLv();
            int nHP_By_Lv = DHGameBalance.df_GetHpLevel();
            int nAdd_EXP_By_Lv = DHGameBalance.df_GetEXP();

            // Bands of 100 levels give chapters 1 to 9: g_dfLevel 250 gives chapter 3. Levels of
            // 900 and above fall into the else branch and give 10, and so does a negative level,
            // since it fails every range test.
            int nChapter = SingltonBase<DHGlobal>.Instance.g_dfLevel;
            //1부터 시작임 1 ~
            if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 0 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 100)
            {
                nChapter = 1;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 100 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 200)
            {
                nChapter = 2;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 200 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 300)
            {
                nChapter = 3;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 300 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 400)
            {
                nChapter = 4;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 400 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 500)
            {
                nChapter = 5;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 500 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 600)
            {
                nChapter = 6;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 600 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 700)
            {
                nChapter = 7;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 700 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 800)
            {
                nChapter = 8;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 800 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 900)
            {
                nChapter = 9;
            }
            else
            {
                nChapter = 10;
            }

            enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(nChapter, eMonsterID) + nHP_By_Lv + AddHP_By_Slider;
            fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(nChapter, eMonsterID) + nAtk_By_Lv + AddATK_By_Slider;
            fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(nChapter, eMonsterID) + nDef_By_Lv + AddDef_By_Slider;
            nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonsterID].rewardcoin;
            // Chapter 6 and above, which means levels from 500 or negative levels, grant hard_exp
            // instead of normal_exp.
            if (nChapter > 5)
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonsterID].hard_exp + nAdd_EXP_By_Lv;
            }
            else
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonsterID].normal_exp + nAdd_EXP_By_Lv;
            }
            // Health that comes out negative is clamped to zero here.
            if (enemy_hp <= 0)
            {
                enemy_hp = 0;
            }
            //1) 캐릭터 : (기본 무기 공격력 + 방어구 (칩 + 탑)) - 적 공격력
            //2) 펫 : (기본 무기 공격력 + 펜던트(칩 + 탑)) - 적 공격력
            fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
            fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);
        }
        else
        {
            // The warrior reads the plain keys; any other player appends its index, so a player
            // whose index value is 2 reads "cur_chap_normal_2", or "max_chap_lv_2" in
            // CRACK_OF_TIME. The fallback is chapter 0 when the key is absent.
            int nNormalChaperLevel = TPlayerPrefs.GetInt("cur_chap_normal", 0);
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
                nNormalChaperLevel = TPlayerPrefs.GetInt("max_chap_lv", 0);
            if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
            {
                nNormalChaperLevel = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
                    nNormalChaperLevel = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
            }
            int nAtk_By_Lv = DHGameBalance.GetAtkLv();
            int nDef_By_Lv = DHGameBalance.GetDefLv();
            int nHP_By_Lv = DHGameBalance.GetHpLevel();
            int nAdd_EXP_By_Lv = DHGameBalance.GetEXP();

            enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(nNormalChaperLevel, eMonsterID) + nHP_By_Lv + AddHP_By_Slider;
            fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(nNormalChaperLevel, eMonsterID) + nAtk_By_Lv + AddATK_By_Slider;
            fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(nNormalChaperLevel, eMonsterID) + nDef_By_Lv + AddDef_By_Slider;
            nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonsterID].rewardcoin;
            // HERO grants hard_exp and normal_exp together, HARD only hard_exp, and every other
            // mode normal_exp.
            if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonsterID].hard_exp + DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonsterID].normal_exp + nAdd_EXP_By_Lv;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonsterID].hard_exp + nAdd_EXP_By_Lv;
            }
            else
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonsterID].normal_exp + nAdd_EXP_By_Lv;
            }
            if (enemy_hp <= 0)
            {
                enemy_hp = 0;
            }
            //1) 캐릭터 : (기본 무기 공격력 + 방어구 (칩 + 탑)) - 적 공격력
            //2) 펫 : (기본 무기 공격력 + 펜던트(칩 + 탑)) - 적 공격력
            fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
            fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);
        }

        // Runs after both branches, so CRACK_OF_TIME always grants zero experience whatever was
        // computed above.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            this.iEnemyExpToPlayer = 0;
        }
    }

    /// <summary>
    /// Resets the one-shot death guard used by SetDestroy and makes sure a NavMeshAgent exists,
    /// adding one if needed. It then sets that agent's avoidance priority to 70 and its stopping
    /// distance to 0.5.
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
        agent.avoidancePriority = 70;
        agent.stoppingDistance = 0.5f;
    }

    /// <summary>
    /// Takes the pool manager from the dungeon manager only if none is set yet. Both event hooks
    /// here are removed again in OnDestroy.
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
    /// A boss zone narrows the follow range to a squared 40, about 6.3 units. This holds only if it
    /// runs after SetLevel, which sets 500.
    /// </summary>
    public override void SetOption(EnemyOption InEnemyOption)
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            _moveDistanceSquared = 40;
        }
    }

    /// <summary>
    /// Unhooks the three handlers added in SetLevel and AddEvent. DHUIScene.DungeonManager and its
    /// controllers must still exist when this object is destroyed.
    /// </summary>
    void OnDestroy()
    {
        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
    }
    /// <summary>
    /// Adds a trigger capsule 3 high with radius 0.5, centred 0.5 up. FOLLOWING_STATE makes it
    /// solid, and the attack states turn it back into a trigger.
    /// </summary>
    public override void AddCollider()
    {
        gameObject.AddComponent<CapsuleCollider>();
        gameObject.GetComponent<CapsuleCollider>().center = new Vector3(0.0f, 0.5f, 0.0f);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
        gameObject.GetComponent<CapsuleCollider>().height = 3f;
        gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
    }

    /// <summary>
    /// Creates the health gauge from the "Enemy/Playergauge" prefab, hands it this transform
    /// through SetAddPosition and leaves it hidden.
    /// </summary>
    public override void AddGaugeBar()
    {
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/Playergauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
        m_Gauge.transform.localScale = Vector3.one;

        m_Gauge.gameObject.SetActive(false);
    }

    /// <summary>
    /// Replays the appear animation and queues IDLE every 1.25 seconds. The loop ends only when
    /// eCurrentState changes, after which NextState is called.
    /// </summary>
    private IEnumerator APPEAR_STATE()
    {
        SetInArea(false);
        float fDelayTime = 1.25f;
        while (eCurrentState == EnemyState.APPEAR)
        {
            m_SoldierAnimBase.SoldierAnimation(EnemeyAnimtionID.APPEAR);
            SetNextState(EnemyState.IDLE, 3);
            yield return new WaitForSeconds(fDelayTime);
        }

        NextState();
        yield break;
    }
    /// <summary>
    /// Turns physics off and then chooses a next state each frame from distances. Random.Range(0,
    /// 100) gives an integer from 0 to 99, so the shout plays for 51 to 99, 49 times in 100.
    /// </summary>
    private IEnumerator IDLE_STATE()
    {

        SetInArea(false);
        if (gameObject.GetComponent<Rigidbody>() != null)
        {
            gameObject.GetComponent<Rigidbody>().useGravity = false;
            gameObject.GetComponent<Rigidbody>().Sleep();
        }

        yield return new WaitForEndOfFrame();
        int irnd = UnityEngine.Random.Range(0, 100);
        if (irnd > 50)
        {
            OnEventSound(gameObject, eID.MONSTER_ZOMBIE_SHOUT);
        }
        float ftDelay = 0;
        while (eCurrentState == EnemyState.IDLE)
        {
            m_SoldierAnimBase.SoldierAnimation(EnemeyAnimtionID.IDLE);
            // Once m_bPlayerDie is set, the soldier only plays the idle animation and queues no
            // new state.
            if (m_bPlayerDie == false)
            {
                ftDelay += Time.deltaTime;


                // Searches for an enemy at most every 0.2 seconds rather than every frame.
                if (ftDelay > 0.2f)
                {
                    // The cast applies before the multiplication: (int)9.5 is 9, so 18 is passed
                    // here.
                    targetPlayer = DHUtility.FindNearestTarget(m_Transform, (int)_minAttackEffectRangeSquared * 2, "enemy");
                    ftDelay = 0;
                    if (targetPlayer != null)
                    {
                        
                        m_Transform.LookAt(targetPlayer);
                    }
                }
                if (m_tranSoldierAttackTarget == null)
                {
                    m_tranSoldierAttackTarget = GameObject.FindGameObjectWithTag("Traget_Player").transform;
                }
                float TargetDistance = (m_tranSoldierAttackTarget.position - m_Transform.position).sqrMagnitude;

                // With an enemy near: attack it inside a squared 9.5, otherwise follow it. With no
                // enemy: attack the fallback target inside the same range, otherwise walk to it.
                if (targetPlayer != null)
                {
                    float enemyDistance = (targetPlayer.position - m_Transform.position).sqrMagnitude;
                    if (enemyDistance < _minAttackEffectRangeSquared)
                    {
                        SetNextState(EnemyState.ATTACKING, 12);
                    }
                    else
                    {
                        SetNextState(EnemyState.FOLLOWING, 4);
                    }
                }
                else
                {
                    if (TargetDistance < _minAttackEffectRangeSquared)
                    {
                        SetNextState(EnemyState.ATTACKING_TARGET, 12);
                    }
                    else
                    {
                        SetNextState(EnemyState.MOVE_T0_TARGET, 4);
                    }
                }
            }
            yield return new WaitForEndOfFrame();
        }

        NextState();
    }



    /// <summary>
    /// Walks to the fallback target on the NavMeshAgent, unless the soldier is already dead. It
    /// switches to FOLLOWING as soon as an enemy is found, and to ATTACKING_TARGET once the target
    /// is within range.
    /// </summary>
    private IEnumerator MOVE_T0_TARGET_STATE()
    {
        if (!m_bCurrentDie())
        {

            if (!agent.enabled)
            {
                agent.enabled = true;
            }
            agent.Resume();
        }
        yield return new WaitForEndOfFrame();

        // This distance is worked out once here and refreshed only every 0.2 seconds below, so the
        // range check can use a value up to 0.2 seconds old.
        float TargetDistance = (m_tranSoldierAttackTarget.position - m_Transform.position).sqrMagnitude;
        targetPlayer = DHUtility.FindNearestTarget(m_Transform, (int)_minAttackEffectRangeSquared * 2, "enemy");
        float ftDelay = 0;
        while (eCurrentState == EnemyState.MOVE_T0_TARGET)
        {
            m_SoldierAnimBase.SoldierAnimation(EnemeyAnimtionID.MOVE);
            if (m_tranSoldierAttackTarget != null)
            {
                
                m_Transform.LookAt(m_tranSoldierAttackTarget);
            }

            ftDelay += Time.deltaTime;


            if (ftDelay > 0.2f)
            {
                targetPlayer = DHUtility.FindNearestTarget(m_Transform, (int)_minAttackEffectRangeSquared * 2, "enemy");
                ftDelay = 0;
                // The target is looked up again on every refresh, with no null check, so the
                // tagged object must exist.
                m_tranSoldierAttackTarget = GameObject.FindGameObjectWithTag("Traget_Player").transform;
                TargetDistance = (m_tranSoldierAttackTarget.position - m_Transform.position).sqrMagnitude;
            }

            // Both the FOLLOWING and the ATTACKING_TARGET request can happen in the same frame,
            // and ATTACKING_TARGET is queued second.
            if (targetPlayer == null)
            {
                if (agent.enabled)
                {
                    agent.SetDestination(m_tranSoldierAttackTarget.position);
                }

            }

            else
            {
                SetNextState(EnemyState.FOLLOWING, 6);
            }
            if (TargetDistance < _minAttackEffectRangeSquared)
            {
                SetNextState(EnemyState.ATTACKING_TARGET, 12);
            }
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

    /// <summary>
    /// Turns physics on while chasing an enemy: the rigidbody wakes, is given gravity and stops
    /// being kinematic, and the capsule becomes solid. This happens only when a Rigidbody exists,
    /// and it also needs the CapsuleCollider from AddCollider.
    /// </summary>
    private IEnumerator FOLLOWING_STATE()
    {
        SetInArea(false);
        if (gameObject.GetComponent<Rigidbody>() != null)
        {
            gameObject.GetComponent<Rigidbody>().WakeUp();
            gameObject.GetComponent<Rigidbody>().useGravity = true;
            gameObject.GetComponent<Rigidbody>().isKinematic = false;
            gameObject.GetComponent<CapsuleCollider>().isTrigger = false;
        }


        if (!m_bCurrentDie())
        {

            if (!agent.enabled)
            {
                agent.enabled = true;
            }
            agent.Resume();
        }
        yield return new WaitForEndOfFrame();
        float ftDelay = 0;
        while (eCurrentState == EnemyState.FOLLOWING)
        {
            m_SoldierAnimBase.SoldierAnimation(EnemeyAnimtionID.MOVE);
            // If the target is lost, the soldier goes back to IDLE.
            if (targetPlayer == null)
            {
                SetNextState(EnemyState.IDLE, 5);
            }
            else
            {
                // The distance is taken before the 0.2-second refresh, so on a refresh frame it
                // belongs to the previous target.
                Vector3 difference = targetPlayer.position - m_Transform.position;
                float distanceSquared = difference.sqrMagnitude;
                float fDistance = _minAttackEffectRangeSquared;
                ftDelay += Time.deltaTime;
                if (ftDelay > 0.2f)
                {
                    targetPlayer = DHUtility.FindNearestTarget(m_Transform, (int)_minAttackEffectRangeSquared * 2, "enemy");
                    ftDelay = 0;
                    if (targetPlayer != null)
                    {

                        m_Transform.LookAt(targetPlayer);
                    }
                }
                if (targetPlayer == null)
                {
                    SetNextState(EnemyState.IDLE, 5);
                }
                else if (distanceSquared > _moveDistanceSquared)
                {
                    SetNextState(EnemyState.MOVE_T0_TARGET, 5);
                }
                else if (distanceSquared < fDistance)
                {
                    SetNextState(EnemyState.ATTACKING, 6);
                }
                else
                {
                    if (agent.enabled)
                    {
                        agent.SetDestination(targetPlayer.position);
                    }
                }
            }
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }
    /// <summary>
    /// Blinks for 0.25 seconds. The flag has to be cleared before unblinking, because OnBlink
    /// ignores every call while it is set.
    /// </summary>
    IEnumerator OnBlinkTime()
    {
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking = false;
        OnBlink(false, 60);

    }

    /// <summary>
    /// Marks the soldier dead, which also ends the IELateUpdate loop, then plays the death sound,
    /// effects and message one frame apart. After OnBlink(true) sets the flag, the OnBlink(false)
    /// call right after it returns at once, and the ghost shader stays on while any material
    /// exists.
    /// </summary>
    private IEnumerator DIE_STAND_STATE()
    {


        isEnemyDie = true;
        OnBlink(true, 3);
        OnEventSound(gameObject, eID.PLAYER_DIE);
        OnBlink(false, 4);
        OnDieGroundFX();
        yield return new WaitForEndOfFrame();
        OnDieSkeleton_Explde();
        yield return new WaitForEndOfFrame();
        GetHitedMessage(gameObject, eID.PLAYER_PARTNER_DIE);
        yield return new WaitForEndOfFrame();
        m_SoldierAnimBase.SoldierAnimation(EnemeyAnimtionID.DIE);
        StartCoroutine("OnDeadTime");
    }
    /// <summary>
    /// Attacks the fallback target while it stays within a squared 9.5. m_bHIted is set while the
    /// loop runs, so a second start of this coroutine only waits a frame. Once the target is out of
    /// range and ATTACK01 has ended, the coroutine writes eCurrentState directly, which ends the
    /// loop before NextState runs.
    /// </summary>
    private IEnumerator ATTACKING_TARGET_STATE()
    {

        if (!m_bHIted)
        {
            SetInArea(true);
            if (agent.enabled)
            {
                agent.Stop();
            }
            if (gameObject.GetComponent<Rigidbody>() != null)
            {
                gameObject.GetComponent<Rigidbody>().useGravity = false;
                gameObject.GetComponent<Rigidbody>().Sleep();
            }
            if (gameObject.GetComponent<Collider>() != null)
            {
                gameObject.GetComponent<Collider>().isTrigger = true;
            }

            float fAddDistance = _minAttackEffectRangeSquared;
            while (eCurrentState == EnemyState.ATTACKING_TARGET)
            {
                // The target is read here before the null check below, so it must exist while this
                // state runs.
                if ((m_tranSoldierAttackTarget.position - m_Transform.position).sqrMagnitude < fAddDistance)
                {
                    if (m_SoldierAnimBase.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
                    {
                        m_SoldierAnimBase.SoldierAnimation(EnemeyAnimtionID.ATTACK01);
                    }
                    if (m_tranSoldierAttackTarget != null)
                    {
                        m_Transform.LookAt(m_tranSoldierAttackTarget);
                    }
                }
                else
                {
                    if (m_SoldierAnimBase.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
                    {

                        // A destroyed Unity object counts as false here, which selects IDLE.
                        eCurrentState = m_tranSoldierAttackTarget ? EnemyState.FOLLOWING : EnemyState.IDLE;
                        m_SoldierAnimBase.SetFullCurrentAnimatoin(0);
                    }
                }
                m_bHIted = true;
                yield return new WaitForEndOfFrame();
            }
            m_bHIted = false;
            Debug.Log("eCurrentState>>>>>>>>>>" + eCurrentState);
            NextState();
        }
        yield return new WaitForEndOfFrame();
    }
    /// <summary>
    /// Works like ATTACKING_TARGET_STATE against the chased enemy with ATTACK02. Here a missing
    /// enemy is checked first and is treated as out of range.
    /// </summary>
    private IEnumerator ATTACKING_STATE()
    {
        if (!m_bHIted)
        {
            SetInArea(true);
            if (agent.enabled)
            {
                agent.Stop();
            }
            if (gameObject.GetComponent<Rigidbody>() != null)
            {
                gameObject.GetComponent<Rigidbody>().useGravity = false;
                gameObject.GetComponent<Rigidbody>().Sleep();
            }
            if (gameObject.GetComponent<Collider>() != null)
            {
                gameObject.GetComponent<Collider>().isTrigger = true;
            }
            float fAddDistance = _minAttackEffectRangeSquared;
            while (eCurrentState == EnemyState.ATTACKING)
            {
                if (targetPlayer && (targetPlayer.position - m_Transform.position).sqrMagnitude < fAddDistance)
                {

                    if (m_SoldierAnimBase.isPlayingNow(EnemeyAnimtionID.ATTACK02) == false)
                    {
                        m_SoldierAnimBase.SoldierAnimation(EnemeyAnimtionID.ATTACK02);
                    }
                    m_Transform.LookAt(targetPlayer);
                }
                else
                {

                    if (m_SoldierAnimBase.isPlayingNow(EnemeyAnimtionID.ATTACK02) == false)
                    {

                        eCurrentState = targetPlayer ? EnemyState.FOLLOWING : EnemyState.IDLE;
                        m_SoldierAnimBase.SetFullCurrentAnimatoin(0);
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
    /// <summary>
    /// Applies one hit. In ATTACKING_TARGET it damages the fallback target's DHTargetEnemy, using
    /// the enemy top defence and health. Otherwise it damages the chased enemy using that enemy's
    /// own defence and health. The hit lands only if the focus point for the attacking state is
    /// within a squared 3.2 of the soldier, about 1.79 units.
    /// </summary>
    void OnSoliderHitEnemyOrTarget()
    {
        if (eCurrentState == EnemyState.ATTACKING_TARGET)
        {
            DHTargetEnemy scriptTargetEnemy = (DHTargetEnemy)m_tranSoldierAttackTarget.GetComponent(typeof(DHTargetEnemy));
            GameObject FXSpartSmall = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), m_tranSoldierAttackTarget.position + m_tranSoldierAttackTarget.forward * 0.01f, Quaternion.identity);
            FXSpartSmall.SetActive(true);
            float DemageValue = DHSoliderInfo.fGetSoliderAtk(fSoldier_Atk, fEnemyTopDef, fEnemyTopHp, true);
            scriptTargetEnemy.OnEnemyGauge(m_Transform, HIT_TYPE.eDEFAULT, DemageValue, false, eLOOKTARGET.PLAYER_AI);

        }
        else if (targetPlayer != null)
        {
            float Dis = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
            if (Dis <= 3.2f)
            {
                OnEventSound(gameObject, eID.MONSTER_ZOMBIE_ATTACK);
                EnemyAIBase scriptEnemy = (EnemyAIBase)targetPlayer.GetComponent(typeof(EnemyAIBase));
                // The hit effect is placed 1 unit above the enemy's position and nudged 0.01 along
                // its facing.
                GameObject FXSpartSmall = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), targetPlayer.position + targetPlayer.forward * 0.01f + new Vector3(0, 1, 0), Quaternion.identity);
                FXSpartSmall.SetActive(true);
                float DemageValue = DHSoliderInfo.fGetSoliderAtk(fSoldier_Atk, scriptEnemy.fEnemyDef, scriptEnemy.enemy_hp, true);
                scriptEnemy.OnEnemyGauge(m_Transform, HIT_TYPE.eDEFAULT, DemageValue, false, eLOOKTARGET.DEFENCE_MODE_PLAYER_AI);
            }

        }
    }

    protected override void OnInsideHited_FX()
    {
        OnEventSound(gameObject, eID.PLAYER_HITED_BY_ENEMY);
    }
    /// <summary>
    /// Writes _Amount on every material. It returns true while the value is below 1 and false from
    /// 1 on: 0.5 gives true, 1.0 gives false.
    /// </summary>
    private bool OnChangeMount(float fValue)
    {
        foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            mat.SetFloat("_Amount", fValue);
        }
        if (fValue >= 1.0f)
        {
            return false;
        }
        else
        {
            return true;
        }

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
    /// Turns toward the target every 0.25 seconds until DIE_STAND_STATE sets isEnemyDie.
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
    /// Runs only once per life, since isPassAleady is reset only in InitialFindScript. It spawns
    /// the blood object 0.5 up under this object's parent, queues DIE_STAND and moves to it at
    /// once.
    /// </summary>
    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {

        if (isPassAleady)
            return;
        isPassAleady = true;

        GameObject LeftBodyProjectile = (GameObject)Instantiate(InBlood, this.transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
        LeftBodyProjectile.transform.parent = this.transform.parent;
        SetNextState(EnemyState.DIE_STAND, 13);
        NextState();
    }
    /// <summary>
    /// Yields a single frame and does nothing else.
    /// </summary>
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


    /// <summary>
    /// Reads and writes bFinish.
    /// </summary>
    public bool m_bFinishWork
    {
        get
        {
            return this.bFinish;
        }
        set
        {
            bFinish = value;
        }
    }

    /// <summary>
    /// Returns the inherited hit counter HitedCount.
    /// </summary>
    public int GetCount()
    {
        return HitedCount;
    }
}
