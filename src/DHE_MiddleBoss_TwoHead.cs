/*
 * Runs a two-headed middle boss on top of EnemyAIBase. Setup calls (SetLevel, SetCSV,
 * InitialFindScript, AddEvent, AddCollider, AddGaugeBar) prepare shaders, stats, the NavMeshAgent,
 * the collider, the gauge and the event hooks. The IDLE, FOLLOWING and ATTACKING coroutines loop
 * while eCurrentState keeps their state and compare squared distances to the focused target to
 * pick the next state. Shader swaps on the skinned mesh show the hit blink, the red in-area
 * outline and the appear look. SetDestroy and the "OnStartShowAnimation" notification are the
 * outside entry points, and OnDestroy removes the hooks added in Initialize and AddEvent.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHE_MiddleBoss_TwoHead : EnemyAIBase
{
    public GameObject OnFXShowWhrle;
    public GameObject OnFXAnimation;
	
	public Transform m_DisSolvPosition;
	
    /// <summary>
    /// Both ranges are squared distances, compared with sqrMagnitude so no square root is needed.
    /// SetLevel overwrites these defaults with 500 (about 22.4 units) and 100 (10 units).
    /// </summary>
    private float _moveDistanceSquared = 20f;
    private float _idleDistanceSquared = 20f;

	/// <summary>
	/// SetCSV maps FIREBALL to the TWOHEAD_GREEN table row and any other value to TWOHEAD_RED.
	/// </summary>
	public MiddleBossType m_eMiddleBossType = MiddleBossType.FIREBALL;
	private bool bFinish = false;
		
	public float firingAngle = 45.0f;
    public float gravity = 8.0f;

	/// <summary>
	/// Attack range 5.5 squared is about 2.35 units, so the boss attacks within that distance,
	/// chases within 10 units and gives up past about 22.4. Shader.Find returns null for a shader
	/// that is not included in the build.
	/// </summary>
	public override void SetLevel()
	{
		m_bPlayerDie = false;
		_moveDistanceSquared = 500;
	    _idleDistanceSquared = 100;
		_minAttackEffectRangeSquared = 5.5f;
		
        originshader = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        DisolveShader = Shader.Find("HotCake/DisSolve");
 
        if (objSkinMeshRender == null)
        {
            // Used only when no mesh was assigned. If the child is not found, OnBlink returns
            // early.
            objSkinMeshRender = transform.Find("goblin ranger");
        }
	
		// Puts the materials on the base or outline shader before the first frame. The whirl
		// effect stays hidden until OnStartAnimationBoss shows it.
		OnBlink(false, 0);
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");
        m_bHIted = false;
        isEnemyDie = false;
		OnFXShowWhrle.SetActive(false);
	}
	
	 /// <summary>
	 /// Reading Renderer.materials gives per-renderer material instances, so these shader changes
	 /// affect only this boss. While m_bHitBlinkWoking is set, every call returns early, including
	 /// the restoring call with Blink false. OnBlinkTime therefore clears the flag before it
	 /// restores the materials.
	 /// </summary>
	 protected override void OnBlink(bool Blink, int id)
    {
        if (objSkinMeshRender == null)
        {
            return;
        }
        if (m_bHitBlinkWoking)
        {
            return;
        }

        if (Blink)
        {
            Material[] curMaterials = objSkinMeshRender.GetComponent<Renderer>().materials;

            foreach (Material matBlink in curMaterials)
            {
                matBlink.shader = Blinkshader;
                matBlink.SetColor("_RimColor", new Color(1, 1, 1, 0));
                matBlink.SetFloat("_Brightness", 3.0f);
                matBlink.SetFloat("_RimPower", 0.2f);
                m_bHitBlinkWoking = true;
            }
        }
        else
        {
            Material[] curMaterials = objSkinMeshRender.GetComponent<Renderer>().materials;
            foreach (Material matGreen in curMaterials)
            {
                // In-area materials get a red rim outline of power 1.5. All other materials go
                // back to the plain bumped shader.
                if (m_isInArea)
                {
                    matGreen.shader = OutLineshader;
                    matGreen.SetColor("_RimColor", new Color(1, 0f, 0f, 1));
                    matGreen.SetFloat("_RimPower", 1.5f);
                }
                else
                {
                    matGreen.shader = originshader;
                }
            }
        }
    }
	
	
    public override void AddAnimation()
    {
        // If the DHMiddleBossAnimation component is missing, GetComponent returns null and the
        // next line throws.
        m_Enmeynimation = GetComponent<DHMiddleBossAnimation>();
     	m_EnemyType = m_Enmeynimation.m_EnemyType;
    }


    public override void Initialize()
    {
        m_bHitBlinkWoking = false;
		// Lets an external "OnStartShowAnimation" post start the appear effect. OnDestroy removes
		// this observer.
		DHNotificationCenter.instance.AddObserver(this, OnStartShowAnimation, "OnStartShowAnimation");
    }


    /// <summary>
    /// HP, attack and defence are each the middle-boss chapter value plus the matching player level
    /// plus a slider bonus. For example, a chapter HP of 800, an HP level of 30 and a slider bonus
    /// of 20 give enemy_hp 850.
    /// </summary>
    protected override void SetCSV()
    {
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID )
		{
			SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
		}

		int iLevalPlayer_Att = DHGameBalance.GetAtkLv();
		int iLevalPlayer_Def = DHGameBalance.GetDefLv();
		int iLevalPlayer_Hp = DHGameBalance.GetHpLevel();
		int iExpCSV = DHGameBalance.GetEXP();
		int iBossExpCsv = DHGameBalance.GetBossEXP();
		
		// The warrior reads "cur_chap_normal", or "max_chap_lv" in Crack of Time. Other classes
		// read the same key with their index appended, such as "cur_chap_normal_2".
		int iStageLevel = TPlayerPrefs.GetInt("cur_chap_normal",0);
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME )
		{
			iStageLevel = TPlayerPrefs.GetInt("max_chap_lv",0);
		}
		                        
		
		if( DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR )
		{
			iStageLevel = TPlayerPrefs.GetInt("cur_chap_normal_" + ((int)DHGlobal.g_CurrentPlayerIndex),0);
			if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME )
			{
				iStageLevel = TPlayerPrefs.GetInt("max_chap_lv_" + ((int)DHGlobal.g_CurrentPlayerIndex),0);
			}
		}
			
		// Selects the table row that supplies the reward coin, the experience values and the
		// chapter scaling below.
		MIDDLE_BOSS eMidBoss = MIDDLE_BOSS.TWOHEAD_GREEN;
		if( m_eMiddleBossType == MiddleBossType.FIREBALL )
		{
			eMidBoss = MIDDLE_BOSS.TWOHEAD_GREEN;
		}
		else
		{
            eMidBoss = MIDDLE_BOSS.TWOHEAD_RED;
		}

		nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)eMidBoss].rewardcoin;
		enemy_hp = DHGameBalance.GetAddHPByChapter_MiddleBoss(iStageLevel,eMidBoss) + iLevalPlayer_Hp + AddHP_By_Slider;
		
		fOrinAtkDmgByEnemy =  DHGameBalance.GetAddAtkByChapter_MiddleBoss(iStageLevel,eMidBoss) + iLevalPlayer_Att + AddATK_By_Slider;
		fEnemyDef = DHGameBalance.GetAddDefByChapter_MiddleBoss(iStageLevel,eMidBoss) + iLevalPlayer_Def + AddDef_By_Slider;

		// The do/while(false) block runs once, and each break skips the later checks. HELL_GATE is
		// tested before HERO, then HARD against everything else. For example, HERO with hard_exp
		// 40, normal_exp 20, iExpCSV 5 and iBossExpCsv 10 gives 75.
		do
		{
			if( SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HELL_GATE )  //지옥문.
			{
				iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)eMidBoss].hard_exp + 
						DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)eMidBoss].hard_exp + iExpCSV + iBossExpCsv;
				break;
			}
				
			if( SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO )  //영웅
			{
				iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)eMidBoss].hard_exp + 
						DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)eMidBoss].normal_exp + iExpCSV + iBossExpCsv;
				break;
			}
			
			if( SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)eMidBoss].hard_exp + iExpCSV + iBossExpCsv;
			}
			else
			{
				iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)eMidBoss].normal_exp + iExpCSV + iBossExpCsv;
			}
			
		}while(false);
		

		
		// The final damage against the player and against pets is derived from the raw attack
		// value computed above.
		fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
		fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

		// Runs after the mode branches, so Crack of Time grants no experience in any stage mode.
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME )
		{
			iEnemyExpToPlayer = 0; // 경험치 지급 없음.
		}

		// Runs last, so it sees the fully computed stats.
		ForTest();
    }

	
	public override void InitialFindScript()
    {
        isPassAleady = false;
        // Re-arms the SetDestroy guard. If the agent is missing it is added and then fetched
        // again.
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        if (agent == null)
        {
            this.gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }
        agent.stoppingDistance = 0.5f;
        // In Unity, a lower avoidancePriority value means more importance, so at 70 this agent
        // gives way to agents with lower values.
        agent.avoidancePriority = 70;
    }

	
	
    public override void AddEvent()
	{
	   // Keeps a pool manager that is already set.
	   if (m_DHDungeonPoolManager == null)
       {
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
	   }

        // OnDestroy removes these handlers with new delegate instances. That works because
        // delegate removal matches on target and method.
        OnEventSound += new eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += new DHControlBase.eIDDelegate(OnEventEnemy);
		
    }
	
	  /// <summary>
	  /// BOSS_ZONE narrows the give-up distance to 40 squared (about 6.3 units). SetLevel writes
	  /// 500, so this value lasts only if SetLevel runs before this call.
	  /// </summary>
	  public override void SetOption(EnemyOption InEnemyOption)
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            _moveDistanceSquared = 40;
        }
    }
    void OnDestroy()
    {
        m_DHDungeonPoolManager = null;
        OnEventSound -= new eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= new DHControlBase.eIDDelegate(OnEventEnemy);
        GetHitedMessage -= new eIDDelegate(DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage);
		
		DHNotificationCenter.instance.RemoveObserver(this, "OnStartShowAnimation");
		
    }

    /// <summary>
    /// The collider starts as a trigger. FOLLOWING_STATE makes it solid, and ATTACKING_STATE turns
    /// it back into a trigger.
    /// </summary>
    public override void AddCollider()
    {
        this.gameObject.AddComponent<CapsuleCollider>();
        this.gameObject.GetComponent<CapsuleCollider>().center = new Vector3(0, 0.5F, 0);
        this.gameObject.GetComponent<CapsuleCollider>().radius = 0.3F;
        this.gameObject.GetComponent<CapsuleCollider>().height = 1.5F;
        this.gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
    }


    public override void AddGaugeBar()
    {
        // The gauge is scaled by 1.6, follows this transform and starts hidden.
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(this.transform);
        m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.35F);
        m_Gauge.transform.localScale = new Vector3(1.6F, 1.6F, 1.6F);
        m_Gauge.gameObject.SetActive(false);
	}
	
	 /// <summary>
	 /// Freezes the boss for 4 seconds. The loop ends on the first frame whose Time.time passes the
	 /// deadline, and the coroutine then returns to IDLE.
	 /// </summary>
	 private IEnumerator ICE_STATE()
	{
        float fTime = Time.time + 4;
        SetInArea(false);
		if( this.GetComponent<Rigidbody>() != null )
		{
		   this.GetComponent<Rigidbody>().useGravity = false;
           this.GetComponent<Rigidbody>().Sleep();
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
    /// Unless the state is BOSS_SHOW, this restores the base materials and queues IDLE right away.
    /// While the state stays APPEAR, each frame replays the appear animation and starts
    /// OnStartAnimationBoss again.
    /// </summary>
    private IEnumerator APPEAR_STATE()
    {
		SetInArea(false);
		
        Material[] curMaterials = objSkinMeshRender.GetComponent<Renderer>().materials;

        foreach (Material matGreen in curMaterials)
        {
            matGreen.shader = originshader;
            matGreen.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1));
            matGreen.SetFloat("_RimPower", 0.5f);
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
	
	
	public void OnStartShowAnimation(object obj)
    {
        StartCoroutine("OnStartAnimationBoss");
    }

    /// <summary>
    /// Waits one frame, shows the mesh and the whirl effect, and plays the "Take_001" clip at 0.65
    /// speed. After another frame it resets the materials and, outside BOSS_SHOW, moves to IDLE.
    /// </summary>
    private IEnumerator OnStartAnimationBoss()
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
        Material[] curMaterials = objSkinMeshRender.GetComponent<Renderer>().materials;
        foreach (Material matGreen in curMaterials)
        {
            matGreen.shader = originshader;
            matGreen.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1));
            matGreen.SetFloat("_RimPower", 0.5f);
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

		if( this.GetComponent<Rigidbody>() != null )
		{
		   this.GetComponent<Rigidbody>().useGravity = false;
           this.GetComponent<Rigidbody>().Sleep();
		}

        yield return new WaitForEndOfFrame();
        // Random.Range(0, 100) returns 0 to 99, so values 51 to 99 play the sound, a 49% chance.
        int irnd = Random.Range(0, 100);
        if (irnd > 50)
        {
            OnEventSound(this.gameObject,eID.SND_ARACHNID_ATTACK);
        }
		
        while (eCurrentState == EnemyState.IDLE)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
        
            if (!m_bPlayerDie)
            {
                float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;
                // For example, a target 3 units away gives 9, which is not under 5.5 but is under
                // 100, so the boss switches to FOLLOWING. A target beyond 10 units leaves it idle.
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

    private IEnumerator FOLLOWING_STATE()
    {
        SetInArea(false);
		
		// The body gets gravity and a solid collider only when a Rigidbody exists. A dead boss
		// keeps its agent paused.
		if( this.GetComponent<Rigidbody>() != null )
		{
		this.GetComponent<Rigidbody>().WakeUp();
        this.GetComponent<Rigidbody>().useGravity = true;
		this.GetComponent<Rigidbody>().isKinematic = false;
        this.GetComponent<CapsuleCollider>().isTrigger = false;
		}
		if( !m_bCurrentDie() )
		{
            if (!agent.enabled)
            {
                agent.enabled = true;
            }
            agent.Resume();
		}
		
        OnEventSound(this.gameObject, eID.SND_ARACHNID_ATTACK);
        yield return new WaitForEndOfFrame();
		                
	    // The move animation plays at 1.35 speed while chasing.
	    m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.MOVE, 1.35f);
	    
        while (eCurrentState == EnemyState.FOLLOWING)
        {
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
			
            Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
            float distanceSquared = difference.sqrMagnitude;
            // The destination is set again every frame, so the path follows a moving target.
            if (agent.enabled)
            {
                agent.Resume();
                agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
            }

            // Past 500 squared the chase stops and the boss idles. Under 5.5 squared it switches
            // to attacking.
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
	/// Blinks for 0.25 seconds. The flag must be cleared before OnBlink(false), or that call would
	/// return early and leave the ghost shader in place.
	/// </summary>
	private IEnumerator OnBlinkTime()
    {
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking = false;
        OnBlink(false, 60);
    }

	public bool m_bFinishWork
    {
        get { return bFinish; }
        set { bFinish = value;  }
    }
	
	 /// <summary>
	 /// Order: mark dead, blink, disable the agent, play the death sound, post the victory message,
	 /// then run effects, bonus and destruction. Boss raid and unlisted modes post VICTORY_STAGE,
	 /// while Crack of Time, pet exploration and the battle field post nothing.
	 /// </summary>
	 private IEnumerator DIE_STAND_STATE()
    {
		if (!this.gameObject.GetComponent<Collider>().enabled)
        {
            yield return null;
        }
		isEnemyDie = true;
		OnBlink(true, 3);
		agent.enabled = false;
        OnEventSound(this.gameObject, eID.MONSTER_DIE);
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
        OnDieGroundFX();
        OnDieSkeleton_Explde();
        GetHitedMessage(this.gameObject, eID.MONSTER_DIE);
        OnGoundOff();
        OnBonus();
        // Unity destroys the object at the end of the frame, after the calls above have finished.
        Destroy(this.gameObject);
    }
	
	

    /// <summary>
    /// The boss stands still as a trigger while attacking. An attack clip already playing is never
    /// cut off, and a state change waits until ATTACK01 finishes.
    /// </summary>
    private IEnumerator ATTACKING_STATE()
    {
        SetInArea(true);
        if (agent.enabled)
        {
            agent.Stop();
        }
        if (this.GetComponent<Rigidbody>() != null)
        {
            this.GetComponent<Rigidbody>().useGravity = false;
            this.GetComponent<Rigidbody>().Sleep();
        }
        if (this.GetComponent<Collider>() != null)
        {
            this.GetComponent<Collider>().isTrigger = true;
        }
        while (eCurrentState == EnemyState.ATTACKING)
        {
            if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
            {
                float distanceSquared = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
                if (distanceSquared < _minAttackEffectRangeSquared)
                {
					if( !m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
					{
                        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                    }
                }
                else
                {
                    if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
                    {
                        // The state is written directly here, unlike the SetNextState calls
                        // elsewhere. The loop then ends, and NextState follows.
                        eCurrentState = EnemyState.FOLLOWING;
                        m_Enmeynimation.SetFullCurrentAnimatoin(0);
                    }
                }
            }
            else
            {
                if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
                {
                    eCurrentState = EnemyState.IDLE;
                    m_Enmeynimation.SetFullCurrentAnimatoin(0);
                }
            }
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

	 
    public void OnEnemyHitPlayerSkill()
    {
        // Damage lands only within 5.2 squared (about 2.28 units), just inside the 5.5 attack
        // trigger range. The sound and the effect play either way.
        float distantPlayer = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
        if (distantPlayer <= 5.2f)
        {
            OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
        }
  
		OnEventSound(this.gameObject, eID.SND_ARACHNID_ATTACK);
		
		float effDis = 1.0f;
		float feffec = 2.0f;
        // The ground bounce effect is cloned 2 units ahead (feffec 2 times effDis 1) of the boss's
        // local position.
        GameObject eff = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_GROUND_BOUNCE), m_Transform.localPosition + (m_Transform.forward * feffec) * effDis, Quaternion.identity);
        eff.SetActive(true);
    }
	
	
    protected override void OnInsideHited_FX()
    {
        OnEventSound(this.gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
    }
 	
	
	
	/// <summary>
	/// Writes the dissolve amount to every material instance. It returns true while fValue is below
	/// 1 and false once it reaches 1, for example true for 0.4 and false for 1.0.
	/// </summary>
	private bool OnChangeMount(float fValue)
	{
		Material[] curMaterials = objSkinMeshRender.GetComponent<Renderer>().materials;
		foreach( Material mat in curMaterials )
		{
		     mat.SetFloat("_Amount", fValue);
		}
		
		if(fValue >= 1.0f)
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
    /// Turning toward the target in LateUpdate runs after every Update of the frame.
    /// </summary>
    private void LateUpdate()
    {
        LookAtTarget();
    }

    /// <summary>
    /// Only the first call after InitialFindScript spawns blood and starts the death state. The
    /// blood is placed 0.5 units up and parented to the boss's parent, so it stays after the boss
    /// is destroyed.
    /// </summary>
    public void SetDestroy( Transform Inplayer, GameObject InBlood )
    {
       if (isPassAleady)
       {
         return;
       }
	   
        isPassAleady = true;
		
        GameObject blood = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0f, 0.5F, 0), Quaternion.identity);
        blood.transform.parent = transform.parent;
        SetNextState(EnemyState.DIE_STAND, 13);
        NextState();
    }
	
	
	/// <summary>
	/// This override yields once and does nothing more.
	/// </summary>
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
	/// Returns the hit counter that the base class keeps.
	/// </summary>
	public int GetCount()
	{
		return HitedCount;
	}
}
