/*
 * Drives one twin of the Butcher champion boss as a coroutine state machine on top of EnemyAIBase.
 * It sets stats from chapter and game-mode data, then moves through idle, chase, attack, hit and
 * death states using squared distances to the focus transform. The two twins share a broadcast
 * "OnTwinNotics" message: a false payload toggles which twin paths to an offset point, and a true
 * payload tells the survivor that its partner already died. The death state posts either a victory
 * message or that notice, depending on game mode and whether the twin is already gone.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

/// <summary>
/// Each state coroutine loops while eCurrentState still names it and calls NextState once it has
/// changed, so only one state loop does work at a time.
/// </summary>
public class DHBoss_Champ_Butcher : EnemyAIBase
{
    public GameObject m_objChekBox;
    public GameObject m_LeftFinger;
    public bool m_bMyTwinWasDie;
    public Transform m_DisSolvPosition;
    bool m_bIamSecond;
    bool bFinish;
    /// <summary>
    /// Squared ranges are compared against sqrMagnitude, which avoids a square root each frame.
    /// SetLevel and SetOption overwrite these starting values.
    /// </summary>
    float _moveDistanceSquared = 20f;
    float _idleDistanceSquared = 20f;
    public float firingAngle = 45.0f;
    public float gravity = 8.0f;
    public override void SetLevel()
    {
        m_bPlayerDie = false;

        // Ranges in world units: 500 is about 22.4 (give up the chase), 100 is 10 (start chasing
        // from idle), and 5.5 is about 2.35 (close attack).
        _moveDistanceSquared = 500f;
        _idleDistanceSquared = 100f;
        _minAttackEffectRangeSquared = 5.5f;
        originshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        DisolveShader = Shader.Find("HotCake/DisSolve");
        // Only searched for when no renderer transform was assigned, so an inspector value takes
        // precedence.
        if (objSkinMeshRender == null)
            objSkinMeshRender = transform.Find("goblin ranger");
        // Applies the resting rim look straight away. It does nothing if the renderer transform is
        // still null.
        OnBlink(false, 0);
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");
        isEnemyDie = false;
        // Starts false so that, outside modes that change it in SetCSV, the first twin to die only
        // notifies its partner and does not post victory.
        m_bMyTwinWasDie = false;
    }

    public override void AddAnimation()
    {
        m_Enmeynimation = GetComponent<EnemyAnimationBase>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }

    protected override void AddShadow()
    {
        GameObject objShadow = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SHADOW_PROJECTOR), new Vector3(0, 0, 0), Quaternion.identity);
        objShadow.SetActive(true);
        objShadow.transform.parent = m_Dummy_Bottom;
        objShadow.transform.localPosition = new Vector3(0, 0, 0);
        // The projector is parented to the bottom dummy, and its local transform is reset after
        // parenting so that it follows the boss's feet.
        objShadow.transform.localRotation = Quaternion.Euler(new Vector3(270, 0, 0));
        objShadow.transform.localScale = new Vector3(.8f, .8f, .8f);
        objShadow.GetComponent<Renderer>().material.shader = Shader.Find("Particles/Alpha Blended");
        objShadow.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(.8f, .2f, .25f, .5f));
    }

    public override void Initialize()
    {
        m_bHitBlinkWoking = false;
    }

    protected override void SetCSV()
    {
        // In a single boss raid, the global game level is replaced with the boss level before the
        // DHGameBalance getters below read it.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        }
        int atk = DHGameBalance.GetAtkLv();
        int def = DHGameBalance.GetDefLv();
        int HP = DHGameBalance.GetHpLevel();
        int iPlayerEXP = DHGameBalance.GetEXP();
        int iBossEXP = DHGameBalance.GetBossEXP();
        // The warrior reads the unsuffixed chapter key, while other characters read a key suffixed
        // with their player index. In Crack of Time, the highest chapter reached is used instead
        // of the current one.
        int iStageChap = TPlayerPrefs.GetInt("cur_chap_normal", 0);
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            iStageChap = TPlayerPrefs.GetInt("max_chap_lv", 0);

        if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
        {
            iStageChap = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            {
                iStageChap = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
            }
        }

        // Base HP is the chapter bonus plus the level HP plus the slider bonus. The multipliers
        // below then scale this total.
        enemy_hp = DHGameBalance.GetAddHPByChapter_ChampBoss(iStageChap, CHAMP_BOSS.BUTCHER) + HP+AddHP_By_Slider;
        if (m_bIamFinalExplodeMode_Boss)
        {
            int ExploreLv = TPlayerPrefs.GetInt("ExploreLv", 0);
            // This multiplies HP by 1 + ExploreLv. For example, 1000 HP at ExploreLv 2 becomes
            // 1000 + 2000 = 3000.
            enemy_hp += enemy_hp * ExploreLv;
        }

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            // Adds 20% after any explore scaling. For example, 3000 becomes 3600.
            enemy_hp += enemy_hp * 0.2f;
        }

        fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_ChampBoss(iStageChap, CHAMP_BOSS.BUTCHER) + atk + AddATK_By_Slider;
        fEnemyDef = DHGameBalance.GetAddDefByChapter_ChampBoss(iStageChap, CHAMP_BOSS.BUTCHER) + def + AddDef_By_Slider;
        nCoin_Bunus = (int)DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)CHAMP_BOSS.BUTCHER].rewardcoin;
        // The same base attack is converted separately for damage against the player and against
        // pets.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);
        // Hero mode pays both the hard and normal table EXP, hard mode pays only the hard EXP, and
        // any other mode pays the normal EXP. The player and boss EXP bonuses are added in every
        // case.
        if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)CHAMP_BOSS.BUTCHER].hard_exp + DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)CHAMP_BOSS.BUTCHER].normal_exp + iPlayerEXP + iBossEXP;
        else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)CHAMP_BOSS.BUTCHER].hard_exp + iPlayerEXP + iBossEXP;
        else
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)CHAMP_BOSS.BUTCHER].normal_exp + iPlayerEXP + iBossEXP;

        ForTest();
        switch (SingltonBase<DHGlobal>.Instance.g_eGameMode)
        {

            case eGameMode.SINGLE_BOSS_RAID:
                m_bMyTwinWasDie = false;
                break;
            case eGameMode.CRACK_OF_TIME:
            case eGameMode.EXPLORE_FOR_PET:
                // These modes run the boss alone: setting the twin as already dead lets this
                // boss's own death end the fight, and no EXP is given.
                m_bMyTwinWasDie = true;
                iEnemyExpToPlayer = 0;
                break;
            default:
                m_bMyTwinWasDie = false;
                break;
        }
        // The flag is reset before the broadcast below, because each false notification flips
        // m_bIamSecond in every registered instance, this one included if it is already observing.
        m_bIamSecond = false;
        DHNotificationCenter.instance.PostNotification("OnTwinNotics", false);
    }

    public override void InitialFindScript()
    {
        isPassAleady = false;
        // If the object has no NavMeshAgent, one is added at runtime, so agent is non-null after
        // this method.
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        if (agent == null)
        {
            gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }

        agent.radius = 0.25f;
        agent.speed = 2.2f;
        agent.avoidancePriority = 29;
        // A speed of 2.2 matches the speed FOLLOWING_STATE uses. FAST_FOLLOW_STATE raises it to
        // 3.5.
        agent.stoppingDistance = 1f;
    }

    public override void AddEvent()
    {
        if (m_DHDungeonPoolManager == null)
        {
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }
        // These subscriptions are removed one by one in OnDestroy. Each AddEvent must be paired
        // with a destroy, or handlers would pile up on the shared managers.
        OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;

        DHNotificationCenter.instance.AddObserver(this, OnTwinNotics, "OnTwinNotics");
    }
    public override void SetOption(EnemyOption InEnemyOption)
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            // In a boss zone, the chase gives up at about 6.3 units (the square root of 40)
            // instead of about 22.4.
            _moveDistanceSquared = 40f;
        }
    }
    override protected void OnBlink(bool Blink, int id)
    {
        if (objSkinMeshRender == null)
        {
            return;
        }
        // While a hit blink is active, every call returns here, including restore calls.
        // OnBlinkTime clears the flag before it restores, so its own restore call can get through.
        if (m_bHitBlinkWoking)
            return;
        if (Blink)
        {
            // The flag is set inside the loop, so a renderer with no materials leaves it false.
            foreach (Material m in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                m.shader = Blinkshader;
                m.SetColor("_RimColor", new Color(1.0f, 1.0f, 1.0f, 0.0f));
                m.SetFloat("_Brightness", 3f);
                m.SetFloat("_RimPower", 0.2f);
                m_bHitBlinkWoking = true;
            }
        }
        else
        {            
            foreach (Material m in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                // m_isInArea is true during the attack state (ATTACKING_STATE calls
                // SetInArea(true)), which gives a bright red rim. Otherwise a dim dark-red rim is
                // used. originshader and OutLineshader are set to the same shader in SetLevel, so
                // only the rim values differ.
                if (m_isInArea)
                {
                    m.shader = OutLineshader;
                    m.SetColor("_RimColor", new Color(1.0f, 0.0f, 0.0f, 1.0f));
                    m.SetFloat("_RimPower", 1.5f);
                }
                else {
                    m.shader = originshader;
                    m.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1.0f));
                    m.SetFloat("_RimPower", 0.5f);
                }
            }           
        }
    }

    void OnTwinNotics(System.Object obj)
    {
        // A false payload is the spawn broadcast from SetCSV and flips which twin is second. A
        // true payload is a death notice from DIE_STAND_STATE, so the next death of the receiver
        // posts victory.
        bool myobj = (bool)obj;
        if (!myobj)
            m_bIamSecond = !m_bIamSecond;
        m_bMyTwinWasDie = myobj;
    }

    void OnDestroy()
    {
        m_DHDungeonPoolManager = null;
        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
        // GetHitedMessage is detached here too; DIE_STAND_STATE invokes it just before this object
        // is destroyed.
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
        // Without this, a destroyed twin would stay registered and be called by the next
        // "OnTwinNotics" post.
        DHNotificationCenter.instance.RemoveObserver(this, "OnTwinNotics");
    }

    public override void AddCollider()
    {
        // The capsule is solid at creation. ATTACKING_STATE switches it to a trigger, and the
        // follow states switch it back.
        gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0, 0.5f, 0);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
        gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
        gameObject.GetComponent<CapsuleCollider>().isTrigger = false;

    }
    public override void AddGaugeBar()
    {
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
        m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.55f);
        m_Gauge.transform.localScale = new Vector3(1.65f, 1.65f, 1.65f);
        // The gauge is created hidden and positioned relative to this transform.
        m_Gauge.SetActive(false);
    }

    IEnumerator ICE_STATE()
    {
        // This freezes the boss for 4 seconds: the loop polls each frame until Time.time passes
        // the deadline, then the state returns to idle.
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
                isWorking = false;
            yield return new WaitForEndOfFrame();
        }
        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
        SetNextState(EnemyState.IDLE, 2);
        NextState();
    }
   
    IEnumerator APPEAR_STATE()
    {
        SetInArea(false);
        // Appearing has no animation of its own. After one frame the state machine moves to idle.
        SetNextState(EnemyState.IDLE, 3);
        yield return new WaitForEndOfFrame();
        NextState();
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
        // Range(0, 100) gives 0 to 99, so values 51 to 99 play the idle roar, which is 49 chances
        // in 100.
        int irnd = UnityEngine.Random.Range(0, 100);
        if (irnd > 50)
            OnEventSound(gameObject, eID.FX_BUTCHER_BOSS_IDLE);
        while (eCurrentState == EnemyState.IDLE)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
            // While the player is dead, no transition is chosen here, so the boss stays idle.
            if (!m_bPlayerDie)
            {
                float enemyDistance = (OnFocusTransform().position - m_Transform.position).sqrMagnitude;
                if (enemyDistance < _minAttackEffectRangeSquared)
                {
                    // The attack check comes first. For example, at a squared distance of 4, the
                    // boss attacks; at 50, it chases; at 150, it stays idle.
                    SetNextState(EnemyState.ATTACKING, 12);
                }
                else if (enemyDistance < _idleDistanceSquared)
                {
                    int rnd = UnityEngine.Random.Range(0, 1000);
                    // Values 0 to 499 out of 0 to 999 give an even split between a fast chase and
                    // a normal chase.
                    if (rnd < 500)
                    {
                        SetNextState(EnemyState.FAST_FOLLOW, 4);
                    }
                    else
                    {
                        SetNextState(EnemyState.FOLLOWING, 4);
                    }
                    yield return new WaitForEndOfFrame();
                }
            }
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

    IEnumerator FAST_FOLLOW_STATE()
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
        // The fast chase plays the move clip at 1.1 speed with an agent speed of 3.5.
        // FOLLOWING_STATE uses 0.8 and 2.2.
        m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.MOVE, 1.1f);
        while (eCurrentState == EnemyState.FAST_FOLLOW)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
            Vector3 difference = OnFocusTransform().position - m_Transform.position;
            float distanceSquared = difference.sqrMagnitude;
            // The first twin heads for a point offset by (1, 0, 1) from the target, while the
            // second heads for the exact position, so the two approach by different paths.
            if (!m_bIamSecond)
            {
                if (agent.enabled)
                {
                    agent.speed = 3.5f;
                    agent.Resume();
                    agent.SetDestination(OnFocusTransform().position-new Vector3(1,0,1));
                }
            }
            else {
                if (agent.enabled)
                {
                    agent.speed = 3.5f;
                    agent.Resume();
                    agent.SetDestination(OnFocusTransform().position);
                }
            }
            // Losing the target beyond the chase range and reaching attack range are checked every
            // frame. The two squared ranges do not overlap, so at most one of them fires per
            // frame.
            if (distanceSquared > _moveDistanceSquared)
            {
                SetNextState(EnemyState.IDLE, 5);
            }
            float fDistance = _minAttackEffectRangeSquared;
            if (distanceSquared < fDistance)
            {
                SetNextState(EnemyState.ATTACKING, 6);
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
        m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.MOVE, 0.8f);
        while (eCurrentState == EnemyState.FOLLOWING)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
            Vector3 difference = OnFocusTransform().position - m_Transform.position;
            float distanceSquared = difference.sqrMagnitude;
            if (!m_bIamSecond)
            {
                if (agent.enabled)
                {
                    agent.speed = 2.2f;
                    agent.Resume();
                    agent.SetDestination(OnFocusTransform().position - new Vector3(1, 0, 1));
                }
            }
            else
            {
                if (agent.enabled)
                {
                    agent.speed = 2.2f;
                    agent.Resume();
                    agent.SetDestination(OnFocusTransform().position);
                }
            }
            // These are the same leave conditions as the fast chase. The normal chase differs only
            // in agent speed and animation speed.
            if (distanceSquared > _moveDistanceSquared)
            {
                SetNextState(EnemyState.IDLE, 5);
            }
            float fDistance = _minAttackEffectRangeSquared;
            if (distanceSquared < fDistance)
            {
                SetNextState(EnemyState.ATTACKING, 6);
            }

            yield return new WaitForEndOfFrame();
        }
        NextState();
    }
    void OnButcherWalking()
    {
        OnEventSound(gameObject, eID.FX_BUTCHER_BOSS_WALK);
    }
    IEnumerator OnBlinkTime()
    {
        // Shows a 0.25-second hit flash. The flag is cleared before the restore call, because
        // OnBlink ignores every call while the flag is set.
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking = false;
        OnBlink(false, 60);
       
    }
    IEnumerator DIE_STAND_STATE()
    {
        // When the collider is already disabled, the coroutine waits one frame and then continues
        // with the death sequence.
        if (!GetComponent<Collider>().enabled)
            yield return null;
        isEnemyDie = true;
        OnBlink(true, 3);
        // The agent and capsule are turned off first, so the dying boss neither moves nor takes
        // further contact during the sequence.
        agent.enabled = false;
        GetComponent<CapsuleCollider>().enabled = false;
        OnEventSound(gameObject, eID.MONSTER_DIE);
        
        switch(SingltonBase<DHGlobal>.Instance.g_eGameMode)
        {           
            case eGameMode.EXPLORE_FOR_PET:
                // In pet exploration, only the final explore boss ends the stage. Other bosses die
                // without posting anything.
                if (m_bIamFinalExplodeMode_Boss) {
                    DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                }
                break;
            case eGameMode.SINGLE_BOSS_RAID:
                // If the partner already died, this death ends the stage. If not, this boss
                // broadcasts a true notice so that the surviving twin will post victory when it
                // dies.
                if (m_bMyTwinWasDie)
                    DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                else
                    DHNotificationCenter.instance.PostNotification("OnTwinNotics", true);
                break;
            // These modes post neither victory nor a twin notice here.
            case eGameMode.CRACK_OF_TIME:
            case eGameMode.DF_BATTLE_FIELD:
                break;
            default:
                if (m_bMyTwinWasDie)
                    DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                else
                    DHNotificationCenter.instance.PostNotification("OnTwinNotics", true);
               
                break;
        }
        OnBlink(false, 4);
        OnDieGroundFX();
        OnDieSkeleton_Explde();
        GetHitedMessage(gameObject, eID.MONSTER_DIE);
        OnGoundOff();
        OnBonus();
        // The object is destroyed at the end, which runs OnDestroy and removes its subscriptions.
        Destroy(gameObject);
    }
    IEnumerator ATTACKING_STATE()
    {
        // m_bHIted is set while the attack loop runs, so a second start of this coroutine during
        // that time does nothing.
        if (!m_bHIted)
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
                // Switching to a trigger stops the boss from physically pushing against the player
                // while it swings.
                GetComponent<Collider>().isTrigger = true;
            }
            while (eCurrentState == EnemyState.ATTACKING)
            {

                // The outer band is five times the close range: 27.5 squared, about 5.2 units.
                // Inside about 2.35 units the boss uses ATTACK01, and between 2.35 and 5.2 units
                // it uses ATTACK02. Beyond that band it goes back to chasing.
                if ((OnFocusTransform().position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared * 5.0f)
                {
                    if ((OnFocusTransform().position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
                    {
                        if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
                        {
                            OnEventSound(gameObject, eID.FX_BUTCHER_BOSS_ATK02);
                            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                            float fDelayTime1 = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.ATTACK01);
                            // The loop waits 80% of the clip length, so the next swing check
                            // starts before the clip ends. The isPlayingNow check keeps the same
                            // attack from restarting over itself.
                            yield return new WaitForSeconds(fDelayTime1 * 0.8f);
                        }
                    }
                    else
                    {
                        if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02))
                        {
                            OnEventSound(gameObject, eID.FX_BUTCHER_BOSS_ATK02);
                            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK02);
                            float fDelayTime1 = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.ATTACK02);
                            yield return new WaitForSeconds(fDelayTime1 * 0.8f);
                        }
                    }
                }
                else
                {
                    if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) && !m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02))
                    {
                        int rand = UnityEngine.Random.Range(0, 1000);
                        if (rand < 500)
                            eCurrentState = OnFocusTransform() ? EnemyState.FAST_FOLLOW : EnemyState.IDLE;
                        else
                            eCurrentState = OnFocusTransform() ? EnemyState.FOLLOWING : EnemyState.IDLE;
                    }
                }
                m_bHIted = true;
                yield return new WaitForEndOfFrame();
            }
            m_bHIted = false;
            NextState();
        }
    }
    public void OnEnemyHitPlayerSkill()
    {
        OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
    }
    public void OnEnemyHitPlayerSkillTwo()
    {
        // A smash effect is spawned at the left finger's position and parented beside the boss.
        // The hit then uses the stun-start ID with the flag set to true.
        GameObject FXObj = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_BOSS_SMESH), m_LeftFinger.transform.position, Quaternion.identity);
        FXObj.transform.parent = m_Transform.parent;
        FXObj.SetActive(true);
        OnEnemyHitUs(eID.PLAYER_STUN_START, true);
    }
    override protected void OnInsideHited_FX()
    {
        OnEventSound(gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
        OnEventSound(gameObject, eID.PLAYER_HITED_BY_ENEMY);
    }

    protected override IEnumerator HITTED_STATE()
    {
        yield return new WaitForEndOfFrame();
        StartCoroutine("OnBlinkTime");
        GameObject BloodFX = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_RED_BLOOD_HIT), m_Transform.position+new Vector3(0,1,0), Quaternion.identity);
        BloodFX.transform.parent = m_Transform.parent;
        BloodFX.SetActive(true);
        OnEventSound(gameObject, eID.MONSTER_HIT);
        // For a boss, a critical hit knocks it back, while a normal hit only stops the agent in
        // place.
        if (m_bBossMonster)
        {
            if (m_bCritical)
            {
                StartCoroutine("MonsterHittedMoveBack");

            }
            else
            {
                if (agent.enabled)
                {
                    agent.Stop();
                }
            }
        }
        // Hits never interrupt an attack in progress. Outside an attack, a close hit returns the
        // boss to idle, and a distant hit starts a chase, split 50/50 as in IDLE_STATE.
        if ((OnFocusTransform().position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
        {
            if (eCurrentState != EnemyState.ATTACKING)
            {
                SetNextState(EnemyState.IDLE, 7);
                NextState();
            }
        }
        else if (eCurrentState != EnemyState.ATTACKING)
        {
            int rnd = UnityEngine.Random.Range(0, 1000);
            if (rnd < 500)
            {
                SetNextState(EnemyState.FAST_FOLLOW, 4);
            }
            else
            {
                SetNextState(EnemyState.FOLLOWING, 4);
            }
            NextState();
        }
        yield return new WaitForEndOfFrame();
    }
   
    override protected IEnumerator MonsterHittedMoveBack()
    {
        // The knockback direction points from the player toward the boss, so the boss is pushed
        // away.
        StartCoroutine(EnumMoveBack(m_Transform.position - targetPlayer.position, m_eHitType));
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Once the player is dead, the boss focuses on its own transform. Distance checks then read
    /// zero, and the agent destination becomes its own position.
    /// </summary>
    virtual protected Transform OnFocusTransform()
    {
        if (m_bPlayerDie)
            return m_Transform;
        return targetPlayer;
    }
    /// <summary>
    /// Writes _Amount to every material. It returns true while fValue is below 1, so a caller can
    /// keep stepping the value until it reaches 1.
    /// </summary>
    bool OnChangeMount(float fValue)
    {
        foreach (Material m in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            m.SetFloat("_Amount", fValue);
        }
        if (fValue >= 1.0)
            return false;
        return true;
    }
    void OnRidbody()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void LateUpdate()
    {
        // LookAtTarget runs in LateUpdate, which comes after that frame's Update calls and the
        // coroutines that resume in Update.
        LookAtTarget();
    }
    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        // isPassAleady makes this method act only once per life. InitialFindScript resets it, and
        // any repeated call returns here.
        if (isPassAleady)
            return;
        isPassAleady = true;
        // The blood effect is spawned half a unit above the boss, then the boss jumps directly
        // into the death state.
        GameObject temp = (GameObject)Instantiate(InBlood, transform.position+new Vector3(0,.5f,0), Quaternion.identity);
        temp.transform.parent = transform.parent;
        SetNextState(EnemyState.DIE_STAND, 13);
        NextState();
        return;
    }
    override protected IEnumerator SimulateProjectile()
    {
        yield return null;

    }

    public void SetDestroyFinish()
    {
        return;
    }
    IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood)
    {
        yield return new WaitForEndOfFrame();
    }
    /// <summary>
    /// A read/write wrapper around bFinish with no other logic.
    /// </summary>
    public bool m_bFinishWork
    {
        set { bFinish = value; }
        get { return bFinish; }
    }
    /// <summary>
    /// Returns HitedCount; this class does not change it.
    /// </summary>
    public int GetCount()
    {
        return HitedCount;
    }
}
