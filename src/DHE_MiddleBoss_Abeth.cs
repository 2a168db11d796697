/*
 * Drives a middle-boss enemy on top of EnemyAIBase. Override hooks set up its shaders, stats,
 * navigation agent, collider, gauge and event subscriptions, and a set of state coroutines runs
 * its behaviour. Each state coroutine loops once per frame while eCurrentState holds its state,
 * requests a successor through SetNextState and then calls NextState. The flow therefore runs
 * through appear, idle, follow and attack, and ends in death after SetDestroy. Distances are
 * compared squared against the fields set in SetLevel and SetOption. Material swaps share the
 * m_bHitBlinkWoking flag and m_isInArea, and the left and right trailer arrays are toggled as
 * groups.
 */
using DungeonDLL;
using System;
using System.Collections;
using UnityEngine;

public class DHE_MiddleBoss_Abeth : EnemyAIBase
{
    /// <summary>
    /// Right and left trailer objects are switched as two groups. SetCSV hides both through
    /// OnHideAllRender, and the show and hide helpers at the end turn one side or both back on.
    /// </summary>
    public GameObject[] m_RightTrailer;

    public GameObject[] m_LeftTrailer;

    /// <summary>
    /// Whirl effect object, turned off in SetLevel and turned on when OnStartAnimationBoss runs.
    /// </summary>
    public GameObject OnFXShowWhrle;

    /// <summary>
    /// Object holding an Animation with a "Take_001" clip, whose speed OnStartAnimationBoss sets to
    /// 0.65.
    /// </summary>
    public GameObject OnFXAnimation;

    public Transform m_DisSolvPosition;

    private bool bFinish;

    /// <summary>
    /// Squared leash distance: beyond it FOLLOWING gives up and returns to IDLE. SetLevel sets 500
    /// (about 22.4 units) and SetOption sets 40 (about 6.3 units) for a boss zone, so the value in
    /// effect depends on which of the two runs last.
    /// </summary>
    private float _moveDistanceSquared = 20f;

    /// <summary>
    /// Squared detection distance that IDLE uses to start following. SetLevel sets it to 100, which
    /// is 10 units.
    /// </summary>
    private float _idleDistanceSquared = 20f;

    public float firingAngle = 45f;

    public float gravity = 8f;

    /// <summary>
    /// Resets the per-spawn flags, the three squared distances and the shaders used by the material
    /// swaps. The attack range of 5.5 squared is about 2.35 units. The mesh is looked up by child
    /// name only when no renderer transform is already assigned, and OnBlink(false) then applies
    /// the plain or outline shader so the materials start from a known look.
    /// </summary>
    public override void SetLevel()
    {
        m_bPlayerDie = false;
        _moveDistanceSquared = 500f;
        _idleDistanceSquared = 100f;
        _minAttackEffectRangeSquared = 5.5f;
        originshader = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        DisolveShader = Shader.Find("HotCake/DisSolve");
        if (objSkinMeshRender == null)
        {
            objSkinMeshRender = base.transform.Find("goblin ranger");
        }
        OnBlink(Blink: false, 0);
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");
        m_bHIted = false;
        isEnemyDie = false;
        OnFXShowWhrle.SetActive(value: false);
    }

    /// <summary>
    /// Swaps every material on the mesh between a white ghost flash and the normal look. While
    /// m_bHitBlinkWoking is set, every call returns at once, restore calls included, so whoever
    /// starts the flash must clear the flag before asking for the restore, as OnBlinkTime does.
    /// </summary>
    protected override void OnBlink(bool Blink, int id)
    {
        if ((UnityEngine.Object)objSkinMeshRender == null)
        {
            return;
        }
        if (m_bHitBlinkWoking)
        {
            return;
        }
        if (Blink)
        {
            // Renderer.materials hands back this renderer's own material instances, so the shader
            // swap does not reach other objects that share the asset.
            Material[] materials = base.objSkinMeshRender.GetComponent<Renderer>().materials;
            foreach (Material mat in materials)
            {
                mat.shader = Blinkshader;
                mat.SetColor("_RimColor", new Color(1f, 1f, 1f, 0f));
                mat.SetFloat("_Brightness", 3f);
                mat.SetFloat("_RimPower", 0.2f);
                // The flag is set inside the loop, so a renderer with no materials leaves it
                // clear.
                m_bHitBlinkWoking = true;
            }
        }
        else
        {
            Material[] materials = base.objSkinMeshRender.GetComponent<Renderer>().materials;
            foreach (Material mat2 in materials)
            {
                // When m_isInArea is set, the restore uses the red rim outline shader; otherwise
                // it uses the plain shader.
                if (m_isInArea)
                {
                    mat2.shader = OutLineshader;
                    mat2.SetColor("_RimColor", new Color(1f, 0f, 0f, 1f));
                    mat2.SetFloat("_RimPower", 1.5f);
                }
                else
                {
                    mat2.shader = originshader;
                }
            }
        }
    }

    public override void AddAnimation()
    {
        // The animation component must be a DHMiddleBossAnimation, and the enemy type is copied
        // from it.
        m_Enmeynimation = GetComponent<DHMiddleBossAnimation>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }

    public override void Initialize()
    {
        m_bHitBlinkWoking = false;
        // Registers for the "OnStartShowAnimation" notification; OnDestroy removes the same
        // registration.
        DHNotificationCenter.instance.AddObserver(this, OnStartShowAnimation, "OnStartShowAnimation");
    }

    /// <summary>
    /// Builds combat stats from the balance base values, a per-chapter middle-boss bonus and the
    /// slider extras. Experience comes from row 18 of MiddleBossTable, chosen by stage mode.
    /// </summary>
    protected override void SetCSV()
    {
        if (DHGlobal.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            DHGlobal.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        }
        int iBaseAttack = DHGameBalance.GetAtkLv();
        int iBaseDef = DHGameBalance.GetDefLv();
        int iBaseHp = DHGameBalance.GetHpLevel();
        int iExp = DHGameBalance.GetEXP();
        int bossEXP = DHGameBalance.GetBossEXP();
        // Chapter key: the warrior reads "cur_chap_normal" and other classes read the same key
        // suffixed with their player index. In CRACK_OF_TIME both switch to the "max_chap_lv"
        // keys. For player index 2 in normal play the key is "cur_chap_normal_2".
        int iChapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
        if (DHGlobal.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            iChapter = TPlayerPrefs.GetInt("max_chap_lv", 0);
        }
        if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
        {
            iChapter = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
            if (DHGlobal.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            {
                iChapter = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
            }
        }
        nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MiddleBossTable[18].rewardcoin;
        enemy_hp = DHGameBalance.GetAddHPByChapter_MiddleBoss(iChapter, MIDDLE_BOSS.ABETH) + iBaseHp + AddHP_By_Slider;
        fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_MiddleBoss(iChapter, MIDDLE_BOSS.ABETH) + iBaseAttack + AddATK_By_Slider;
        fEnemyDef = DHGameBalance.GetAddDefByChapter_MiddleBoss(iChapter, MIDDLE_BOSS.ABETH) + iBaseDef + AddDef_By_Slider;
        // Experience is table experience plus iExp plus bossEXP. HELL_GATE counts hard_exp twice,
        // HERO adds hard_exp and normal_exp, HARD uses hard_exp, and any other mode uses
        // normal_exp. With hard_exp 30, normal_exp 20, iExp 5 and bossEXP 10, HERO gives 65 and
        // HELL_GATE gives 75.
        if (DHGlobal.Instance.g_eStageGameMode == eMode.HELL_GATE)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[18].hard_exp + DHGlobal.s_ScriptCSVPool.MiddleBossTable[18].hard_exp + iExp + bossEXP;
        }
        else if (DHGlobal.Instance.g_eStageGameMode == eMode.HERO)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[18].hard_exp + DHGlobal.s_ScriptCSVPool.MiddleBossTable[18].normal_exp + iExp + bossEXP;
        }
        else if (DHGlobal.Instance.g_eStageGameMode == eMode.HARD)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[18].hard_exp + iExp + bossEXP;
        }
        else
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[18].normal_exp + iExp + bossEXP;
        }
        // Damage against the character and damage against a pet are both derived from the same raw
        // attack.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);
        if (DHGlobal.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            // Crack of time grants no experience, overriding whichever mode value was chosen
            // above.
            iEnemyExpToPlayer = 0;
        }
        ForTest();
        OnHideAllRender();
    }

    public override void InitialFindScript()
    {
        isPassAleady = false;
        // Adds a NavMeshAgent when the object has none, then fetches it again so agent is not left
        // null here.
        agent = (UnityEngine.NavMeshAgent)GetComponent("NavMeshAgent");
        if (agent == null)
        {
            base.gameObject.AddComponent<UnityEngine.NavMeshAgent>();
            agent = (UnityEngine.NavMeshAgent)GetComponent("NavMeshAgent");
        }
        agent.stoppingDistance = 0.5f;
        // Unity treats a lower avoidance priority as more important, so at 70 this boss yields to
        // agents with smaller values.
        agent.avoidancePriority = 70;
    }

    public override void AddEvent()
    {
        // The pool manager is looked up only if it is not already set. Each subscription made
        // below is removed in OnDestroy.
        if (m_DHDungeonPoolManager == null)
        {
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }
        OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
    }

    public override void SetOption(EnemyOption InEnemyOption)
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            // Other options leave the leash distance unchanged.
            _moveDistanceSquared = 40f;
        }
    }

    /// <summary>
    /// Undoes the subscriptions from AddEvent and Initialize, plus the GetHitedMessage handler, so
    /// the dungeon's managers keep no delegate to a destroyed boss.
    /// </summary>
    private void OnDestroy()
    {
        m_DHDungeonPoolManager = null;
        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
        DHNotificationCenter.instance.RemoveObserver(this, "OnStartShowAnimation");
    }

    public override void AddCollider()
    {
        // The collider starts as a trigger; FOLLOWING makes it solid and ATTACKING turns it back
        // into a trigger.
        base.gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0f, 0.5f, 0f);
        base.gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
        base.gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
        base.gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
    }

    public override void AddGaugeBar()
    {
        // The health gauge follows this transform, is scaled by 1.6 and stays hidden until
        // something activates it.
        m_Gauge = (GameObject)(UnityEngine.Object)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(base.transform);
        m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.35f);
        m_Gauge.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
        m_Gauge.gameObject.SetActive(false);
    }

    /// <summary>
    /// Frozen state: the body sleeps without gravity and the animation halts for four seconds,
    /// polled once per frame. Entering at time 10 leaves on the first frame after time 14, then
    /// goes to IDLE.
    /// </summary>
    private IEnumerator ICE_STATE()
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

    /// <summary>
    /// Resets the materials to the plain shader with a dark red rim. Unless the state is BOSS_SHOW
    /// it requests IDLE at once. The loop runs only while the state is still APPEAR, and each frame
    /// it replays the appear animation, requests IDLE and starts OnStartAnimationBoss again.
    /// </summary>
    private IEnumerator APPEAR_STATE()
    {
        SetInArea(false);
        Material[] materials = base.objSkinMeshRender.GetComponent<Renderer>().materials;
        foreach (Material mat in materials)
        {
            mat.shader = originshader;
            mat.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1f));
            mat.SetFloat("_RimPower", 0.5f);
        }
        if (eCurrentState != EnemyState.BOSS_SHOW)
        {
            SetNextState(EnemyState.IDLE, 2);
            NextState();
        }
        while (eCurrentState == EnemyState.APPEAR)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
            SetNextState(EnemyState.IDLE, 5);
            StartCoroutine("OnStartAnimationBoss");
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

    /// <summary>
    /// Notification callback. Starting the coroutine by name lets
    /// StopCoroutine("OnStartAnimationBoss") stop it.
    /// </summary>
    public void OnStartShowAnimation(object obj)
    {
        StartCoroutine("OnStartAnimationBoss");
    }

    /// <summary>
    /// Waits a frame, shows the mesh and whirl effect, and slows the intro clip to 0.65 speed. It
    /// waits another frame, then restores the plain materials. Outside BOSS_SHOW it hands over to
    /// IDLE; in BOSS_SHOW it only logs and leaves the state alone.
    /// </summary>
    private IEnumerator OnStartAnimationBoss()
    {
        yield return new WaitForEndOfFrame();
        this.objSkinMeshRender.gameObject.SetActive(value: true);
        if (this.OnFXShowWhrle != null)
        {
            this.OnFXShowWhrle.SetActive(value: true);
        }
        if (this.OnFXAnimation != null)
        {
            this.OnFXAnimation.GetComponent<Animation>()["Take_001"].speed = .65f;
        }
        yield return new WaitForEndOfFrame();
        Material[] materials = base.objSkinMeshRender.GetComponent<Renderer>().materials;
        foreach (Material mat in materials)
        {
            mat.shader = originshader;
            mat.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1f));
            mat.SetFloat("_RimPower", 0.5f);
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

    /// <summary>
    /// Stands still without gravity, then picks its next state each frame from the squared distance
    /// to the IDLE focus. Nothing is checked once the player has died.
    /// </summary>
    private IEnumerator IDLE_STATE()
    {
        SetInArea(false);
        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().useGravity = false;
            GetComponent<Rigidbody>().Sleep();
        }
        yield return new WaitForEndOfFrame();
        // Random.Range(0, 100) yields 0 to 99, so the shout plays only for 51 to 99, which is 49
        // times in 100.
        int irnd = UnityEngine.Random.Range(0, 100);
        if (irnd > 50)
        {
            this.OnEventSound(base.gameObject, eID.MONSTER_ZOMBIE_SHOUT);
        }
        while (eCurrentState == EnemyState.IDLE)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
            if (!m_bPlayerDie)
            {
                // At 2 units away the squared distance is 4, below 5.5, so the boss attacks. At 3
                // units it is 9, below 100, so the boss follows. At 11 units it is 121 and the
                // boss keeps idling.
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
    /// Wakes the body with gravity and makes the collider solid so it collides while walking, and
    /// enables the agent unless the boss is dead. Each frame it re-targets the agent at the follow
    /// focus. It returns to IDLE beyond the leash and switches to ATTACKING inside 5.5 squared;
    /// both checks cannot hold at once, since either leash value is larger.
    /// </summary>
    private IEnumerator FOLLOWING_STATE()
    {
        SetInArea(false);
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
            {
                agent.enabled = true;
            }
            agent.Resume();
        }
        yield return new WaitForEndOfFrame();
        // The walk animation plays at 1.35 speed while following.
        m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.MOVE, 1.35f);
        while (eCurrentState == EnemyState.FOLLOWING)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
            Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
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
            if (distanceSquared < _minAttackEffectRangeSquared)
            {
                SetNextState(EnemyState.ATTACKING, 6);
            }
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

    /// <summary>
    /// Quarter-second hit flash. Clearing the flag first is what lets the restore call get past
    /// OnBlink's guard.
    /// </summary>
    private IEnumerator OnBlinkTime()
    {
        OnBlink(Blink: true, 60);
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking = false;
        OnBlink(Blink: false, 60);
    }

    private IEnumerator DIE_STAND_STATE()
    {
        // A disabled collider only delays the rest by one frame; it does not stop the death.
        if (!base.GetComponent<Collider>().enabled)
        {
            yield return null;
        }
        isEnemyDie = true;
        OnBlink(Blink: true, 3);
        agent.enabled = false;
        OnEventSound(base.gameObject, eID.MONSTER_DIE);
        // Victory is posted in every game mode except CRACK_OF_TIME, EXPLORE_FOR_PET and
        // DF_BATTLE_FIELD.
        switch (DHGlobal.Instance.g_eGameMode)
        {
            case eGameMode.SINGLE_BOSS_RAID:
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                break;
            case eGameMode.CRACK_OF_TIME:
            case eGameMode.EXPLORE_FOR_PET:
            case eGameMode.DF_BATTLE_FIELD:
                break;
            default:
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                break;
        }
        OnBlink(Blink: false, 4);
        OnDieGroundFX();
        OnDieSkeleton_Explde();
        GetHitedMessage(base.gameObject, eID.MONSTER_DIE);
        OnGoundOff();
        OnBonus();
        // Destroying the object triggers OnDestroy, which removes the event subscriptions.
        UnityEngine.Object.Destroy(base.gameObject);
    }

    /// <summary>
    /// Stands still as a trigger while attacking. Each frame, if the focus exists and is within 5.5
    /// squared, ATTACK01 starts only when it is not already playing, so a swing is never restarted
    /// halfway. Otherwise it waits for the swing to end, then writes eCurrentState directly:
    /// FOLLOWING if a focus still exists, or IDLE if it is gone, which ends the loop.
    /// </summary>
    private IEnumerator ATTACKING_STATE()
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
        while (eCurrentState == EnemyState.ATTACKING)
        {
            // Unity's object-to-bool conversion is false for a null or destroyed transform.
            if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) && (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
            {
                if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
                {
                    m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                }
            }
            else if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
            {
                eCurrentState = ((!OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) ? EnemyState.IDLE : EnemyState.FOLLOWING);
                m_Enmeynimation.SetFullCurrentAnimatoin(0f);
            }
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

    /// <summary>
    /// Hit check for a swing. The limit is a squared distance of 5.2, about 2.28 units, slightly
    /// tighter than the 5.5 that starts an attack, so a target at 5.3 squared is swung at but not
    /// hit.
    /// </summary>
    public void OnEnemyHitPlayerSkill()
    {
        float distanceSquared = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
        if (distanceSquared <= 5.2f)
        {
            this.OnEventSound(base.gameObject, eID.MONSTER_ZOMBIE_ATTACK);
            OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
        }
    }

    protected override void OnInsideHited_FX()
    {
        OnEventSound(base.gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
    }

    /// <summary>
    /// Writes the same _Amount to every material. It returns true while fValue is below 1 and false
    /// from 1 upward, so a caller stepping the value can stop at 1.
    /// </summary>
    private bool OnChangeMount(float fValue)
    {
        Material[] mats = base.objSkinMeshRender.GetComponent<Renderer>().materials;
        foreach (Material mat in mats)
        {
            mat.SetFloat("_Amount", fValue);
        }
        if (fValue >= 1f)
        {
            return false;
        }
        return true;
    }

    private void OnRidbody()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// LateUpdate runs after Update and animation, so the turn from LookAtTarget is applied to the
    /// final pose each frame.
    /// </summary>
    private void LateUpdate()
    {
        LookAtTarget();
    }

    /// <summary>
    /// isPassAleady, cleared in InitialFindScript, makes only the first call count. The blood
    /// spawns 0.5 up and is parented to this object's parent, so it outlives the Destroy at the end
    /// of DIE_STAND_STATE.
    /// </summary>
    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        if (!isPassAleady)
        {
            isPassAleady = true;
            GameObject newObj = (GameObject)UnityEngine.Object.Instantiate(InBlood, base.transform.position + new Vector3(0f, 0.5f, 0f), Quaternion.identity);
            newObj.transform.parent = base.transform.parent;
            SetNextState(EnemyState.DIE_STAND, 13);
            NextState();
        }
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

    /// <summary>
    /// Exposes bFinish unchanged.
    /// </summary>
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

    public int GetCount()
    {
        return HitedCount;
    }

    /// <summary>
    /// Activates every trailer on both sides, and OnHideAllRender is its inverse. The single-side
    /// helpers below do the same for one array at a time.
    /// </summary>
    private void OnShowAllRender()
    {
        int m_iSize = m_RightTrailer.Length;
        int _iSize = m_LeftTrailer.Length;
        for (int n = 0; n < m_iSize; n++)
        {
            m_RightTrailer[n].SetActive(value: true);
        }
        for (int i = 0; i < _iSize; i++)
        {
            m_LeftTrailer[i].SetActive(value: true);
        }
    }

    private void OnHideAllRender()
    {
        int m_iSize = m_RightTrailer.Length;
        int _iSize = m_LeftTrailer.Length;
        for (int n = 0; n < m_iSize; n++)
        {
            m_RightTrailer[n].SetActive(value: false);
        }
        for (int i = 0; i < _iSize; i++)
        {
            m_LeftTrailer[i].SetActive(value: false);
        }
    }

    private void OnShowRendererRIGHT()
    {
        int _iSize = m_RightTrailer.Length;
        for (int n = 0; n < _iSize; n++)
        {
            m_RightTrailer[n].SetActive(value: true);
        }
    }

    private void OnShowRendererLrft()
    {
        int _iSize = m_LeftTrailer.Length;
        for (int n = 0; n < _iSize; n++)
        {
            m_LeftTrailer[n].SetActive(value: true);
        }
    }

    private void OnHiedRendererRight()
    {
        int _iSize = m_RightTrailer.Length;
        for (int n = 0; n < _iSize; n++)
        {
            m_RightTrailer[n].SetActive(value: false);
        }
    }

    private void OnHiedRendererLeft()
    {
        int _iSize = m_LeftTrailer.Length;
        for (int n = 0; n < _iSize; n++)
        {
            m_LeftTrailer[n].SetActive(value: false);
        }
    }
}
