/*
 * Drives a mid-boss enemy through a set of state coroutines built on EnemyAIBase. Most states loop
 * while eCurrentState matches, then call NextState to hand over to whatever SetNextState queued.
 * SetLevel, SetCSV, InitialFindScript, AddEvent, AddCollider and AddGaugeBar set up shaders, stats
 * from the middle-boss table, a NavMeshAgent, event subscriptions, a trigger capsule and a hidden
 * health gauge. Range checks compare squared distances to the focus transform against three
 * thresholds. Material shaders are swapped to show hit blinks, a red outline while attacking, and
 * a dissolve amount, and OnDestroy removes the subscriptions made in AddEvent and Initialize.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

public class DHE_MIddleBoss_Spoile : EnemyAIBase
{
    /// <summary>
    /// Prefab that OnGroundAttack clones on each attack hit while m_bGround is false.
    /// </summary>
    public GameObject m_HitGround;
    /// <summary>
    /// Hidden in SetLevel and activated only when OnStartAnimationBoss plays the show.
    /// </summary>
    public GameObject OnFXShowWhrle;
    public GameObject OnFXAnimation;
    public Transform m_DisSolvPosition;

    bool bFinish = false;

    /// <summary>
    /// These thresholds are squared distances, so 20 means about 4.47 units; SetLevel replaces them
    /// with 500 and 100, and SetOption may lower them.
    /// </summary>
    private float _moveDistanceSquared = 20f;
    private float _idleDistanceSquared = 20f;

    //Other Varabales
    public float firingAngle = 45.0f;
    public float gravity = 8.0f;

    public override void SetLevel()
    {
        m_bPlayerDie = false;
        // 500 squared is about 22.4 units, beyond which FOLLOWING gives up; 100 squared is 10
        // units, inside which IDLE starts following; 8 squared is about 2.83 units, the attack
        // range used by IDLE, FOLLOWING, ATTACKING and OnEnemyHitPlayerSkill.
        _moveDistanceSquared = 500;
        _idleDistanceSquared = 100;
        _minAttackEffectRangeSquared = 8f;
        // Shaders are looked up by name here; OnBlink, APPEAR_STATE and OnStartAnimationBoss later
        // assign them to every material of the skinned mesh.
        originshader = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        DisolveShader = Shader.Find("HotCake/DisSolve");

        if (objSkinMeshRender == null)
        {
            // Falls back to a child found by name when no mesh transform was assigned; OnBlink
            // returns early if it is still null.
            objSkinMeshRender = transform.Find("goblin ranger");
        }
        // Applies the non-blink shader so the model starts with its normal look.
        OnBlink(false, 0);

        // layer 접근
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");
        m_bHIted = false;
        isEnemyDie = false;

        OnFXShowWhrle.SetActive(false);
    }

    /// <summary>
    /// With Blink true, every material gets the ghost shader with a bright white rim, and
    /// m_bHitBlinkWoking is set so later calls return at once. With Blink false, materials get the
    /// red-rim outline shader when m_isInArea is set, otherwise the original shader. The id
    /// argument is not read, and the flag must be cleared before a restoring call, as OnBlinkTime
    /// does.
    /// </summary>
    protected override void OnBlink(bool Blink, int id)
    {
        if (objSkinMeshRender == null ) return;
        if (m_bHitBlinkWoking == true) return;

        if (Blink == true)
        {
            foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                mat.shader = Blinkshader;
                mat.SetColor("_RimColor", new Color(1f, 1f, 1f, 0f));
                mat.SetFloat("_Brightness", 3f);
                mat.SetFloat("_RimPower", 0.2f);
                m_bHitBlinkWoking = true;
            }
        }
        else
        {
            foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                if (m_isInArea)
                {
                    mat.shader = OutLineshader;
                    mat.SetColor("_RimColor", new Color(1f, 0f, 0f, 1f));
                    mat.SetFloat("_RimPower", 1.5f);
                }
                else
                {
                    mat.shader = originshader;
                }
            }
        }
    }

    public override void AddAnimation()
    {
        // Caches the middle-boss animation component and takes the enemy type from it; every state
        // drives animation through m_Enmeynimation.
        m_Enmeynimation = GetComponent<DHMiddleBossAnimation>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }
    public override void Initialize()
    {
        m_bHitBlinkWoking = false;
        // A posted "OnStartShowAnimation" notification starts the show coroutine; OnDestroy
        // removes this observer.
        DHNotificationCenter.instance.AddObserver(this, OnStartShowAnimation, "OnStartShowAnimation");
    }
    protected override void SetCSV()
    {
        // In a single boss raid the global game level is replaced by the boss level before the
        // balance lookups below.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        }

        int nAtk    = DHGameBalance.GetAtkLv();
        int nDef    = DHGameBalance.GetDefLv();
        int nHp     = DHGameBalance.GetHpLevel();

        int playerExp = DHGameBalance.GetEXP();
        int bossExp = DHGameBalance.GetBossEXP();

        // The warrior reads "cur_chap_normal", or "max_chap_lv" in CRACK_OF_TIME; any other class
        // reads the same key with its class index appended, e.g. "cur_chap_normal_2" for index 2.
        // A missing key gives chapter 0.
        int chapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            chapter = TPlayerPrefs.GetInt("max_chap_lv", 0);

        }

        if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
        {
            chapter = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            {
                chapter = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
            }

        }

        // Row 16 of the middle-boss table supplies this boss's coin and exp rewards.
        nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MiddleBossTable[16].rewardcoin;
        // Each stat is the chapter value for SPOIL_FAT plus the level value plus the slider bonus;
        // e.g. chapter HP 300, level HP 50 and slider 0 give enemy_hp 350.
        enemy_hp = DHGameBalance.GetAddHPByChapter_MiddleBoss(chapter, MIDDLE_BOSS.SPOIL_FAT) + nHp + AddHP_By_Slider;
        fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_MiddleBoss(chapter, MIDDLE_BOSS.SPOIL_FAT) + nAtk + AddATK_By_Slider;
        fEnemyDef = DHGameBalance.GetAddDefByChapter_MiddleBoss(chapter, MIDDLE_BOSS.SPOIL_FAT) + nDef + AddDef_By_Slider;

        // HELL_GATE adds the table's hard_exp twice, HERO adds hard_exp plus normal_exp, HARD adds
        // hard_exp, and any other mode adds normal_exp. Player and boss exp are added in every
        // case.
        if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[16].hard_exp + DHGlobal.s_ScriptCSVPool.MiddleBossTable[16].hard_exp + playerExp + bossExp;
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[16].hard_exp + DHGlobal.s_ScriptCSVPool.MiddleBossTable[16].normal_exp + playerExp + bossExp;
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[16].hard_exp + playerExp + bossExp;
        }
        else
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[16].normal_exp + playerExp + bossExp;
        }
        // The raw attack becomes two damage values, one against the character and one against
        // pets.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

        // CRACK_OF_TIME replaces whatever exp was computed above with zero.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            iEnemyExpToPlayer = 0;
        }

        ForTest();
    }

    public override void InitialFindScript()
    {
        // Cleared so SetDestroy can act once for this spawn.
        isPassAleady = false;
        // Adds a NavMeshAgent when none exists and then fetches it again.
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        if (agent == null)
        {
            gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }
        agent.stoppingDistance = 0.5f;
        // In Unity a higher number means a less important agent, so with 70 this boss gives way to
        // agents left at the default 50.
        agent.avoidancePriority = 70;
    }

    public override void AddEvent()
    {
        if (m_DHDungeonPoolManager == null)
        {
            // The pool manager is taken from the dungeon manager only when it is not already set.
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }
        OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
    }

    public override void SetOption(EnemyOption InEnemyOption)
    {
        // In a boss zone the follow range shrinks to 40 squared (about 6.3 units) and the idle
        // trigger is capped at it. After SetLevel's 100 this gives idle 40, so the boss follows
        // inside about 6.3 units and returns to idle beyond it. If SetLevel runs after this, its
        // 500 and 100 replace these values.
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            _moveDistanceSquared = 40f;
            _idleDistanceSquared = Mathf.Min(_idleDistanceSquared, _moveDistanceSquared);
        }
    }

    /// <summary>
    /// Clears the pool reference and unsubscribes the sound, enemy-event and hit-message handlers
    /// and the show observer.
    /// </summary>
    void OnDestroy()
    {
        m_DHDungeonPoolManager = null;
        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
        DHNotificationCenter.instance.RemoveObserver(this, "OnStartShowAnimation");
    }

    public override void AddCollider()
    {
        // The collider starts as a trigger. FOLLOWING_STATE makes it solid when a Rigidbody
        // exists, and ATTACKING_STATE sets it back to a trigger.
        gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0, 0.5f, 0);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.3f;
        gameObject.GetComponent<CapsuleCollider>().height = 1.5f;
        gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
    }

    public override void AddGaugeBar()
    {
        // The gauge follows this transform at height 0.35, is scaled by 1.6 and starts inactive.
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);

        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
        m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.35f);
        m_Gauge.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
        m_Gauge.gameObject.SetActive(false);
    }

    /// <summary>
    /// Holds the boss still for four seconds, with gravity off, physics asleep and animation
    /// stopped, checking the time each frame. It then plays idle and moves to IDLE. It never checks
    /// eCurrentState, so the full four seconds always pass.
    /// </summary>
    IEnumerator ICE_STATE()
    {
        float fTime = Time.time + 4.0f;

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
            if (Time.time - fTime > 0.0f)
            {
                isWorking = false;
            }
            yield return new WaitForEndOfFrame();
        }
        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
        SetNextState(EnemyState.IDLE, 2);
        NextState();
    }

    /// <summary>
    /// Gives the materials the original shader with a dark red rim before deciding whether to play
    /// the show.
    /// </summary>
    IEnumerator APPEAR_STATE()
    {
        SetInArea(false);
        foreach (Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            child.shader = originshader;
            child.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1));
            child.SetFloat("_RimPower", 0.5f);
        }

        // Unless the current state is BOSS_SHOW, IDLE is queued and NextState is called at once.
        if (eCurrentState != EnemyState.BOSS_SHOW)
        {
            SetNextState(EnemyState.IDLE, 2);
            NextState();
        }

        // Each frame spent in APPEAR replays the appear animation, re-queues IDLE and starts
        // another OnStartAnimationBoss.
        while (eCurrentState == EnemyState.APPEAR)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
            SetNextState(EnemyState.IDLE, 5);
            StartCoroutine("OnStartAnimationBoss");
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }
    public void OnStartShowAnimation(object obj)
    {
        StartCoroutine("OnStartAnimationBoss");
    }
    /// <summary>
    /// Reveals the mesh and show FX and slows the FX clip "Take_001" to 0.65 speed. A frame later
    /// it resets the material shaders, then moves to IDLE unless the boss is in BOSS_SHOW. Both the
    /// notification and APPEAR_STATE start it.
    /// </summary>
    IEnumerator OnStartAnimationBoss()
    {
        yield return new WaitForEndOfFrame();
        objSkinMeshRender.gameObject.SetActive(true);
        if (OnFXShowWhrle != null)
        {
            OnFXShowWhrle.SetActive(true);
        }
        if (OnFXAnimation != null)
        {
            OnFXAnimation.GetComponent<Animation>()["Take_001"].speed = 0.65f;
        }
        yield return new WaitForEndOfFrame();
        foreach (Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            child.shader = originshader;
            child.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1));
            child.SetFloat("_RimPower", 0.5f);
        }

        if (eCurrentState != EnemyState.BOSS_SHOW)
        {
            SetNextState(EnemyState.IDLE, 2);
            NextState();
        }
        else
        {
            Debug.Log("Boss Show Start=============Working");
        }
    }

    IEnumerator IDLE_STATE()
    {
        SetInArea(false);
        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().useGravity = false;
            GetComponent<Rigidbody>().Sleep();
        }
        yield return new WaitForEndOfFrame();
        // Integer Range(0,100) returns 0 to 99, so a value above 50 comes up 49 times in 100; the
        // inner roll splits that between the two sounds in the same 49 to 51 way.
        int irnd = UnityEngine.Random.Range(0, 100);
        if (irnd > 50)
        {
            if (UnityEngine.Random.Range(0, 100) > 50)
            {
                OnEventSound(gameObject, eID.SND_ARACHNID_ATTACK);
            }
            else
            {
                OnEventSound(gameObject, eID.FX_BUTCHER_BOSS_ATK02);
            }
        }
        while (eCurrentState == EnemyState.IDLE)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
            if (m_bPlayerDie == false)
            {
                // A squared distance under 8 queues ATTACKING, and one under the idle threshold
                // queues FOLLOWING. E.g. a target 3 units away gives 9, which is not under 8 but
                // is under 100, so the boss follows.
                float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;
                if (enemyDistance < _minAttackEffectRangeSquared)
                {
                    SetNextState(EnemyState.ATTACKING, 12);
                }
                else if (enemyDistance < _idleDistanceSquared)
                {
                    SetNextState(EnemyState.FOLLOWING, 4);
                    yield return new WaitForEndOfFrame();
                }
            }
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

    /// <summary>
    /// Wakes physics with gravity on and a non-kinematic, solid body so the boss collides while
    /// moving; the agent is resumed only when the boss is not dead.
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
        OnEventSound(gameObject, eID.FX_BUTCHER_BOSS_ATK02);
        yield return new WaitForEndOfFrame();
        m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.MOVE, 1.35f);

        while (eCurrentState == EnemyState.FOLLOWING)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
            // The agent is re-aimed at the follow focus every frame. With the thresholds this
            // class sets, the move range always exceeds the attack range of 8, so at most one of
            // the two checks below queues a state.
            var difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
            var distanceSquared = difference.sqrMagnitude;
            if (agent.enabled == true)
            {
                agent.Resume();
                agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
            }

            if (distanceSquared > _moveDistanceSquared)
            {
                SetNextState(EnemyState.IDLE, 5);
            }
            if (distanceSquared < _minAttackEffectRangeSquared)
            {
                SetNextState(EnemyState.ATTACKING, 6);
            }
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

    /// <summary>
    /// Blinks for a quarter second; the flag is cleared before the restoring call because OnBlink
    /// returns early while it is set.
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
        if (!GetComponent<Collider>().enabled) yield return null;
        
        // Marks the boss dead and disables the agent so it no longer moves.
        isEnemyDie = true;
        agent.enabled = false;
        OnEventSound(gameObject, eID.MONSTER_DIE);

        // The victory notification goes out for boss raids and ordinary modes; CRACK_OF_TIME and
        // EXPLORE_FOR_PET post nothing here.
        switch (SingltonBase<DHGlobal>.Instance.g_eGameMode)
        {
            case eGameMode.SINGLE_BOSS_RAID:
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                break;
            case eGameMode.CRACK_OF_TIME:
            case eGameMode.EXPLORE_FOR_PET:
                break;
            default:
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                break;
        }
        OnDieGroundFX();

        // The remaining steps run one frame apart and end with the die animation; 0.75 seconds
        // later OnDeadTime takes over.
        yield return new WaitForEndOfFrame();
        GetHitedMessage(gameObject, eID.MONSTER_DIE);
        yield return new WaitForEndOfFrame();
        OnGoundOff();
        yield return new WaitForEndOfFrame();
        OnEventSound(gameObject, eID.SND_MON_SCEAM_DIE);
        yield return new WaitForEndOfFrame();
        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.DIE);

        yield return new WaitForSeconds(0.75f);

        StartCoroutine("OnDeadTime");
    }

    IEnumerator ATTACKING_STATE()
    {
        // Turns on the red outline, stops the agent, puts physics to sleep and makes the collider
        // a trigger again for the attack.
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
            // A missing focus transform counts as false here, which skips the range check.
            if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
            {
                var difference = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position;
                var distanceSquared = difference.sqrMagnitude;
                if (distanceSquared < _minAttackEffectRangeSquared)
                {
                    if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
                    {
                        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                    }
                    yield return new WaitForEndOfFrame();
                    continue;
                }
            }
            if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
            {
                // Once the target is out of range and the attack clip has finished, eCurrentState
                // is set directly: FOLLOWING if a focus still exists, otherwise IDLE. This ends
                // the loop.
                eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE;
                m_Enmeynimation.SetFullCurrentAnimatoin(0f);
            }
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

    /// <summary>
    /// Damage reaches the player only within range (squared distance of 8 or less), but the hit
    /// sound and ground effect play on every call.
    /// </summary>
    public void OnEnemyHitPlayerSkill()
    {
        var difference = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position;
        var distanceSquared = difference.sqrMagnitude;
        if (distanceSquared <= _minAttackEffectRangeSquared)
        {
            OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
        }
        OnEventSound(gameObject, eID.PLAYER_HITED_BY_ENEMY);
        OnGroundAttack();
    }
    void OnGroundAttack()
    {
        if (m_bGround == false)
        {
            // The clone is parented under m_Dummy_Bottom only to place it with a small random
            // local offset. It is then moved under the boss's parent so it stays put when the boss
            // moves.
            GameObject newdisplayItem =
            (GameObject)Instantiate(m_HitGround, Vector3.zero, Quaternion.Euler(0, 0, 0));
            newdisplayItem.transform.parent = m_Dummy_Bottom;
            newdisplayItem.transform.localPosition = new Vector3(UnityEngine.Random.Range(-0.25f, 0.30f), 0.1f, UnityEngine.Random.Range(0.25f, 0.30f));
            newdisplayItem.transform.parent = m_Transform.parent;
            newdisplayItem.SetActive(true);

            // The ground effect deals half of the attack damage; SetTime receives 4.
            newdisplayItem.GetComponent<DHBossGround>().SetDemage(fAttackDemageByEnemy * 0.5f, m_Transform);
            newdisplayItem.GetComponent<DHBossGround>().SetTime(4.0f);
        }
    }

    protected override void OnInsideHited_FX()
    {
        OnEventSound(gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
    }

    /// <summary>
    /// Writes fValue to _Amount on every material and returns true while it is below 1, false at 1
    /// or more, so a caller can step it until it returns false.
    /// </summary>
    private bool OnChangeMount(float fValue)
    {
        foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            mat.SetFloat("_Amount", fValue);
        }
        if (fValue >= 1)
        {
            return false;
        }

        return true;
    }
    private void OnRidbody()
    {

    }

    void Update()
    {

    }
    /// <summary>
    /// LookAtTarget runs every frame, after Unity's Update phase.
    /// </summary>
    void LateUpdate()
    {
        LookAtTarget();
    }
	
    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        // Only the first call after InitialFindScript acts; later calls return here.
        if (isPassAleady == true) return;
        isPassAleady = true;

        // Hit Effect
        GameObject newdisplayItem =
            (GameObject)Instantiate(InBlood, transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
        // The blood effect spawns half a unit above the boss under its parent, so it does not move
        // with the boss.
        newdisplayItem.transform.parent = transform.parent;

        // Goes straight to DIE_STAND, which runs the death sequence.
        SetNextState(EnemyState.DIE_STAND, 13);
        NextState();
    }
    protected override IEnumerator SimulateProjectile() { yield return null; }

    public void SetDestroyFinish()
    {

    }
    
    IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood)
    {
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Exposes bFinish for reading and writing from outside.
    /// </summary>
    public bool m_bFinishWork { get { return bFinish; } set { bFinish = value; } }

    public int GetCount()
    {
        return HitedCount;
    }

}
