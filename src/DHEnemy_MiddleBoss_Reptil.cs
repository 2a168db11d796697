/*
 * Runs a middle boss through its setup and its combat life. The setup overrides set the distances,
 * shaders and layers, work out stats from the saved chapter and the game mode, and add a nav
 * agent, a trigger capsule and a hidden health gauge. Each state coroutine loops while
 * eCurrentState still names its state and asks for the next state from the squared distance to the
 * focused target. When the state changes, the coroutine calls NextState. OnBlink swaps shaders on
 * the skinned mesh materials, and the m_bHitBlinkWoking flag blocks it until OnBlinkTime clears
 * that flag. The other handlers deal hits, spawn ground shock effects and show or hide the weapon
 * trailers.
 */
using System;
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHEnemy_MiddleBoss_Reptil : EnemyAIBase
{
    //==============================================
    //Set Trailer Render =============================
    public GameObject[] m_RightTrailer;
    public GameObject[] m_LeftTrailer;
    public Transform m_DisSolvPosition = null;
    /// <summary>
    /// OnGroundFXGround reads this position and rotation, so it must be set before that handler
    /// runs.
    /// </summary>
    public Transform m_GroundFXPos = null; // Set Skill


    //=========================================
    //Private idle
    //if wait for time message
    private bool bFinish;
    //==========================================
    //SubWarrior property
    private float _moveDistanceSquared = 20.0f;
    /// <summary>
    /// SetLevel replaces these defaults with 500 and 80, and SetOption sets both to 40 in a boss
    /// zone, so the value in force depends on which of them ran last.
    /// </summary>
    private float _idleDistanceSquared = 20.0f;
    public float firingAngle = 45.0f;
    public float gravity = 8.0f;


    /// <summary>
    /// These are squared distances. 80 means an idle pickup range of about 8.9 units, and 10.5
    /// means an attack range of about 3.2 units.
    /// </summary>
    public override void SetLevel()
    {

        m_bPlayerDie = false; 
        _moveDistanceSquared = 500.0f;
        _idleDistanceSquared = 80.0f;
        _minAttackEffectRangeSquared = 10.5f;

        //
        //Shader
        originshader = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        DisolveShader = Shader.Find("LansaDex/DisSolve");

        // The shaders above must be found before the OnBlink call below, because it assigns one of
        // them to every material. If the child object is not found, OnBlink returns early and the
        // materials keep their shader.
        if (objSkinMeshRender == null)
            objSkinMeshRender = transform.Find("Base HumanPelvis");

        OnBlink(false, 0);

        //==========
        //Layer Init
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");

        //========
        //Initial
        m_bHIted = false;
        isEnemyDie = false;
    }   
    public override void AddAnimation()
    {
        //=========
        //Animation Find
        m_Enmeynimation = GetComponent<EnemyAnimationBase>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }
    public override void    Initialize()
    {
        m_bHitBlinkWoking = false;
        return;
    }
    /// <summary>
    /// Each stat is the chapter-based middle boss value plus the global balance bonus plus the
    /// slider bonus. Row 8 of MiddleBossTable supplies the coins and the experience.
    /// </summary>
    protected override void SetCSV()
    {
        // In a single boss raid, the game level is replaced before the balance lookups below are
        // made.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        }

        int iAddAttack = DHGameBalance.GetAtkLv();
        int iAddDef = DHGameBalance.GetDefLv();
        int iAddHP = DHGameBalance.GetHpLevel();
        int iAddExp = DHGameBalance.GetEXP();
        int iAddBossExp = DHGameBalance.GetBossEXP();

        int nChapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
           nChapter = TPlayerPrefs.GetInt("max_chap_lv", 0);
        }

        // For a non-warrior class the key carries the class index. For example, index 2 in normal
        // play reads "cur_chap_normal_2", and in crack of time it reads "max_chap_lv_2".
        if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
        {
            nChapter = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            {
                nChapter = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
            }
        }

        nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MiddleBossTable[8].rewardcoin;
        enemy_hp = DHGameBalance.GetAddHPByChapter_MiddleBoss(nChapter, MIDDLE_BOSS.REPTIL) + iAddHP + AddHP_By_Slider;
        fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_MiddleBoss(nChapter, MIDDLE_BOSS.REPTIL) + iAddAttack + AddATK_By_Slider;
        fEnemyDef = DHGameBalance.GetAddDefByChapter_MiddleBoss(nChapter, MIDDLE_BOSS.REPTIL) + iAddDef + AddDef_By_Slider;

        // Example with hard_exp 30, normal_exp 20 and both bonuses 5: HERO gives 60, HARD gives 40
        // and any other mode gives 30.
        if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
        {
            this.iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[8].hard_exp + DHGlobal.s_ScriptCSVPool.MiddleBossTable[8].normal_exp + iAddExp + iAddBossExp;
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
        {
            this.iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[8].hard_exp + iAddExp + iAddBossExp;
        }
        else
        {
            this.iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[8].normal_exp + iAddExp + iAddBossExp;
        }

        nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MiddleBossTable[8].rewardcoin;
        // Damage to the player and damage to the pet both come from the same raw attack, after its
        // bonuses are added.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

        // Crack of time gives no experience, whatever the mode branch above chose.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            iEnemyExpToPlayer = 0;
        }

        ForTest();
    }
    /// <summary>
    /// Adds a NavMeshAgent if none exists. In Unity's avoidance, priority 70 on the 0–99 scale
    /// yields to agents with lower numbers.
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
    /// Each call adds the handlers once more, and OnDestroy removes one subscription of each.
    /// </summary>
    public override void AddEvent()
    {
        //=========
        //Initial
        if (m_DHDungeonPoolManager == null)
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        //sound and etc Action is only One time
        OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;      
    }
    /// <summary>
    /// In a boss zone the chase limit and the pickup range are both 40, about 6.3 units.
    /// </summary>
    public override void SetOption(EnemyOption InEnemyOption)
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            _moveDistanceSquared = 40.0f;
            _idleDistanceSquared = _moveDistanceSquared;
        }
    }
    /// <summary>
    /// While m_bHitBlinkWoking is set, every call returns at once, including a call to restore the
    /// shader. Renderer.materials gives this renderer its own material instances, so the changes do
    /// not reach other objects that share the material.
    /// </summary>
    protected override void OnBlink(bool Blink, int id)
    {
        if (objSkinMeshRender == null)
            return;

        if (m_bHitBlinkWoking == true)
        {
            return;
        }

        if (Blink == true)
        {
            foreach (Material material in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                material.shader = Blinkshader;
                material.SetColor("_RimColor", new Color(1.0f, 1.0f, 1.0f, 0.0f));
                material.SetFloat("_Brightness", 3.0f);
                material.SetFloat("_RimPower", 0.2f);
                m_bHitBlinkWoking = true;
            }
        }       
        else
        {
            foreach (Material material in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                // In area, a red rim outline replaces the plain shader.
                if (m_isInArea)
                {
                    material.shader = OutLineshader;
                    material.SetColor("_RimColor", new Color(1.0f, 0.0f, 0.0f, 1.0f));
                    material.SetFloat("_RimPower", 1.5f);
                }
                else
                {
                    material.shader = originshader;
                }
            }
        }
    }
    /// <summary>
    /// Removes the subscriptions to the long-lived dungeon managers, so they no longer call into
    /// this destroyed object.
    /// </summary>
    void OnDestroy()
    {
        //===========
        //Release Pool reference
        m_DHDungeonPoolManager = null;

        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
    }
    /// <summary>
    /// The capsule starts as a trigger from y -0.25 to 2.25 (centre 1, height 2.5). FOLLOWING_STATE
    /// turns the trigger off, so it then collides physically.
    /// </summary>
    public override void AddCollider()
    {
        gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.9f;
        gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
        gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
    }
    /// <summary>
    /// The gauge follows this transform, is scaled by 1.65 and starts hidden.
    /// </summary>
    public override void AddGaugeBar()
    {
        // Enemy -> slidebar object file read (Bar UI file setting)
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
        m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.55f); //Enemy gauge bar position hieghy setting
        m_Gauge.transform.localScale = new Vector3(1.65f, 1.65f, 1.65f);
        m_Gauge.gameObject.SetActive(false);
     }


    // coroutines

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
        if (!m_bCurrentDie() && agent.enabled)
        {
            agent.Resume();
        }
        NextState();
    }

    /// <summary>
    /// Example: at 3 units the squared distance is 9, below 10.5, so the boss attacks. At 5 units
    /// it is 25, below 80, so the boss follows. At 10 units it is 100 and the boss stays idle.
    /// </summary>
    IEnumerator IDLE_STATE()
    {
        SetInArea(false);
        // The body's gravity is turned off and it is put to sleep, so it stays still while idle.
        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().useGravity = false;
            GetComponent<Rigidbody>().Sleep();
        }

        yield return new WaitForEndOfFrame();
        while (eCurrentState == EnemyState.IDLE)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
            if (!m_bPlayerDie)
            {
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
    /// Turns the physics back on, makes the capsule solid and restarts the agent, then sets the
    /// destination to the target again each frame.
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
                agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
            }
            // The chase gives up when the target is more than about 22.4 units away (500 squared),
            // or about 6.3 units in a boss zone (40). That is never narrower than the idle pickup
            // range, so the boss does not flicker between idle and chase at one boundary.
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
    /// Flashes for 0.25 s. The flag is cleared before the restoring call, because OnBlink ignores
    /// every call while the flag is set.
    /// </summary>
    IEnumerator OnBlinkTime()
    {
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);//Blink Time
        m_bHitBlinkWoking = false;
        OnBlink(false, 60);
    }

    /// <summary>
    /// The wait is 40% of the hit clip, so a 2 s clip gives 0.8 s. The agent is disabled first, so
    /// it no longer moves the dying body.
    /// </summary>
    IEnumerator DIE_STAND_STATE()
    {
        if (GetComponent<Collider>().enabled == false)
            yield return null;

        isEnemyDie = true;
        OnBlink(true, 3);//Special
        agent.enabled = false;
        OnEventSound(this.gameObject, eID.SND_MON_SCEAM_DIE);
        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.HITTED);
        float fTime = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.HITTED);
        yield return new WaitForSeconds(fTime * 0.4f);
        // Victory goes out in a single boss raid and in any mode not listed. Crack of time,
        // explore for pet and battlefield post nothing here.
        switch (SingltonBase<DHGlobal>.Instance.g_eGameMode)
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
        OnBlink(false, 4);
        // The death effects, the kill message, the bonus and Destroy run in this order, after the
        // wait above.
        OnDieGroundFX();
        OnDieSkeleton_Explde();
        GetHitedMessage(this.gameObject, eID.MONSTER_DIE);
        OnGoundOff();
        OnBonus();
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Polls every 0.5 s, and each pass marks the boss as hit. Unity's implicit bool on a Transform
    /// is false for null or destroyed objects.
    /// </summary>
    IEnumerator ATTACKING_STATE()//when hit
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
            GetComponent<Collider>().enabled = true;
        }
        while (eCurrentState == EnemyState.ATTACKING)
        {
            //=============
            //check and Attack
            if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
            {
                if ((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
                {
                    // ATTACK01 restarts only after the previous swing has finished, so a target
                    // that stays in range is not hit again mid-animation.
                    if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
                    {
                    	m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                    }
                }
                else if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
                {
                    // The state is written directly, so the loop exits on its next check and
                    // NextState moves on. The boss only leaves after the attack animation has
                    // ended.
                    eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) ? EnemyState.FOLLOWING : EnemyState.IDLE;
                    m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
                }
            }
            else
            {
                if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
                {
                    eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) ? EnemyState.FOLLOWING : EnemyState.IDLE;
                    m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
                }

            }
            m_bHIted = true;

            yield return new WaitForSeconds(0.5f);
        }
        yield return new WaitForEndOfFrame();
        NextState();
    }


    //======================
    //Skill Effect
    public void OnEnemyHitPlayerSkill()//Animation Event Key
    {
        OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
    }

    protected override void OnInsideHited_FX()
    {
        OnEventSound(this.gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
    }


    //===========
    //Ground FX
    void OnGroundFXSnd()
    {
        OnEventSound(this.gameObject, eID.SND_GORDO_ATK);
    }
    /// <summary>
    /// The copy is placed at the marker's exact position and rotation after it is instantiated.
    /// </summary>
    void OnGroundFXGround()
    {
        GameObject InGround = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_GROUND_SHOCK), m_GroundFXPos.position + new Vector3(0, 0.1f, 0), Quaternion.identity);
        InGround.transform.position = m_GroundFXPos.position;
        InGround.transform.rotation = m_GroundFXPos.rotation;
        InGround.SetActive(true);
    }

    /// <summary>
    /// Returns true while fValue is below 1. For example, 0.6 gives true and 1.0 gives false, so a
    /// caller can keep stepping the amount until it gets false.
    /// </summary>
    bool OnChangeMount(float fValue)
    {
        foreach(Material material in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            material.SetFloat("_Amount", fValue);
        }

        if( fValue >= 1)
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

    /// <summary>
    /// Runs after all Update calls in the frame, so turning toward the target uses this frame's
    /// movement.
    /// </summary>
    void LateUpdate()
    {
        LookAtTarget();
    }

    /************ SubWarrior Die *************/
    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        if (isPassAleady == true) return;
        isPassAleady = true;
        GameObject InDie = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
        InDie.transform.parent = transform.parent;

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
        set { bFinish = value; }
        get { return bFinish; }
    }

    /// <summary>
    /// Returns HitedCount, which this class only reads.
    /// </summary>
    public int GetCount()
    {
        return HitedCount;
    }

    /// <summary>
    /// Shows both trailer sets. OnHideAllRender reverses this, and the four single-side handlers
    /// below show or hide one side only.
    /// </summary>
    void OnShowAllRender()
    {
        int nCount = m_RightTrailer.Length;
        int nCountLeft = m_LeftTrailer.Length;
        for (int i = 0; i < nCount; i++)
        {
            m_RightTrailer[i].SetActive(true);
        }
        for (int i = 0; i < nCountLeft; i++)
        {
            m_LeftTrailer[i].SetActive(true);
        }
    }

    void OnHideAllRender()
    {
        int nCount = m_RightTrailer.Length;
        int nCountLeft = m_LeftTrailer.Length;
        for (int i = 0; i < nCount; i++)
        {
            m_RightTrailer[i].SetActive(false);
        }
        for (int i = 0; i < nCountLeft; i++)
        {
            m_LeftTrailer[i].SetActive(false);
        }
    }

    void OnShowRendererRIGHT()
    {
        int nCount = m_RightTrailer.Length;
        for (int i = 0; i < nCount; i++)
        {
            m_RightTrailer[i].SetActive(true);
        }
    }
    void OnShowRendererLrft()
    {
        int nCount = m_LeftTrailer.Length;
        for (int i = 0; i < nCount; i++)
        {
            m_LeftTrailer[i].SetActive(true);
        }
    }
    void OnHiedRendererRight()
    {
        int nCount = m_RightTrailer.Length;
        for(int i = 0; i < nCount; i++)
        {
            m_RightTrailer[i].SetActive(false);
        }
    }
    void OnHiedRendererLeft()
    {
        int nCount = m_LeftTrailer.Length;
        for (int i = 0; i < nCount; i++)
        {
            m_LeftTrailer[i].SetActive(false);
        }
    }
}
