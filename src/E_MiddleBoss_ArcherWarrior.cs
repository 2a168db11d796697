/*
 * Runs a melee middle boss as coroutine states on top of EnemyAIBase. SetCSV derives its stats
 * from the saved chapter, player balance levels, slider bonuses and row 4 of the middle-boss
 * table, while SetLevel, InitialFindScript and SetOption set ranges, shaders and the NavMeshAgent.
 * Each state coroutine prepares physics and the agent, loops each frame while eCurrentState still
 * names it, chooses the next state by squared distance to a focus transform, and calls NextState
 * on exit.
 */
using UnityEngine;
using DungeonDLL;
using System.Collections;
using System.Collections.Generic;

public class E_MiddleBoss_ArcherWarrior : EnemyAIBase 
{
	  public GameObject OnFXShowWhrle ;
	  public GameObject OnFXAnimation ;
    public Transform m_GroundFXPos ;

	  public Transform m_DisSolvPosition ;
   
	  bool bFinish = false ; 
	  public bool m_bFinishWork
	  {
		get { return bFinish ; }
		set { bFinish = value ; } 
	  }

    /// <summary>
    /// Squared leash distance while following; SetLevel replaces this 20 with 500 (about 22.4
    /// units), and SetOption for BOSS_ZONE uses 40 (about 6.3 units).
    /// </summary>
    private float _moveDistanceSquared = 20f;

	  private float _idleDistanceSquared = 20f;

    public float firingAngle = 45.0f;
    public float gravity = 8.0f;
   
   
    protected override void SetCSV()
    {
        // In a single boss raid the global game level is overwritten with the boss level before
        // any stat below is read.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        }

        int iPlayerAtk = DHGameBalance.GetAtkLv();
        int iPlayerDef = DHGameBalance.GetDefLv();
        int iPlayerHP = DHGameBalance.GetHpLevel();

        int iExpLevel = DHGameBalance.GetEXP();
        int iBossEXP = DHGameBalance.GetBossEXP();


        // The warrior reads the unsuffixed keys and other characters read keys suffixed with their
        // index; CRACK_OF_TIME reads the max chapter instead of the current normal one, and both
        // default to 0.
        int iCUR_CHAP = TPlayerPrefs.GetInt("cur_chap_normal", 0);
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            iCUR_CHAP = TPlayerPrefs.GetInt("max_chap_lv", 0);
        
        if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
        {
            iCUR_CHAP = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
                iCUR_CHAP = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
        }

        // Coin and experience come from the fixed row 4 of MiddleBossTable, while HP, attack and
        // defense use the SKELETON_WARIOR entry.
        nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MiddleBossTable[4].rewardcoin;  //// 데이터 관련 CSV

        // Each stat adds a chapter base, the player's matching level value and a slider bonus;
        // e.g. base 1000, HP level 50 and slider 0 give 1050 HP.
        enemy_hp = DHGameBalance.GetAddHPByChapter_MiddleBoss(iCUR_CHAP, MIDDLE_BOSS.SKELETON_WARIOR) + iPlayerHP + AddHP_By_Slider;
        fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_MiddleBoss(iCUR_CHAP, MIDDLE_BOSS.SKELETON_WARIOR) + iPlayerAtk + AddATK_By_Slider;
        fEnemyDef = DHGameBalance.GetAddDefByChapter_MiddleBoss(iCUR_CHAP, MIDDLE_BOSS.SKELETON_WARIOR) + iPlayerDef + AddDef_By_Slider;

        // With hard 40, normal 20, EXP level 5 and boss EXP 10, HERO gives 75, HARD 55 and other
        // modes 35.
        if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[4].hard_exp + DHGlobal.s_ScriptCSVPool.MiddleBossTable[4].normal_exp + iExpLevel + iBossEXP;
        else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[4].hard_exp + iExpLevel + iBossEXP;
        else
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[4].normal_exp + iExpLevel + iBossEXP;

        // Both derived attack values come from the raw attack computed above, so this must follow
        // it.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            iEnemyExpToPlayer = 0;
        }

        ForTest();
    }
	
	 /// <summary>
	 /// Sets the ranges used in play (squared 500, 80 and 4.5, the last about 2.1 units) and loads
	 /// by name the four shaders that the material swaps use.
	 /// </summary>
	 public override void SetLevel()
    {
        m_bPlayerDie = false;
        _moveDistanceSquared = 500f;
        _idleDistanceSquared = 80f;
        _minAttackEffectRangeSquared = 4.5f;

        originshader = Shader.Find("Mobile/BumpedSpecular2Side");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("HotCake/MobileOutlinedDiffuse");
        DisolveShader = Shader.Find("HotCake/DisSolve");

        if (objSkinMeshRender == null)
            objSkinMeshRender = transform.Find("Base HumanPelvis");

        // Runs after the shader lookups because the non-blink branch assigns originshader or the
        // outline shader.
        OnBlink(false,0);
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");
        m_bHIted = false;
        isEnemyDie = false;
    }

    public override void AddAnimation()
    {
        m_Enmeynimation = GetComponent<DHEnemyCloseAnimation>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }
  
    public override void Initialize()
    {
        m_bHitBlinkWoking = false;
    }

    public override void InitialFindScript()
    {
        isPassAleady = false;
        // Adds a NavMeshAgent when none exists, then fetches it again so agent is set before it is
        // configured.
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");

        if (agent == null)
        {
            gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }
        agent.avoidancePriority = 70;
        agent.stoppingDistance = 0.5f;
    }

    public override void AddEvent()
    {
        if (m_DHDungeonPoolManager == null)
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;

        OnEventSound += new eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += new DHControlBase.eIDDelegate(OnEventEnemy);
    }

    public override void SetOption(EnemyOption InEnemyOption)
    { 
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            _moveDistanceSquared = 40f;
            // Keeps the follow trigger no larger than the leash: after SetLevel's 80 this gives
            // min(80, 40) = 40, so following starts and stops at the same radius. If SetLevel ran
            // after this, its 500 and 80 would replace both values.
            _idleDistanceSquared = Mathf.Min(_idleDistanceSquared, _moveDistanceSquared);
        } 
    }

    void OnDestroy()
    {
        m_DHDungeonPoolManager = null;

        OnEventSound -= new eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= new DHControlBase.eIDDelegate(OnEventEnemy);
        GetHitedMessage -= new eIDDelegate(DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage);
    }

    /// <summary>
    /// While a blink is active every call returns early, so restoring materials needs
    /// m_bHitBlinkWoking cleared first. Renderer.materials gives this renderer its own material
    /// instances, so these edits stay on this object.
    /// </summary>
    protected override void OnBlink(bool Blink,int id)
    {
        if (objSkinMeshRender == null)
            return;

        if (m_bHitBlinkWoking)
            return;

        if (Blink)
        {
            foreach (Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                child.shader = Blinkshader;
                child.SetColor("_RimColor", new Color(1, 1, 1, 0f));
                child.SetFloat("_Brightness", 3f);
                child.SetFloat("_RimPower", 0.2f);
                m_bHitBlinkWoking = true;
            }
        }
        else
        {
            foreach (Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                // Outside a blink, materials get a red outline while m_isInArea is set and the
                // original shader otherwise.
                if (m_isInArea)
                {
                    child.shader = OutLineshader;
                    child.SetColor("_Color", new Color(1f, 1f, 1f, 1f));
                    child.SetColor("_OutlineColor", new Color(1f, 0f, 0f, 1f));
                    child.SetFloat("_Outline", 0.0015f);
                }
                else
                {
                    child.shader = originshader;
                }
            }
        }
    }



    public override void AddCollider()
    { 
        // A trigger capsule 2.5 tall, centered 0.5 above the pivot; FOLLOWING makes it solid and
        // ATTACKING makes it a trigger again.
        gameObject.AddComponent(typeof(CapsuleCollider));
        gameObject.GetComponent<CapsuleCollider>().center = new Vector3(0f, 0.5f, 0f);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
        gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
        gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
    }

    public override  void AddGaugeBar()
    { 
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
        m_Gauge.transform.localScale = Vector3.one;
        m_Gauge.gameObject.SetActive(false);
    }

    /// <summary>
    /// Freezes the boss for about four seconds with physics asleep and animation stopped, then
    /// plays idle and requests IDLE.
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

    private IEnumerator APPEAR_STATE()//몬스터 등장 
    {
        agent.Stop();
        SetInArea(false); 

        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().useGravity = false;
            GetComponent<Rigidbody>().Sleep();
            
        }

        // The show coroutine is started once; while the state stays APPEAR, the animation is
        // requested on every frame.
        StartCoroutine("OnStartAnimationBoss");
        while (eCurrentState == EnemyState.APPEAR)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
            SetNextState(EnemyState.IDLE, 5);
            yield return new WaitForEndOfFrame();
        }

        // The agent stays stopped if the boss died or the agent was disabled, as DIE_STAND does.
        if (!m_bCurrentDie() && agent.enabled)
            agent.Resume();

        NextState();
    }


    /// <summary>
    /// Starts the same reveal coroutine as APPEAR from outside the state machine; obj is not read.
    /// </summary>
    public void OnStartShowAnimation(object obj)
    {
        StartCoroutine("OnStartAnimationBoss");
    }

    IEnumerator OnStartAnimationBoss()
    {
        yield return new WaitForEndOfFrame();
        objSkinMeshRender.gameObject.SetActive(true);


        if (OnFXShowWhrle != null)//  소환마법
            OnFXShowWhrle.SetActive(true);
         

        if (OnFXAnimation != null)
            OnFXAnimation.GetComponent<Animation>()["Take_001"].speed = 0.65f; 

        foreach (Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            child.shader = Blinkshader;
            child.SetColor("_RimColor", new Color(1, 0, 0, 1f));
            child.SetFloat("_RimPower", 2f);
            child.SetFloat("_Brightness", 3f);
        }

        float fTime = Time.time + 1.5f;
        float ft = 0.0f;

        // ft grows 0.75 per second, so the rim power falls from 2 to 0 in about 1.33 s, and Lerp's
        // clamp holds it at 0 until the 1.5 s window ends, when ft is about 1.13.
        while ((Time.time - fTime) < 0f)
        {
            ft += Time.deltaTime * 0.75f;

            foreach (Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                child.SetFloat("_RimPower", Mathf.Lerp(2f, 0f, ft));
            }


            yield return new WaitForEndOfFrame();
        }

        //원래 쉐이더로 
        foreach (Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            child.shader = originshader;
            child.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1f));
            child.SetFloat("_RimPower", 0.5f);
        }

        // In BOSS_SHOW no state change is requested here, only a log line.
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
        float enemyDistance = 0f;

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

            if (!m_bPlayerDie)
            {
                if (OnFocusTransform(SubWarriorFocusState.IDLE_STATE) != null)
                    enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;

                // Checked nearest first: within _minAttackEffectRangeSquared it requests
                // ATTACKING, otherwise within _idleDistanceSquared (80, about 8.9 units) it
                // requests FOLLOWING, and farther away nothing changes. Once m_bPlayerDie is set
                // the boss only plays idle.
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

    private IEnumerator FOLLOWING_STATE()
    {
        SetInArea(false);
        // Only this state wakes physics, and only when a Rigidbody exists: gravity on,
        // non-kinematic and a solid collider, so the boss collides while walking.
        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().WakeUp();
            GetComponent<Rigidbody>().useGravity = true; 
            GetComponent<Rigidbody>().isKinematic = false;
            GetComponent<CapsuleCollider>().isTrigger = false;
        }

        yield return new WaitForEndOfFrame();

        while (eCurrentState == EnemyState.FOLLOWING)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE); 

            Transform focus = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE);
            if (focus == null)
            {
                SetNextState(EnemyState.IDLE, 5);
                yield return new WaitForEndOfFrame();
                continue;
            }

            Vector3 difference = focus.position - m_Transform.position;
            float distanceSquared = difference.sqrMagnitude;

            if (agent.enabled)
            {
                agent.Resume();
                agent.SetDestination(focus.position);
            }

            // The leash is checked before attack range; e.g. with the default 500, a squared
            // distance of 600 gives IDLE, 3 gives ATTACKING, and values between keep following.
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
    /// A 0.25 s hit flash; the lock is cleared before OnBlink(false) because OnBlink ignores calls
    /// while it is set.
    /// </summary>
    private IEnumerator OnBlinkTime()
    {
        OnBlink(true,60); 
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking = false;
        OnBlink(false,60); 
    }

    private IEnumerator DIE_STAND_STATE()//서있다 죽을시
    {
        if (!GetComponent<Collider>().enabled)
            yield return null;

        // Marks the enemy dead and turns off the agent and capsule so it neither moves nor
        // collides while dying.
        isEnemyDie = true;
        OnBlink(true,3);
        agent.enabled = false;
        GetComponent<CapsuleCollider>().enabled = false;
        OnEventSound(gameObject, eID.MONSTER_DIE);


        // Boss raids and the default case post VICTORY_STAGE; CRACK_OF_TIME, EXPLORE_FOR_PET and
        // DF_BATTLE_FIELD post nothing here.
        switch (SingltonBase<DHGlobal>.Instance.g_eGameMode)
        {
            // 보스 전 Stage와 Boss Stage는 동일하다.
            case eGameMode.SINGLE_BOSS_RAID:
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                break;

            // eGameMode.STAGE_CLEAR에 해당 되는 모드들
            case eGameMode.CRACK_OF_TIME:
            case eGameMode.EXPLORE_FOR_PET:
            case eGameMode.DF_BATTLE_FIELD:
                break;

            // Victory Stage Process (승리 ( 스테이지 올카운트) --)
            default:
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                break;
        }

        OnBlink(false,4);

        OnDieSkeleton_Explde();

        GetHitedMessage(gameObject, eID.MONSTER_DIE);

        OnGoundOff();

        OnBonus();

        // Destroy comes last; Unity removes the object at the end of the frame, after the effects,
        // message and bonus above.
        Destroy(gameObject);

      
    }

    protected override void OnDieSkeleton_Explde()
    {
        GameObject go = null;
        // The copy sits 0.05 above the boss under the same parent and is activated explicitly,
        // since an instantiated copy keeps the source object's active state.
        go = Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.SKELETON_DESTROY),
                                             m_Transform.position + new Vector3(0f, 0.05f, 0f), Quaternion.identity)as GameObject;
        go.transform.parent = m_Transform.parent;

        go.SetActive(true);
    }


    private IEnumerator ATTACKING_STATE()
    {
        // While an earlier attack loop runs, m_bHIted stays true, so a second ATTACKING coroutine
        // ends at once without calling NextState; the flag clears when that loop exits.
        if (m_bHIted) yield break;

        SetInArea(true);
        if (agent.enabled)
            agent.Stop();

        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().useGravity = false;
            GetComponent<Rigidbody>().Sleep();
        }

        if (GetComponent<Collider>() != null)
            GetComponent<Collider>().isTrigger = true;

        while (eCurrentState == EnemyState.ATTACKING)
        {
            // In range, ATTACK01 restarts whenever it isn't playing. Out of range, the current
            // swing finishes first, then the state is set directly to FOLLOWING, or IDLE without a
            // focus, and SetFullCurrentAnimatoin(0) is called.
            if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) &&
                (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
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
                    eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) ? EnemyState.FOLLOWING : EnemyState.IDLE;
                    m_Enmeynimation.SetFullCurrentAnimatoin(0f);
                }
            }

            m_bHIted = true;
            yield return new WaitForEndOfFrame();
        }

        m_bHIted = false;
        NextState();
    }


    public void OnEnemyHitPlayerSkill()
    {
        OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
    }
    
    protected override void OnInsideHited_FX()
    {
        OnEventSound(gameObject, eID.PLAYER_HITED_BY_ENEMY);
    }



    #region GroundFXPosition

    void OnGroundFXSnd()
    {
        OnEventSound(gameObject, eID.SND_GORDO_ATK);
    }

    void OnGroundFXGround()
    {
        // The two assignments below place the effect exactly at m_GroundFXPos with its rotation,
        // replacing the raised spawn pose.
        GameObject go = Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_GROUND_SHOCK),
                                     m_GroundFXPos.position + new Vector3(0f, 0.1f, 0f), Quaternion.identity) as GameObject;
        go.transform.position = m_GroundFXPos.position;
        go.transform.rotation = m_GroundFXPos.rotation; 
        go.SetActive(true);

    }

    #endregion


   

    /// <summary>
    /// Writes _Amount to every material and returns true while the value is below 1; e.g. 0.4 gives
    /// true, and 1 or more gives false.
    /// </summary>
    bool OnChangeMount(float fValue)//몬스터 출발때까지 사용 
    {
        foreach (Material ch in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            ch.SetFloat("_Amount", fValue);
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

    void LateUpdate()
    {
        // LateUpdate runs after every Update of the frame, so facing is set after that frame's
        // other logic.
        LookAtTarget();
    }
    
    /// <summary>
    /// Death Skeleton animation
    /// </summary>
    /// <param name="Inplayer"></param>
    public void SetDestroy(Transform Inplayer,GameObject InBlood)
    {
        // isPassAleady makes this one-shot; InitialFindScript is the method here that resets it.
        if (isPassAleady) return;
           isPassAleady = true;

          // Blood spawns 0.5 above the boss under the same parent, then the state machine is sent
          // straight to DIE_STAND.
          GameObject goBlood = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0f, 0.5f, 0f), Quaternion.identity);
          goBlood.transform.parent = transform.parent;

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
    /// <summary>
    /// Execution DestoyAnimation
    /// </summary>
    /// <param name="Inplayer"></param>
    /// <returns></returns>
    IEnumerator OnDieAnimation(Transform Inplayer,GameObject InBlood)
    {
        yield return new WaitForEndOfFrame();

    }

    public int GetCount()
    {
        return HitedCount;
    }
  
}
