/*
 * Drives one melee enemy through a coroutine state machine: APPEAR, IDLE, FOLLOWING, ATTACKING and
 * DIE_STAND coroutines run under the EnemyState of the same name, and all but DIE_STAND end by
 * calling NextState to pass control on. SetLevel sets the squared-distance thresholds and shaders,
 * and starts a loop that turns toward the target four times a second until death. SetCSV fills hp,
 * attack, defence, coin and experience from the game mode and the saved progress. Death runs
 * through SetDestroy, which accepts only its first call and switches to DIE_STAND; that state
 * plays effects, reports the death and destroys the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class DHE_Spoile : EnemyAIBase
{
    /// <summary>
    /// Prefab spawned by OnGroundAttack; it must carry a DHBossGround component, because SetDemage
    /// and SetTime are called on it without a null check.
    /// </summary>
    public GameObject m_HitGround;
    public eDeadmanType m_eDeadmanType;
    public Transform m_DisSolvPosition;
	private bool bFinish;

 
	// Enemy sense of othe target
	private float _moveDistanceSquared = 20f;

    // Enemy sense of target to idle or not.
    private float _idleDistanceSquared = 20f;

    public float firingAngle = 45.0f;
    public float gravity = 8.0f;

	
    /// <summary>
    /// The thresholds are squared distances, so 500 means following stops beyond about 22.4 units,
    /// 80 starts following within about 8.9 units, and 4.5 attacks within about 2.12 units.
    /// </summary>
    public override void SetLevel()
    {
        m_bPlayerDie = false;
        _moveDistanceSquared = 500f;
        _idleDistanceSquared = 80f;
        _minAttackEffectRangeSquared = 4.5f;
        originshader = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
		DisolveShader = Shader.Find("HotCake/DisSolve");
		// When this lookup also fails, OnBlink returns early, so no shader swaps happen.
		if(objSkinMeshRender == null)
        {
		    objSkinMeshRender = this.transform.Find("Base HumanPelvis");
		}

        // Runs after the shader lookups because it assigns originshader or OutLineshader; it is
        // skipped while m_bHitBlinkWoking is set.
        OnBlink(false, 0);
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");
		
		m_bHIted = false;
        isEnemyDie = false;
        // The coroutine stops itself once isEnemyDie becomes true.
        StartCoroutine("IELateUpdate");


    }


    /// <summary>
    /// Blink true puts the ghost shader on every material and sets m_bHitBlinkWoking. Blink false
    /// restores the red rim outline while the enemy is in its attack area, otherwise the base
    /// shader.
    /// </summary>
    protected override void OnBlink(bool Blink, int id)
    {
        if (objSkinMeshRender == null)
        {
            return;
        }

        // While the flag is set, every call returns here, including Blink false calls; OnBlinkTime
        // and Initialize clear it.
        if (m_bHitBlinkWoking)
        {
            return;
        }

        if (Blink)
        {
            // Renderer.materials gives this renderer its own material instances, so shared
            // materials on other enemies are not changed.
            foreach (var mat in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                mat.shader = Blinkshader;
                mat.SetColor("_RimColor", new Color(1, 1, 1, 0));
                mat.SetFloat("_Brightness", 3f);
                mat.SetFloat("_RimPower", 0.2f);
                // Set inside the loop, so the flag is raised only if the renderer has at least one
                // material.
                m_bHitBlinkWoking = true;

            }
        }
        else
        {
            foreach (var mat in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
				// m_isInArea comes from SetInArea, which only ATTACKING_STATE sets to true, so the
				// outline marks an attacking enemy.
				if (m_isInArea)
				{
                    mat.shader = OutLineshader;
                    mat.SetColor("_RimColor", new Color(1, 0, 0, 1f));
                    mat.SetFloat("_RimPower", 1.5f);
				}
				else
				{
					mat.shader =originshader;	
				}
            }
        }

    }

    public override void AddAnimation()
    {
        // The enemy type is copied from the DHEnemyAnimation component, which must be on the same
        // object.
        m_Enmeynimation = this.GetComponent<DHEnemyAnimation>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }

    public override void Initialize()
    {
		// Clears the blink flag so OnBlink is not blocked from its first call.
		m_bHitBlinkWoking = false;
    }

    protected override void SetCSV()
    {
        if (DHGlobal.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            // In boss raids the global game level is reset before any stats are read.
            DHGlobal.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        }

        if (DHGlobal.Instance.g_eGameMode == eGameMode.DF_BATTLE_FIELD)
        {
            int DG = DHGameBalance.df_GetAtkLv();
            int DEFLV = DHGameBalance.df_GetDefLv();
            int HPLv = DHGameBalance.df_GetHpLevel();
            int EXP = DHGameBalance.df_GetEXP();



            int populationLeval = DHGlobal.Instance.g_dfLevel;
            // Bands the battle-field level by hundreds: 250 gives 3 and 899 gives 9. Anything
            // else, including 900 and up or a negative level, falls to 10.
            if ((DHGlobal.Instance.g_dfLevel >= 0) && (DHGlobal.Instance.g_dfLevel < 100))
            {
                populationLeval = 1;
            }
            else if ((DHGlobal.Instance.g_dfLevel >= 100) && (DHGlobal.Instance.g_dfLevel < 200))
            {
                populationLeval = 2;
            }
            else if ((DHGlobal.Instance.g_dfLevel >= 200) && (DHGlobal.Instance.g_dfLevel < 300))
            {
                populationLeval = 3;
            }
            else if ((DHGlobal.Instance.g_dfLevel >= 300) && (DHGlobal.Instance.g_dfLevel < 400))
            {
                populationLeval = 4;
            }
            else if ((DHGlobal.Instance.g_dfLevel >= 400) && (DHGlobal.Instance.g_dfLevel < 500))
            {
                populationLeval = 5;
            }
            else if ((DHGlobal.Instance.g_dfLevel >= 500) && (DHGlobal.Instance.g_dfLevel < 600))
            {
                populationLeval = 6;
            }
            else if ((DHGlobal.Instance.g_dfLevel >= 600) && (DHGlobal.Instance.g_dfLevel < 700))
            {
                populationLeval = 7;
            }
            else if ((DHGlobal.Instance.g_dfLevel >= 700) && (DHGlobal.Instance.g_dfLevel < 800))
            {
                populationLeval = 8;
            }
            else if ((DHGlobal.Instance.g_dfLevel >= 800) && (DHGlobal.Instance.g_dfLevel < 900))
            {
                populationLeval = 9;
            }
            else
            {
                populationLeval = 10;
            }



            // Each stat adds the chapter base for this monster type, the level bonus and the
            // slider adjustment; coin and experience come from monster table row 25.
            enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(populationLeval, MONSTER.SHEREN) + HPLv + AddHP_By_Slider;
            fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(populationLeval, MONSTER.SHEREN) + DG + AddATK_By_Slider;
            fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(populationLeval, MONSTER.SHEREN) + DEFLV + AddDef_By_Slider;
            nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[25].rewardcoin;


            // Bands 6 to 10 use hard experience, so levels of 500 and up and negative levels take
            // hard_exp.
            if (populationLeval > 5)
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[25].hard_exp + EXP;
            }
            else
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[25].normal_exp + EXP;
            }

            // Keeps a negative hp sum from starting the enemy below zero.
            if (enemy_hp <= 0)
            {
                enemy_hp = 0;
            }
        }
        else
        {
            // The warrior uses the plain keys and other classes add their numeric index, so index
            // 2 reads "cur_chap_normal_2". Crack of time reads the highest chapter instead, and a
            // missing key gives 0.
            int Stageindex = TPlayerPrefs.GetInt("cur_chap_normal", 0);
			if(DHGlobal.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
			{
			    Stageindex = TPlayerPrefs.GetInt("max_chap_lv", 0);
			}
			
            if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
            {
                Stageindex = TPlayerPrefs.GetInt("cur_chap_normal_" + ((int)DHGlobal.g_CurrentPlayerIndex), 0);
				if(DHGlobal.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
				{
				    Stageindex = TPlayerPrefs.GetInt("max_chap_lv_" + ((int)DHGlobal.g_CurrentPlayerIndex), 0);
				}
				
            }


            int DG = DHGameBalance.GetAtkLv();
            int DEFLV = DHGameBalance.GetDefLv();
            int HPLv = DHGameBalance.GetHpLevel();
            int EXP = DHGameBalance.GetEXP();

            // Outside the battle field the stats use the SPOIL_FAT type and monster table row 26.
            enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(Stageindex, MONSTER.SPOIL_FAT ) + HPLv + AddHP_By_Slider;
            fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(Stageindex, MONSTER.SPOIL_FAT) + DG + AddATK_By_Slider;
            fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(Stageindex, MONSTER.SPOIL_FAT) + DEFLV + AddDef_By_Slider;
            nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[26].rewardcoin;

            if (DHGlobal.Instance.g_eStageGameMode == eMode.HERO)
            {
                // Hero mode pays both the hard and the normal experience plus the level bonus.
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[26].hard_exp + EXP + DHGlobal.s_ScriptCSVPool.MonsterTable[26].normal_exp;
            }
            else if (DHGlobal.Instance.g_eStageGameMode == eMode.HARD)
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[26].hard_exp + EXP;
            }
            else
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[26].normal_exp + EXP;
            }

            if (enemy_hp <= 0)
            {
                enemy_hp = 0;
            }
        }


        // Player and pet damage are both derived from the same base attack after the branch has
        // set it.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);

        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

		// Comes after both branches so crack of time always grants zero experience.
		if(DHGlobal.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
		    iEnemyExpToPlayer = 0;
		}
        ForTest();
    }

	public override void InitialFindScript()
	{
		isPassAleady = false;
		// Adds a NavMeshAgent when the prefab lacks one, so later agent calls in the states have a
		// target.
		agent = (NavMeshAgent)this.GetComponent("NavMeshAgent");

		if (agent == null)
		{
			this.gameObject.AddComponent<NavMeshAgent>();
			agent = (NavMeshAgent)this.GetComponent("NavMeshAgent");
		}

		
		
		// In Unity a lower avoidance priority means more importance, from 0 to 99, so 70 lets most
		// other agents push this one aside.
		agent.avoidancePriority = 70;
		agent.stoppingDistance = 0.5f;

    }

    /// <summary>
    /// OnDestroy removes these same handlers; keep the two lists matched, or the sound manager and
    /// player controller keep calling into a destroyed enemy.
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
        // Boss zones cut the follow range to 40 (about 6.3 units) and clamp the idle trigger so it
        // never exceeds it; SetLevel's 80 becomes 40.
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            _moveDistanceSquared = 40f;
            _idleDistanceSquared = Mathf.Min(_idleDistanceSquared, _moveDistanceSquared);
        }
    }

    void OnDestroy()
    {
        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;

    }


    public override void AddCollider()
    {
            // Added each time this runs; the lines below configure whichever CapsuleCollider
            // GetComponent finds first. It starts as a trigger, FOLLOWING_STATE makes it solid
            // when a Rigidbody exists, and ATTACKING_STATE sets it back.
            this.gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0f, 0.5f, 0f);
            this.gameObject.GetComponent<CapsuleCollider>().radius = 0.3f;
            this.gameObject.GetComponent<CapsuleCollider>().height = 1.5f;
            this.gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
    }

    public override void AddGaugeBar()
    {
        // The gauge starts hidden and is tied to this transform through SetAddPosition.
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(this.transform);
        m_Gauge.transform.localScale = Vector3.one;
        m_Gauge.gameObject.SetActive(false);

    }

    IEnumerator APPEAR_STATE()
    {
        SetInArea(false);
        float fDelayTime = 1.25f;
        // Every 1.25 seconds it replays the appear animation and requests IDLE until eCurrentState
        // changes.
        while (eCurrentState == EnemyState.APPEAR)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);

            SetNextState(EnemyState.IDLE, 3);
            yield return new WaitForSeconds(fDelayTime);

        }

        NextState();
    }


    IEnumerator IDLE_STATE()
    {
        SetInArea(false);
		// Gravity off and the body put to sleep, so an idle enemy does not slide or fall.
		if(GetComponent<Rigidbody>() != null)
		{
		    GetComponent<Rigidbody>().useGravity = false;
		    GetComponent<Rigidbody>().Sleep();
		}

        
		

        yield return new WaitForEndOfFrame();

        // Random.Range with ints excludes the maximum, giving 0 to 99; values 51 to 99 pass, a 49
        // percent chance to shout.
        int irnd = UnityEngine.Random.Range(0, 100);
        if (irnd > 50)
        {
            OnEventSound(this.gameObject, eID.MONSTER_ZOMBIE_SHOUT);
        }

        while (eCurrentState == EnemyState.IDLE)
        {

            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
			if(!m_bPlayerDie)
			{
				float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;		
	
	            // Attack is tested first, so a target inside both ranges is attacked rather than
	            // followed; beyond 80 the enemy stays idle.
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
		
        // Physics comes back on for movement, and the collider stops being a trigger so it pushes
        // against other bodies.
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
        OnEventSound(this.gameObject, eID.FX_BUTCHER_BOSS_ATK02);
		
        while (eCurrentState == EnemyState.FOLLOWING)
        {
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
            Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
            float distanceSquared = difference.sqrMagnitude;

            if (agent.enabled)
            {
                agent.Resume();
                // The destination is refreshed every frame because the target moves.
                agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
            }


            float fDistance = _minAttackEffectRangeSquared;
            // It starts following under 80 but gives up only over 500, so a target between the two
            // keeps being chased.
            if (distanceSquared > _moveDistanceSquared)
            {
                SetNextState(EnemyState.IDLE, 5);

            }
            else if (distanceSquared < fDistance)
            {
                SetNextState(EnemyState.ATTACKING, 6);

            }

            yield return new WaitForEndOfFrame();

        }

        NextState();

    }


    IEnumerator OnBlinkTime()
    {
        // Flashes for a quarter second; the flag is cleared before the restore call, which would
        // otherwise return early.
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);

        m_bHitBlinkWoking = false;
        OnBlink(false, 60);
    }


	IEnumerator DIE_STAND_STATE()
	{

		// yield return null only waits one frame; the death sequence continues afterwards either
		// way.
		if(!GetComponent<Collider>().enabled)
		{
			yield return null;
		}

		// Ends the IELateUpdate turning loop.
		isEnemyDie = true;

		
		OnBlink (true, 3);
		agent.enabled = false;
		GetComponent<CapsuleCollider>().enabled = false;
		OnEventSound(this.gameObject, eID.SND_MON_SCEAM_DIE);
		m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.HITTED);
		float fTime = m_Enmeynimation.GetAnimTime (EnemeyAnimtionID.HITTED);
        // Waits 40 percent of the hit animation, so a 1.0 second clip gives 0.4 seconds before the
        // effects.
        yield return new WaitForSeconds(fTime * 0.4f);
		OnBlink (false, 4);	
		
		OnDieGroundFX();
		OnDieSkeleton_Explde();
		GetHitedMessage (this.gameObject, eID.MONSTER_DIE);
		OnGoundOff();
		OnBonus();
		// Effects, the death message, ground cleanup and bonus all run before Destroy, which also
		// triggers OnDestroy's unsubscribing.
		Destroy (this.gameObject);
		
		
	}
	
	IEnumerator ATTACKING_STATE()
    {
        // m_bHIted keeps a second run from starting while one is looping; a blocked run only waits
        // a frame and does not call NextState.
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
                GetComponent<Collider>().isTrigger = true;
            }

			float fAddDistance = _minAttackEffectRangeSquared;
			float fDistanceBWN = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position-m_Transform.position).sqrMagnitude : 0f;
			
            while (eCurrentState == EnemyState.ATTACKING)
            {

                // A Transform tests false when it is null or destroyed, so a lost target goes to
                // the else branch.
                if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)
                    && (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < fAddDistance)
                {
                    if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
                    {
                        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                    }
                }
                else
                {
                    // The enemy leaves only after the current attack animation ends, and then
                    // writes eCurrentState directly: FOLLOWING when a target exists, otherwise
                    // IDLE.
                    if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
                    {

                        eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) == true) ? EnemyState.FOLLOWING : EnemyState.IDLE;
                        m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
                    }
                }

                m_bHIted = true;

                yield return new WaitForEndOfFrame();
            }
            m_bHIted = false;
            NextState();
        }

        yield return new WaitForEndOfFrame();
    }



   public void OnEnemyHitPlayerSkill()
   {
	    // Damage lands only within the squared range, and this test uses <= where the attack loop
	    // uses <; sound and ground effect play at any distance.
	    float fDistanceBWN = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position-m_Transform.position).sqrMagnitude;
		if(fDistanceBWN <= _minAttackEffectRangeSquared)
		{
		    OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
		}
		
        OnEventSound(this.gameObject, eID.PLAYER_HITED_BY_ENEMY);
        OnGroundAttack();
   	
   }



    private void OnGroundAttack()
    {
        if (!m_bGround)
        {
		    // Placed under the bottom dummy to set a random local offset, x from -0.25 to 0.3 and
		    // z from 0.25 to 0.3.
		    GameObject MakeEffect = (GameObject)Instantiate(m_HitGround, Vector3.zero, Quaternion.Euler(0, 0, 0));
		    MakeEffect.transform.parent = m_Dummy_Bottom;
            MakeEffect.transform.localPosition = new Vector3(UnityEngine.Random.Range(-0.25f,0.3f), 0.1f ,UnityEngine.Random.Range(0.25f,0.3f) );
		    // Moved under the enemy's parent, keeping its world position, so the effect outlives
		    // this enemy.
		    MakeEffect.transform.parent = m_Transform.parent;
			MakeEffect.SetActive(true);

            // The ground effect deals half the enemy's attack damage and lasts 5 seconds.
            MakeEffect.GetComponent<DHBossGround>().SetDemage(fAttackDemageByEnemy * 0.5f, m_Transform);
            MakeEffect.GetComponent<DHBossGround>().SetTime(5.0f); 
			
        }


    }


	
    protected override void OnInsideHited_FX()
    {
        OnEventSound(this.gameObject, eID.PLAYER_HITED_BY_ENEMY);
    }



    /// <summary>
    /// Writes _Amount on every material and returns false once the value reaches 1, e.g. 0.6
    /// returns true and 1.0 returns false.
    /// </summary>
    private bool OnChangeMount(float fValue)
    {

        foreach (var mat in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            mat.SetFloat("_Amount", fValue);
        }
		
		if(fValue >=1)
		{
			return false;
		}

		return true;
    }
	
	

    private void OnRidbody()
    {
    }

    void Update()
    {
    }


	void LateUpdate()
	{
	}


    IEnumerator IELateUpdate()
    {
   
        // Faces the target every 0.25 seconds instead of every frame.
        while (isEnemyDie == false)
        {
			this.LookAtTarget();
            yield return new WaitForSeconds(0.25f);
        }

    }
    
    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {

        // Only the first call proceeds; InitialFindScript resets the guard.
        if (isPassAleady)
            return;
        isPassAleady = true;


        // Blood spawns half a unit above the enemy under the same parent, so destroying the enemy
        // leaves it in place.
        GameObject m_blood = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0f, 0.5f, 0f), Quaternion.identity);
        m_blood.transform.parent = transform.parent;
        SetNextState(EnemyState.DIE_STAND, 13);


        NextState();
    

  }

    protected override IEnumerator SimulateProjectile()
    {
      

        // Yields one frame and ends.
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
        // Returns the hit count kept by the base class.
        return HitedCount;
    }
}
