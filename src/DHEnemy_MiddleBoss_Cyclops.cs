/*
 * Runs a middle-boss enemy as a coroutine state machine built on EnemyAIBase. Setup overrides find
 * shaders, add the navigation agent, collider and gauge bar, and compute stats from chapter
 * progress and game mode. Most state coroutines loop while eCurrentState still matches, pick a
 * follow-up with SetNextState, then hand off through NextState. Idle, following and attacking
 * switch among themselves by comparing the squared distance to the focus transform against three
 * squared thresholds. Material shaders are swapped to show hit blinks, the in-area outline and the
 * appearance look, and death runs once through SetDestroy into DIE_STAND_STATE.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DungeonDLL;

public class DHEnemy_MiddleBoss_Cyclops : EnemyAIBase
{
	/// <summary>
	/// Right-side trailer objects; the show and hide helpers at the end of the class switch every
	/// element on or off, either both sides together or one side at a time.
	/// </summary>
	public GameObject[] m_RightTrailer;
	public GameObject[] m_LeftTrailer;

		/// <summary>
		/// Show effect that SetLevel hides and OnStartAnimationBoss turns on. SetLevel calls
		/// SetActive on it without a null check, so it must be assigned by then.
		/// </summary>
		public GameObject OnFXShowWhrle;
	/// <summary>
	/// Effect object whose "Take_001" clip is slowed to 0.65 speed when the show animation starts.
	/// </summary>
	public GameObject OnFXAnimation;

	public Transform m_DisSolvPosition;
	
	/// <summary>
	/// Backing field for m_bFinishWork.
	/// </summary>
	private bool bFinish;

	/// <summary>
	/// Squared distance beyond which following gives up and returns to idle. SetLevel sets it to
	/// 500 (about 22.4 units) and SetOption to 40 for boss zones, so the value that holds depends
	/// on which of them runs later.
	/// </summary>
	private float _moveDistanceSquared = 20.0f;
	/// <summary>
	/// Squared distance under which idle switches to following. SetLevel sets it to 100, a radius
	/// of 10 units.
	/// </summary>
	private float _idleDistanceSquared = 20.0f;

	public float firingAngle = 45.0f;
	public float gravity = 8.0f;
    /// <summary>
    /// Resets the death and hit flags, sets the distance thresholds, and finds the four shaders by
    /// name. These steps must come before the OnBlink call, because OnBlink assigns originshader or
    /// OutLineshader to the materials.
    /// </summary>
    public override void SetLevel()
    { 
        m_bPlayerDie = false;
        _moveDistanceSquared = 500.0f;
         _idleDistanceSquared = 100.0f;

        // Squared attack range: 5.5 is a radius of about 2.35 units. Idle, following, attacking
        // and OnEnemyHitPlayerSkill all test against it.
        _minAttackEffectRangeSquared = 5.5f;
		originshader = Shader.Find("Mobile/Bumped Diffuse");
		Blinkshader=Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
		DisolveShader = Shader.Find("HotCake/DisSolve");
		
		if(objSkinMeshRender == null)
		{
			// Looks up the child renderer transform by name only when it was not assigned
			// beforehand.
			objSkinMeshRender = transform.Find("goblin ranger");
		}
		// Applies the resting look (outline or base shader) straight away.
		OnBlink(false,0);
		enemydLayer=LayerMask.NameToLayer("Enemy");
		PlayerdLayer=LayerMask.NameToLayer("Player");
		
		m_bHIted = false;
		isEnemyDie = false;
		OnFXShowWhrle.SetActive(false);
		
    }

	/// <summary>
	/// Swaps every material's shader to show a hit flash or the resting look; the id argument is
	/// not read. It returns early when there is no renderer or while a flash is in progress, so the
	/// restoring call must come after m_bHitBlinkWoking has been cleared.
	/// </summary>
	protected override void OnBlink(bool Blink, int id) 
	{
		if(objSkinMeshRender == null)
		{
			return;
		}
		
		if(m_bHitBlinkWoking)
		{
			return;	
		}
		
		if(Blink)
		{
			foreach (Material materials in objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				materials.shader = Blinkshader;
			
				materials.SetColor("_RimColor",new Color(1f,1f,1f,0f));
				materials.SetFloat("_Brightness",3f);
				materials.SetFloat("_RimPower",0.2f);
				// The flag is set inside the loop, so a renderer with zero materials leaves it
				// false and no flash is recorded.
				m_bHitBlinkWoking = true;
				
			}
		}
		else
		{
			foreach (Material materials in objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				// At rest, an enemy in the attack area gets a red rim outline and any other enemy
				// gets the base shader back.
				if(m_isInArea)
				{
					materials.shader = OutLineshader;
					materials.SetColor("_RimColor",new Color(1f,0f,0.0f,1f));
					materials.SetFloat("_RimPower",1.5f);
				
				}
				else
				{
					materials.shader = originshader;
					
				}
				
				
			}
		}
	}
	
	public override void AddAnimation()
	{
		// Requires a DHMiddleBossAnimation on the same object; the enemy type is copied from it.
		m_Enmeynimation = GetComponent<DHMiddleBossAnimation>();
		m_EnemyType = m_Enmeynimation.m_EnemyType;
		
	}
	
	
	public override void Initialize()
    {
      	m_bHitBlinkWoking = false;
		// Registers for the show notification; OnDestroy removes this observer.
		DHNotificationCenter.instance.AddObserver(this,OnStartShowAnimation,"OnStartShowAnimation");
		
		
    }
    /// <summary>
    /// Computes HP, attack, defence, experience and coin reward. Each stat is the chapter value for
    /// this boss, plus the balance level, plus the slider bonus.
    /// </summary>
    protected override void SetCSV()
    {
		// In single boss raid the game level is replaced first, before the DHGameBalance values
		// are fetched.
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
		}
        int AtkLevel = DHGameBalance.GetAtkLv();
        int DefLevel = DHGameBalance.GetDefLv();
        int HPLevel = DHGameBalance.GetHpLevel();
        int AddExp = DHGameBalance.GetEXP();
        int BonusExp = DHGameBalance.GetBossEXP();
		// ChapterClear ===================================================
		int Check_progress=TPlayerPrefs.GetInt("cur_chap_normal",0);
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			Check_progress=TPlayerPrefs.GetInt("max_chap_lv",0);
		}
		
		if(DHGlobal.g_CurrentPlayerIndex!=PLAYER.WARRIOR)
		{
			Check_progress=TPlayerPrefs.GetInt("cur_chap_normal"+"_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			
			if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
			{
					Check_progress=TPlayerPrefs.GetInt("max_chap_lv"+"_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
			
			}
		}

		// Row 7 of the middle boss table supplies the coin reward and both experience values used
		// below.
		nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MiddleBossTable[7].rewardcoin;

        enemy_hp = DHGameBalance.GetAddHPByChapter_MiddleBoss(Check_progress,MIDDLE_BOSS.MONSTER_CYCLOP)+HPLevel+AddHP_By_Slider;
		fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_MiddleBoss(Check_progress,MIDDLE_BOSS.MONSTER_CYCLOP)+AtkLevel+AddATK_By_Slider;
        fEnemyDef = DHGameBalance.GetAddDefByChapter_MiddleBoss(Check_progress,MIDDLE_BOSS.MONSTER_CYCLOP)+DefLevel+AddDef_By_Slider;
    	
		// HERO mode adds together the hard and normal experience from the table; HARD uses only
		// hard, and every other mode uses only normal.
		if(SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
		{
			 	iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[7].hard_exp+ DHGlobal.s_ScriptCSVPool.MiddleBossTable[7].normal_exp+AddExp+BonusExp;
		}
		else if(SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
		{
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[7].hard_exp+AddExp+BonusExp;
			
		}
		else 
		{
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[7].normal_exp+AddExp+BonusExp;
		}
 
		// Damage against the player and against pets is derived from the same base attack.
		fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
		fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);
		//======================================================================

		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			// Crack-of-time grants no experience; this overrides the value computed above.
			iEnemyExpToPlayer = 0;
		}

		ForTest();
    }

    public override void InitialFindScript()
    {
        // Clears the guard so that SetDestroy can run once for this enemy.
        isPassAleady = false;
		
		// Adds a NavMeshAgent when none exists and then fetches it again, so agent is set before
		// the state coroutines use it.
		agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        if (agent == null)
        {
            gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }

        agent.stoppingDistance = 0.5f;
        agent.avoidancePriority = 70;
    }

    public override void AddEvent()
    {

        if (m_DHDungeonPoolManager == null)
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;

        // Subscriptions here are matched by the removals in OnDestroy; removing a newly built
        // delegate works because delegates compare equal by target and method.
        OnEventSound += new EnemyAIBase.eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += new DHControlBase.eIDDelegate(OnEventEnemy);

    }

    public override void SetOption(EnemyOption InEnemyOption)
    {

        if (EnemyOption.BOSS_ZONE == InEnemyOption)
        {
            // Boss zones shrink the give-up distance to 40 squared, about 6.3 units.
            _moveDistanceSquared = 40.0f;
        }
    }

    private void OnDestroy()
    {
        m_DHDungeonPoolManager = null;

        // Unsubscribes the handlers added in AddEvent, plus GetHitedMessage, and removes the
        // notification observer.
        OnEventSound -= new EnemyAIBase.eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= new DHControlBase.eIDDelegate(OnEventEnemy);
        GetHitedMessage -= new EnemyAIBase.eIDDelegate(DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage);
		DHNotificationCenter.instance.RemoveObserver(this,"OnStartShowAnimation");
	}

    public override void AddCollider()
    {

        // Capsule from local y -0.75 to 1.75 (centre 0.5, height 2.5). It starts as a trigger;
        // following turns the trigger off and attacking turns it back on.
        gameObject.AddComponent<CapsuleCollider>();
        gameObject.GetComponent<CapsuleCollider>().center = new Vector3(0, 0.5f, 0);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
        gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
        gameObject.GetComponent<CapsuleCollider>().isTrigger = true;

    }

    public override void AddGaugeBar()
    {
        // The gauge follows this transform and starts inactive.
        m_Gauge = Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity) as GameObject;
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
        m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.35f);
        m_Gauge.transform.localScale = new Vector3(1.6f,1.6f,1.6f);
        m_Gauge.SetActive(false);
    }


    IEnumerator ICE_STATE()
    {

        // Freezes for 4 seconds: the loop ends on the first frame after Time.time passes fTime,
        // and then the enemy goes to idle.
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

            if ((Time.time - fTime) > 0.0f)
            {
                isWorking = false;
            }
            yield return new WaitForEndOfFrame();
        }

        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
        // 待機状態へ
        SetNextState(EnemyState.IDLE, 2);
        NextState();
    }

    /// <summary>
    /// Applies the appearance rim, then goes straight to idle unless the boss show is running.
    /// </summary>
    IEnumerator APPEAR_STATE()
    {

        SetInArea(false);
        foreach (Material materialChild in objSkinMeshRender.GetComponent<Renderer>().materials)
        {

            materialChild.shader = originshader;
            materialChild.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1f));
            materialChild.SetFloat("_RimPower", 0.5f);
        }
		if( eCurrentState != EnemyState.BOSS_SHOW)
		{
		   SetNextState(EnemyState.IDLE, 2);
			NextState();
		}

        // While still in APPEAR, every frame replays the appear animation, queues idle, and starts
        // another OnStartAnimationBoss coroutine.
        while (eCurrentState == EnemyState.APPEAR)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
			SetNextState(EnemyState.IDLE,5);
			
			StartCoroutine("OnStartAnimationBoss");
			
            yield return new WaitForEndOfFrame();
        }
		NextState();
	
	}
	
	/// <summary>
	/// Notification handler registered in Initialize; it starts the show coroutine by name.
	/// </summary>
	public void OnStartShowAnimation(object obj)
	{		
		StartCoroutine("OnStartAnimationBoss");
		
	}
	
	
	
	/// <summary>
	/// Activates the renderer object and show effects one frame later, restores the appearance
	/// materials a frame after that, and moves to idle unless the state is BOSS_SHOW, in which case
	/// it only logs and leaves the state unchanged.
	/// </summary>
	IEnumerator OnStartAnimationBoss()
	{
		yield return new WaitForEndOfFrame();
		
		objSkinMeshRender.gameObject.SetActive(true);
		
            if(OnFXShowWhrle != null)
			{				
				OnFXShowWhrle.SetActive(true);
			}
			
			if( OnFXAnimation != null )
			{
				OnFXAnimation.GetComponent<Animation>()["Take_001"].speed = 0.65f;
			}
			
            yield return new WaitForEndOfFrame();
            foreach (Material materialChild in objSkinMeshRender.GetComponent<Renderer>().materials)
            {

                materialChild.shader = originshader;
                materialChild.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1f));
                materialChild.SetFloat("_RimPower", 0.5f);
            }
		
		   if( eCurrentState != EnemyState.BOSS_SHOW)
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
	/// Puts physics to sleep, may roar once, then watches the distance to the focus transform each
	/// frame.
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

        // Range(0,100) yields 0 to 99, so "> 50" holds for 49 values: a 49% chance of a sound. The
        // inner draw then splits the two sounds 49/51.
        int irnd = UnityEngine.Random.Range(0, 100);
        if (irnd > 50)
        {
            if (UnityEngine.Random.Range(0, 100) > 50)
            {
                OnEventSound(gameObject, eID.SND_ARACHNID_ATTACK);
            }
            else
            {
                OnEventSound(gameObject, eID.FX_BUTCHER_BOSS_ATK02);
            }
        }
        while (eCurrentState == EnemyState.IDLE)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);

            if (m_bPlayerDie == false)
            {

                // With SetLevel's values, a target 2 units away (4 squared) triggers attacking; at
                // 8 units (64 < 100) the enemy follows; at 12 units (144) it stays idle.
                float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;
                if (enemyDistance < _minAttackEffectRangeSquared)
                {
                    SetNextState(EnemyState.ATTACKING, 12);
                }
                else
                {

                    if (enemyDistance < _idleDistanceSquared)
                    {
                        SetNextState(EnemyState.FOLLOWING, 4);
                        yield return new WaitForEndOfFrame();
                    }
                }

            }

            yield return new WaitForEndOfFrame();
        }
        NextState();




    }

    /// <summary>
    /// Wakes physics and makes the collider solid, but only when a Rigidbody exists. The agent
    /// resumes only while the enemy is alive.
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
        if (false == m_bCurrentDie())
        {

            if (agent.enabled == false)
            {
                agent.enabled = true;
            }
            agent.Resume();
        }

        yield return new WaitForEndOfFrame();

         m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.MOVE, 1.35f);
		while (eCurrentState == EnemyState.FOLLOWING)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
            Vector3 difference = (OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position);
            float distanceSquared = difference.sqrMagnitude;

            if (agent.enabled == true)
            {
                agent.Resume();
                // The destination is renewed every frame, so the path tracks a moving target.
                agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
            }

            if (distanceSquared > _moveDistanceSquared)
            {
                // Beyond the give-up distance it returns to idle; within attack range the later
                // check queues attacking instead.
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
	/// A 0.25-second flash. The flag is cleared before the restore call because OnBlink ignores
	/// calls while it is set.
	/// </summary>
	IEnumerator OnBlinkTime()
    {
		OnBlink(true,60);
		
		yield return new WaitForSeconds(0.25f);
		
		m_bHitBlinkWoking = false;
		
		OnBlink(false,60);
		
   	  
	}

    IEnumerator DIE_STAND_STATE()
    {

		// With the collider disabled this waits one frame, then continues with the death sequence.
		if( GetComponent<Collider>().enabled == false)
		{
			yield return null;	
		}
        isEnemyDie = true;
		
        OnBlink(true,3);
		
		agent.enabled = false;
        OnEventSound(gameObject, eID.MONSTER_DIE);
		
		// Victory is posted in single boss raid and any unlisted mode; the three other listed
		// modes post nothing here.
		switch(SingltonBase<DHGlobal>.Instance.g_eGameMode)
		{
			case eGameMode.SINGLE_BOSS_RAID: //單日突襲
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
				break;
			case eGameMode.EXPLORE_FOR_PET: //藥水副本1
				break;
			case eGameMode.CRACK_OF_TIME: //無限挑戰2
				break;
			case eGameMode.DF_BATTLE_FIELD: //地獄禁地(血腥試煉場)
				break;
			default: 
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
				break;
		}
		

        OnBlink(false,4);
        // After the effects, the hit message and the bonus, the object itself is destroyed.
        OnDieGroundFX();
        OnDieSkeleton_Explde();
        GetHitedMessage(this.gameObject, eID.MONSTER_DIE);
        OnGoundOff();
        OnBonus();

		Destroy(gameObject);

    }

	/// <summary>
	/// Enters the attack area (outline look), halts the agent and physics, and turns the collider
	/// back into a trigger.
	/// </summary>
	IEnumerator ATTACKING_STATE()
    {

        SetInArea(true);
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
            GetComponent<Collider>().isTrigger = true;

        while (eCurrentState == EnemyState.ATTACKING)
        {
            // A Unity object reference used as a bool is true only when it exists and has not been
            // destroyed, so no attack runs without a focus target.
            if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
            {
                if (bWorkingAnimation() == false)
                {

                    // Range(0,3) returns 0, 1 or 2, so ATTACK01 plays one time in three and
                    // ATTACK02 two times in three.
                    int rnd = UnityEngine.Random.Range(0, 3);
                    if (rnd == 0)
                    {
						
                        m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.ATTACK01, 1.35f);
                        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                    }
                    else
                    {
                        m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.ATTACK02, 1.35f);
                        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK02);
                    }
                    yield return new WaitForEndOfFrame();
                    float enemyDistance = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;

                    if (enemyDistance >= _minAttackEffectRangeSquared)
                    {
						bool bWorkingOn = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)?true:false;
                        // Assigning eCurrentState directly ends this loop at its next check: it
                        // becomes STOP while a focus target still exists, otherwise IDLE, and the
                        // current animation is reset.
                        eCurrentState = bWorkingOn? EnemyState.STOP : EnemyState.IDLE;
                        m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
                    }
                }
                else
                {
                    float enemyDistance = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
                    // While an attack animation is playing, a target strictly beyond range also
                    // ends the attack; the branch above uses >= instead.
                    if (enemyDistance > _minAttackEffectRangeSquared)
					{
						bool bWorkingOn = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)?true:false;
                        eCurrentState = bWorkingOn ? EnemyState.STOP : EnemyState.IDLE;
                        m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
                    }


                }
                yield return new WaitForEndOfFrame();
            }

            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForEndOfFrame();
        NextState();


    }
    /// <summary>
    /// True while either attack clip plays, so a new attack is chosen only once the current one has
    /// finished.
    /// </summary>
    bool bWorkingAnimation()
    {
        if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == true)
        {
            return true;
        }

        if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02) == true)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Applies a hit only when the target is within the attack range, boundary included, then plays
    /// one of two sounds with a 49/51 split.
    /// </summary>
    public void OnEnemyHitPlayerSkill()
    {
		
		Vector3 difference = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position);
        float distanceSquared = difference.sqrMagnitude;

        if (distanceSquared <= _minAttackEffectRangeSquared)
        {
            if (UnityEngine.Random.Range(0, 100) > 50)
            {
                OnEventSound(gameObject, eID.SND_ARACHNID_ATTACK);
            }
            else
            {
                OnEventSound(gameObject, eID.FX_BUTCHER_BOSS_ATK02);
            }

            OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
        }
    }

    protected override void OnInsideHited_FX()
    {
        OnEventSound(gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
    }

    /// <summary>
    /// Writes _Amount to every material and reports whether the value is still under 1: 0.6 returns
    /// true, 1.0 returns false.
    /// </summary>
    bool OnChangeMount(float fValue)
    {
        foreach (Material materialChild in objSkinMeshRender.GetComponent<Renderer>().materials)
        {

            materialChild.SetFloat("_Amount", fValue);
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
        // Turns toward the target in LateUpdate, which Unity runs after Update and animation each
        // frame.
        LookAtTarget();

    }
    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        // Guard set in InitialFindScript, so repeated calls after the first do nothing.
        if (isPassAleady == true)
        {
            return;
        }
        isPassAleady = true;
        GameObject InEffecitve = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0.0f, 0.5f, 0.0f), Quaternion.identity);
        // The blood effect is parented to this enemy's parent rather than the enemy, so destroying
        // the enemy does not remove it.
        InEffecitve.transform.parent = transform.parent;
        SetNextState(EnemyState.DIE_STAND, 13);
        NextState();

    }

    /// <summary>
    /// Yields once and does nothing more for this enemy.
    /// </summary>
    override protected IEnumerator SimulateProjectile()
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
		get{ return bFinish; }
		set{ bFinish = value;}
	}
	
	/// <summary>
	/// Returns the hit count kept in the base class.
	/// </summary>
	public int GetCount()
	{
		return HitedCount;
	}
	
	/// <summary>
	/// Activates every trailer on both sides; the next method deactivates them all.
	/// </summary>
	void OnShowAllRender()
	{
		
		int nSize = 0;
		nSize = m_RightTrailer.Length;
		
		int nSizeLeft = 0;
		nSizeLeft = m_LeftTrailer.Length;
		
		for(int i = 0; i < nSize; i ++)
		{
			
			m_RightTrailer[i].SetActive(true);
		}
		
		for(int i = 0; i < nSizeLeft; i ++)
		{
			
			m_LeftTrailer[i].SetActive(true);
		}
	}
	
	void OnHideAllRender()
	{
		int nSize = 0;
		nSize = m_RightTrailer.Length;
		
		int nSizeLeft = 0;
		nSizeLeft = m_LeftTrailer.Length;
		
		
		for(int i = 0; i < nSize; i ++)
		{
			m_RightTrailer[i].SetActive(false);
		}
		
		for(int i = 0; i < nSizeLeft; i ++)
		{
			
			m_LeftTrailer[i].SetActive(false);
		}
		
	}
	
	
	/// <summary>
	/// Activates only the right-side trailers; the next method does the same for the left side.
	/// </summary>
	void OnShowRendererRIGHT()
	{
		int nSizeRight = 0;
		nSizeRight = m_RightTrailer.Length;
		
		for(int i = 0; i < nSizeRight; i ++)
		{
			
			m_RightTrailer[i].SetActive(true);
		}
		
	}
	void OnShowRendererLrft()
	{
		int nSizeLeft = 0;
		nSizeLeft = m_LeftTrailer.Length;
		
		for(int i = 0; i < nSizeLeft; i ++)
		{
			
			m_LeftTrailer[i].SetActive(true);
		}
	}
	
	/// <summary>
	/// Deactivates only the right-side trailers; the method after it does the same for the left
	/// side.
	/// </summary>
	void OnHiedRendererRight()
	{
		
		int nSize = 0;
		nSize = m_RightTrailer.Length;
		
		for(int i = 0; i < nSize; i ++)
		{
			m_RightTrailer[i].SetActive(false);
		}
	}
	void OnHiedRendererLeft()
	{
		int nSizeLeft = 0;
		nSizeLeft = m_LeftTrailer.Length;
		
		for(int i = 0; i < nSizeLeft; i ++)
		{
			
			m_LeftTrailer[i].SetActive(false);
		}
	}
}
