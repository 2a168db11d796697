/*
 * Drives a middle boss enemy through coroutine states (appear, idle, follow, attack and a standing
 * death), each switching on the squared distance to the focused target. SetLevel fixes the chase
 * and trigger ranges and the shaders. SetCSV derives HP, attack, defence, experience and coin
 * reward from the chapter, the player class and the game mode, and SetOption narrows the ranges
 * inside a boss zone. Hits flash the skinned mesh through OnBlink, whose m_bHitBlinkWoking flag
 * blocks further shader changes until OnBlinkTime clears it. SetDestroy leaves a blood effect and
 * sends the boss into the death state, which posts victory in some modes, calls the death and
 * bonus routines and destroys the object, at which point OnDestroy undoes AddEvent's
 * subscriptions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

public class DHBoss_Middle_Gordo : EnemyAIBase
{
    public Transform m_DisSolvPosition;
    public Transform m_GroundFXPos;
    private bool bFinish = false;
    /// <summary>
    /// These ranges are squared distances compared against sqrMagnitude, so no square roots are
    /// taken; SetLevel and SetOption replace these initial values.
    /// </summary>
    private float _moveDistanceSquared = 20f;
    private float _idleDistanceSquared = 20f;

    public  float firingAngle = 45.0f;
    public  float gravity = 8.0f;

    public override void SetLevel()
    {
        m_bPlayerDie = false;
        // The square root of 500 is about 22.4, so FOLLOWING_STATE keeps chasing until the target
        // is roughly 22.4 units away.
        _moveDistanceSquared = 500f; //이것이 중보스의 추격범위..
        // IDLE_STATE starts a chase inside about 8.9 units (80), and both idle and follow switch
        // to ATTACKING inside about 3.24 units (10.5).
        _idleDistanceSquared = 80f;
        _minAttackEffectRangeSquared = 10.5f;
        // Shaders are looked up by name once here; OnBlink swaps the materials between the base,
        // blink and outline shaders.
        originshader = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader  = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        DisolveShader = Shader.Find("HotCake/DisSolve");

        if (objSkinMeshRender == null)
        {
            objSkinMeshRender = transform.Find("Base HumanPelvis");
        }

        // Puts every material back on its resting shader; this does nothing if the mesh transform
        // was not found or a blink is still flagged.
        OnBlink(false, 0);
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");
        m_bHIted = false;
        isEnemyDie = false;
    }

    public override void AddAnimation()
    {
        m_Enmeynimation = (EnemyAnimationBase)GetComponent<EnemyAnimationBase>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }

    public override void Initialize()
    {                                 
        m_bHitBlinkWoking = false;
    }

    protected override void SetCSV()
    {
        // In single boss raid, the global game level is replaced from DHUtility.GetBossLevel
        // before any balance value below is read.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        }
        
        int iAttackLevel_ = DHGameBalance.GetAtkLv();
        int iDefLevel_    = DHGameBalance.GetDefLv();
        int iHpLevel_     = DHGameBalance.GetHpLevel();
        int iAddPlayerEXP_= DHGameBalance.GetEXP();
        int bossExp       = DHGameBalance.GetBossEXP();
        
        // The warrior reads "cur_chap_normal", or "max_chap_lv" in CRACK_OF_TIME; other classes
        // read the same keys with "_" and their class index appended, for example index 2 gives
        // "cur_chap_normal_2". A missing key gives chapter 0.
        int chapterIndex  = TPlayerPrefs.GetInt("cur_chap_normal", 0); 
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            chapterIndex  = TPlayerPrefs.GetInt("max_chap_lv", 0);
        }
           
        if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
        {
            chapterIndex  = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            {
                chapterIndex  = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
            }
        }

        nCoin_Bunus     = DHGlobal.s_ScriptCSVPool.MiddleBossTable[2].rewardcoin;

        // Each stat is this boss's chapter base plus the level bonus plus the slider bonus.
        enemy_hp               = DHGameBalance.GetAddHPByChapter_MiddleBoss(chapterIndex, MIDDLE_BOSS.GORDO) + iHpLevel_ + AddHP_By_Slider;
        fOrinAtkDmgByEnemy     = DHGameBalance.GetAddAtkByChapter_MiddleBoss(chapterIndex, MIDDLE_BOSS.GORDO) + iAttackLevel_ + AddATK_By_Slider;
        fEnemyDef              = DHGameBalance.GetAddDefByChapter_MiddleBoss(chapterIndex, MIDDLE_BOSS.GORDO)+ iDefLevel_ + AddDef_By_Slider;

        // HERO grants hard and normal experience together, HARD grants only hard, and any other
        // mode grants only normal; every branch also adds the player and boss experience bonuses.
        if(SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[2].hard_exp + DHGlobal.s_ScriptCSVPool.MiddleBossTable[2].normal_exp + iAddPlayerEXP_ + bossExp;
        }
        else if(SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[2].hard_exp + iAddPlayerEXP_ + bossExp;
        }
        else
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[2].normal_exp + iAddPlayerEXP_ + bossExp;
        }

        nCoin_Bunus              = DHGlobal.s_ScriptCSVPool.MiddleBossTable[2].rewardcoin;
        // Player and pet damage are both derived from the raw attack computed above, so these
        // lines must follow it.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

        // CRACK_OF_TIME removes the experience reward entirely, overriding whichever branch ran
        // above.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            iEnemyExpToPlayer = 0;
        }

        ForTest();
    }

    public override void InitialFindScript()
    {
        isPassAleady = false;
        // The agent is created when absent, so the state coroutines can use agent without a null
        // check.
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        if (agent == null)
        {
            gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }

        // A stopping distance of 0.5 lies well inside the roughly 3.24 unit attack range, so the
        // agent does not halt before attacks can trigger.
        agent.avoidancePriority = 70;
        agent.stoppingDistance = 0.5f;
    }

    public override void AddEvent()
    {
        // OnGroundFXGround draws its effect from this pool manager.
        if (m_DHDungeonPoolManager == null)
        {
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }

        // Both subscriptions are removed with matching -= in OnDestroy.
        OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
    }

    public override void SetOption(EnemyOption InEnemyOption)
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            _moveDistanceSquared = 40f;
            // Keeps the idle trigger range no wider than the chase range. For example, idle 80
            // from SetLevel becomes Min(80, 40) = 40, so a chase never starts farther out than
            // FOLLOWING_STATE would abandon it.
            _idleDistanceSquared = Mathf.Min(_idleDistanceSquared, _moveDistanceSquared);
            return;
        }
    }

    protected override void OnBlink(bool Blink, int id)
    {
        if (objSkinMeshRender == null) { return; }
        // While a blink is flagged, both the flash and the restore are ignored; OnBlinkTime clears
        // the flag before its restoring call.
        if (m_bHitBlinkWoking == true) { return; }
        if (Blink)
        {
            foreach (Material m in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                m.shader = Blinkshader;
                m.SetColor("_RimColor", new Color(1f, 1f, 1f, 0f));
                m.SetFloat("_Brightness", 3f);
                m.SetFloat("_RimPower", 0.2f);
                // The flag is set inside the loop, so a renderer with no materials leaves it
                // clear.
                m_bHitBlinkWoking = true;
            }
        }
        else
        {
            foreach (Material m in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                // Inside the area, the resting look is a red rim outline; otherwise the material
                // goes back to the base shader.
                if (m_isInArea == true)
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




    void OnDestroy()
    {
        m_DHDungeonPoolManager = null;
        // Mirrors AddEvent and relies on DHUIScene.DungeonManager, its sound manager and its
        // player controller still existing; it also detaches the controller's GetHitedMessage from
        // this enemy's event.
        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
    }

    public override void AddCollider()
    {
        // A centre raised by 1 with a height of 2.5 makes the capsule span about -0.25 to 2.25 on
        // local Y. It starts as a trigger, and FOLLOWING_STATE turns it solid when a Rigidbody is
        // present.
        gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.9f;
        gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
        gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
    }

    public override void AddGaugeBar()
    {       
        // The gauge is spawned at the origin and follows this transform through SetAddPosition; it
        // stays hidden until something activates it.
        m_Gauge = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
 
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
        m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.55f);
        m_Gauge.transform.localScale = new Vector3(1.65f, 1.65f, 1.65f);
        m_Gauge.gameObject.SetActive(false);
    }

    IEnumerator APPEAR_STATE()
    {
        SetInArea(false);
        float fDelayTime = 1.25f;
        // Replays the appear clip and requests IDLE every 1.25 seconds until eCurrentState leaves
        // APPEAR; then it resumes navigation unless the boss has died, and hands over to
        // NextState.
        while (eCurrentState == EnemyState.APPEAR)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
            SetNextState(EnemyState.IDLE, 3);
            yield return new WaitForSeconds(fDelayTime);
        }
        if (m_bCurrentDie() == false)
        {
            if (agent.enabled == true)
                agent.Resume();
        }
        NextState();
    }

    IEnumerator IDLE_STATE()
    {
        SetInArea(false);
        // Gravity is turned off and the body put to sleep while standing; FOLLOWING_STATE reverses
        // both.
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

                // Example: a target 3 units away gives 9 < 10.5, so the boss attacks; at 5 units,
                // 25 is inside 80, so it follows; at 10 units, 100 keeps it idle. Nothing changes
                // while m_bPlayerDie is true.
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


    IEnumerator FOLLOWING_STATE()
    {
        SetInArea(false);        

        // Moving uses real physics (gravity on, non-kinematic, a solid collider); IDLE_STATE and
        // ATTACKING_STATE turn gravity off and sleep the body again.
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

        yield return new WaitForEndOfFrame();
        while (eCurrentState == EnemyState.FOLLOWING)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
            Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
            float distanceSquared = difference.sqrMagnitude;

            // The destination is refreshed every frame so the agent tracks a moving target.
            if (agent.enabled)
            {
                agent.Resume();
                agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
            }

            // Leaving the chase radius drops back to IDLE, and entering attack range switches to
            // ATTACKING. Inside a boss zone the chase radius is 40, about 6.3 units.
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

    IEnumerator OnBlinkTime()
    {        
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        // The flag must be cleared before the restoring call, since OnBlink ignores every call
        // while it is set.
        m_bHitBlinkWoking = false;
        OnBlink(false, 60);
    }
    
    IEnumerator DIE_STAND_STATE()
    {
        // A disabled collider only delays the death by one frame; execution continues afterwards.
        if(GetComponent<Collider>().enabled == false)
        {
            yield return null;
        }

        isEnemyDie = true;
        OnBlink(true, 3);
        agent.enabled = false;

        OnEventSound(gameObject, eID.MONSTER_DIE);
        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.HITTED);
        float fTime = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.HITTED);
        // Waits 40% of the hit clip's length before the death effects; a 2 second clip gives 0.8
        // seconds.
        yield return new WaitForSeconds(fTime * 0.4f);

        // Victory is posted in single boss raid and in every unlisted mode; CRACK_OF_TIME,
        // EXPLORE_FOR_PET and DF_BATTLE_FIELD post nothing here.
        switch (SingltonBase<DHGlobal>.Instance.g_eGameMode)
        {
            case eGameMode.SINGLE_BOSS_RAID:
            {
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
            }
            break;
            case eGameMode.CRACK_OF_TIME:
            case eGameMode.EXPLORE_FOR_PET:
            case eGameMode.DF_BATTLE_FIELD:
            {
            }
            break;
            default:
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                break;
        }
        
        OnBlink(false, 4);
        OnDieGroundFX();       
        OnDieSkeleton_Explde(); 
        GetHitedMessage(gameObject, eID.MONSTER_DIE);
        OnGoundOff();
        OnBonus();  
        // Destroying the object triggers OnDestroy, which removes the event subscriptions made in
        // AddEvent.
        Destroy(gameObject);
    }

    IEnumerator ATTACKING_STATE()
    {
        SetInArea(true);
     
        // The agent is stopped and the body put to sleep so the boss holds position while
        // attacking; the collider is switched back on if it had been disabled.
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
            GetComponent<Collider>().enabled = true;
        }

        // Checked every 0.5 seconds. An ATTACK01 in progress is never cut short: the state changes
        // only once it has finished, to FOLLOWING if a focus target still exists or to IDLE if
        // not, and the current clip's weight is zeroed.
        while (eCurrentState == EnemyState.ATTACKING) 
        {
            // Unity's object-to-bool test makes a missing or destroyed focus target count as
            // false.
            if(OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
            {
                if ((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
                {
                    if(m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
                    {
                        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                    }
                }
				else {
					if(m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false) 
					{
						// Writing eCurrentState directly ends this loop at its next check;
						// NextState then starts the chosen state.
						eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) ? EnemyState.FOLLOWING : EnemyState.IDLE;
						m_Enmeynimation.SetFullCurrentAnimatoin(0f);
					}
				}
            }
			else 
			{
				if(m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
				{
					eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) ? EnemyState.FOLLOWING : EnemyState.IDLE;
					m_Enmeynimation.SetFullCurrentAnimatoin(0f);
				}
			}
            m_bHIted=true;
            yield return new WaitForSeconds(0.5f);
        }
        yield return new WaitForEndOfFrame();
        NextState();
    }

    public void OnEnemyHitPlayerSkill()
    {
        OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
    }

    protected override void OnInsideHited_FX()
    {
        OnEventSound(gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
    }

    void OnGroundFXSnd()
    {
        OnEventSound(gameObject, eID.SND_GORDO_ATK);
    }

    void OnGroundFXGround()
    {
        GameObject obj = (GameObject)GameObject.Instantiate 
        (
            m_DHDungeonPoolManager.GetObjectList(eID.FX_GROUND_SHOCK), m_GroundFXPos.position + new Vector3(0,0.1f, 0), Quaternion.identity
        );

        // The spawn position passed to Instantiate is replaced here by m_GroundFXPos's exact
        // position and rotation.
        obj.transform.position = m_GroundFXPos.position;
        obj.transform.rotation = m_GroundFXPos.rotation;
        obj.SetActive(true);
    }

    /// <summary>
    /// Writes _Amount to every material and reports whether the value is still below 1: 0.6 returns
    /// true, while 1 or more returns false.
    /// </summary>
    bool OnChangeMount(float fValue)
    {
        foreach (Material m in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            m.SetFloat("_Amount",fValue);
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
  
    // Update is called once per frame
    void Update()
    {

    }
  
    /// <summary>
    /// Turning toward the target in LateUpdate happens after every Update of the frame.
    /// </summary>
    void LateUpdate()
    {
        LookAtTarget();
    }

    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {   
        // isPassAleady, reset in InitialFindScript, lets only the first call per spawn start the
        // death.
        if (isPassAleady == true)
            return;

        isPassAleady = true;
        GameObject objblood = (GameObject)GameObject.Instantiate(InBlood, transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);

        // The blood effect is parented to this object's parent, so the Destroy(gameObject) at the
        // end of the death state does not remove it.
        objblood.transform.parent = transform.parent;

        // Requests DIE_STAND and calls NextState immediately instead of waiting for the current
        // state's loop to notice.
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
    /// bFinish is read and written only through this property within this class.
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
}
