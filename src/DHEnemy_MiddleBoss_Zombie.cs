/*
 * Runs a middle-boss zombie enemy as a set of coroutines named after EnemyState values (ICE,
 * APPEAR, IDLE, FOLLOWING, ATTACKING, DIE_STAND). Each coroutine loops once per frame while
 * eCurrentState still matches it, picks a successor with SetNextState and calls NextState on exit.
 * The setup overrides (SetLevel, SetCSV, InitialFindScript, AddEvent, AddCollider, AddGaugeBar)
 * prepare shaders, stats from the balance tables, the NavMeshAgent, event subscriptions, the
 * collider and the health gauge. The movement states compare squared distances to the focus
 * transform against the shared _moveDistanceSquared, _idleDistanceSquared and
 * _minAttackEffectRangeSquared thresholds. Death goes from SetDestroy through DIE_STAND_STATE to
 * Destroy, and OnDestroy then removes the subscriptions.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHEnemy_MiddleBoss_Zombie : EnemyAIBase
{
    /// <summary>
    /// SetLevel switches this effect off, and OnStartAnimationBoss switches it on again only when
    /// it is assigned.
    /// </summary>
    public GameObject OnFXShowWhrle;
    /// <summary>
    /// Only its "Take_001" clip is used, slowed to 0.65 speed when the boss show starts.
    /// </summary>
    public GameObject OnFXAnimation;

    public Transform m_DisSolvPosition;

    /// <summary>
    /// Backing field for the m_bFinishWork property.
    /// </summary>
    private bool bFinish = false;
    /// <summary>
    /// These hold squared distances because they are compared with sqrMagnitude. The defaults of 20
    /// are replaced by SetLevel and, for a boss zone, by SetOption.
    /// </summary>
    private float _moveDistanceSquared = 20.0f;
    private float _idleDistanceSquared = 20.0f;

    public float firingAngle = 45.0f;
    public float gravity = 8.0f;

	//principal Function==============
	public override void SetLevel()
	{
		m_bPlayerDie = false ;
        // Squared values, so the enemy stops chasing beyond about 22.4 units, starts chasing
        // within 10 units and attacks within about 2.35 units (the square root of 5.5).
        _moveDistanceSquared = 500.0f;
        _idleDistanceSquared = 100.0f;

        _minAttackEffectRangeSquared = 5.5f;
		// Shader.Find returns null when a shader is not included in the build, and OnBlink would
		// then assign a null shader.
		originshader = Shader.Find("Mobile/Bumped Diffuse");
		Blinkshader = Shader.Find("Character/Ghost Shader");
		OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
		DisolveShader = Shader.Find("HotCake/DisSolve");

		// Falls back to a child found by name when no skinned mesh has been assigned.
		if ( objSkinMeshRender == null ) 
		{
			objSkinMeshRender = this.transform.Find("goblin ranger") ;
		}

		// With Blink false this applies either the outline shader or the original shader,
		// depending on m_isInArea.
		OnBlink (false, 0);

		enemydLayer		 = LayerMask.NameToLayer("Enemy"); 
		PlayerdLayer     = LayerMask.NameToLayer("Player"); 

        m_bHIted = false;
		isEnemyDie 				= false ;
        // OnFXShowWhrle must be assigned before SetLevel runs, because SetActive is called here
        // without a null check.
        OnFXShowWhrle.SetActive(false);
	}

	/// <summary>
	/// Ignores every call while a hit blink is active. Blink true puts the ghost shader on every
	/// material and sets m_bHitBlinkWoking, so the later restore only works after that flag has
	/// been cleared (as OnBlinkTime does). Renderer.materials gives per-renderer material
	/// instances, so other enemies are not affected.
	/// </summary>
	protected override void OnBlink(bool Blink , int id )
	{
		if ( objSkinMeshRender == null ) 		return;
		if ( m_bHitBlinkWoking ) return ;

		if(Blink == true)
		{
			foreach( Material material in objSkinMeshRender.GetComponent<Renderer>().materials)		
			{
				material.shader 		  = Blinkshader;
				material.SetColor("_RimColor", new Color(1.0f,1.0f,1.0f,0.0f));
				material.SetFloat("_Brightness", 3.0f);			
				material.SetFloat("_RimPower", 0.2f);
                // The flag is set inside the loop, so a renderer with no materials never enters
                // the blinking state.
                m_bHitBlinkWoking = true;
			}
		}
		else
		{
			foreach( Material material in objSkinMeshRender.GetComponent<Renderer>().materials)					
			{
				// SetInArea(true) is called only by ATTACKING_STATE, so the red rim outline
				// appears only while attacking.
				if(m_isInArea == true)
				{
					material.shader 		  = OutLineshader;
                    material.SetColor("_RimColor", new Color(1.0f,0.0f,0.0f,1.0f));
					material.SetFloat("_RimPower", 1.5f);
				}
				else
				{
					material.shader 		  = originshader;
				}

			}
		}
	}

	public override void AddAnimation( )
	{
        // Requires a DHMiddleBossAnimation component on the same object. The enemy type is copied
        // from it.
        m_Enmeynimation = GetComponent<DHMiddleBossAnimation>();
		m_EnemyType		= m_Enmeynimation.m_EnemyType ;
	}

	public override void Initialize()
	{
		m_bHitBlinkWoking  = false ;
        // The observer starts OnStartAnimationBoss when the notification is posted. OnDestroy
        // removes it.
        DungeonDLL.DHNotificationCenter. instance.AddObserver(this, OnStartShowAnimation,"OnStartShowAnimation");
	}
	protected override void SetCSV()
	{
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        }

        //===========================================================================

        int AddATK_By_Level = DHGameBalance.GetAtkLv();
        int AddDEF_By_Level = DHGameBalance.GetDefLv();
        int AddHP_By_Level = DHGameBalance.GetHpLevel();

        int AddExp_By_Level = DHGameBalance.GetEXP();
        int AddBossExp_By_Level = DHGameBalance.GetBossEXP();

        // A warrior reads the unsuffixed keys, and other characters read keys suffixed with their
        // player index; index 2, for example, reads "cur_chap_normal_2". CRACK_OF_TIME uses the
        // highest chapter reached instead of the current one.
        int chapterValue = TPlayerPrefs.GetInt("cur_chap_normal", 0);

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            chapterValue = TPlayerPrefs.GetInt("max_chap_lv", 0);
        }

        if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
        {
            chapterValue = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            {
                chapterValue = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
            }
        }

        // Coin reward and experience both come from row 1 of MiddleBossTable.
        nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MiddleBossTable[1].rewardcoin;

        // Each stat is the chapter-based middle-boss value for DEADMAN plus the level bonus and
        // the slider bonus.
        enemy_hp = DHGameBalance.GetAddHPByChapter_MiddleBoss(chapterValue, MIDDLE_BOSS.DEADMAN) + AddHP_By_Level + AddHP_By_Slider;
        fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_MiddleBoss(chapterValue, MIDDLE_BOSS.DEADMAN) + AddATK_By_Level + AddATK_By_Slider;
        fEnemyDef = DHGameBalance.GetAddDefByChapter_MiddleBoss(chapterValue, MIDDLE_BOSS.DEADMAN) + AddDEF_By_Level + AddDef_By_Slider;

        // HERO adds both table values. With hard_exp 30 and normal_exp 20, the result is 50 plus
        // the level and boss bonuses, HARD gives 30 plus the bonuses, and any other mode gives 20
        // plus the bonuses.
        if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[1].hard_exp + DHGlobal.s_ScriptCSVPool.MiddleBossTable[1].normal_exp + AddExp_By_Level + AddBossExp_By_Level;
        else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[1].hard_exp + AddExp_By_Level + AddBossExp_By_Level;
        else
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[1].normal_exp + AddExp_By_Level + AddBossExp_By_Level;

        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

        // Runs after the experience is computed, so CRACK_OF_TIME always grants zero experience.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            iEnemyExpToPlayer = 0;
        }

        // Runs last, so it sees the final stats and can override them.
        ForTest();
        //===========================================================================
	}
	public override void InitialFindScript()
	{
		// Resetting this re-arms SetDestroy, which runs only once per initialization.
		isPassAleady = false;
		// Adds a NavMeshAgent when the prefab has none, so agent is non-null for the states that
		// use it.
		agent = ( NavMeshAgent )GetComponent( "NavMeshAgent" );

		if( agent == null )
		{	
			this.gameObject.AddComponent<NavMeshAgent>();
			agent = ( NavMeshAgent )GetComponent( "NavMeshAgent" );
		}
		agent.stoppingDistance = 0.5F ;
		agent.avoidancePriority   = 70;
	}
	public override void AddEvent()
	{
		if(	m_DHDungeonPoolManager == null )
		{
		   m_DHDungeonPoolManager 		 = DHUIScene.DungeonManager.m_PoolManager;
		}
		// OnDestroy removes these handlers. A newly created delegate with the same target and
		// method removes the matching subscription.
		OnEventSound 			+= new eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound );
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += new DHControlBase.eIDDelegate(OnEventEnemy);
	}

    /// <summary>
    /// Only BOSS_ZONE changes anything: chasing ends beyond about 6.3 units. If SetLevel runs after
    /// this, its 500 overwrites the 40.
    /// </summary>
    public override void SetOption(EnemyOption InEnemyOption)
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            _moveDistanceSquared = 40.0f;
        }

    }
    



    //Destroy==========================
	void OnDestroy()
	{
		m_DHDungeonPoolManager 			= null ;
		OnEventSound 			-= new eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound );
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= new DHControlBase.eIDDelegate(OnEventEnemy);
		// GetHitedMessage is invoked in DIE_STAND_STATE and removed here.
		GetHitedMessage			-= new eIDDelegate(DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage );
        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnStartShowAnimation");
    }

    public override void AddCollider()
	{
        // A trigger capsule 2.5 units tall with its centre 0.5 above the pivot. FOLLOWING_STATE
        // turns the trigger off while chasing, and ATTACKING_STATE turns it on again.
        gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0, 0.5f, 0);
		gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
		gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
        gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
    }

	public override void AddGaugeBar()
	{
        // The gauge is a separate object that follows this transform. It starts hidden.
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        //===========================================================================
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        //===========================================================================

        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(this.transform);
        m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.35f);
        m_Gauge.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
        m_Gauge.gameObject.SetActive(false);
    }


	//State = "When User Stop" ==========================
	IEnumerator ICE_STATE()
	{
		//Hit Bonus Time
		float fTime   		 = Time.time + 4.0f ;
		SetInArea(false);

		if( this.GetComponent<Rigidbody>() != null)
		{
			this.GetComponent<Rigidbody>().useGravity	= false;
			this.GetComponent<Rigidbody>().Sleep() ; 
		}

		// Stops the animation so the enemy visibly freezes. IDLE is restored at the end.
		m_Enmeynimation.AnimationStop(  );

		bool isWorking = true ;
		while( isWorking ) 
		{
			if(Time.time - fTime > 0)
			{
				isWorking = false;
			}
			yield return new WaitForEndOfFrame ();
		}
		m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
		SetNextState( EnemyState.IDLE  , 2 ) ;
		NextState();
	}

    //State = "First Time State" ==========================
    IEnumerator APPEAR_STATE()
    {
		// Clears the attack outline and applies a dim red rim for the appearance.
		SetInArea(false);
   
        //Blink
        foreach (Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            child.shader 		  = originshader;
            child.SetColor("_RimColor", new Color(0.15f,0.01f,0.01f,1.0f));
            child.SetFloat("_RimPower", 0.5f);
        }

        // Outside a boss show the appearance is skipped and the enemy goes straight to IDLE.
        if (eCurrentState != EnemyState.BOSS_SHOW)
        {
            SetNextState(EnemyState.IDLE, 2);
            NextState();
        }

        // While still in APPEAR, each frame plays the appear animation, queues IDLE and starts
        // another OnStartAnimationBoss coroutine.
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
    /// Notification handler for "OnStartShowAnimation", registered in Initialize. The payload is
    /// ignored.
    /// </summary>
    public void OnStartShowAnimation(System.Object obj)
    {
        StartCoroutine("OnStartAnimationBoss");
    }



	/// <summary>
	/// Waits a frame before showing the mesh and effect, then waits another frame before reapplying
	/// the rim material. It hands over to IDLE unless a boss show is running.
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

        //Blink
        foreach (Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            child.shader = originshader;
            child.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1.0f));
            child.SetFloat("_RimPower", 0.5f);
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

    //State ID  = SubWarriorState.IDLE_STATE ==========================
    IEnumerator IDLE_STATE()
    //===========================================================================
    {
		SetInArea(false);
        if (this.GetComponent<Rigidbody>() != null)
        {
            this.GetComponent<Rigidbody>().useGravity = false;
            this.GetComponent<Rigidbody>().Sleep();
        }

        yield return new WaitForEndOfFrame();

        // Random.Range(0,100) gives 0 to 99, so values 51 to 99 give a shout chance of 49 in 100
        // on each entry to IDLE.
        int irnd = Random.Range(0,100);
        if (irnd > 50) OnEventSound(gameObject, eID.MONSTER_ZOMBIE_SHOUT);

        while (eCurrentState == EnemyState.IDLE)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);

			if( !m_bPlayerDie )
			{
				//Calculate Distance ==========================
				float enemyDistance = ( OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position ).sqrMagnitude;

				// The attack range is tested first. A target at squared distance 4 therefore
				// attacks rather than follows, even though it is also inside the idle radius.
				if (enemyDistance < _minAttackEffectRangeSquared)
				{
					SetNextState( EnemyState.ATTACKING  , 12 ) ;
				}
				else if (enemyDistance < _idleDistanceSquared)
				{
					SetNextState( EnemyState.FOLLOWING , 4 ) ;
					yield return new WaitForEndOfFrame();
				}
			}
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

    //State ID  = SubWarriorState.FOLLOWING_STATE ==========================
    IEnumerator FOLLOWING_STATE()
    //===========================================================================
    {
		// Turns on physics and a solid collider while chasing, so the body collides instead of
		// passing through.
		SetInArea(false);
        //Init any associated Physics ================
        if (this.GetComponent<Rigidbody>() != null)
        {
            this.GetComponent<Rigidbody>().WakeUp();
            this.GetComponent<Rigidbody>().useGravity = true;
            this.GetComponent<Rigidbody>().isKinematic = false;
            this.GetComponent<CapsuleCollider>().isTrigger = false;
        }
        //===========================================================================

        //Init NavMeshAgent ================
        if (!m_bCurrentDie())
        {
            // A dead enemy's agent stays disabled, and the loop below then skips navigation.
            if (!agent.enabled) agent.enabled = true; 
            agent.Resume() ;
        }
        //===========================================================================


        yield return new WaitForEndOfFrame();
        m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.MOVE, 1.35f);

        while (eCurrentState == EnemyState.FOLLOWING)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);

            Vector3 difference      = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
            float distanceSquared   = difference.sqrMagnitude;

            //Navigation Move TO Player ================
            if (agent.enabled)
            {
                agent.Resume();
                // The destination is refreshed every frame, so the agent tracks a moving target.
                agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
            }
            //===========================================================================


            //Leave Follow State? ================  
            if (distanceSquared > _moveDistanceSquared)
            {
                SetNextState(EnemyState.IDLE, 5);
            }
            //===========================================================================


            //Enter attack state? ================            
            if (distanceSquared < _minAttackEffectRangeSquared)
            {
                SetNextState(EnemyState.ATTACKING, 6);
            }
            //===========================================================================

            yield return new WaitForEndOfFrame();
        }
        NextState();
    }


    /// <summary>
    /// Flashes for 0.25 seconds. The flag is cleared before the restore call, because OnBlink
    /// ignores calls while the flag is set.
    /// </summary>
    IEnumerator OnBlinkTime()
    {
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking = false;
        OnBlink(false, 60);
    }

    //Die ==========================
    IEnumerator DIE_STAND_STATE()
    {
		// With the collider disabled this only waits one frame. Death then continues anyway.
		if( GetComponent<Collider>().enabled == false )
		{
            yield return null;
		}

        isEnemyDie = true;

        //Blink
        OnBlink(true, 3);

        //Close Navi
        agent.enabled = false;

        OnEventSound(gameObject, eID.MONSTER_DIE);

        // Victory is posted in SINGLE_BOSS_RAID and in unlisted modes. CRACK_OF_TIME,
        // EXPLORE_FOR_PET and DF_BATTLE_FIELD post nothing.
        switch (SingltonBase<DHGlobal>.Instance.g_eGameMode )
        {
            case eGameMode.SINGLE_BOSS_RAID:
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                break;
            case eGameMode.CRACK_OF_TIME:
                break;
            case eGameMode.EXPLORE_FOR_PET:
            case eGameMode.DF_BATTLE_FIELD:
                break;
            default:
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                break;
        }

        //===============================================================================
        OnBlink(false, 4);
        OnDieGroundFX();
        OnDieSkeleton_Explde();
        GetHitedMessage(gameObject, eID.MONSTER_DIE);

		OnGoundOff();

        OnBonus();

        //===========================================================================
        Destroy(this.gameObject);
    }

    //State ID  = SubWarriorState.ATTACKING_STATE ==========================
	IEnumerator ATTACKING_STATE()
    //===========================================================================
    {
		// Marks the enemy in area so OnBlink restores the red outline rather than the original
		// shader.
		SetInArea(true);
        //Init NavMeshAgent ================
        if (agent.enabled) agent.Stop() ;
        //===========================================================================

        //Init any associated Physics ================
        if (this.GetComponent<Rigidbody>() != null)
        {
            this.GetComponent<Rigidbody>().useGravity = false;
            this.GetComponent<Rigidbody>().Sleep();
        }

        // The collider is made a trigger again, so the attacking enemy does not push the player.
        if (this.GetComponent<Collider>() != null)
        {
            this.GetComponent<Collider>().isTrigger = true;
        }
        //===========================================================================

        while( eCurrentState == EnemyState.ATTACKING )
        {

            // OnFocusTransform is tested through Unity's object-to-bool conversion, which is false
            // for a null or destroyed transform.
            if(  OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE ) )
            {
                if( (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE ).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared )
                {
                    // Restarts ATTACK01 only when it is not already playing, so each swing plays
                    // to completion.
                    if( m_Enmeynimation.isPlayingNow( EnemeyAnimtionID.ATTACK01 ) == false )
                    {	
                            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                    }
                }
                else
                {
		            if( m_Enmeynimation.isPlayingNow( EnemeyAnimtionID.ATTACK01 ) == false )
		            {	
                        // Writes eCurrentState directly instead of calling SetNextState. The
                        // target is out of range, and once the swing ends the loop exits on its
                        // next check.
                        eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE ;
                        m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
		            }
                }
            }
            else
            {
		        if( m_Enmeynimation.isPlayingNow( EnemeyAnimtionID.ATTACK01 ) == false )
		        {	
                    eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE ;
                    m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
		        }
            }
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

    public void OnEnemyHitPlayerSkill()
    {
        // The hit test uses squared distance 5.2, slightly tighter than the 5.5 attack range. A
        // target at 5.3 starts an attack but takes no damage.
        float fDistance = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
        Debug.Log("fDistance>>>" + fDistance);
        if (fDistance <= 5.2f)
        {
            OnEventSound(gameObject, eID.MONSTER_ZOMBIE_ATTACK);
            OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
        }
    }




	protected override void OnInsideHited_FX()
	{
		OnEventSound(gameObject , eID.PLAYER_HITED_BY_MIDDLE_BOSS );
	}






	// % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % % 
	private bool OnChangeMount( float fValue  )
	{
		foreach(Material material in objSkinMeshRender.GetComponent<Renderer>().materials)		
		{
			material.SetFloat("_Amount", fValue );
		}

		if( fValue >= 1 ) return false;
		return true;
	}


	private void OnRidbody()
	{
	}

	void Update()
	{
	}

    /// <summary>
    /// Turns toward the target after Update runs each frame.
    /// </summary>
    void LateUpdate()
    {
        LookAtTarget();
    }

    /// <summary>
    /// The isPassAleady guard makes repeat calls no-ops until InitialFindScript runs again. The
    /// blood effect spawns 0.5 units above the enemy and is parented to the enemy's parent, so it
    /// outlives the enemy's Destroy.
    /// </summary>
    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        if (isPassAleady) return;
        isPassAleady = true;

        //============================
        GameObject  obj						  = ( GameObject )Instantiate( InBlood , this.transform.position + new Vector3(0,0.5f,0), Quaternion.identity );
        obj.transform.parent                  = this.transform.parent;

        SetNextState(EnemyState.DIE_STAND, 13);
        NextState();
    }

    /// <summary>
    /// Yields once and launches no projectile.
    /// </summary>
    protected override IEnumerator SimulateProjectile()
    {
        yield return null;
    }

    public void SetDestroyFinish()
    {
    }

	IEnumerator OnDieAnimation( Transform Inplayer, GameObject InBlood )
	{
		yield return new WaitForEndOfFrame () ;	

	}



    //===========================================================================
    public bool m_bFinishWork
    {
        set { bFinish = value; }
        get { return bFinish; }
    }


    /// <summary>
    /// Returns HitedCount unchanged.
    /// </summary>
    public int GetCount()
    {
        return HitedCount;
    }


    //===========================================================================

}
