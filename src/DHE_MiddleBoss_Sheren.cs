/*
 * Runs one mid-boss enemy as a coroutine state machine built on EnemyAIBase. The setup overrides
 * (SetLevel, SetCSV, InitialFindScript, AddCollider, AddGaugeBar, AddEvent) set ranges, shaders,
 * stats, navigation, the collider and the health gauge. Each state coroutine (ICE, APPEAR, IDLE,
 * FOLLOWING, ATTACKING, DIE_STAND) loops while eCurrentState still names it, queues a successor
 * through SetNextState and leaves through NextState. All distance tests compare squared magnitudes
 * against the range fields. Damage is dealt by OnEnemyHitPlayerSkill at close range and by
 * OnSnackSpitMissile, which fires two projectiles from m_tranMouse; the event and notification
 * subscriptions made in AddEvent and Initialize are detached in OnDestroy.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using System;
using DungeonDLL;

public class DHE_MiddleBoss_Sheren : EnemyAIBase
{
    public GameObject OnFXShowWhrle;
    public GameObject OnFXAnimation;
    public Transform m_tranMouse;
    public Transform m_DisSolvPosition;
  
    /// <summary>
    /// Backing field for m_bFinishWork; nothing else in this class reads or writes it.
    /// </summary>
    private bool bFinish = false;

    /// <summary>
    /// Compared directly with squared distances, so the value 11 set in SetLevel is a real reach of
    /// about 3.3 units (the square root of 11 is about 3.32).
    /// </summary>
    protected float _LongdisanceAttackRange = 15f;
    /// <summary>
    /// Squared leash distance: FOLLOWING_STATE drops back to IDLE beyond it. SetLevel sets 500
    /// (about 22.4 units) and SetOption with BOSS_ZONE sets 40 (about 6.3 units), so the value in
    /// force is whichever of the two ran last.
    /// </summary>
    float _moveDistanceSquared = 20f;
    /// <summary>
    /// Squared sight range for IDLE_STATE; 10 * 10 from SetLevel means the target starts being
    /// followed within 10 units.
    /// </summary>
    private float _idleDistanceSquared = 20f;
    public float firingAngle = 45.0f;
    public float gravity = 8.0f;
    

    /// <summary>
    /// Resets the death and hit flags, tunes the ranges and loads the four shaders by name;
    /// Shader.Find returns null for a shader that is not included in the build.
    /// </summary>
    public override void SetLevel()
    {
        m_bPlayerDie = false;
        _moveDistanceSquared = 500f;
        _idleDistanceSquared = 10 * 10;
        // At 40 (about 6.3 units) this sits inside the idle range of 100, so IDLE_STATE can go
        // straight to attacking or to following depending on the distance.
        _minAttackEffectRangeSquared = 40;
        
        _LongdisanceAttackRange = 11f;
        originshader = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        DisolveShader = Shader.Find("HotCake/DisSolve");

        // Fallback lookup of the mesh child by name when no renderer object was assigned.
        if (objSkinMeshRender == null)
        {
            objSkinMeshRender = transform.Find("goblin ranger");
        }

        // Applies the resting look (outline or original shader) before any state runs; OnBlink
        // skips this if m_bHitBlinkWoking is already set.
        OnBlink(false, 0);

        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");

        m_bHIted = false;
        isEnemyDie = false;
        // The show effect stays hidden until OnStartAnimationBoss turns it on.
        OnFXShowWhrle.SetActive(false);
    }

   

    /// <summary>
    /// Blink true puts every material on the ghost shader with a white rim and sets
    /// m_bHitBlinkWoking. That flag makes every later call return early, including the one that
    /// restores the look, until something clears it; OnBlinkTime clears it first. The id argument
    /// is not read.
    /// </summary>
    protected override void OnBlink(bool Blink, int id)
    {
        if (objSkinMeshRender == null) return;
        if (m_bHitBlinkWoking) return;

        if (Blink)
        {
            foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                mat.shader = Blinkshader;
                mat.SetColor("_RimColor", new Color(1, 1, 1, 0));
                mat.SetFloat("_Brightness", 3f);
                mat.SetFloat("_RimPower", 0.2f);

                m_bHitBlinkWoking = true;
            }
        }
        else
        {
            foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
            {

                // m_isInArea picks a red rim outline; otherwise the plain original shader is
                // restored.
                if (m_isInArea)
                {
                    mat.shader = OutLineshader;
                    mat.SetColor("_RimColor", new Color(1f, 0f, 0f, 1));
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
        // The animation component must be on the same GameObject; the enemy type is copied from
        // it.
        m_Enmeynimation = GetComponent<DHMiddleBossAnimation>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
       
    }
    public override void Initialize()
    {
        m_bHitBlinkWoking = false;
        // Registered under the same name that OnDestroy removes, so the show animation can be
        // triggered from anywhere through the notification center.
        DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(OnStartShowAnimation), "OnStartShowAnimation");
    }

    /// <summary>
    /// Works out the chapter that scales the stats, then computes HP, attack, defence, experience
    /// and the coin reward. Row 13 of MiddleBossTable supplies the coin and experience values.
    /// </summary>
    protected override void SetCSV()
    {
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        }
        int Atklevel = DHGameBalance.GetAtkLv();
        int Deflevel = DHGameBalance.GetDefLv();
        int Hplevel = DHGameBalance.GetHpLevel();
        int exp = DHGameBalance.GetEXP();
        int AddExp = DHGameBalance.GetBossEXP();
        // Warriors read the unsuffixed keys; other classes append their numeric index. For
        // example, index 2 reads "cur_chap_normal_2", or "max_chap_lv_2" in CRACK_OF_TIME. Every
        // key falls back to chapter 0.
        int nStartChapCount = TPlayerPrefs.GetInt("cur_chap_normal", 0);
        
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            nStartChapCount = TPlayerPrefs.GetInt("max_chap_lv", 0);
        }
        if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
        {
            nStartChapCount = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            {
                nStartChapCount = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
            }
        }

        nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MiddleBossTable[13].rewardcoin;
        // Each stat is the chapter-scaled base for this boss plus the balance level plus the
        // slider bonus.
        enemy_hp = DHGameBalance.GetAddHPByChapter_MiddleBoss(nStartChapCount, MIDDLE_BOSS.SHEREN) + Hplevel + AddHP_By_Slider;
        fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_MiddleBoss(nStartChapCount, MIDDLE_BOSS.SHEREN) + Atklevel + AddATK_By_Slider;
        fEnemyDef = DHGameBalance.GetAddDefByChapter_MiddleBoss(nStartChapCount, MIDDLE_BOSS.SHEREN) + Deflevel + AddDef_By_Slider;
        // Experience by stage mode, e.g. with hard_exp 50, normal_exp 30, exp 10 and AddExp 5:
        // HELL_GATE counts hard_exp twice for 115, HERO gives 95, HARD 65 and any other mode 45.
        if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[13].hard_exp + DHGlobal.s_ScriptCSVPool.MiddleBossTable[13].hard_exp
                + exp + AddExp;
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[13].hard_exp + DHGlobal.s_ScriptCSVPool.MiddleBossTable[13].normal_exp
                + exp + AddExp;
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[13].hard_exp + exp + AddExp;
        }
        else
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[13].normal_exp + exp + AddExp;
        }
        // The player and pet damage values are both derived from the same raw attack total.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);  
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);    
        // Runs after the mode branch, so CRACK_OF_TIME always grants zero experience whatever the
        // stage mode.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            iEnemyExpToPlayer = 0;
        }
        ForTest();
    }
    
    /// <summary>
    /// Clears the SetDestroy guard and makes sure a NavMeshAgent exists, adding one when the
    /// component is missing before configuring it.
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
        agent.stoppingDistance = 0.5f;
        agent.avoidancePriority = 70;
    }

    /// <summary>
    /// The pool manager is cached only when none has been set yet.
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
    public override void SetOption(EnemyOption InEnemyOption)
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            _moveDistanceSquared = 40f;
        }
    }
    /// <summary>
    /// Unhooks the sound, player-event and hit-message delegates and the notification observer, so
    /// the shared managers stop calling into a destroyed boss.
    /// </summary>
    void OnDestroy()
    {

        m_DHDungeonPoolManager = null;
        
        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
        DHNotificationCenter.instance.RemoveObserver(this, "OnStartShowAnimation");
   
    }

    /// <summary>
    /// Starts as a trigger; FOLLOWING_STATE makes it solid for physics movement and ATTACKING_STATE
    /// turns it back into a trigger.
    /// </summary>
    public override void AddCollider()
    {
        gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0f, 0.5f, 0f);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.20f;
        gameObject.GetComponent<CapsuleCollider>().height = 1.5f;
        gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
    }
    /// <summary>
    /// The gauge follows this transform through SetAddPosition and starts hidden.
    /// </summary>
    public override void AddGaugeBar()
    {
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
        m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.35f);
        m_Gauge.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
        m_Gauge.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Freezes the boss for 4 seconds by polling each frame, with physics asleep and animation
    /// stopped, then returns to IDLE.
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
            if (Time.time - fTime > 0)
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
    /// Resets the materials. Unless the state is BOSS_SHOW it requests IDLE at once. Each frame it
    /// stays in APPEAR, it replays the appear animation, requests IDLE and starts another
    /// OnStartAnimationBoss coroutine.
    /// </summary>
    IEnumerator APPEAR_STATE()
    {
        SetInArea(false);
        foreach (Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            child.shader = originshader;
            child.SetColor("_RimColor", new Color(0.15f, 0.010f, 0.010f, 1f));
            child.SetFloat("_RimPower", 0.5f);
        }
        if(eCurrentState != EnemyState.BOSS_SHOW){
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
    /// The notification payload is not used; it only starts the show sequence.
    /// </summary>
    public void OnStartShowAnimation(object obj)
    {
        StartCoroutine("OnStartAnimationBoss");

    }
     /// <summary>
     /// Waits a frame, shows the mesh and the show effect and slows the "Take_001" clip to 0.65
     /// speed. It waits another frame, restores the materials, then moves to IDLE unless the state
     /// is BOSS_SHOW.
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
                child.SetColor("_RimColor", new Color(0.15f, 0.010f, 0.010f, 1f));
                child.SetFloat("_RimPower", 0.5f);
            }
            if (eCurrentState != EnemyState.BOSS_SHOW)
            {
                SetNextState(EnemyState.IDLE, 2);
                NextState();
            }  else{
            Debug.Log("Boss Show Start=============Working");
            }
    }
    /// <summary>
    /// Puts physics to sleep and, with a 49 in 100 chance (Random.Range(0, 100) gives 0 to 99, and
    /// only 51 to 99 pass), plays a shout before watching the target's distance each frame.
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
                float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;

                // The attack test comes first because its range is the smaller one: a squared
                // distance of 30 attacks, 64 follows and 150 stays idle.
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
        yield break;
    }
    

    
		
    /// <summary>
    /// Wakes physics, makes the collider solid and resumes the agent. Each frame it re-aims the
    /// agent at the target and checks both exits.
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
            if (!agent.enabled)
                agent.enabled = true;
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
                agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
            }

            // Both requests can fire in one frame only if the leash is set below 40; the attack
            // request is then the later call.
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
        yield break;
    }

    /// <summary>
    /// Blinks for 0.25 s. The flag must be cleared before OnBlink(false), or the guard at the top
    /// of OnBlink would skip the restore.
    /// </summary>
    IEnumerator OnBlinkTime()
    {
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking = false;
        OnBlink(false, 60);
        yield break;
    }
    /// <summary>
    /// A disabled collider only delays this by one frame before the death sequence continues.
    /// </summary>
    IEnumerator DIE_STAND_STATE()
    {
        if (!GetComponent<Collider>().enabled)
        {
            yield return null;
        }
        isEnemyDie = true;

        agent.enabled = false;
        // Posts the victory message in boss raid, infinity and any unlisted mode. CRACK_OF_TIME,
        // EXPLORE_FOR_PET and DF_BATTLE_FIELD post nothing here.
        switch (SingltonBase<DHGlobal>.Instance.g_eGameMode)
        {
            case eGameMode.SINGLE_BOSS_RAID:
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                break;
            case eGameMode.CRACK_OF_TIME:
            case eGameMode.EXPLORE_FOR_PET:
                break;
            case eGameMode.DF_BATTLE_FIELD:
                break;
            case eGameMode.INFINITY:
            default:
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                break;
        }

        // Spaces the death steps one frame apart, then allows 0.75 s of the die animation before
        // OnDeadTime starts.
        OnDieGroundFX();
        yield return new WaitForEndOfFrame();
        GetHitedMessage(this.gameObject, eID.MONSTER_DIE);
        yield return new WaitForEndOfFrame();
        OnGoundOff();

        yield return new WaitForEndOfFrame();
        OnEventSound(this.gameObject, eID.SND_MON_SCEAM_DIE);
        yield return new WaitForEndOfFrame();
        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.DIE);
        yield return new WaitForSeconds(0.75f);
        StartCoroutine("OnDeadTime");
        
        yield break;
    }
    
    /// <summary>
    /// Stops the agent, sleeps physics and makes the collider a trigger. It then starts a new
    /// attack only when neither attack animation is playing.
    /// </summary>
    IEnumerator ATTACKING_STATE()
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
            if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
            {
                float distance = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;

                if (bWorkingAnimation() == false)
                {
                    // Squared distance picks the attack: 20 is beyond the long range of 11, so it
                    // plays ATTACK02; 8 plays ATTACK01.
                    if (distance > _LongdisanceAttackRange)
                    {
                        m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.ATTACK02, 1.35f);
                        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK02);
                    }
                    else
                    {
                        m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.ATTACK01, 1.35f);
                        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                    }

                    yield return new WaitForEndOfFrame();

                    // Uses the distance sampled before the yield. At 40 or more it sets
                    // eCurrentState directly and resets the animation, which ends the loop.
                    if (distance >= _minAttackEffectRangeSquared)
                    {
                        eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) != null ? EnemyState.FOLLOWING : EnemyState.IDLE;
                        m_Enmeynimation.SetFullCurrentAnimatoin(0);

                    }
                }
                else
                {
                    float edistance = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
                    // While an attack animation is still playing, the boss leaves only when
                    // strictly beyond the attack range.
                    if (edistance > _minAttackEffectRangeSquared)
                    {
                        eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) != null ? EnemyState.FOLLOWING : EnemyState.IDLE;
                        m_Enmeynimation.SetFullCurrentAnimatoin(0);
                    }
                }

                yield return new WaitForEndOfFrame();
            }
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame();
        NextState();
        yield break;
    }
    /// <summary>
    /// True while either attack clip is playing, so a new attack is not started on top of a running
    /// one.
    /// </summary>
    bool bWorkingAnimation()
    {
        if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
        {
            return true;
        }
        if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Damage and sound apply only if the target is within the long range (squared distance 11 or
    /// less); otherwise the call does nothing.
    /// </summary>
    public void OnEnemyHitPlayerSkill()
    {
        float distance = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
        if (distance <= _LongdisanceAttackRange)
        {
            OnEventSound(this.gameObject, eID.SND_ARACHNID_ATTACK);
            OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
        }
    }

     protected override void OnInsideHited_FX()
    {
        OnEventSound(this.gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
    }

    /// <summary>
    /// Writes _Amount to every material and returns false once fValue reaches 1, so a caller can
    /// loop while it returns true.
    /// </summary>
    bool OnChangeMount(float fValue)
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
    void OnRidbody()
    {
    }
    void Update()
    {
    }

    /// <summary>
    /// Facing is updated in LateUpdate, after the frame's movement.
    /// </summary>
    void LateUpdate()
    {
        LookAtTarget();
    }
    
    /// <summary>
    /// isPassAleady makes repeat calls return early until InitialFindScript clears it. The blood
    /// clone is placed 0.5 units above the boss under the same parent, then the boss moves to
    /// DIE_STAND.
    /// </summary>
    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        if (isPassAleady)
        {
            return;
        }
        isPassAleady = true;

        GameObject blood = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
        blood.transform.parent = transform.parent;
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
    /// Returns HitedCount as kept by the base class.
    /// </summary>
    public int GetCount()
    {
        return HitedCount;
    }
    /// <summary>
    /// Clones the pooled missile object twice at the mouth, both aimed at the selected player with
    /// the damage from SetCSV; only the second gets speed 2.2.
    /// </summary>
    void OnSnackSpitMissile()
    {
        OnEventSound(this.gameObject, eID.SND_ARACHNID_ATTACK);
        
        GameObject poolObject = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_MISSILE), Vector3.zero, Quaternion.identity);

        poolObject.transform.position = m_tranMouse.position;
        poolObject.transform.rotation = m_tranMouse.rotation;
        poolObject.SetActive(true);
        poolObject.GetComponent<DHEnemyArcherFire>().SetDirection(m_tranMouse.forward, DHUIScene.DungeonManager.m_SelectedPlayer.transform, this.transform);
        poolObject.GetComponent<DHEnemyArcherFire>().SetDemage(fAttackDemageByEnemy);

        GameObject poolObject2 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_MISSILE), Vector3.zero, Quaternion.identity);


        poolObject2.transform.position = m_tranMouse.position;
        poolObject2.transform.rotation = m_tranMouse.rotation;
        poolObject2.SetActive(true);
        poolObject2.GetComponent<DHEnemyArcherFire>().SetDirection(m_tranMouse.forward, DHUIScene.DungeonManager.m_SelectedPlayer.transform, this.transform);
        poolObject2.GetComponent<DHEnemyArcherFire>().SetDemage(fAttackDemageByEnemy);
        poolObject2.GetComponent<DHEnemyArcherFire>().SetSpeed(2.2f);
    }
}
