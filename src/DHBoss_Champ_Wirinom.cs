/*
 * A boss enemy built on EnemyAIBase that runs its behaviour as a chain of coroutine states
 * (appear, idle, follow, attack, ice, die-stand). Each state loops while eCurrentState still names
 * it, then calls NextState after SetNextState has recorded where to go. SetCSV derives HP, attack,
 * defence, coins and experience from saved chapter progress and the game-balance tables. OnBlink,
 * the intro reveal and the attack state all swap shaders on the skinned mesh's materials, and
 * OnBlinkTime and OnBlink share the m_bHitBlinkWoking lock. Event and notification hooks added in
 * AddEvent and Initialize are removed again in OnDestroy.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHBoss_Champ_Wirinom : EnemyAIBase
{
    /// <summary>
    /// Shown at the start of OnWhrilWind and hidden again at its end; SetLevel also hides it.
    /// </summary>
    public GameObject m_WhirlWind;
    /// <summary>
    /// Prefab cloned once per OnGroundAttack call and handed half of the enemy's attack damage.
    /// </summary>
    public GameObject m_HitGround;
    /// <summary>
    /// Hidden in SetLevel and shown again when OnStartAnimationBoss begins the reveal.
    /// </summary>
    public GameObject OnFXShowWhrle;
    /// <summary>
    /// Only its "Take_001" clip speed is touched, slowed to 0.65 during the reveal.
    /// </summary>
    public GameObject OnFXAnimation;

    public Transform m_DisSolvPosition;
    private bool        bFinish                 = false;
    public  bool        m_bFinishWork { get { return bFinish; } set { bFinish = value; } }

    // Distance that the enemy must be within to notice the target.
    private float _moveDistanceSquared   = 20 * 1f;
    /// <summary>
    /// Compared against squared distances, so SetLevel's 120 means roughly 10.95 world units;
    /// IDLE_STATE starts following a target inside it.
    /// </summary>
    private float _idleDistanceSquared   = 20 * 1.0f;
    public  float firingAngle            = 45.0f;
    public  float gravity                = 8.0f;

    /// <summary>
    /// Called before the fight starts. It sets the ranges in squared units: give up following
    /// beyond 500 (about 22.4 units), start following inside 120, and attack inside 20 × 0.65 = 13
    /// (about 3.6 units).
    /// </summary>
    public override void SetLevel()
    {        
        m_bPlayerDie            = false;
        _moveDistanceSquared    = 500.0f;
        _idleDistanceSquared    = 120.0f;

        _minAttackEffectRangeSquared    = 20.0f;

        originshader           = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader            = Shader.Find("Character/Ghost Shader");   
        OutLineshader          = Shader.Find("DungenHunter/RimLighting/Bumped");  
        DisolveShader          = Shader.Find("HotCake/DisSolve");
    
        // Falls back to a child transform looked up by name when the mesh was not assigned in the
        // inspector.
        if( objSkinMeshRender == null)
        {
            objSkinMeshRender   = transform.Find("goblin ranger");
        }
    
        // Must run after the shaders above are found, because it assigns originshader or
        // OutLineshader to every material.
        OnBlink(false, 0);      

        enemydLayer             = LayerMask.NameToLayer("Enemy");
        PlayerdLayer            = LayerMask.NameToLayer("Player");         

        m_bHIted                = false;
        isEnemyDie              = false;
        OnFXShowWhrle.SetActive(false);
        // Stays hidden until OnStartAnimationBoss finishes the reveal and turns it back on.
        m_Biped.gameObject.SetActive(false);
        m_WhirlWind.SetActive(false);
    }

    /// <summary>
    /// Turning blink on sets m_bHitBlinkWoking, and from then on every OnBlink call, on or off,
    /// returns at once until something else clears the flag, as OnBlinkTime does.
    /// </summary>
    protected override void OnBlink (bool Blink, int id)
    {
        if (!objSkinMeshRender)
        {
            return;
        }
        if(m_bHitBlinkWoking)
        {
            return;
        }
        if(Blink)
        {
            foreach(Material obj in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                obj.shader              = Blinkshader;
                obj.SetColor("_RimColor", new Color(1.0f, 1.0f, 1.0f, 0));
                obj.SetFloat("_Brightness", 3.0f );
                obj.SetFloat("_RimPower", 0.2f );
                // Set inside the loop, so a renderer with no materials leaves the lock cleared.
                m_bHitBlinkWoking   = true;
            }
        }
        else
        {
            foreach(Material obj in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                // m_isInArea chooses between the red-rim outline look and the plain original
                // shader for each material.
                if(m_isInArea)
                {
                    obj.shader      = OutLineshader;
                    obj.SetColor("_RimColor", new Color(1.0f, 0.0f, 0.0f, 1f));
                    obj.SetFloat("_RimPower", 1.5f);        
                }
                else
                {
                    obj.shader      = originshader;
                }
            }
        }

   
    }
    public override void AddAnimation()
    {
        // Expects a DHChampBossAnimation on the same GameObject and copies its enemy type from it.
        m_Enmeynimation             = GetComponent<DHChampBossAnimation>();
        m_EnemyType                 = m_Enmeynimation.m_EnemyType;
    }
    public override void Initialize()
    {
        m_bHitBlinkWoking       = false;
        // OnDestroy removes this observer again under the same notification name.
        DHNotificationCenter.instance.AddObserver(this, OnStartShowAnimation, "OnStartShowAnimation");
    }
    
    /// <summary>
    /// HP, attack and defence each add three parts: the chapter table value for this boss, the
    /// balance-level bonus and a slider bonus.
    /// </summary>
    protected override void SetCSV()
    {
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {           
            SingltonBase<DHGlobal>.Instance.m_iGameLevel    = DHUtility.GetBossLevel();
        }
        
        int iAddAtkDmg              = DHGameBalance.GetAtkLv();
        int iAddDef                 = DHGameBalance.GetDefLv();
        int iAddHPMax               = DHGameBalance.GetHpLevel();
        int iAddPlayerExp           = DHGameBalance.GetEXP();
        int iAddPlayerBossExp       = DHGameBalance.GetBossEXP();

        // Normal progress is the default. Crack of Time switches to the max-chapter key just
        // below.
        int iMaxChapter             = TPlayerPrefs.GetInt("cur_chap_normal" , 0);

        if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            iMaxChapter           = TPlayerPrefs.GetInt("max_chap_lv" , 0);
        }

        // Characters other than WARRIOR keep their chapter progress under keys suffixed with the
        // player index. For those characters this replaces the unsuffixed value read above,
        // including the Crack of Time override.
        if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
        {
            iMaxChapter             = TPlayerPrefs.GetInt("cur_chap_normal_" + ((int)DHGlobal.g_CurrentPlayerIndex) , 0);

            if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            {
                iMaxChapter         = TPlayerPrefs.GetInt("max_chap_lv_" + ((int)DHGlobal.g_CurrentPlayerIndex) , 0);
            }
        }
        
        enemy_hp                    = DHGameBalance.GetAddHPByChapter_ChampBoss(iMaxChapter , CHAMP_BOSS.WIRINOM) + iAddHPMax + AddHP_By_Slider;
        
        if( m_bIamFinalExplodeMode_Boss)
        {
            int iExploreLv = TPlayerPrefs.GetInt("ExploreLv" , 0);
            // Multiplies HP by (1 + ExploreLv). For example, 1000 HP at ExploreLv 2 becomes 1000 +
            // 2000 = 3000.
            enemy_hp       = enemy_hp + enemy_hp * iExploreLv;
        }
        
        if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            // Applied after the explore multiplier, so 3000 becomes 3600.
            enemy_hp       += enemy_hp * 0.2f;
        }

        fOrinAtkDmgByEnemy          = DHGameBalance.GetAddAtkByChapter_ChampBoss(iMaxChapter , CHAMP_BOSS.WIRINOM) + iAddAtkDmg + AddATK_By_Slider;
        fEnemyDef                   = DHGameBalance.GetAddDefByChapter_ChampBoss(iMaxChapter , CHAMP_BOSS.WIRINOM) + iAddDef + AddDef_By_Slider;
        // Coins and experience both read row index 5 of ChampBossTable.
        nCoin_Bunus                 = DHGlobal.s_ScriptCSVPool.ChampBossTable[5].rewardcoin;
        
        // The raw attack is converted separately into damage against the player and damage against
        // pets.
        fAttackDemageByEnemy        = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy        = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);   
        
        if(SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
        {
            // HERO mode pays the hard and normal experience together. HARD and the default branch
            // each pay only one of them.
            iEnemyExpToPlayer       = DHGlobal.s_ScriptCSVPool.ChampBossTable[5].hard_exp + DHGlobal.s_ScriptCSVPool.ChampBossTable[5].normal_exp + iAddPlayerExp + iAddPlayerBossExp;   

        }
        else if(SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
        {
            iEnemyExpToPlayer       = DHGlobal.s_ScriptCSVPool.ChampBossTable[5].hard_exp + iAddPlayerExp + iAddPlayerBossExp;  
        }
        else
        {
            iEnemyExpToPlayer       = DHGlobal.s_ScriptCSVPool.ChampBossTable[5].normal_exp + iAddPlayerExp + iAddPlayerBossExp;   
        }
        
        if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            // Crack of Time always grants zero experience, whatever the branches above chose.
            iEnemyExpToPlayer       = 0;
        }

        ForTest();

    }
    public override void InitialFindScript()
    {
        // Re-arms SetDestroy, which acts only while this flag is false.
        isPassAleady = false;

        // Reuses an existing NavMeshAgent or adds one, then sets avoidance priority 70 and stops
        // 0.5 units short of the destination.
        agent                       = (NavMeshAgent)GetComponent("NavMeshAgent");
        if (agent == null)
        {
            gameObject.AddComponent<NavMeshAgent>();
            agent                   = (NavMeshAgent)GetComponent("NavMeshAgent");
        }
        agent.avoidancePriority     = 70;
        agent.stoppingDistance      = 0.5f;   
    }

    public override void AddEvent()
    {
        if (m_DHDungeonPoolManager == null)
        {
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }

        // Both subscriptions are undone in OnDestroy. A newly created delegate with the same
        // target and method still matches when it is removed.
        OnEventSound                                        += new eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy     += new DHControlBase.eIDDelegate(OnEventEnemy);

    }

    /// <summary>
    /// In a boss zone the give-up range shrinks to 40 squared (about 6.3 units). The follow range
    /// is clamped to match, so 120 becomes 40.
    /// </summary>
    public override void SetOption(EnemyOption InEnemyOption)
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            _moveDistanceSquared = 40.0f;
            // Keeping idle ≤ move stops a flip-flop: with idle 120 and move 40, a target at 50
            // squared would send IDLE to FOLLOWING and FOLLOWING straight back to IDLE.
            _idleDistanceSquared = Mathf.Min(_idleDistanceSquared, _moveDistanceSquared);
        }
    }
   void OnDestroy()
    {
        // Runs when DIE_STAND_STATE destroys the object, so the event sources no longer call into
        // a destroyed enemy.
        m_DHDungeonPoolManager = null;
        OnEventSound                                        -= new eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy     -= new DHControlBase.eIDDelegate(OnEventEnemy);
        GetHitedMessage                                     -= new eIDDelegate(DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage);


        DHNotificationCenter.instance.RemoveObserver(this, "OnStartShowAnimation");


    }
    public override void AddCollider()
    {
        // Trigger capsule 2.5 tall with radius 0.5, raised 0.5 on Y. FOLLOWING_STATE makes it
        // solid when a Rigidbody exists, and ATTACKING_STATE makes it a trigger again.
        gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0,0.5F,0);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.5F;
        gameObject.GetComponent<CapsuleCollider>().height = 2.5F;
        gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
    }


    public override void AddGaugeBar()
    {
        // The gauge is a separate object that follows this transform through SetAddPosition. It is
        // scaled to 1.6 and starts hidden.
        m_Gauge         = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge= m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
        m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.35f);
        m_Gauge.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);

        
        m_Gauge.gameObject.SetActive(false);   
    }

    /// <summary>
    /// Freezes the enemy for four seconds. It stops the animation, puts the body to sleep and
    /// checks the clock each frame, so entering at t = 10 leaves on the first frame after t = 14
    /// and then returns to IDLE.
    /// </summary>
    IEnumerator ICE_STATE()
    {
        float fTime         = Time.time + 4.0f;
        SetInArea(false);


        if(GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().useGravity    = false;
            GetComponent<Rigidbody>().Sleep();
        }


        m_Enmeynimation.AnimationStop();
        bool isWorking      = true;
        while(isWorking)
        {
            if(Time.time - fTime > 0)
            {
                isWorking   = false;
            }   

            yield return new WaitForEndOfFrame();
        }
        
        
        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE); 
        SetNextState(EnemyState.IDLE, 2);
        NextState();
    }
    /// <summary>
    /// Each pass replays the appear animation, queues IDLE and starts another reveal coroutine,
    /// then waits about 1.25 s. The loop ends only once eCurrentState changes, for example through
    /// the NextState that ends OnStartAnimationBoss.
    /// </summary>
    IEnumerator APPEAR_STATE()
    {
        SetInArea(false);

        float fDelayTime = 1.25f;
        while(eCurrentState == EnemyState.APPEAR)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR); 
            SetNextState(EnemyState.IDLE, 5);
            StartCoroutine("OnStartAnimationBoss");
            yield return new WaitForSeconds(fDelayTime);
            yield return new WaitForEndOfFrame();
        }
        
        // The agent is switched on only after the appearance ends, so the boss does not move while
        // it is showing itself.
        agent.enabled   = true;

        if(!m_bCurrentDie())
        {
        }
        
        NextState();
    }
    /// <summary>
    /// Notification handler. The coroutine is started by its string name, so the name must match
    /// the method exactly.
    /// </summary>
    public void OnStartShowAnimation(object obj)
    {
        StartCoroutine("OnStartAnimationBoss");
    }
    /// <summary>
    /// Reveal sequence: show the mesh and FX, put a red rim with power 2 on the ghost shader, fade
    /// that rim power over 1.5 s, then restore the original shader, show m_Biped and hand off to
    /// IDLE.
    /// </summary>
    IEnumerator OnStartAnimationBoss()
    {
        yield return new WaitForEndOfFrame();
        objSkinMeshRender.gameObject.SetActive(true);
        if(OnFXShowWhrle != null)
        {
            OnFXShowWhrle.SetActive(true);
        }
        if(OnFXAnimation != null)
        {
            OnFXAnimation.GetComponent<Animation>()["Take_001"].speed = 0.65f;
        }
       
        foreach(Material obj in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            obj.shader              = Blinkshader;
            obj.SetColor("_RimColor", new Color(1.0f, 0.0f, 0.0f, 1f));
            obj.SetFloat("_RimPower", 2.0f);        
            obj.SetFloat("_Brightness", 3.0f );
        }
        float fTime     = Time.time + 1.5f;
        float ft        = 0;
        while(Time.time - fTime < 0.0f)
        {
            // ft grows by 0.75 per second, so it reaches 1 after about 1.33 s. Mathf.Lerp clamps
            // t, which holds the rim power at 0 for the rest of the 1.5 s window.
            ft          += Time.deltaTime * 0.75f;
            foreach(Material obj in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                obj.SetFloat("_RimPower", Mathf.Lerp(2, 0, ft));        
            }
            yield return new WaitForEndOfFrame();
        }   
       
        foreach(Material obj in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            obj.shader              = originshader;
            // The final dark-red rim values are kept on the original shader after the reveal.
            obj.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1f));
            obj.SetFloat("_RimPower", 0.5f);        
        }   

        m_Biped.gameObject.SetActive(true);
       
        SetNextState(EnemyState.IDLE, 2);
        NextState();
    }
    IEnumerator IDLE_STATE()
    {
        SetInArea(false);

        if(GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().useGravity    = false;
            GetComponent<Rigidbody>().Sleep();
        }
        yield return new WaitForEndOfFrame();

        // Random.Range with int arguments excludes 100, so irnd > 50 is true for 51–99, a
        // 49-in-100 chance of shouting.
        int irnd   = UnityEngine.Random.Range(0, 100);

        if(irnd > 50)
        {
            OnEventSound(gameObject, eID.MONSTER_ZOMBIE_SHOUT);
        }

        
        // Re-checks every frame while the player is alive. A target 3 units away (9 < 13) starts
        // an attack, one 8 units away (64 < 120) starts following, and one 12 units away (144)
        // leaves the enemy idle.
        while(eCurrentState == EnemyState.IDLE)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
            
            if (m_bPlayerDie == false)
            {
                float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;

                //Check if the target player is in its range            
                if (enemyDistance < _minAttackEffectRangeSquared * 0.65)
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
    /// Makes the body physical (awake, gravity on, not kinematic, solid collider) only when a
    /// Rigidbody exists. It then resumes the agent unless the enemy is dying.
    /// </summary>
    IEnumerator FOLLOWING_STATE()
    {
        SetInArea(false);


        if(GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().WakeUp();
            GetComponent<Rigidbody>().useGravity    = true;
            GetComponent<Rigidbody>().isKinematic   = false;
            GetComponent<CapsuleCollider>().isTrigger = false;
        }



        if (!m_bCurrentDie())
        {
            if (agent.enabled == false)
            {
                agent.enabled = true;
            }
            agent.Resume();
        }
        yield return new WaitForEndOfFrame();
        

        m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.MOVE, 0.65f);

        
        // The destination is reset every frame toward the current focus. The two range checks
        // cannot both match, because the give-up range (40 or more) is always larger than the
        // attack range of 13.
        while(eCurrentState == EnemyState.FOLLOWING)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);


            Vector3 difference          = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
            float distanceSquared       = difference.sqrMagnitude;

            if (agent.enabled)
            {
                agent.Resume();
                agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
            }
            
            //Check if the target player is in its range            
            if (distanceSquared > _moveDistanceSquared)
            {
                SetNextState(EnemyState.IDLE, 5);
            }
            
            //Check to see attack when get close enough         
            if (distanceSquared < _minAttackEffectRangeSquared * 0.65f)
            {   
                SetNextState(EnemyState.ATTACKING, 6);
            }
            
            yield return new WaitForEndOfFrame();
        }
        
        NextState();
    }
    
    /// <summary>
    /// Flashes for 0.25 s. The lock must be cleared before OnBlink(false), because OnBlink ignores
    /// every call while m_bHitBlinkWoking is set.
    /// </summary>
    IEnumerator OnBlinkTime()
    {
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking       = false;
        OnBlink(false, 60);
    }
    IEnumerator DIE_STAND_STATE()
    {
        if(!GetComponent<Collider>().enabled)
        {
            yield return null;
        }

        // Set before the effects and messages below so other code sees the enemy as dead while
        // they run.
        isEnemyDie              = true;
        OnBlink(true, 3);
        
        agent.enabled           = false;
        OnEventSound(gameObject,eID.MONSTER_DIE);
        // A victory message is posted in boss raid and in modes the switch does not list, and in
        // explore mode only for the final explode boss. Crack of Time and battle field post
        // nothing.
        switch(SingltonBase<DHGlobal>.Instance.g_eGameMode)
        {          
            case eGameMode.SINGLE_BOSS_RAID:
            {
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);  
            }
            break;
            case eGameMode.EXPLORE_FOR_PET:
            {
                if(m_bIamFinalExplodeMode_Boss)
                {
                    DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE); 
                }
            }
            break;          
            case eGameMode.CRACK_OF_TIME:
            case eGameMode.DF_BATTLE_FIELD:
            {
            }
            break;
            default:
            {
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE); 
            }break;
        }



        OnBlink(false, 4);

        OnDieGroundFX();

        OnDieSkeleton_Explde();
        GetHitedMessage(gameObject, eID.MONSTER_DIE);
        
        OnGoundOff();
            
        OnBonus();

        // Unity defers the actual destruction to the end of the frame, and that destruction
        // triggers OnDestroy's unsubscribing.
        Destroy(gameObject);
    }
  
  
    /// <summary>
    /// Stops the agent, puts the body to sleep and makes the collider a trigger so the boss stands
    /// in place while attacking. SetInArea(true) marks it as in the area.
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
        
        int ran = UnityEngine.Random.Range(0, 100);
        while (eCurrentState == EnemyState.ATTACKING)
        {
            // A Transform converts to false when it is null or destroyed, so a missing target
            // falls through to ATTACK03.
            if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) 
            {
                // Inside the close range, ran picks ATTACK01 (51–99) or ATTACK02 (0–50), and it is
                // re-rolled only after one of them starts. Outside that range the boss uses
                // ATTACK03.
                if((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared * 0.65f)
                {
                    if(ran > 50)
                    {       
                        if(!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) && !m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02))    
                        {
                            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                            float fTime     = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.ATTACK01);
                            // Waits 80% of the clip length, so a 2.0 s clip holds the loop for 1.6
                            // s.
                            yield return new WaitForSeconds(fTime * 0.8f);
                            ran         = UnityEngine.Random.Range(0, 100);
                        }
                    }
                    else
                    {
                        if(!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) && !m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02))        
                        {
                            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK02);
                            float fTime     = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.ATTACK02);
                            yield return new WaitForSeconds(fTime * 0.8f);
                            ran           = UnityEngine.Random.Range(0, 100);
                        }                   
                    }
                }   
                else
                {
                    if(!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK03))     
                    {   
                        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK03);
                        float fTime     = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.ATTACK03);
                        yield return new WaitForSeconds(fTime * 0.8f);
                    }       
                }
            }   
            else
            {
                if(!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK03))         
                {       
                    m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK03);
                    float fTime     = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.ATTACK03);
                    yield return new WaitForSeconds(fTime * 0.8f);
                }           
            }

            yield return new WaitForEndOfFrame();
            if (eCurrentState == EnemyState.ATTACKING && !m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) && !m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02))
            {   
                if(!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK03))
                {   
                    // Changes state directly rather than through SetNextState. This happens once
                    // no attack clip is playing: FOLLOWING when a target exists, otherwise IDLE.
                    eCurrentState   = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) ? EnemyState.FOLLOWING : EnemyState.IDLE;
                    m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
                }   
                yield return new WaitForEndOfFrame();
            }   
        
            yield return new WaitForEndOfFrame();
        }
        
        NextState();
    }
    
    /// <summary>
    /// Sound and whirlwind depend on which attack clip is playing. Direct damage lands only within
    /// 2.5 squared (about 1.58 units), so an attack started at 3 units (9 &lt; 13) hits only
    /// through the ground effect.
    /// </summary>
    public void OnEnemyHitPlayerSkill()
    {
        
        if(m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK03))     
        {
            OnEventSound(gameObject, eID.SND_WIRINOM_ATTACK2);
            StartCoroutine("OnWhrilWind");
        }
        else
        {
            OnEventSound(gameObject, eID.SND_WIRINOM_ATTACK);
        }
        float distanceSquared    = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
        if(distanceSquared <= 2.5f)
        {
            OnEnemyHitUs (eID.PLAYER_HITED_BY_ENEMY, false);
        }
        OnGroundAttack();
    }
    void OnGroundAttack()
    {
        // When m_bGround is set, no ground effect is spawned and this hit does no splash damage.
        if(!m_bGround)  
        {
            GameObject groundObj            = (GameObject)Instantiate(m_HitGround , Vector3.zero, Quaternion.Euler(-90,0,0));
            // Parenting to m_Dummy_Bottom first places the random offset relative to the boss's
            // feet. Reparenting keeps that world position but detaches the effect so it no longer
            // moves with the boss.
            groundObj.transform.parent      = m_Dummy_Bottom;
            // Int Random.Range excludes the max, so x is a whole number from -2 to 1 and z is a
            // whole number from 1 to 4.
            groundObj.transform.localPosition = new Vector3(UnityEngine.Random.Range(-2,2), 0, UnityEngine.Random.Range(1,5));
            groundObj.transform.parent      = m_Transform.parent;
            groundObj.SetActive(true);
            // The ground effect deals half of the player-facing attack, so 200 becomes 100.
            groundObj.GetComponent<DHBossGround>().SetDemage(fAttackDemageByEnemy * 0.5f , m_Transform);
            groundObj.GetComponent<DHBossGround>().SetTime(0.25f);
        }
    }

    /// <summary>
    /// Runs for one second in total: start the dust, wait 0.5 s, switch to the end phase, wait 0.5
    /// s, then hide it.
    /// </summary>
    IEnumerator OnWhrilWind()
    {
        m_WhirlWind.SetActive(true);
        m_WhirlWind.GetComponent<DHWhirlWindDustPos>().SetStart();
        yield return new WaitForSeconds(0.5f);
        m_WhirlWind.SetActive(true);
        m_WhirlWind.GetComponent<DHWhirlWindDustPos>().SetEnd();                
        yield return new WaitForSeconds(0.5f);
        m_WhirlWind.SetActive(false);
    }
    protected override void OnInsideHited_FX()
    {
        OnEventSound(gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
    }


    
    /// <summary>
    /// Writes _Amount to every material and returns false once the value reaches 1, so a caller
    /// looping on the result stops at the end of the blend.
    /// </summary>
    bool OnChangeMount(float fValue)
    {
        foreach(Material obj in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            obj.SetFloat("_Amount", fValue);        
        }
        
        if(fValue >= 1.0f)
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
    /// Turns toward the target after all Update calls, so the facing uses this frame's final
    /// positions.
    /// </summary>
    void LateUpdate()
    {   
        LookAtTarget();
    }
    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        // Only the first call acts. Later calls return until InitialFindScript clears the flag.
        if(isPassAleady)
        {
            return;
        }
        isPassAleady        = true;
        GameObject newEf    = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
        // The blood effect is parented to the enemy's parent, not the enemy, so it remains after
        // Destroy removes the boss.
        newEf.transform.parent = (transform.parent);
        SetNextState(EnemyState.DIE_STAND, 13);
        NextState();
    }

    /// <summary>
    /// Finishes after a single frame without doing anything.
    /// </summary>
    protected override IEnumerator SimulateProjectile() { yield return null; }
    public void SetDestroyFinish()
    {
    }



    IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood)
    {

        yield return new WaitForEndOfFrame();

    }

    public int GetCount()
    {
        // Returns the hit counter kept by the base class.
        return HitedCount;
    }

}
