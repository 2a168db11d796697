/*
 * Runs a bat-type enemy as a set of coroutine states on top of EnemyAIBase. SetLevel sets squared
 * detection ranges and shaders and starts a quarter-second look-at loop, and SetCSV works out hp,
 * attack, defence, coins and experience from the bat variant, the saved chapter and the game mode.
 * The other overrides attach a NavMeshAgent, a trigger capsule, a hidden gauge and the sound and
 * player events. Each state coroutine loops while eCurrentState keeps its value, picks the next
 * state from the squared distance to the focus transform, and calls NextState when its loop ends.
 * SetDestroy moves the bat into the dying sequence, which ends by destroying the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHEnemy_Bat : EnemyAIBase
{
	public GameObject m_Animation;
    public Transform m_DisSolvPosition;
    
	/// <summary>
	/// Read and written only through m_bFinishWork.
	/// </summary>
	bool bFinish= false;
    /// <summary>
    /// Both ranges are squared and compared with sqrMagnitude; SetLevel replaces them with 500
    /// (about 22.4 units) and 80 (about 8.9 units).
    /// </summary>
    float _moveDistanceSquared = 20.0f ;
	float _idleDistanceSquared = 20.0f ;
    public float firingAngle = 45.0f;
    public float gravity = 8.0f;


    #region Start
    /// <summary>
    /// The attack range of 3.5 squared is about 1.87 units. The look-at loop is started by name, so
    /// it can be stopped with StopCoroutine using the same string.
    /// </summary>
    public override void SetLevel() 
	{
        m_bPlayerDie = false;
        _moveDistanceSquared = 500 ;
        _idleDistanceSquared = 80 ;
        _minAttackEffectRangeSquared = 3.5f;
        originshader = Shader.Find("Mobile/Bumped Specular_Alpha");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        DisolveShader = Shader.Find("HotCake/DisSolve");
        if (objSkinMeshRender == null)
        {
            // Transform.Find with no slash looks only among direct children; if nothing is found,
            // OnBlink returns without changing materials.
            objSkinMeshRender = transform.Find("Base HumanPelvis") ;
        }
        
        OnBlink(false, 0);
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");
        m_bHIted = false ;
        isEnemyDie = false;
        StartCoroutine("IELateUpdate");
    }

    /// <summary>
    /// Blink true sets m_bHitBlinkWoking, and every later call returns early until something clears
    /// that flag, as OnBlinkTime does.
    /// </summary>
    protected override void OnBlink(bool Blink, int id)
    {
        if (objSkinMeshRender == null)
            return;

        if (m_bHitBlinkWoking)
            return;

        if (Blink)
        {
            // Renderer.materials gives this renderer its own material instances, so shader swaps
            // affect this bat only.
            foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                mat.shader = Blinkshader;
                mat.SetColor("_RimColor", new Color(1f, 1f, 1f, 0f));
                mat.SetFloat("_Brightness", 3f);
                mat.SetFloat("_RimPower", .2f);
                m_bHitBlinkWoking = true;
            }
        }
        else
        {
            foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
            {

                // While m_isInArea is set, the red rim outline shader replaces the original
                // shader.
                if (m_isInArea)
                {
                    mat.shader = OutLineshader;
                    mat.SetColor("_RimColor", new Color(1f, 0f, 0f, 1f));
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
        // SetCSV branches on m_EnemyType, so its stats reflect the variant only after this has
        // run.
        m_Enmeynimation = m_Animation.GetComponent<DHEnemyAnimation>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }
	
	public override void Initialize ()
	{
        m_bHitBlinkWoking = false;
	}

    protected override void SetCSV()
    {
        // The boss raid level is written before the DHGameBalance getters below are called.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();

        int iAtkLv = DHGameBalance.GetAtkLv();
        int iDefLv = DHGameBalance.GetDefLv();
        int iHpLv = DHGameBalance.GetHpLevel();
        int iExp = DHGameBalance.GetEXP();

        // BAT is the fallback for any other type. Blue doubles and white triples the balance
        // experience; for example, 10 becomes 30 for a white bat.
        MONSTER monster_cvs = MONSTER.BAT ;

        switch (m_EnemyType)
        {
            case EnemyType.BAT_BROWN:
                monster_cvs= MONSTER.BROWN_BAT;
                break;

            case EnemyType.BAT_BLUE:
                iExp *= 2;
                monster_cvs = MONSTER.BLUE_BAT;
                break;

            case EnemyType.BAT_WHITE:
                monster_cvs = MONSTER.WHITE_BAT;
                iExp *= 3;
                break;
        }

        // Player slot 0 reads the plain keys and other slots append their index, so slot 2 reads
        // "cur_chap_normal_2". CRACK_OF_TIME reads the max chapter key instead.
        int cur_chap = TPlayerPrefs.GetInt("cur_chap_normal", 0);

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            cur_chap = TPlayerPrefs.GetInt("max_chap_lv", 0);

        int playerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
        if (playerIndex != 0)
        {
            cur_chap = TPlayerPrefs.GetInt("cur_chap_normal_" + playerIndex, 0);

            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
                cur_chap = TPlayerPrefs.GetInt("max_chap_lv_" + playerIndex, 0);
        }

        // Each stat is the chapter table value plus the balance level plus the slider addition.
        enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(cur_chap, monster_cvs) + iHpLv + AddHP_By_Slider;
        fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(cur_chap, monster_cvs) + iAtkLv + AddATK_By_Slider;
        fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(cur_chap, monster_cvs) + iDefLv + AddDef_By_Slider;
        nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)monster_cvs].rewardcoin;

        // With normal_exp 5, hard_exp 8 and iExp 10, HERO gives 23, HARD gives 18 and any other
        // mode gives 15.
        if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)monster_cvs].hard_exp + DHGlobal.s_ScriptCSVPool.MonsterTable[(int)monster_cvs].normal_exp + iExp;
        }
        else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)monster_cvs].hard_exp + iExp;
        }
        else
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)monster_cvs].normal_exp + iExp;
        }

        // Damage to the player and damage to pets come from the same base attack through separate
        // conversions.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

        // This runs after every branch above, so CRACK_OF_TIME always grants zero experience.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            iEnemyExpToPlayer = 0;

        ForTest();
    }

 
    public override void InitialFindScript()
    {
        isPassAleady = false;
        // If no agent exists, one is added and then fetched again, so agent is set before its
        // fields are written.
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
        // OnLongDistanceHitPlayerSkill spawns from this pool manager.
        if (m_DHDungeonPoolManager == null)
        {
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }

        // OnDestroy removes both of these subscriptions.
        OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
    }

    public override void SetOption(EnemyOption InEnemyOption)
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            // A boss zone cuts the leash to 40 (about 6.3 units), and the idle range is clamped so
            // it never exceeds it: 80 becomes 40.
            _moveDistanceSquared = 40 ;
            _idleDistanceSquared = Mathf.Min(_idleDistanceSquared, _moveDistanceSquared) ;
        }
    }

    void OnDestroy()
    {

        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage ;
    }
    #endregion

    public override void AddCollider()
    {
        // AddComponent adds the capsule, and the following GetComponent calls then adjust a
        // capsule on this object. It starts as a trigger; FOLLOWING makes it solid and ATTACKING
        // makes the collider a trigger again.
        gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0, 0.5f, 0);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
        gameObject.GetComponent<CapsuleCollider>().height = 4;
        gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
    }

 
    public override void AddGaugeBar()
    {
        // The gauge is created inactive and positioned relative to this transform through
        // SetAddPosition.
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
        m_Gauge.transform.localScale = Vector3.one;
        m_Gauge.gameObject.SetActive(false);
    }

	#region PRIVATE_FUNCTION
	/// <summary>
	/// Replays the appear animation and requests IDLE every 1.25 seconds until eCurrentState
	/// changes.
	/// </summary>
	IEnumerator APPEAR_STATE()
	{
		while (eCurrentState == EnemyState.APPEAR)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
            SetNextState(EnemyState.IDLE, 3);
            float fDelayTime = 1.25f;
            yield return new WaitForSeconds(fDelayTime);
		}
		NextState();
	}

	/// <summary>
	/// Puts the rigidbody to sleep and waits a frame. Range(0, 100) yields 0 to 99, so the shout
	/// plays for 51 to 99, which is 49 of the 100 values.
	/// </summary>
	IEnumerator IDLE_STATE()
	{
        SetInArea(false);

        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().useGravity = false;
            GetComponent<Rigidbody>().Sleep();
        }

        yield return new WaitForEndOfFrame() ;
        int irnd = UnityEngine.Random.Range(0, 100);

        if (irnd > 50)
            OnEventSound.Invoke(gameObject, eID.MONSTER_ZOMBIE_SHOUT);


        while (eCurrentState == EnemyState.IDLE)
		{
			m_Enmeynimation.EnemyAnimation (EnemeyAnimtionID.IDLE);

            if (!m_bPlayerDie)
            {
                Vector3 difference = OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position;
                float enemyDistance = difference.sqrMagnitude;

                // The attack range is checked first, so a target within 3.5 is attacked rather
                // than followed. Beyond 80 the bat stays idle.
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

	/// <summary>
	/// Turns on gravity and a solid collider. The agent is switched off for one frame and switched
	/// back on only if the bat is still alive.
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
        agent.enabled = false;
        yield return new WaitForEndOfFrame();
        if (!m_bCurrentDie())
        {
            if (!agent.enabled)
                agent.enabled = true;
            agent.Resume();
        }
        yield return new WaitForEndOfFrame();
        while (eCurrentState == EnemyState.FOLLOWING)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
            Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
            float distanceSquared = difference.sqrMagnitude;

 
            // The destination is refreshed every frame, so the path tracks a moving target.
            if (agent.enabled)
            {
                agent.Resume();
                agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
            }

            float fDistance = _minAttackEffectRangeSquared  ;

            // Following starts inside 80 but stops only beyond 500, so a target between the two
            // keeps the bat chasing.
            if (distanceSquared > _moveDistanceSquared)
            {
                SetNextState(EnemyState.IDLE, 5) ;
            }
            else if (distanceSquared < fDistance)
            {
                SetNextState(EnemyState.ATTACKING, 6);
            }

            yield return new WaitForEndOfFrame();
		}
		NextState();
	}

    /// <summary>
    /// The flag is cleared before OnBlink(false), because OnBlink returns early while it is set.
    /// </summary>
    IEnumerator OnBlinkTime()
    {
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking = false;
        OnBlink(false, 60);
    }

    /// <summary>
    /// Setting isEnemyDie ends the IELateUpdate loop. The death steps are spread one frame apart,
    /// and Destroy at the end triggers OnDestroy's unsubscriptions.
    /// </summary>
    IEnumerator DIE_STAND_STATE()
    {
        isEnemyDie = true;
        OnBlink(true, 3);

        OnEventSound.Invoke(gameObject, eID.MONSTER_DIE);
        OnBlink(false, 4);
        OnDieGroundFX();
        yield return new WaitForEndOfFrame();
        OnDieSkeleton_Explde();
        yield return new WaitForEndOfFrame();
        GetHitedMessage.Invoke(gameObject, eID.MONSTER_DIE);
        yield return new WaitForEndOfFrame();
        OnGoundOff();
        yield return new WaitForEndOfFrame();
        OnBonus();
        yield return new WaitForEndOfFrame();
        Destroy(gameObject);
        yield break ;
    }


    /// <summary>
    /// The body runs only when m_bHIted is false. It stays true while the loop runs and is reset on
    /// exit.
    /// </summary>
    IEnumerator ATTACKING_STATE()
    {
        if (!m_bHIted)
        {
            SetInArea(true);
            if (agent.enabled)
            {
                // The agent is stopped only when it is enabled and its path is not invalid.
                if (agent.pathStatus != NavMeshPathStatus.PathInvalid)
                {
                    agent.Stop();
                }
            }
            else
            {
                Debug.Log("======XXXXXX================agent.enabled:" + agent.enabled + "agent.pathStatus:" + agent.pathStatus);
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

            while (eCurrentState == EnemyState.ATTACKING)
            {


                // Unity's bool conversion treats a null or destroyed focus transform as false.
                if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
                {
                    Vector3 difference = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position;
                    if (difference.sqrMagnitude < fAddDistance)
                    {
                        // Within range, the attack animation is started only when it is not
                        // already playing, and continue skips the state change below.
                        if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
                            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);

                        m_bHIted = true;
                        yield return new WaitForEndOfFrame();
                        continue;
                    }
                }

                if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
                {
                    // Out of range or with no target, eCurrentState is set directly: FOLLOWING if
                    // a target exists, otherwise IDLE. The loop then exits on its next check.
                    eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE;
                    m_Enmeynimation.SetFullCurrentAnimatoin(0f);
                }
                else
                {
                    eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE;
                }
                m_bHIted = true;
                yield return new WaitForEndOfFrame();
            }
            // Resetting the flag lets the next entry into ATTACKING run its body again.
            m_bHIted = false;
            NextState();
        }

        yield return new WaitForEndOfFrame();
        yield break ;
    }
    #endregion

    /// <summary>
    /// Needs the pool manager from AddEvent and a focus target. The spawned object starts at the
    /// target's position and rotation, receives this transform and the target position, and finally
    /// faces along the bat's forward.
    /// </summary>
    public void OnLongDistanceHitPlayerSkill()
    {
        OnEventSound.Invoke(gameObject, eID.SND_BAT_ATATCK);

        GameObject newObj = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.DEADMAN_HAND_ATK),
                                                        Vector3.zero, Quaternion.identity);
        newObj.transform.position = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position ;
        newObj.transform.rotation = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).rotation ;
        newObj.SetActive(true);
        
        newObj.GetComponent<DHDeadMan_HandParent>().OnSendMessageByUndead(m_Transform, OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position);
        
        newObj.transform.forward = m_Transform.forward;

    }

	public void OnEnemyHitPlayerSkill()
	{
        OnEventSound.Invoke(gameObject, eID.SND_BAT_ATATCK);
        OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
    }

    protected override void OnInsideHited_FX()
    {
        OnEventSound.Invoke(gameObject, eID.PLAYER_HITED_BY_ENEMY);
    }
	
	/// <summary>
	/// Writes _Amount to every material and returns true while fValue is below 1; for example, 0.4
	/// gives true and 1 gives false.
	/// </summary>
	bool OnChangeMount( float fValue)
	{
        foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
		{
			mat.SetFloat("_Amount", fValue);
		}


		if( fValue >=1 )
			return false ;

		return true ;
	}

	void OnRidbody()
	{
	}

	void Update()
	{
 

		
	}


	void LateUpdate()
	{
	
	}

    /// <summary>
    /// Turns toward the target every 0.25 seconds until isEnemyDie is set.
    /// </summary>
    IEnumerator IELateUpdate()
    {
        while (!isEnemyDie)
        {
            LookAtTarget();
            yield return new WaitForSeconds(0.25f);
        }
    }

	/// <summary>
	/// isPassAleady makes repeated calls spawn only one blood object, and InitialFindScript resets
	/// it. The blood is placed 0.5 above the bat and parented to the bat's parent, so it is not a
	/// child of the bat when the bat is destroyed.
	/// </summary>
	public void SetDestroy(Transform Inplayer, GameObject InBlood)
	{
        if (isPassAleady) return;
        isPassAleady = true;
        GameObject newObj = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
        newObj.transform.parent = transform.parent;
        SetNextState(EnemyState.DIE_STAND, 13) ;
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
	/// Exposes bFinish.
	/// </summary>
	public bool m_bFinishWork
	{
		get{ return bFinish;}
		set{ bFinish = value;}
	}

	/// <summary>
	/// Returns HitedCount.
	/// </summary>
	public int GetCount()
	{
		return HitedCount;
	}
}
