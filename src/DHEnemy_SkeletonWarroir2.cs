/*
 * Drives one skeleton-warrior enemy through a coroutine state machine. SetLevel prepares ranges,
 * shaders and the look-at loop, and SetCSV derives hit points, attack, defence, coin and
 * experience from the game mode and chapter; the other setup overrides add the nav agent,
 * collider, gauge and event hookups. Each *_STATE coroutine loops while eCurrentState holds its
 * own value, requests a transition through SetNextState, and hands over through NextState once the
 * state has changed. Distances are compared as squared magnitudes against the squared-range
 * fields, so IDLE moves to ATTACKING or FOLLOWING, FOLLOWING falls back to IDLE when the target is
 * too far, and ATTACKING returns to FOLLOWING or IDLE. Death runs from SetDestroy into
 * DIE_STAND_STATE, which plays effects, reports the kill, grants the bonus and destroys the
 * object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class DHEnemy_SkeletonWarroir2 : EnemyAIBase
{
    /// <summary>
    /// Selects the ranged branch (LONG_DISTANCE_ATTACK) or the melee branch in ATTACKING_STATE, and
    /// widens the attack range in SetLevel and SetCSV for the ranged type.
    /// </summary>
    public eDeadmanType m_eDeadmanType;
    public Transform m_DisSolvPosition;
    /// <summary>
    /// Backing value for m_bFinishWork.
    /// </summary>
    private bool bFinish;
    /// <summary>
    /// Squared distance beyond which FOLLOWING gives up and requests IDLE. SetLevel overwrites it
    /// with 500 (about 22.4 units), and SetOption can lower it to 40 for a boss zone.
    /// </summary>
    private float _moveDistanceSquared = 20f;
    /// <summary>
    /// Squared distance under which IDLE requests FOLLOWING. SetLevel sets 80, so a target about
    /// 8.9 units away starts the chase.
    /// </summary>
    private float _idleDistanceSquared = 20f;
    public float firingAngle = 45f;
    public float gravity = 8f;

	/// <summary>
	/// Resets per-spawn flags and ranges, looks up the four shaders by name, finds the mesh child
	/// if none was assigned, restores the normal shader through OnBlink(false), and starts the
	/// look-at loop. The squared attack range is 2.5 for melee (about 1.58 units) and 30 for the
	/// ranged type; SetCSV later recomputes the ranged value.
	/// </summary>
	public override void SetLevel()
	{
        m_bPlayerDie = false;
        _moveDistanceSquared = 500f;
        _idleDistanceSquared = 80f;
        _minAttackEffectRangeSquared = 2.5f;
        if(m_eDeadmanType == eDeadmanType.LONG_DISTANCE_ATTACK)
        {
            _minAttackEffectRangeSquared = 30f;
        }
        originshader = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("BloodWarrior/DHSimpleLineShder");
        DisolveShader = Shader.Find("HotCake/DisSolve");
        if (objSkinMeshRender == null)
        {
            objSkinMeshRender = transform.Find("Base HumanPelvis");
        }
        OnBlink(false, 0);
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");
        m_bHIted = false;
        isEnemyDie = false;
        // Starts IELateUpdate by name; it keeps turning toward the target every 0.25 seconds until
        // isEnemyDie becomes true.
        StartCoroutine("IELateUpdate");

    }

    /// <summary>
    /// Swaps shaders on every material of the mesh renderer. True switches to the ghost shader with
    /// a white rim, brightness 3 and rim power 0.2, and raises m_bHitBlinkWoking, which makes every
    /// later call return early until the flag is cleared (OnBlinkTime clears it after 0.25 s).
    /// False picks the red outline shader while in area, else the original shader. The id argument
    /// is not read.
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
            // Renderer.materials hands this renderer its own material instances, so the shader
            // change stays on this enemy.
            foreach (Material m in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                m.shader = Blinkshader;
                m.SetColor("_RimColor", new Color(1f, 1f, 1f, 0f));
                m.SetFloat("_Brightness", 3f);
                m.SetFloat("_RimPower", 0.2f);
                m_bHitBlinkWoking = true;
            }
        }
        else
        {
            foreach (Material m in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                // Inside the area the red rim marks the enemy; outside it the mobile bumped
                // diffuse shader found in SetLevel is put back.
                if (m_isInArea)
                {
                    m.shader = OutLineshader;
                    m.SetColor("_RimColor", new Color(1f, 0f, 0f, 1f));
                    m.SetFloat("_RimPower", 3.5f);
                }
                else
                {
                    m.shader = originshader;
                }
            }
        }
    }

    /// <summary>
    /// Caches the animation component that every state coroutine plays through, and copies its
    /// enemy type.
    /// </summary>
    public override void AddAnimation()
	{
        m_Enmeynimation = GetComponent<DHEnemyAnimation>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
	}

    public override void Initialize()
    {
		m_bHitBlinkWoking = false;
    }

    /// <summary>
    /// Computes combat stats in two branches. In DF_BATTLE_FIELD the df level is bucketed into
    /// monLevel 1 to 10 and used as the chapter; otherwise the chapter comes from saved
    /// preferences, per hero for non-warrior players. In both, each stat is the chapter value from
    /// DHGameBalance plus the level bonus plus the slider bonus.
    /// </summary>
    protected override void SetCSV()
    {

        // For a single boss raid the global game level is replaced first; the ranged attack range
        // at the end of this method reads it.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();

        }

        MONSTER monsterID = MONSTER.SKELETON_WARRIOR2;
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.DF_BATTLE_FIELD)
        {
            int atkChap = DHGameBalance.df_GetAtkLv();
            int defChap = DHGameBalance.df_GetDefLv();
            int hpChap = DHGameBalance.df_GetHpLevel();
            int expChap = DHGameBalance.df_GetEXP();

            int dfLevel = SingltonBase<DHGlobal>.Instance.g_dfLevel;
            int monLevel;
            // Buckets of 100: 0–99 gives 1, 100–199 gives 2, up to 800–899 giving 9. Anything 900
            // or above, and any negative value, falls through to 10. Example: dfLevel 350 gives
            // monLevel 4.
            if (dfLevel >= 0 && dfLevel < 100)
            {
                monLevel = 1;
            }
            else if (dfLevel >= 100 && dfLevel < 200)
            {
                monLevel = 2;
            }
            else if (dfLevel >= 200 && dfLevel < 300)
            {
                monLevel = 3;
            }
            else if (dfLevel >= 300 && dfLevel < 400)
            {
                monLevel = 4;
            }
            else if (dfLevel >= 400 && dfLevel < 500)
            {
                monLevel = 5;
            }
            else if (dfLevel >= 500 && dfLevel < 600)
            {
                monLevel = 6;
            }
            else if (dfLevel >= 600 && dfLevel < 700)
            {
                monLevel = 7;
            }
            else if (dfLevel >= 700 && dfLevel < 800)
            {
                monLevel = 8;
            }
            else if (dfLevel >= 800 && dfLevel < 900)
            {
                monLevel = 9;
            }
            else
            {
                monLevel = 10;
            }

            //몬스터의 체력
            enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(monLevel, monsterID) + hpChap + AddHP_By_Slider;
            //몬스터의 공격력
            fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(monLevel, monsterID) + atkChap + AddATK_By_Slider;
            //몬스터의 방어력
            fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(monLevel, monsterID) + defChap + AddDef_By_Slider;
            //몬스터의 골드
            nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)monsterID].rewardcoin;
            //몬스터의 경험치
            if (monLevel > 5)
            {
                // monLevel 6 to 10 pays hard_exp, 1 to 5 pays normal_exp, each plus the df
                // experience bonus.
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)monsterID].hard_exp + expChap;
            }
            else
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)monsterID].normal_exp + expChap;
            }

            // Bonuses that drive the total negative are clamped to zero hit points.
            if (enemy_hp <= 0f)
                enemy_hp = 0f;
        }
        else
        {

           // Normal play reads the current chapter, CRACK_OF_TIME the highest chapter; both
           // default to 0 when the key is absent.
           int curChap = TPlayerPrefs.GetInt("cur_chap_normal", 0);
           if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
           {
               curChap = TPlayerPrefs.GetInt("max_chap_lv", 0);
           }

            if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
            {
                // Non-warrior heroes use keys suffixed with the hero's index, which replace the
                // values read just above.
                curChap = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
                {
                    curChap = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
                }
            }

           int atkChap = DHGameBalance.GetAtkLv();
           int defChap = DHGameBalance.GetDefLv();
           int hpChap = DHGameBalance.GetHpLevel();
           int expChap = DHGameBalance.GetEXP();




            //몬스터의 체력
            enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(curChap, monsterID) + hpChap + AddHP_By_Slider;
            //몬스터의 공격력
            fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(curChap, monsterID) + atkChap + AddATK_By_Slider;
            //몬스터의 방어력
            fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(curChap, monsterID) + defChap + AddDef_By_Slider;
            //몬스터의 골드
            nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)monsterID].rewardcoin;
            //몬스터의 경험치

            if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            {
                // HERO mode pays hard plus normal experience plus the bonus, HARD pays hard plus
                // the bonus, any other mode normal plus the bonus.
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)monsterID].hard_exp + expChap + DHGlobal.s_ScriptCSVPool.MonsterTable[(int)monsterID].normal_exp;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)monsterID].hard_exp + expChap;
            }
            else
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)monsterID].normal_exp + expChap;
            }

            if (enemy_hp <= 0f)
                enemy_hp = 0f;
        }


        // Damage against the player and against pets are both derived from the same base attack
        // computed above.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);//적의공격력
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);//적의공격력
		if(m_eDeadmanType == eDeadmanType.LONG_DISTANCE_ATTACK)
        {
            // The ranged range grows with game level: level 5 gives 30 + 5 × 2 = 40, about 6.3
            // units.
            _minAttackEffectRangeSquared = 30 + SingltonBase<DHGlobal>.Instance.m_iGameLevel * 2;
        }
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            // CRACK_OF_TIME grants no experience, overriding whatever the branches above set.
            iEnemyExpToPlayer = 0;
        }
        ForTest();

    }

	/// <summary>
	/// Clears the guard that SetDestroy checks and makes sure a NavMeshAgent exists, adding one
	/// when missing, then sets avoidance priority 70 and stopping distance 0.5.
	/// </summary>
	public override void InitialFindScript()
	{
        isPassAleady = false;
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        if (agent == null)
        {
            gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }
        agent.avoidancePriority = 70;
        agent.stoppingDistance = 0.5f;
	}

	/// <summary>
	/// Fetches the pool manager once and subscribes this enemy to the dungeon's sound and
	/// player-controller events; OnDestroy removes these subscriptions.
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

    /// <summary>
    /// In a boss zone the give-up distance drops to 40 and the chase-start distance is capped to
    /// it; after SetLevel's 80 this yields 40, so FOLLOWING never starts for a target it would drop
    /// at once. SetLevel overwrites both fields, so these values hold only if SetOption runs after
    /// it.
    /// </summary>
    public override void SetOption(EnemyOption InEnemyOption)
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            _moveDistanceSquared = 40f;
            _idleDistanceSquared = Mathf.Min(_idleDistanceSquared, _moveDistanceSquared);
        }
    }

    /// <summary>
    /// Unsubscribes from the dungeon singletons so their events stop reaching this destroyed enemy.
    /// </summary>
    private void OnDestroy()
    {
        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;

    }

    /// <summary>
    /// Adds a trigger capsule 3 high with radius 0.5, centred 0.5 up. FOLLOWING_STATE makes it
    /// solid when a Rigidbody is present, and ATTACKING_STATE makes it a trigger again.
    /// </summary>
    public override void AddCollider()
    {
       
        gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0, 0.5f, 0);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
        gameObject.GetComponent<CapsuleCollider>().height = 3f;
        gameObject.GetComponent<CapsuleCollider>().isTrigger = true;

    }

    /// <summary>
    /// Instantiates the health gauge prefab, binds it to follow this transform, and leaves it
    /// hidden.
    /// </summary>
    public override void AddGaugeBar()
    {
      
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
        m_Gauge.transform.localScale = Vector3.one;
        m_Gauge.gameObject.SetActive(false);

    }

    #region FSM
    /// <summary>
    /// Plays the appear animation and requests IDLE, waiting 1.25 seconds per pass, then hands over
    /// through NextState once the state has changed.
    /// </summary>
    IEnumerator APPEAR_STATE()
    {
        SetInArea(false);
        float fDelayTime = 1.25f;

        while (eCurrentState == EnemyState.APPEAR)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
            SetNextState(EnemyState.IDLE, 3);

            yield return new WaitForSeconds(fDelayTime);


        }

        NextState();

    }


    /// <summary>
    /// Puts the rigidbody to sleep without gravity, may shout once, then checks each frame how far
    /// the focus target is.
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
        //소리
        int irnd = UnityEngine.Random.Range(0, 100);
        // Random.Range(0, 100) on integers returns 0 to 99, so 49 of the 100 values exceed 50 and
        // trigger the shout.
        if (irnd > 50)
        {
            OnEventSound(gameObject, eID.MONSTER_ZOMBIE_SHOUT);
        }
        while (eCurrentState == EnemyState.IDLE)
        {

           

            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
            // Once the player has died no transition is requested, so the enemy stays idle.
            if (m_bPlayerDie == false)
            {
                float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;
				// Attack is checked first. With the melee values 2.5 and 80, a squared distance of
				// 2 attacks, 50 follows, and 100 keeps idling.
				if (enemyDistance < _minAttackEffectRangeSquared)
				{
					SetNextState (EnemyState.ATTACKING, 12);
				} else if (enemyDistance < _idleDistanceSquared)
				{
					SetNextState (EnemyState.FOLLOWING, 4);
				}
            }
            yield return new WaitForEndOfFrame();



        }
        NextState();
    }

    /// <summary>
    /// Wakes physics and makes the collider solid, re-enables and resumes the agent unless dead,
    /// then re-targets the agent at the focus position each frame. With SetLevel's values 500 and
    /// 2.5, a squared distance of 600 requests IDLE, 2 requests ATTACKING, and 100 keeps chasing.
    /// </summary>
    IEnumerator FOLLOWING_STATE()
    {
        SetInArea(false);
        if (GetComponent<Rigidbody>()!= null)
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
        while (eCurrentState== EnemyState.FOLLOWING)
        {

            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
            
            Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
            float distanceSquared = difference.sqrMagnitude;  

            if (agent.enabled)
            {
                agent.Resume();
                agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
            }

            float fDistance = _minAttackEffectRangeSquared;


            if (distanceSquared > _moveDistanceSquared)
            {
                SetNextState(EnemyState.IDLE, 5);
			}
			else if (distanceSquared < fDistance)
			{
				SetNextState(EnemyState.ATTACKING,6);
				
			}


            yield return new WaitForEndOfFrame();

        }
        NextState();
       
    }

    /// <summary>
    /// Flashes the hit shader for 0.25 seconds, then clears m_bHitBlinkWoking before
    /// OnBlink(false), because OnBlink returns early while that flag is set.
    /// </summary>
    IEnumerator OnBlinkTime()
    {
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking = false;
        OnBlink(false, 60);
    }

    /// <summary>
    /// Runs the death sequence one frame per step: isEnemyDie ends the look-at loop, then flash and
    /// death sound, ground and explosion effects, the MONSTER_DIE message, OnGoundOff, OnBonus, and
    /// finally Destroy, which triggers OnDestroy's unsubscriptions.
    /// </summary>
    IEnumerator DIE_STAND_STATE()
    {
        isEnemyDie = true;
        OnBlink(true, 3);
        OnEventSound(gameObject, eID.MONSTER_DIE);

		OnBlink(false, 4);

        OnDieGroundFX();

        yield return new WaitForEndOfFrame();
        OnDieSkeleton_Explde();

        yield return new WaitForEndOfFrame();
        GetHitedMessage(gameObject, eID.MONSTER_DIE);
        yield return new WaitForEndOfFrame();
        OnGoundOff();


        yield return new WaitForEndOfFrame();

		OnBonus();

		yield return new WaitForEndOfFrame();

		Destroy(gameObject);
    }

    /// <summary>
    /// Runs only when m_bHIted is false. It stops the agent, freezes the rigidbody and restores the
    /// trigger collider. Exits here write eCurrentState directly rather than calling SetNextState,
    /// and the loop ends at its next check.
    /// </summary>
    IEnumerator ATTACKING_STATE()
    {
        if(!m_bHIted)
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
            if (gameObject.GetComponent<Collider>())
            {
                gameObject.GetComponent<Collider>().isTrigger = true;
            }

            float fAddDistance = _minAttackEffectRangeSquared;

            // Starts at 0 when there is no focus target; the ranged branch recomputes it each
            // pass.
            float fDistanceBWN = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude : 0f;

            while (eCurrentState == EnemyState.ATTACKING)
            {

                if(m_eDeadmanType == eDeadmanType.LONG_DISTANCE_ATTACK)
                {

                    if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
                    {
                        fDistanceBWN = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;

                        // Example with range 40: a squared distance of 3 plays ATTACK01, 20 plays
                        // ATTACK02, and 45 leaves the state. Exactly 4 matches neither test and
                        // also leaves.
                        if (4 > fDistanceBWN)
                        {
                            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                            yield return new WaitForEndOfFrame();
                        }
                        else if (fDistanceBWN > 4 && fDistanceBWN < fAddDistance)
                        {
                            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK02);
                            yield return new WaitForEndOfFrame();
                        }
                        else
                        {
                            if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
                            {
                                eCurrentState = EnemyState.FOLLOWING;
                            }
                            else
                            {
                                eCurrentState = EnemyState.IDLE;
                            }
                            m_Enmeynimation.SetFullCurrentAnimatoin(0f);
                        }
                    }
                    else
                    {
                        if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
                        {
                            eCurrentState = EnemyState.FOLLOWING;
                        }
                        else
                        {
                            eCurrentState = EnemyState.IDLE;
                        }
                    }
                    // The ranged type re-evaluates every 0.15 seconds plus the frame waits.
                    yield return new WaitForSeconds(0.15f);
                }
                else
                {
                    if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
                    {

                        if ((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < fAddDistance)
                        {
                            // The isPlayingNow guard keeps the melee swing from restarting every
                            // frame.
                            if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
                            {
                                m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);

                            }

                        }
                        else
                        {
                            // Out of range, the melee enemy still finishes a running ATTACK01
                            // before leaving the state.
                            if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
                            {
                                if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
                                {
                                    eCurrentState = EnemyState.FOLLOWING;
                                }
                                else
                                {
                                    eCurrentState = EnemyState.IDLE;
                                }
                                m_Enmeynimation.SetFullCurrentAnimatoin(0f);
                            }

                        }
                    }
                    else
                    {
                        if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
                        {
                            if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
                            {
                                eCurrentState = EnemyState.FOLLOWING;
                            }
                            else
                            {
                                eCurrentState = EnemyState.IDLE;
                            }
                            m_Enmeynimation.SetFullCurrentAnimatoin(0f);
                        }

                    }
                    
                }

                // m_bHIted stays true while this loop runs and is cleared after it, so another
                // ATTACKING_STATE started in the meantime skips straight to its final wait.
                m_bHIted = true;
                yield return new WaitForEndOfFrame();

            }

            m_bHIted = false;
            NextState();
        }

        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Deals damage only if the focus target is within squared distance 3.2 (about 1.79 units) at
    /// the moment of the call, so a target that has stepped back avoids the hit.
    /// </summary>
    public void OnEnemyHitPlayerSkill()
    {
        float fDistanceBWN = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
        if (fDistanceBWN <= 3.2f)
        {
            OnEventSound(gameObject, eID.MONSTER_ZOMBIE_ATTACK);
            OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
        }
    }

    /// <summary>
    /// Only plays the PLAYER_HITED_BY_ENEMY sound at this enemy.
    /// </summary>
    protected override void OnInsideHited_FX()
    {
		OnEventSound(gameObject, eID.PLAYER_HITED_BY_ENEMY);
	}

    //사라졌다가 나오는 함수
    bool OnChangeMount(float fValue)
    {
        // Writes fValue into _Amount on every material, then returns true while fValue is below 1
        // and false from 1 upward: 0.4 gives true, 1.0 gives false.
        foreach (Material m in objSkinMeshRender.GetComponent<Renderer>().materials)
        {

            m.SetFloat("_Amount", fValue);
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
    void Update()
    {

    }
    void LateUpdate()
    {

    }

    #endregion

    /// <summary>
    /// Turns toward the target four times a second instead of every frame, and stops once
    /// DIE_STAND_STATE sets isEnemyDie.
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
    /// isPassAleady turns repeated calls into no-ops. The first call spawns the blood prefab half a
    /// unit up under this enemy's parent, so Destroy on this object leaves it in place, then forces
    /// DIE_STAND. Inplayer is not read.
    /// </summary>
    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        if(isPassAleady == true)
        {
            return;
        }
        isPassAleady = true;

        GameObject blood = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
        blood.transform.parent = transform.parent;

        SetNextState(EnemyState.DIE_STAND, 13);
        NextState();

    }

    /// <summary>
    /// Yields one frame and does nothing else.
    /// </summary>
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
    /// Reads and writes bFinish with no other effect.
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

    /// <summary>
    /// Returns the inherited HitedCount unchanged.
    /// </summary>
    public int GetCount()
    {
        return HitedCount;
    }

}
