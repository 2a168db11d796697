/*
 * Drives one scorpion-like middle boss. Setup overrides fill in its shaders, its stats from the
 * chapter and balance tables, its nav agent, collider, gauge and event hooks. A coroutine state
 * machine then moves it between appear, idle, follow, attack, ice and die. Each state coroutine
 * loops while eCurrentState still names it. It picks the next state by comparing the squared
 * distance to the focus transform with three thresholds, then calls NextState. The skinned mesh's
 * material shaders are shared by the hit flash and the states, and m_bHitBlinkWoking locks them
 * while a flash runs. Subscriptions made in AddEvent and Initialize are removed in OnDestroy.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;
public class DHE_MiddleBoss_Xiezi : EnemyAIBase
{
    public GameObject OnFXShowWhrle;
    public GameObject OnFXAnimation;
    public Transform m_DisSolvPosition;
    bool bFinish = false;
    /// <summary>
    /// These two defaults only hold until SetLevel overwrites both thresholds.
    /// </summary>
    float _moveDistanceSquared = 20.0f;
    float _idleDistanceSquared = 20.0f;
    public float firingAngle = 45.0f;    
    public float gravity = 8.0f;
    public override void SetLevel()
    {
        m_bPlayerDie = false;
        // These are squared distances, so no square roots are needed per frame. 20*25 = 500 lets
        // following continue out to about 22.4 units, and 10*10 = 100 starts following within 10
        // units.
        _moveDistanceSquared = 20.0f * 25.0f;
        _idleDistanceSquared = 10.0f * 10.0f;

        // Squared attack range, about 2.35 units. IDLE_STATE, FOLLOWING_STATE and ATTACKING_STATE
        // all test against it.
        _minAttackEffectRangeSquared = 5.50f;
        originshader = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        DisolveShader = Shader.Find("HotCake/DisSolve");
        if (objSkinMeshRender == null)
        {
            objSkinMeshRender = transform.Find("goblin ranger");
        }
        // Resets the materials to the normal or outlined look before the first frame, since no
        // flash is pending yet.
        OnBlink(false, 0);
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");
        m_bHIted = false;
        isEnemyDie = false;
        OnFXShowWhrle.SetActive(false);
    }

    protected override void OnBlink(bool Blink, int id)
    {
        if (objSkinMeshRender == null)
            return;
        if (m_bHitBlinkWoking)
            return;
        // Assigning .materials on a Renderer's material list works on per-renderer instances, so
        // the shader swaps only affect this enemy.
        foreach (Material sharemat in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            if (Blink)
            {
                sharemat.shader = Blinkshader;
                sharemat.SetColor("_RimColor", new Color(1f, 1f,1f, 0f));
                sharemat.SetFloat("_Brightness", 3f);
                sharemat.SetFloat("_RimPower",0.2f);
                // Once set, every later OnBlink call returns early until OnBlinkTime clears the
                // flag, so the flash cannot be overwritten mid-way.
                m_bHitBlinkWoking = true;
            }
            else
            {
                // When not flashing, enemies inside the attack area get the red rim outline, and
                // all others get the plain shader.
                if(m_isInArea)
                {
                    sharemat.shader = OutLineshader;
                    sharemat.SetColor("_RimColor", new Color(1f, 0f, 0f, 1f));
                    sharemat.SetFloat("_RimPower", 1.5f);
                }
                else
                {
                    sharemat.shader = originshader;
                }
            }
        }
        
    }
    public override void AddAnimation()
    {
        m_Enmeynimation = GetComponent<DHMiddleBossAnimation>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }
    
    public override void Initialize()
    {
        m_bHitBlinkWoking = false;
        // Lets an external "OnStartShowAnimation" notification start the reveal coroutine. The
        // observer is removed in OnDestroy.
        DHNotificationCenter.instance.AddObserver(this, OnStartShowAnimation, "OnStartShowAnimation");
    }
    protected override void SetCSV()
    {
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        int nOrinAtkLv = DHGameBalance.GetAtkLv();        
        int nOrinDefLv = DHGameBalance.GetDefLv();
        int nOrinHPLv = DHGameBalance.GetHpLevel();
        int nExpToPlayer = DHGameBalance.GetEXP();
        int nOrinBossEXP = DHGameBalance.GetBossEXP();
        // Chapter read for scaling: the normal-progress key for the warrior, or the highest
        // chapter reached in CRACK_OF_TIME.
        int nChap = TPlayerPrefs.GetInt("cur_chap_normal", 0);
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            nChap = TPlayerPrefs.GetInt("max_chap_lv", 0);

        if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
        {
            // Characters other than the warrior keep their progress under keys suffixed with their
            // player index, so the lookups above are redone with the suffix.
            nChap = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
                nChap = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
        }
        // Row 17 of the middle-boss table supplies this boss's coin and experience values.
        nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MiddleBossTable[17].rewardcoin; /* rewardcoin */
        // Each stat is the chapter bonus for this boss plus the base balance level plus the slider
        // adjustment.
        enemy_hp = DHGameBalance.GetAddHPByChapter_MiddleBoss(nChap, MIDDLE_BOSS.XIEZI) + nOrinHPLv + AddHP_By_Slider;
        fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_MiddleBoss(nChap, MIDDLE_BOSS.XIEZI) + nOrinAtkLv + AddATK_By_Slider;
        fEnemyDef = DHGameBalance.GetAddDefByChapter_MiddleBoss(nChap, MIDDLE_BOSS.XIEZI) + nOrinDefLv + AddDef_By_Slider;

        // Experience depends on stage mode. Hell gate gives hard_exp twice, hero gives hard_exp
        // plus normal_exp, hard gives hard_exp, and anything else gives normal_exp, each plus the
        // two balance values. For example, with hard_exp 10 and normal_exp 6, hero yields 16 plus
        // those values.
        if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[17].hard_exp + DHGlobal.s_ScriptCSVPool.MiddleBossTable[17].hard_exp + nExpToPlayer + nOrinBossEXP; /* hard_exp * 2 */
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[17].hard_exp + DHGlobal.s_ScriptCSVPool.MiddleBossTable[17].normal_exp + nExpToPlayer + nOrinBossEXP; /* hard_exp + normal_exp */
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[17].hard_exp + nExpToPlayer + nOrinBossEXP; /* hard_exp */
        }
        else
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[17].normal_exp + nExpToPlayer + nOrinBossEXP; /* normal_exp */
        }
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

        // Applied after the mode branch, so CRACK_OF_TIME always grants zero experience whatever
        // the stage mode.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            iEnemyExpToPlayer = 0;
        ForTest();
    }

    public override void InitialFindScript()
    {
        // Clears the one-shot guard used by SetDestroy, so a reused enemy can be killed again.
        isPassAleady = false;
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        if (agent == null) 
        {
            gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }
        agent.stoppingDistance = 0.5f;
        // In Unity a lower avoidance priority value wins, so at 70 this agent gives way to agents
        // at the default 50.
        agent.avoidancePriority = 70;
    }
    /// <summary>
    /// 加上 Pool 
    /// </summary>
    public override void AddEvent()
    {
        if (m_DHDungeonPoolManager == null)
        {
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
             
        }
        // These two subscriptions are paired with removals in OnDestroy. Skipping those would
        // leave handlers pointing at a destroyed enemy.
        OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
    }

    public override void SetOption(EnemyOption InEnemyOption)
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            // SetLevel also writes this field, so whichever of the two runs last decides the
            // give-up distance. Here 40 is about 6.3 units.
            _moveDistanceSquared = 40.0f;
        }
    }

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
        // The capsule starts as a trigger. FOLLOWING_STATE makes it solid while moving, and
        // ATTACKING_STATE makes it a trigger again.
        gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0f, 0.5f, 0f);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.3f;
        gameObject.GetComponent<CapsuleCollider>().height = 2f;
        gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
    }
    public override void AddGaugeBar()
    {
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent("EnemyGauge") as EnemyGauge;
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
        m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.35f);
        m_Gauge.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
        // The gauge is created hidden and scaled up 1.6 times for the larger boss. It is
        // positioned relative to this transform.
        m_Gauge.gameObject.SetActive(false);
    }
    
    
    // ***** FSM *****
    private IEnumerator ICE_STATE()
    {
        // Freezes the boss for about four seconds. The loop checks once per frame whether the
        // current time has passed the deadline, then resumes idling.
        float fTime = Time.time + 4.00f;
        SetInArea(false);
        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().useGravity = false;
            GetComponent<Rigidbody>().Sleep();            
        }
        m_Enmeynimation.AnimationStop();
        bool isWorking = true;
        while(isWorking)
        {
            if(Time.time - fTime > 0)
            {
                isWorking = false;
            }
            yield return new WaitForEndOfFrame();
        }
        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
        SetNextState(EnemyState.IDLE,2);
        NextState();
    }
    private IEnumerator APPEAR_STATE()
    {
        SetInArea(false);
        foreach (Material sharemat in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            sharemat.shader = originshader;
            sharemat.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1f));
            sharemat.SetFloat("_RimPower", 0.5f);
        }

        // Outside a boss show, the appear step is skipped straight to idle.
        if (eCurrentState != EnemyState.BOSS_SHOW)
        {
            SetNextState(EnemyState.IDLE, 2);
            NextState();
        }
        
        while(eCurrentState == EnemyState.APPEAR)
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
    /// The reveal coroutine waits a frame, shows the mesh and its effects, and slows the "Take_001"
    /// clip to 0.65 speed. After another frame it resets the materials, then goes to idle unless a
    /// boss show is in progress.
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
        foreach (Material sharemat in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            sharemat.shader = originshader;
            sharemat.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1f));
            sharemat.SetFloat("_RimPower", 0.5f);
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

    private IEnumerator IDLE_STATE()
    {
        SetInArea(false);
        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().useGravity = false;
            GetComponent<Rigidbody>().Sleep();
        }
        yield return new WaitForEndOfFrame(); 
        // Range gives 0 to 99, so values 51 to 99 play the cry, a 49-in-100 chance on each entry
        // to idle.
        int irnd = UnityEngine.Random.Range(0, 100);
        if (irnd > 50)
            OnEventSound(gameObject, eID.SND_XIEZI);
        while (eCurrentState == EnemyState.IDLE)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
            if (!m_bPlayerDie)
            {
                float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;
                // Close targets attack and medium ones are chased. For example, a squared distance
                // of 4 attacks, 50 follows, and 200 keeps idling. A dead player keeps the boss
                // idle.
                if (enemyDistance < _minAttackEffectRangeSquared)
                {
                    SetNextState(EnemyState.ATTACKING, 12);
                }
                else
                {

                    if (enemyDistance < _idleDistanceSquared)
                    {
                        SetNextState(EnemyState.FOLLOWING, 4);
                        yield return new WaitForEndOfFrame(); 
                    }
                }
            }
            yield return new WaitForEndOfFrame(); 
        }
        NextState();
    }
    
    private IEnumerator FOLLOWING_STATE()
    {
        SetInArea(false);
        // Physics is switched on for the chase: the body is woken, gravity is on, it is
        // non-kinematic and the collider is solid. This only happens when a Rigidbody exists.
        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().WakeUp();
            GetComponent<Rigidbody>().useGravity = true;
            GetComponent<Rigidbody>().isKinematic = false;
            GetComponent<CapsuleCollider>().isTrigger = false;
        }
        
        if (!m_bCurrentDie())
        {

            if (!agent.enabled)
                agent.enabled = true;
            // The agent is resumed only while alive, because ATTACKING_STATE stops it and
            // DIE_STAND_STATE disables it.
            agent.Resume();
        }
        
        yield return new WaitForEndOfFrame();         
        m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.MOVE, 1.35f);
        while (eCurrentState == EnemyState.FOLLOWING)
        {            
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);            
            Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
            float distanceSquared = difference.sqrMagnitude;
            if (agent.enabled)
            {
                agent.Resume();
                // The destination is refreshed every frame, so the path tracks a moving target.
                agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
            }
            // Giving up beyond the move threshold and attacking within the attack threshold cannot
            // both fire, because 500 (or 40) is above 5.5.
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
    /// Flashes for a quarter second. The lock flag is cleared before the restoring call, because
    /// OnBlink would otherwise ignore it.
    /// </summary>
    private IEnumerator OnBlinkTime()
    {
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking = false;
        OnBlink(false, 60);
    }

    private IEnumerator DIE_STAND_STATE()
    {
        if (!GetComponent<Collider>().enabled)
        {
            yield return null;
        }
        // The death sequence runs in order: mark dead and disable the agent, post victory unless
        // the mode is crack of time, pet exploration or battle field, then ground effect, die
        // message, ground-off and die animation. After 0.75 seconds it plays the cry and hands
        // over to OnDeadTime.
        isEnemyDie = true;
        agent.enabled = false;
        OnEventSound(gameObject, eID.SND_BAT_ATATCK);

        switch (SingltonBase<DHGlobal>.Instance.g_eGameMode)
        {
            case eGameMode.SINGLE_BOSS_RAID:
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                break;
            case eGameMode.CRACK_OF_TIME:
            case eGameMode.EXPLORE_FOR_PET:
            case eGameMode.DF_BATTLE_FIELD:
                break;
            default:
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                break;
        }
        
        OnEventSound(gameObject, eID.MONSTER_HIT);
        OnDieGroundFX();
        yield return new WaitForEndOfFrame();
        GetHitedMessage(gameObject, eID.MONSTER_DIE);
        yield return new WaitForEndOfFrame();
        OnGoundOff();
        yield return new WaitForEndOfFrame(); 
        yield return new WaitForEndOfFrame();
        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.DIE);
        yield return new WaitForSeconds(0.75f);
        OnEventSound(gameObject, eID.SND_XIEZI);
        StartCoroutine("OnDeadTime");
    }


    private IEnumerator ATTACKING_STATE()
    {
        SetInArea(true);
        if (agent.enabled)
        {
            // The agent is halted and the body put to sleep, so the boss stands in place while
            // swinging.
            agent.Stop();
        }

        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().useGravity = false;
            GetComponent<Rigidbody>().Sleep();
        }

        if (GetComponent<Collider>() != null)
        {
            // The collider goes back to being a trigger, so the boss no longer pushes the player
            // during attacks.
            GetComponent<Collider>().isTrigger = true;
        }

        
        while (eCurrentState == EnemyState.ATTACKING)
        {            
            // A Unity object in a condition is false when null or destroyed, so a lost target
            // falls through to the exit check below.
            if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
            {
                float _distanceToPlayerSqrd = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
                if (_distanceToPlayerSqrd < _minAttackEffectRangeSquared)
                {
                    if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
                    {
                        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                    }                
                    yield return new WaitForEndOfFrame();
                    continue;
                }
            }
            // It only leaves once ATTACK01 has finished, so a started swing always completes. It
            // then sets the state directly: following if a target still exists, otherwise idle.
            if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
            {
                eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) ? EnemyState.FOLLOWING : EnemyState.IDLE;
                m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
            }

            yield return new WaitForEndOfFrame(); 
        }
        NextState();

    }
    public void OnEnemyHitPlayerSkill()
    {
        float _distanceToPlayerSqrdBySkill = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
        // Damage is applied only within squared distance 5.2 (about 2.28 units), slightly tighter
        // than the 5.5 range that starts the attack.
        if (_distanceToPlayerSqrdBySkill <= 5.20f)
        {
            OnEventSound(gameObject, eID.SND_XIEZI);
            OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
        }
    }
    protected override void OnInsideHited_FX() {
        OnEventSound(gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
    }

    /// <summary>
    /// Pushes the dissolve amount to every material. It returns true while the value is below 1 and
    /// false once it reaches 1, so a caller can loop until done: 0.4 gives true, 1.0 gives false.
    /// </summary>
    private bool OnChangeMount(float fValue)
    {
        foreach (Material sharemat in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            sharemat.SetFloat("_Amount", fValue);
        }
        if (fValue >= 1.0)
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
        // Turning is done in LateUpdate, so it runs after this frame's Update and movement.
        LookAtTarget();
    }
    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        
        // One-shot guard: repeat kill calls are ignored until InitialFindScript clears the flag.
        if (isPassAleady)
            return;
        isPassAleady = true;
        GameObject createdBlobShadow = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0f, 0.5f, 0f), Quaternion.identity);
        // The blood effect is spawned half a unit up and parented to this enemy's parent, not to
        // the enemy, so it does not move with the boss.
        createdBlobShadow.transform.parent = transform.parent;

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
    /// Exposes the bFinish flag for outside code to read and set.
    /// </summary>
    public bool m_bFinishWork
    {
        get { return bFinish; }
        set { bFinish = value; }
    }
    /// <summary>
    /// Returns the inherited hit counter as-is.
    /// </summary>
    public int GetCount()
    {
        return HitedCount;
    }
}
