/*
 * Runs one middle-boss enemy as a set of state coroutines (appear, idle, following, attacking, die
 * standing), each looping while eCurrentState holds its state and then calling NextState.
 * SetLevel, SetCSV and InitialFindScript set ranges, shaders, stats and the NavMeshAgent. AddEvent
 * hooks sound and player events and OnDestroy unhooks them. Transitions come from the squared
 * distance to the focus transform compared against three squared thresholds. OnBlink swaps shaders
 * on the skin renderer's materials, and a shared hit-blink flag gates it. Trail objects and the
 * ground shock-wave effect are toggled by separate helper methods.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHEnemy_MiddleBoss_Reptil2 : EnemyAIBase
{
	public GameObject[] m_RightTrailer;
	public GameObject[] m_LeftTrailer;
	public Transform m_DisSolvPosition;
	public Transform m_GroundFXPos;
    private bool bFinish = false;
	
	/// <summary>
	/// Squared distances, compared against sqrMagnitude so no square root is taken. These initial
	/// values are overwritten in SetLevel.
	/// </summary>
	private float _moveDistanceSquared = 20.0f;
    private float _idleDistanceSquared = 20.0f; 

    public float firingAngle = 45.0f;
    public float gravity = 8.0f;

    public override void SetLevel()
    {
        m_bPlayerDie = false;

        // As squared values, 500 is about 22.4 units, 80 about 8.9 units and 10.5 about 3.2 units.
        _moveDistanceSquared = 500.0f;
        _idleDistanceSquared = 80.0f;
        _minAttackEffectRangeSquared = 10.5f;
        originshader = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        DisolveShader = Shader.Find("HotCake/DisSolve");
        // Transform.Find only searches direct children by name. OnBlink and OnChangeMount read
        // materials from the Renderer on this transform.
        if (objSkinMeshRender == null)
        {
            this.objSkinMeshRender = this.transform.Find("Base HumanPelvis");
        }

		

        // OnBlink returns early while m_bHitBlinkWoking is true. Otherwise this resets the
        // materials to the outline or original shader, depending on m_isInArea.
        this.OnBlink(false, 0 );

        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");
        m_bHIted = false;

        isEnemyDie = false;
    }
    public override void AddAnimation()
    {
        m_Enmeynimation = GetComponent<EnemyAnimationBase>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }


    public override void Initialize()
    {
        m_bHitBlinkWoking = false;
    }

    protected override void SetCSV()
    {
        // In single boss raid the global game level is replaced by the boss level before any
        // balance values are read.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();

        int iAttackByServer = DHGameBalance.GetAtkLv();
        int iDefenseByServer = DHGameBalance.GetDefLv();
        int iHPByServer = DHGameBalance.GetHpLevel();
        int iExpByServer = DHGameBalance.GetEXP();
        int iBossExpByServer = DHGameBalance.GetBossEXP();

        // Chapter source: the normal chapter key, or the max chapter key in CRACK_OF_TIME.
        // Non-warrior players use the same keys suffixed with the numeric player index, and the
        // mode rule is reapplied.
        int iCurrentChapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)       
            iCurrentChapter = TPlayerPrefs.GetInt("max_chap_lv", 0);

        //멀티계정 사용시
        if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
        {
            iCurrentChapter = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
                iCurrentChapter = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
        }

        nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MiddleBossTable[9].rewardcoin;
        // Each stat is the chapter-based middle-boss value plus the server level plus the slider
        // addition. For example, chapter HP 1000, server 50 and slider 0 give enemy_hp 1050.
        enemy_hp = (float)(DHGameBalance.GetAddHPByChapter_MiddleBoss(iCurrentChapter, MIDDLE_BOSS.REPTIL2) + iHPByServer + AddHP_By_Slider);
        fOrinAtkDmgByEnemy = (float)(DHGameBalance.GetAddAtkByChapter_MiddleBoss(iCurrentChapter, MIDDLE_BOSS.REPTIL2) + iAttackByServer + AddATK_By_Slider);
        fEnemyDef = (float)(DHGameBalance.GetAddDefByChapter_MiddleBoss(iCurrentChapter, MIDDLE_BOSS.REPTIL2) + iDefenseByServer + AddDef_By_Slider);

        // HERO sums both the hard and normal experience of table row 9. HARD and the remaining
        // modes use one of them. Server exp and boss exp are added in every case.
        if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[9].hard_exp + DHGlobal.s_ScriptCSVPool.MiddleBossTable[9].normal_exp + iExpByServer + iBossExpByServer;
        else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[9].hard_exp + iExpByServer + iBossExpByServer;
        else
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[9].normal_exp + iExpByServer + iBossExpByServer;

        nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MiddleBossTable[9].rewardcoin;
        // Player-facing and pet-facing damage are both derived from the same original attack
        // value.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

        // Experience is zeroed after it is computed, so CRACK_OF_TIME grants no experience
        // whatever the stage mode.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            iEnemyExpToPlayer = 0;

        ForTest();
    }

    public override void InitialFindScript()
    {
        isPassAleady = false;
        // If no agent exists, one is added and fetched again. The avoidance priority and stopping
        // distance are applied in either case.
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

        // These subscriptions must be removed in OnDestroy. Otherwise the managers keep delegates
        // to a destroyed enemy.
        this.OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += this.OnEventEnemy;
    }

    public override void SetOption(EnemyOption InEnemyOption)
    {
        switch (InEnemyOption)
        {
            case EnemyOption.BOSS_ZONE:
                _moveDistanceSquared = 40.0f;
                // Clamps the idle threshold so it never exceeds the move threshold. With
                // SetLevel's values, idle becomes min(80, 40) = 40. If SetLevel runs later, it
                // overwrites both.
                _idleDistanceSquared = Mathf.Min(_idleDistanceSquared, _moveDistanceSquared);
                break;
            default:
                break;
        }
    }

    protected override void OnBlink(bool Blink, int id)
    {
        if (objSkinMeshRender == null)
        {
            return;
        }
        
        // While a hit blink is active every call is ignored, including the reset to normal
        // shaders. OnBlinkTime clears the flag before resetting.
        if (m_bHitBlinkWoking)
        {
            return;
        }

        if (Blink == true)
        {
            // Renderer.materials returns this renderer's own material instances, so the shader
            // swap affects only this enemy. The flag is set inside the loop, so it stays false
            // when there are no materials.
            foreach (Material m_mat in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
				m_mat.shader = Blinkshader;
				
                m_mat.SetColor("_RimColor", new Color(1.0f, 1.0f, 1.0f, 0f));
                m_mat.SetFloat("_Brightness", 3.0f);
                m_mat.SetFloat("_RimPower", 0.2f);
                m_bHitBlinkWoking = true;
            }
        }

        else
        {
            foreach (Material m_mat in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                // In attack range (SetInArea(true) in ATTACKING_STATE) the outline shader with a
                // red rim is used. Elsewhere the original shader is restored.
                if (m_isInArea)
                {
                    m_mat.shader = OutLineshader;
                    m_mat.SetColor("_RimColor", new Color(1.0f, 0f, 0f, 1.0f));
                    m_mat.SetFloat("_RimPower", 1.5f);
                }
               
                else
                {
                    m_mat.shader = originshader;
                }
            }
        }

    }

    

    void OnDestroy()
    {
        // Drops the pool manager reference, then unhooks the events added in AddEvent.
        m_DHDungeonPoolManager = null;

        this.OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= this.OnEventEnemy;
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
    }


    public override void AddCollider()
    {

        // The collider starts as a trigger. FOLLOWING_STATE turns it solid when a Rigidbody is
        // present.
        this.gameObject.AddComponent<CapsuleCollider>();
        this.gameObject.GetComponent<CapsuleCollider>().center = new Vector3(0f, 1.0f, 0f);
        this.gameObject.GetComponent<CapsuleCollider>().radius = 0.9f;
        this.gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
        this.gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
    }

    public override void AddGaugeBar()
    {
        // The gauge follows this transform through SetAddPosition and starts hidden.
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(this.transform);
        m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.55f);
        m_Gauge.transform.localScale = new Vector3(1.65f, 1.65f, 1.65f);
        m_Gauge.gameObject.SetActive(false);
    }
	

   
	
	
	IEnumerator APPEAR_STATE()
	{
		SetInArea(false);
	    float fDelayTime = 1.25f;

        // Each pass replays the appear animation and requests IDLE, then waits 1.25 seconds. The
        // loop ends once the state has actually changed.
        while (eCurrentState == EnemyState.APPEAR)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
            SetNextState(EnemyState.IDLE, 3);
            yield return new WaitForSeconds(fDelayTime);
        }


        // The agent is resumed only if the enemy is alive and the agent is enabled.
        if ((!m_bCurrentDie() && agent.enabled) == true)
        {
            agent.Resume();

        }
        
        NextState();
    }
	
	IEnumerator IDLE_STATE()
	{
		SetInArea(false);
        // Physics is parked while idle: gravity off and the body put to sleep.
        if (this.GetComponent<Rigidbody>() != null)
        {
            this.GetComponent<Rigidbody>().useGravity = false;
            this.GetComponent<Rigidbody>().Sleep();
        }
        yield return new WaitForEndOfFrame();

        while (eCurrentState == EnemyState.IDLE)
        {
                  

            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
           
          
            
            // Once the player has died, no transition is requested and the enemy keeps idling.
            if (m_bPlayerDie != true)
            {
                float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;

                // Attack range is checked first. At 2 units (4 squared) the enemy attacks. At 5
                // units (25 squared) it only follows, since 25 is below 80.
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
		// Moving needs real physics: the body is woken, gravity is on, it is non-kinematic and the
		// collider is solid.
		if (this.GetComponent<Rigidbody>() != null)
        {
            this.GetComponent<Rigidbody>().WakeUp();
            this.GetComponent<Rigidbody>().useGravity = true;
            this.GetComponent<Rigidbody>().isKinematic = false;

            this.GetComponent<CapsuleCollider>().isTrigger = false;
        }



        if ((!m_bCurrentDie()) == true)
        {
            // DIE_STAND_STATE disables the agent, so it is re-enabled here before resuming.
            if ((agent.enabled) == false)
            {
                agent.enabled = true;
            }

            agent.Resume();
        }

        yield return new WaitForEndOfFrame();
  
        // The destination is refreshed every frame so the agent tracks a moving target.
        while (eCurrentState == EnemyState.FOLLOWING)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
            Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
            float distanceSquared = difference.sqrMagnitude;
            if(agent.enabled)
            {
              agent.Resume();
              agent.SetDestination( OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
           }
            // Following starts below the idle threshold but stops only beyond the larger move
            // threshold. At 25 units, 625 is above 500 and the enemy returns to IDLE.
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
    /// A 0.25-second flash. The flag is cleared before OnBlink(false) because OnBlink ignores calls
    /// while it is set.
    /// </summary>
    IEnumerator OnBlinkTime()
    {
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking = false;
        OnBlink(false, 60);
    }
	
	IEnumerator DIE_STAND_STATE()
	{
		// A yield return null here waits one frame and then continues. A disabled collider does
		// not stop the death sequence.
		if(!GetComponent<Collider>().enabled)
		{
			yield return null;
		}
        isEnemyDie = true;
		
		// A blink with materials sets m_bHitBlinkWoking, which OnBlink checks on every later call.
		OnBlink(true,3);

        agent.enabled = false;
		
		
		OnEventSound(this.gameObject, eID.MONSTER_DIE);
		 m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.HITTED);
		 float fTime = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.HITTED);
		 // The wait is 40% of the hit animation. A 1.5-second clip gives 0.6 seconds.
		 yield return new WaitForSeconds(fTime*0.4f);
		 
	       // Victory is posted in single boss raid and in unlisted modes. CRACK_OF_TIME,
	       // EXPLORE_FOR_PET and DF_BATTLE_FIELD post nothing.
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
		 
		 OnBlink(false,4);
       
		 OnDieGroundFX();
         OnDieSkeleton_Explde();
		 
		 // Effects, the hit message, ground cleanup and the bonus all run before Destroy, while
		 // the object still exists.
		 GetHitedMessage(this.gameObject, eID.MONSTER_DIE);

        OnGoundOff();
        OnBonus();
		
		 Destroy(this.gameObject);
    }
	IEnumerator ATTACKING_STATE()
	{

        // Marks the enemy as in area, which makes OnBlink(false) pick the outline shader.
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
            this.GetComponent<Collider>().enabled = true;
        }

        // The loop runs every 0.5 seconds rather than every frame.
        while (eCurrentState == EnemyState.ATTACKING)
        {
            // A Unity object in a bool test is false when null or destroyed, so this checks that a
            // live focus exists.
            if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
            {
                if ((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
                {
                    // The attack animation restarts only after the previous one has finished, so a
                    // playing attack is never cut short.
                    if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
                    {
                        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                    }
                }

                else
                {
                    if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
                    {
                        // The state is assigned directly, which ends the loop. With a live focus
                        // this gives IDLE. The animation is reset to its start with
                        // SetFullCurrentAnimatoin(0f).
                        eCurrentState = ((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))) ? EnemyState.IDLE : EnemyState.ATTACKING;
                        m_Enmeynimation.SetFullCurrentAnimatoin(0f);

                    }
                }
            }

            else
            {
                if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
                {
                    // This branch runs only when the focus test failed, so the ternary yields
                    // ATTACKING and the loop continues.
                    eCurrentState = ((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))) ? EnemyState.IDLE : EnemyState.ATTACKING;
                    m_Enmeynimation.SetFullCurrentAnimatoin(0f);

                }
            }

            m_bHIted = true;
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
		OnEventSound(this.gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
    }

	void OnGroundFXSnd()
	{
		OnEventSound(this.gameObject, eID.SND_GORDO_ATK);
	}
	
	void OnGroundFXGround()
	{
			GameObject tempShokWave = (GameObject)Instantiate
                (m_DHDungeonPoolManager.GetObjectList(eID.FX_GROUND_SHOCK), m_GroundFXPos.position + new Vector3(0f, 0.1f, 0f), Quaternion.identity);
	
			// The position set here overrides the 0.1 offset used at instantiation. The effect
			// takes the exact position and rotation of m_GroundFXPos.
			tempShokWave.transform.position = m_GroundFXPos.position;
    		tempShokWave.transform.rotation = m_GroundFXPos.rotation;
    		tempShokWave.SetActive(true);

	}


    /// <summary>
    /// Writes _Amount to every material. It returns true while the value is below 1, so a caller
    /// stepping 0, 0.25, 0.5, 0.75 gets true and stops at 1.0. A null objSkinMeshRender throws
    /// here, unlike in OnBlink.
    /// </summary>
    bool OnChangeMount(float fValue)
    {
        foreach (Material m in objSkinMeshRender.GetComponent<Renderer>().materials)
        {

            m.SetFloat("_Amount", fValue);
        }


        if (fValue >= 1.0f)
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

    void LateUpdate()
    {
            // Facing is updated in LateUpdate, after the frame's Update and movement.
            this.LookAtTarget();        
    }

    /// <summary>
    /// isPassAleady makes repeat calls no-ops until InitialFindScript clears it.
    /// </summary>
    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        if (isPassAleady == true)
        {
            return;
        }

        isPassAleady = true;
        
        GameObject tempBlood = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
        // The blood effect is parented to this enemy's parent, so it outlives the Destroy at the
        // end of DIE_STAND_STATE.
        tempBlood.transform.parent = transform.parent;
        // Death is forced immediately: DIE_STAND is requested and NextState runs at once.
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
        get { return bFinish; }
        set { bFinish = value; }
    }

    public int GetCount()
    {
        return HitedCount;
    }

    /// <summary>
    /// Both trail arrays must be assigned, because Length is read on each. Every entry is
    /// activated.
    /// </summary>
    void OnShowAllRender()
    {
        int nRightTrailCount = m_RightTrailer.Length;
        int nLeftTrailCount = m_LeftTrailer.Length;

        for (int i = 0; i < nRightTrailCount; i++)
        {
            m_RightTrailer[i].SetActive(true);
        }

        for (int i = 0; i < nLeftTrailCount; i++)
        {
            m_LeftTrailer[i].SetActive(true);
        }
    }

    /// <summary>
    /// Mirrors OnShowAllRender, deactivating every right and left trail object.
    /// </summary>
    void OnHideAllRender()
    {
        int nRightTrailCount = m_RightTrailer.Length;
        int nLeftTrailCount = m_LeftTrailer.Length;

        for (int i = 0; i < nRightTrailCount; i++)
        {
            m_RightTrailer[i].SetActive(false);
        }

        for (int i = 0; i < nLeftTrailCount; i++)
        {
            m_LeftTrailer[i].SetActive(false);
        }
    }

    /// <summary>
    /// This and the three methods below each toggle only one side's trail array, leaving the other
    /// side as it is.
    /// </summary>
    void OnShowRendererRIGHT()
    {
         int nRightTrailCount = m_RightTrailer.Length;

        for (int i = 0; i < nRightTrailCount; i++)
        {
            m_RightTrailer[i].SetActive(true);
        }
    
    }

    void OnShowRendererLrft()
    {

        int nLeftTrailCount = m_LeftTrailer.Length;

        for (int i = 0; i < nLeftTrailCount; i++)
        {
            m_LeftTrailer[i].SetActive(true);
        }
    }
    void OnHiedRendererRight()
    {
        int nRightTrailCount = m_RightTrailer.Length;

        for (int i = 0; i < nRightTrailCount; i++)
        {
            m_RightTrailer[i].SetActive(false);
        }

    }

    void OnHiedRendererLeft()
    {
         int nLeftTrailCount = m_LeftTrailer.Length;

        for (int i = 0; i < nLeftTrailCount; i++)
        {
            m_LeftTrailer[i].SetActive(false);
        }
    }


}
