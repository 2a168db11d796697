/*
 * Drives a self-destructing enemy that idles until the focus target comes near, chases it with a
 * NavMeshAgent, then charges for one second and explodes, damaging the target only if it is still
 * close. Each state is a coroutine that picks a follow-up with SetNextState and hands over with
 * NextState; every path ends in DIE_STAND, which fires death effects, messages and bonus and
 * destroys the object. SetCSV builds health, attack, defence and experience from the saved
 * chapter, player levels and mode. SetLevel writes the distance thresholds, so SetOption only
 * takes effect when it runs after SetLevel.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class DHEnemy_BombMonster : EnemyAIBase {

    public Transform m_DisSolvPosition;
    private bool bFinish;
    /// <summary>
    /// Squared distances are compared against sqrMagnitude so no square root is taken; SetLevel
    /// replaces these starting values with 500 and 80.
    /// </summary>
    private float _moveDistanceSquared = 20f;
    private float _idleDistanceSquared = 20f;
    public float firingAngle = 45f;
    public float gravity = 8f;

    public bool m_bFinishWork
    {
        get { return bFinish; }
        set { bFinish = value; }
    }

    /// <summary>
    /// Resets per-spawn state and thresholds: follow starts inside 80 (about 8.9 units) and stops
    /// beyond 500 (about 22.4 units), so a target between the two keeps the current state. The
    /// attack range of 1.2 is roughly 1.1 units.
    /// </summary>
    public override void SetLevel()
    {
        m_bPlayerDie = false;
        _moveDistanceSquared = 500f;
        _idleDistanceSquared = 80f;
        _minAttackEffectRangeSquared = 1.2f;
        //Original Shader
        originshader = Shader.Find("Mobile/Diffuse");
        //Blink Shader
        Blinkshader = Shader.Find("Unlit/Additive Colored");
        //Out Line Shader
        OutLineshader = Shader.Find("HotCake/MobileOutlinedDiffuse");
        DisolveShader = Shader.Find("HotCake/DisSolve");
        //Body
        if (objSkinMeshRender == null)
        {
            objSkinMeshRender = transform.Find("Base HumanPelvis");
        }

        //Blink
        OnBlink(false, 0);

        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");
        m_bHIted = false;

        isEnemyDie = false;

        // Starts the facing loop, which runs until isEnemyDie becomes true.
        StartCoroutine("IELateUpdate");
    }

    public override void AddAnimation()
    {
        m_Enmeynimation = GetComponent<DHEnemyAnimation>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }


    public override void Initialize()
    {
        m_bHitBlinkWoking = false;
    }

    protected override void SetCSV()
    {
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        }

        //플레이어 능력 레벨
        int iPlayerAtk = DHGameBalance.GetAtkLv();
        int iPlayerDef = DHGameBalance.GetDefLv();
        int iPlayerHp = DHGameBalance.GetHpLevel();
        int iPlayerExp = DHGameBalance.GetEXP();

        // The chapter key depends on mode and hero: crack of time reads the max chapter, and any
        // hero other than the warrior reads a key suffixed with its index.
        int iChap = TPlayerPrefs.GetInt("cur_chap_normal", 0);

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            iChap = TPlayerPrefs.GetInt("max_chap_lv", 0);

        if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
        {
            iChap = TPlayerPrefs.GetInt("cur_chap_normal_" + (int) DHGlobal.g_CurrentPlayerIndex, 0);

            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
                iChap = TPlayerPrefs.GetInt("max_chap_lv_" + (int) DHGlobal.g_CurrentPlayerIndex, 0);
        }


        // Each stat is the chapter bonus for this monster plus the matching player level plus the
        // slider adjustment.
        enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(iChap, MONSTER.SMALL_BOME) + iPlayerHp + AddHP_By_Slider;
        fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(iChap, MONSTER.SMALL_BOME) + iPlayerAtk + AddATK_By_Slider;
        fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(iChap, MONSTER.SMALL_BOME) + iPlayerDef + AddDef_By_Slider;

        nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.SMALL_BOME].rewardcoin;

        // Experience reward: hero mode adds both table values, hard uses only hard_exp, others
        // only normal_exp, and the player's EXP is added in every case. Example: hard_exp 10,
        // normal_exp 5, player EXP 2 gives 17 in hero mode, 12 in hard and 7 otherwise.
        if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.SMALL_BOME].hard_exp
                                + DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.SMALL_BOME].normal_exp + iPlayerExp;
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.SMALL_BOME].hard_exp + iPlayerExp;
        }
        else
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.SMALL_BOME].normal_exp + iPlayerExp;
        }

        // Derives separate damage values against the player and the pet from the same base attack.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

        // Crack of time overrides the reward computed above, so it must stay after the mode
        // branch.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            iEnemyExpToPlayer = 0;

        ForTest();
    }

    protected override void AddShadow()
    {
        // Shadow and ground ring are parented to m_Dummy_Bottom and zeroed locally so they follow
        // the monster's feet.
        GameObject shadowobj = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SHADOW_PROJECTOR), new Vector3(0, 0, 0), Quaternion.identity);
        shadowobj.SetActive(true);
        shadowobj.transform.parent = m_Dummy_Bottom;
        shadowobj.transform.localPosition = new Vector3(0, 0, 0);
        shadowobj.transform.localRotation = Quaternion.Euler(new Vector3(270.0f, 0, 0));
        shadowobj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        GameObject rotateground = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_ROTATE_GROUND), new Vector3(0, 0, 0), Quaternion.identity);
        rotateground.SetActive(true);
        rotateground.transform.parent = m_Dummy_Bottom;
        rotateground.transform.localPosition = new Vector3(0, 0.1f, 0);
        rotateground.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0, 0));
        rotateground.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }


    public override void InitialFindScript()
    {


        isPassAleady = false;
        // Guarantees an agent exists before the state coroutines call Resume, Stop or
        // SetDestination on it.
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");

        if (agent == null)
        {
            this.gameObject.AddComponent<NavMeshAgent>();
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


        OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        // Subscriptions made here are removed in OnDestroy.
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
    }

    /// <summary>
    /// Boss zones cut the chase range to 50 and clamp idle to no more than that; after SetLevel's
    /// values this gives 50 and min(80, 50) = 50, so follow starts and stops at one distance.
    /// </summary>
    public override void SetOption(EnemyOption InEnemyOption)
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            _moveDistanceSquared = 50f;
            _idleDistanceSquared = Mathf.Min(_idleDistanceSquared, _moveDistanceSquared);
        }
    }

    void OnDestroy()
    {
        m_DHDungeonPoolManager = null;

        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
    }


    /// <summary>
    /// The capsule starts as a trigger; FOLLOWING turns it solid when a Rigidbody is present.
    /// </summary>
    public override void AddCollider()
    {
        this.gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0f, 0.5f, 0f);
        this.gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
        this.gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
        this.gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
    }


    public override void AddGaugeBar()
    {
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);

        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();

        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
        m_Gauge.transform.localScale = Vector3.one;
        // The gauge is created hidden.
        m_Gauge.gameObject.SetActive(false);
    }
    /// <summary>
    /// Freezes the monster for four seconds: physics is put to sleep and animation stopped, then
    /// the loop polls each frame until the deadline passes and returns to IDLE.
    /// </summary>
    IEnumerator ICE_STATE()
    {
        float fTime = Time.time + 4f;
        SetInArea(false);

        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().useGravity = false;
            GetComponent<Rigidbody>().Sleep();
        }

        m_Enmeynimation.AnimationStop();

        bool isWorking = true;
        while (isWorking)
        {
            if (Time.time - fTime > 0f)
            {
                isWorking = false;
            }
            yield return new WaitForEndOfFrame();
        }
        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
        SetNextState(EnemyState.IDLE, 2);
        NextState();
    }
    IEnumerator APPEAR_STATE()
    {
        SetInArea(false);
        float fDelayTime = 1.25f;
        // Replays the appear animation every 1.25 seconds for as long as the current state is
        // still APPEAR.
        while (eCurrentState == EnemyState.APPEAR)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
            SetNextState(EnemyState.IDLE, 3);
            yield return new WaitForSeconds(fDelayTime);
        }
        NextState();
    }

    /// <summary>
    /// Watches the focus target each frame: inside the attack range it arms ATTACKING, otherwise
    /// inside the idle range it arms FOLLOWING. Example: a target 5 units away gives 25, which is
    /// under 80, so FOLLOWING. Nothing changes while the player is dead.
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
        while (eCurrentState == EnemyState.IDLE)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);

            if (m_bPlayerDie == false)
            {
                float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;



                //Attack Effect State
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
    /// Wakes physics and makes the collider solid so the monster pushes against others while it
    /// moves.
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


        // The agent is re-enabled only for a living monster, because DIE_STAND disables it.
        if (m_bCurrentDie() == false)
        {
            if (agent.enabled == false)
            {
                agent.enabled = true;
            }
            agent.Resume();
        }
        yield return new WaitForEndOfFrame();

        // Random.Range with ints excludes 100, so values 61 to 99 trigger the sound: a 39 percent
        // chance.
        int rnd = Random.Range(0, 100);

        if (rnd > 60)
            OnEventSound(this.gameObject, eID.SND_BOBMMON);

        // The destination is refreshed every frame so the chase tracks a moving target. Too far
        // (beyond 500, or 50 in a boss zone) drops back to IDLE; inside the attack range it arms
        // ATTACKING.
        while (eCurrentState == EnemyState.FOLLOWING)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);

            Vector3 difference = (OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position);
            float distanceSquared = difference.sqrMagnitude;

            if (agent.enabled)
            {
                agent.Resume();
                agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
            }


            if (distanceSquared > _moveDistanceSquared)
            {
                SetNextState(EnemyState.IDLE, 5);
            }
            else if (distanceSquared < _minAttackEffectRangeSquared)
            {
                SetNextState(EnemyState.ATTACKING, 6);
            }




            yield return new WaitForEndOfFrame();
        }
        NextState();
    }
    /// <summary>
    /// Blink is turned on for a quarter second, then the flag is cleared so a later hit can blink
    /// again.
    /// </summary>
    IEnumerator OnBlinkTime()
    {
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking = false;
        OnBlink(false, 60);
    }
    /// <summary>
    /// Plays hit feedback and at once moves on: IDLE when the target is inside the attack range,
    /// otherwise FOLLOWING, so a hit resets the monster out of the hit state without waiting.
    /// </summary>
    protected override IEnumerator HITTED_STATE()
    {
        SetInArea(true);
        StartCoroutine("OnBlinkTime");

        GameObject zPrefabboobbArrow = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_RED_BLOOD_HIT), m_Transform.position + new Vector3(0f, 1f, 0f), Quaternion.identity);
        zPrefabboobbArrow.transform.parent = m_Transform.parent;
        zPrefabboobbArrow.SetActive(true);
        OnEventSound(this.gameObject, eID.MONSTER_HIT);


        OnBlink(false, 2);

        if ((OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
        {
            SetNextState(EnemyState.IDLE, 7);
        }
        else
        {
            SetNextState(EnemyState.FOLLOWING, 7);
        }


        NextState();

        yield return new WaitForEndOfFrame();

    }
    /// <summary>
    /// Sets isEnemyDie first, which ends IELateUpdate. It stops navigation and disables the
    /// collider so the dying monster can no longer be hit, then waits one frame before the effects,
    /// messages, bonus and Destroy.
    /// </summary>
    IEnumerator DIE_STAND_STATE()
    {

        isEnemyDie = true;
        OnBlink(true, 3);
        agent.enabled = false;
        GetComponent<CapsuleCollider>().enabled = false;


        yield return new WaitForEndOfFrame();

        OnBlink(false, 4);
        OnDieGroundFX();
        OnDieSkeleton_Explde();
        GetHitedMessage(this.gameObject, eID.MONSTER_DIE);
        OnEventSound(this.gameObject, eID.MONSTER_DIE);

        OnGoundOff();
        OnBonus();
        Destroy(this.gameObject);



    }

    /// <summary>
    /// Tints every material green by fValue and reports whether the value is still below full
    /// intensity.
    /// </summary>
    bool OnSetChangeColor(float fValue)
    {
        foreach (Material m in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            m.SetColor("_Color", new Color(0f, fValue, 0f, 1f));
            m.SetColor("_SpecColor", new Color(0f, fValue, 0f, 1f));
        }

        if (fValue < 1.0)
        {
            return true;
        }
        else

            return false;
    }

    /// <summary>
    /// Charge-then-explode: the agent stops, a warning effect spawns, and over one second the body
    /// turns from black to full green.
    /// </summary>
    IEnumerator ATTACKING_STATE()
    {
        SetInArea(true);
        if (agent.enabled)
        {
            agent.Stop();
        }

        float ft = 0f;
        float fColor = 0f;
        //Fx
        GameObject zPrefabboobbArrow = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_READY_ACID_EXPLODE), m_Transform.position + new Vector3(0f, 0.25f, 0f), Quaternion.identity);

        zPrefabboobbArrow.transform.parent = m_Transform.parent;

        zPrefabboobbArrow.SetActive(true);

        float fDealyTime = Time.time + 1f;

        while (fDealyTime - Time.time > 0f)
        {
            // ft accumulates frame time and Lerp clamps it, so the colour reaches 1 at about one
            // second and stays there.
            fColor = Mathf.Lerp(0.0f, 1f, ft += Time.deltaTime);
            OnSetChangeColor(fColor);
            yield return new WaitForEndOfFrame();
        }



        // Uses a wider radius than the trigger range: 2 squared is about 1.41 units, so a target
        // that stepped slightly away after the charge began is still hit.
        float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;
        if (enemyDistance < 2f)
        {
            OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
        }

        GameObject obj00 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ATK_ACID), m_Transform.position + new Vector3(0f, 0.25f, 0f), Quaternion.identity);

        obj00.transform.parent = m_Transform.parent;

        obj00.SetActive(true);
        // The explosion always ends in death, whether or not the target was hit.
        SetNextState(EnemyState.DIE_STAND, 7);
        NextState();
    }
    #region Set Playe Die Code
    /// <summary>
    /// Writes fValue to each material's _Amount property and reports whether it is still below 1.
    /// </summary>
    bool OnChangeMount(float fValue)
    {
        foreach (Material m in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            m.SetFloat("_Amount", fValue);
        }

        if (fValue < 1.0)
        {
            return true;
        }
        else

            return false;
    }
    #endregion

    void OnRidbody()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Turns toward the target four times a second instead of every frame.
    /// </summary>
    IEnumerator IELateUpdate()
    {
        while (isEnemyDie == false)
        {
            LookAtTarget();
            yield return new WaitForSeconds(0.25f);
        }
    }
    /// <summary>
    /// isPassAleady makes this one-shot: a second call returns early, so only one blood effect is
    /// spawned and death is triggered only once. InitialFindScript resets the flag.
    /// </summary>
    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        if (isPassAleady == true)
        {
            return;
        }
        isPassAleady = true;
        GameObject zPrefabboobbArrow = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0f, 0.5f, 0f), Quaternion.identity);
        zPrefabboobbArrow.transform.parent = transform.parent;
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

    /// <summary>
    /// Returns the base class's HitedCount unchanged.
    /// </summary>
    public int GetCount()
    {
        return HitedCount;
    }
}
