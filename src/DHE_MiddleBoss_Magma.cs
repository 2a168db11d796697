/*
 * Runs a magma middle boss enemy as a set of coroutine states (appear, idle, following, attacking,
 * ice, die) that each loop once per frame while eCurrentState still names them, then hand over
 * through SetNextState and NextState. The setup overrides pick the shaders, the squared distance
 * thresholds, the stats and rewards from the middle boss table, the NavMeshAgent, the trigger
 * capsule and the health gauge. Hits, the aggro outline and the boss reveal are shown by swapping
 * shaders on the materials of objSkinMeshRender, with m_bHitBlinkWoking keeping the hit blink from
 * being overwritten. Handlers added in Initialize and AddEvent are removed in OnDestroy, which
 * also runs after the die state destroys the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHE_MiddleBoss_Magma : EnemyAIBase
{
    #region Gate_Variable

    public GameObject OnFXShowWhrle;
    public GameObject OnFXAnimation;
    public Transform m_DisSolvPosition;
    public MiddleBossType m_eMiddleBossType;
    /// <summary>
    /// Read and written from outside only through m_bFinishWork; nothing in these states sets it.
    /// </summary>
    bool bFinish = false;
    /// <summary>
    /// Compared against squared distances, so these hold squared units; SetLevel replaces both
    /// starting values.
    /// </summary>
    float _moveDistanceSquared = 20.0f; 
    float _idleDistanceSquared = 20.0f;

    public float firingAngle = 45.0f; 
    public float gravity = 8.0f;

    #endregion

    #region Gate_Property
    public bool m_bFinishWork
    {
        get { return bFinish; }
        set { bFinish = value; }
    }

    public int GetCount()
    {
        return HitedCount;
    }

    #endregion

    #region ParentState_Virtual_Method

    public override void SetLevel()
    {
        m_bPlayerDie = false;
        // 500 means the boss gives up following past about 22.4 units, and 100 means it notices a
        // target within 10 units. SetOption's BOSS_ZONE value of 40 (about 6.3 units) is lost if
        // SetLevel runs after it.
        _moveDistanceSquared = 500.0f;
        _idleDistanceSquared = 100.0f;
        // 5.5 squared is about 2.35 units; the idle, follow and attack checks all use this as the
        // melee range.
        _minAttackEffectRangeSquared = 5.5f;

        originshader = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        DisolveShader = Shader.Find("LansaDex/DisSolve");

        if (objSkinMeshRender == null)
        {
            objSkinMeshRender = transform.Find("goblin ranger");
        }
        // With the blink guard clear, this puts the materials on the outline or original shader,
        // depending on the area flag.
        OnBlink(false, 0);
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");

        m_bHIted = false;
        isEnemyDie = false;
        OnFXShowWhrle.SetActive(false);
    }

    protected override void OnBlink(bool Blink, int id)
    {
        if (objSkinMeshRender == null) return;
        // While a hit blink is active, every shader change is ignored until OnBlinkTime clears the
        // flag after 0.25 seconds.
        if (m_bHitBlinkWoking) return;

        if (Blink)
        {
            foreach (Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                child.shader = Blinkshader;
                child.SetColor("_RimColor", new Color(1.0f, 1.0f, 1.0f, 0.0f));
                child.SetFloat("_Brightness", 3f);
                child.SetFloat("_RimPower", 0.2f);
                // Set inside the loop, so a renderer with no materials never raises the guard.
                m_bHitBlinkWoking = true;
            }
        }
        else
        {
            foreach (Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                // The in-area flag is set true only by ATTACKING_STATE, so the red rim outline
                // marks a boss in melee.
                if (m_isInArea)
                {
                    child.shader = OutLineshader;
                    child.SetColor("_RimColor", new Color(1.0f, 0.0f, 0.0f, 1.0f));
                    child.SetFloat("_RimPower", 1.5f);
                }
                else
                {
                    child.shader = originshader;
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
        // The boss reveal can be started by a broadcast "OnStartShowAnimation" notification as
        // well as by the appear state; OnDestroy removes this observer.
        DungeonDLL.DHNotificationCenter.instance.AddObserver((MonoBehaviour)this, OnStartShowAnimation, "OnStartShowAnimation");
    }

    protected override void SetCSV()
    {
        MIDDLE_BOSS eType = MIDDLE_BOSS.MAGMA_GREEN;
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        }
        int iBaseAttack = DHGameBalance.GetAtkLv();
        int iBaseDef = DHGameBalance.GetDefLv();
        int iBaseHp = DHGameBalance.GetHpLevel();
        int iBaseExp = DHGameBalance.GetEXP();
        int iBaseExpBoss = DHGameBalance.GetBossEXP();

        // Warrior progress is read from unsuffixed keys, while other classes append their player
        // index, so index 2 reads "cur_chap_normal_2". CRACK_OF_TIME reads the highest chapter
        // instead of the current one.
        int iChapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            iChapter = TPlayerPrefs.GetInt("max_chap_lv", 0);
        }
        if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
        {
            iChapter = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            {
                iChapter = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
            }
        }

        // Any type other than TYPE_GREEN uses the big red table row.
        if (m_eMiddleBossType == MiddleBossType.TYPE_GREEN)
            eType = MIDDLE_BOSS.MAGMA_GREEN;
        else
            eType = MIDDLE_BOSS.MAGMA_BIG_RED;

        // 연산
        nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)eType].rewardcoin;
        // Each stat is the chapter bonus for this boss type plus the global base level plus the
        // slider extra. For example, a chapter bonus of 300, a base of 1000 and a slider of 0 give
        // 1300 HP.
        enemy_hp = DHGameBalance.GetAddHPByChapter_MiddleBoss(iChapter, eType) + iBaseHp + AddHP_By_Slider;
        fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_MiddleBoss(iChapter, eType) + iBaseAttack + AddATK_By_Slider;
        fEnemyDef = DHGameBalance.GetAddDefByChapter_MiddleBoss(iChapter, eType) + iBaseDef + AddDef_By_Slider;
        // HELL_GATE counts hard_exp twice, HERO adds hard and normal exp, HARD uses hard_exp only,
        // and any other mode uses normal_exp. Both base exp values are added in every case.
        if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)eType].hard_exp + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)eType].hard_exp + iBaseExp + iBaseExpBoss;
        else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)eType].hard_exp + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)eType].normal_exp + iBaseExp + iBaseExpBoss;
        else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)eType].hard_exp + iBaseExp + iBaseExpBoss;
        else
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)eType].normal_exp + iBaseExp + iBaseExpBoss;
        // The raw attack is converted separately into damage against the player and damage against
        // pets.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);
        // 시간의 틈
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            // Runs after the experience is computed, so CRACK_OF_TIME grants no experience
            // whatever the stage mode.
            iEnemyExpToPlayer = 0;
        }
        ForTest();
    }

    public override void InitialFindScript()
    {
        // Clears the one-shot guard that SetDestroy uses, so a reinitialized enemy can be killed
        // again.
        isPassAleady = false;
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");

        if (agent == null)
        {
            // Added only when missing, so an agent set up on the prefab keeps its settings apart
            // from the two values set below.
            gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }
        agent.stoppingDistance = 0.5f;
        agent.avoidancePriority = 70;
    }

    public override void AddEvent()
    {
        if (m_DHDungeonPoolManager == null)
        {
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }
        // Each subscription here has a matching removal in OnDestroy.
        OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
    }
    public override void SetOption(EnemyOption InEnemyOption)
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            _moveDistanceSquared = 40.0f;
        }
    }

    void OnDestroy()
    {
        m_DHDungeonPoolManager = null;

        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
        DungeonDLL.DHNotificationCenter.instance.RemoveObserver((MonoBehaviour)this, "OnStartShowAnimation");
    }

    public override void AddCollider()
    {
        // A trigger capsule 2.5 high and centred 0.5 up. FOLLOWING_STATE makes it solid while the
        // boss walks, and ATTACKING_STATE turns it back into a trigger.
        gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0, 0.5f, 0);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
        gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
        gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
    }

    public override void AddGaugeBar()
    {
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
        m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.35f);
        m_Gauge.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
        // Created hidden and attached to this transform at 0.35 height; it is not parented, so it
        // outlives nothing here on its own.
        m_Gauge.gameObject.SetActive(false);
    }
    #endregion

    #region ParentState_BaseAction

    #region Gate_Normal_State
    IEnumerator ICE_STATE()
    {
        // The loop below waits until Time.time passes this mark, so the freeze lasts about 4
        // seconds, checked at the end of each frame.
        float fTime = Time.time + 4f;
        SetInArea(false);

        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().useGravity = false;
            // Gravity is disabled and the body put to sleep so the frozen boss does not drift;
            // FOLLOWING_STATE wakes it again.
            GetComponent<Rigidbody>().Sleep();
        }

        m_Enmeynimation.AnimationStop();
        bool isWorking = true;
        while (isWorking)
        {
            if ((Time.time - fTime) > 0f)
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
        foreach (Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            child.shader = originshader;
            child.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1.0f));
            child.SetFloat("_RimPower", 0.5f);
        }

        // Outside a BOSS_SHOW entrance, the appear state queues IDLE at once and moves on.
        if (eCurrentState != EnemyState.BOSS_SHOW)
        {
            SetNextState(EnemyState.IDLE, 2);
            NextState();
        }

        // While the state is still APPEAR, each frame replays the appear animation, queues IDLE
        // and starts another reveal coroutine.
        while (eCurrentState == EnemyState.APPEAR)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
            SetNextState(EnemyState.IDLE, 5);
            this.StartCoroutine("OnStartAnimationBoss");
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

    public void OnStartShowAnimation(object obj)
    {
        this.StartCoroutine("OnStartAnimationBoss");
    }

    IEnumerator OnStartAnimationBoss()
    {
        // The reveal waits one frame before showing the mesh, and another before setting the
        // shader. The whirl FX is switched on here after SetLevel hid it, and the "Take_001" clip
        // runs at 0.65 speed.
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
            child.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1.0f));
            child.SetFloat("_RimPower", 0.5f);
        }

        // During BOSS_SHOW the boss stays put until something else changes its state.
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

        // Range(0, 100) gives 0 to 99, so values 51 to 99 (49 of 100) play the shout.
        int irnd = UnityEngine.Random.Range(0, 100);
        if (irnd > 50)
        {
            OnEventSound(this.gameObject, eID.MONSTER_ZOMBIE_SHOUT);
        }

        while (eCurrentState == EnemyState.IDLE)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
            if (m_bPlayerDie == false)
            {
                // Example after SetLevel: a target 3 units away gives 9, which is not below 5.5
                // but is below 100, so FOLLOWING is queued. At 2 units, 4 is below 5.5, so
                // ATTACKING is queued.
                float fRage = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;
                if (fRage < _minAttackEffectRangeSquared)
                {
                    SetNextState(EnemyState.ATTACKING, 12);
                }
                else if (fRage < _idleDistanceSquared)
                {
                    SetNextState(EnemyState.FOLLOWING, 4);
                    yield return new WaitForEndOfFrame();
                }
            }
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }
    IEnumerator FOLLOWING_STATE()
    {
        SetInArea(false);
        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().WakeUp();
            GetComponent<Rigidbody>().useGravity = true;
            GetComponent<Rigidbody>().isKinematic = false;
            // The capsule becomes solid and the body is given physics only while following, so the
            // boss is pushed around by collisions.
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
        m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.MOVE, 1.35f);
        while (eCurrentState == EnemyState.FOLLOWING)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
            Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
            float distanceSquared = difference.sqrMagnitude;

            // The destination is refreshed each frame so the agent tracks a moving target.
            if ((agent.enabled) == true)
            {
                agent.Resume();
                agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
            }

            // Both exits are checked each frame. Past _moveDistanceSquared the boss returns to
            // idle, and inside melee range it attacks.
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
    #endregion

    #region Gate_Other_State
    IEnumerator OnBlinkTime()
    {
        // Sets the ghost shader and the guard, holds them 0.25 seconds, then clears the guard
        // before restoring, since OnBlink ignores calls while the guard is set.
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking = false;
        OnBlink(false, 60);
    }

    IEnumerator DIE_STAND_STATE()
    {
        // A yield here only waits one frame; the death sequence then carries on whether or not the
        // collider is enabled.
        if (GetComponent<Collider>().enabled == false)
            yield return null;

        isEnemyDie = true;
        // This call raises the blink guard, so the OnBlink(false, 4) below returns early and the
        // ghost shader stays for the rest of the sequence.
        OnBlink(true, 3);
        agent.enabled = false;
        OnEventSound(this.gameObject, eID.MONSTER_DIE);
        // The stage victory message is posted in every mode except CRACK_OF_TIME, EXPLORE_FOR_PET
        // and DF_BATTLE_FIELD.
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
        OnBlink(false, 4);
        {
            OnDieGroundFX();
            OnDieSkeleton_Explde();
        }
        GetHitedMessage(this.gameObject, eID.MONSTER_DIE);
        OnGoundOff();
        OnBonus();

        // Destroying the object triggers OnDestroy, which removes the event handlers and the
        // notification observer.
        Destroy(this.gameObject);
    }
    #endregion

    #region Gate_Battle_State
    IEnumerator ATTACKING_STATE()
    {
        // Entering melee turns on the red outline the next time OnBlink(false) runs.
        SetInArea(true);
        if (agent.enabled)
            agent.Stop();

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
            // The focus transform is tested as a UnityEngine.Object, so a missing or destroyed
            // target counts as false. The attack clip is restarted only once it has finished
            // playing.
            if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) && (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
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
                    // The state is written directly rather than queued, and only after the current
                    // attack clip finishes. With a target the boss goes back to FOLLOWING, and
                    // with none it goes to IDLE.
                    eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE);
                    m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
                }
            }
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

    public void OnEnemyHitPlayerSkill()
    {
        // Uses 5.2 squared (about 2.28 units), a little tighter than the 5.5 attack range. A
        // target between about 2.28 and 2.35 units away therefore triggers the swing but takes no
        // damage.
        float fRage = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;

        if (fRage <= 5.2f)
        {
            OnEventSound(this.gameObject, eID.MONSTER_ZOMBIE_ATTACK);
            OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
        }
    }
    #endregion

    #region Gate_Etc_Method

    protected override void OnInsideHited_FX()
    {
        OnEventSound(this.gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
    }

    /// <summary>
    /// Writes the dissolve amount to every material. It returns true while the amount is still
    /// below 1.0 and false once it reaches 1.0, which marks the dissolve as finished.
    /// </summary>
    bool OnChangeMount(float fValue)
    {
        foreach (Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            child.SetFloat("_Amount", fValue);
        }
        if (fValue >= 1.0f)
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
        // Facing is updated in LateUpdate, so it runs after the state coroutines have moved the
        // boss this frame.
        LookAtTarget();
    }

    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        // Only the first call after InitialFindScript runs, so repeated kill calls spawn one blood
        // effect and one death.
        if (isPassAleady) return;
        isPassAleady = true;
        GameObject objResult = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
        // The blood effect is parented to this enemy's parent rather than to the enemy, so it
        // survives the Destroy at the end of DIE_STAND_STATE.
        objResult.transform.parent = transform.parent;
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
    #endregion

    #endregion
}
