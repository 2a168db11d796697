/*
 * A skeleton soldier enemy, run as a set of coroutines named after EnemyState values: each loops
 * while eCurrentState still matches, asks for a transition through SetNextState, and calls
 * NextState once the state has changed. Setup comes first: SetLevel sets ranges, shaders and the
 * tagged target, SetCSV derives HP, attack, defence and experience from the game mode and chapter,
 * InitialFindScript prepares the NavMeshAgent, and AddEvent subscribes to handlers that OnDestroy
 * removes. IDLE picks between chasing the nearest Player or Soldier (FOLLOWING, ATTACKING) and
 * marching on the Target_Enemy object (MOVE_T0_TARGET, ATTACKING_TARGET). The states share
 * targetPlayer, m_tranPlayerAttackTarget and m_bHIted, and every range check compares squared
 * distances.
 */
using UnityEngine;
using System.Collections;

public class DHEnemy_SkelSoldier : EnemyAIBase {
    public Transform m_DisSolvPosition;
    public Transform m_tranPlayerAttackTarget;

    /// <summary>
    /// Backing field for m_bFinishWork; it is read and written only through that property.
    /// </summary>
    private bool bFinish = false;

    /// <summary>
    /// Squared chase limit used by FOLLOWING. SetLevel replaces the initial 20 with 500, about 22.4
    /// units, and SetOption sets 40 for BOSS_ZONE, so whichever of the two runs last decides the
    /// value.
    /// </summary>
    private float _moveDistanceSquared = 20;//追踪距離
    public float firingAngle = 45.0f;
    public float gravity = 8f;

       
    public override void SetLevel ()
    {
        m_bPlayerDie = false;
        _moveDistanceSquared = 500.0f;
        // Squared melee range: 2.5 means about 1.58 units. The same value, truncated and doubled,
        // is the search radius passed to FindNearestTargetMulti.
        _minAttackEffectRangeSquared = 2.5f;
        // Shader.Find returns null for a shader that is not included in the build, and the blink
        // code later assigns these fields to materials as they are.
        originshader = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");

        DisolveShader = Shader.Find("HotCake/DisSolve");
        // Falls back to the child named "Base HumanPelvis". Its Renderer's materials are what
        // OnBlink and OnChangeMount recolour.
        if (!objSkinMeshRender) 
        {
            
            objSkinMeshRender =this.transform.Find("Base HumanPelvis");
        }
        // With Blink false and no blink running, this puts the original shader back, because the
        // enemy starts outside the attack area.
        OnBlink(false, 0);
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");
        // An object tagged Target_Enemy must exist when this runs, since .transform is read
        // straight from the search result.
        m_tranPlayerAttackTarget = GameObject.FindGameObjectWithTag("Target_Enemy").transform; 
        
        m_bHIted = false;
		isEnemyDie = false;
      
    }

    /// <summary>
    /// Swaps every material's shader to show a hit flash, the red attack outline, or the plain
    /// look. The first guard blocks every call, including the restoring one, while
    /// m_bHitBlinkWoking is set, so only OnBlinkTime ends a flash by clearing the flag first.
    /// </summary>
    protected override void OnBlink(bool Blink,int id)
    {
        if (!objSkinMeshRender)
            return;
        if (m_bHitBlinkWoking)
            return;

        if (Blink)
        {

            // Renderer.materials hands back this renderer's own material instances, so the changes
            // affect this enemy only.
            foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                mat.shader = Blinkshader;
                mat.SetColor("_RimColor", new Color(1.0f, 1.0f, 1.0f, 0));
                mat.SetFloat("_Brightness", 3.0f);
                mat.SetFloat("_RimPower", 0.2f);
				// The flag is set inside the loop, so a renderer with no materials leaves it false
				// and no later call is blocked.
				m_bHitBlinkWoking = true;
            }

        }
        else
        {
            foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
            // m_isInArea is set by the attack states through SetInArea(true), which gives the red
            // rim; the other states clear it and get the original shader.
            if (m_isInArea)
            {
                mat.shader = OutLineshader;
                mat.SetColor("_RimColor", new Color(1.0f, 0f, 0, 1.0f));
                mat.SetFloat("_RimPower", 1.5f);

            }
            else
            {
                mat.shader = originshader;
            }
            }

        }
    }


    public override void		AddAnimation()
    {
        // The state coroutines call m_Enmeynimation on every frame, so this must run before any of
        // them starts.
        m_Enmeynimation = GetComponent<DFBattleFieldEnemyAnimation>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }

    public override void Initialize ()
    {
        m_bHitBlinkWoking = false;
    }

    protected override void SetCSV()
    {


        // In a boss raid the global game level is replaced by the boss level before any stats are
        // computed.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        }

        // Every stat and reward below is read from the MASK row of the monster table and the
        // balance lookups.
        MONSTER eMonsterID = MONSTER.MASK;

        // On the battlefield, crystal levels supply the atk, def, hp and exp bonuses, and the
        // chapter is a bucket of g_dfLevel.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.DF_BATTLE_FIELD)
        {
            // 神殿水晶 - 水晶來決定怪物等級
            int Atk = DHGameBalance.df_GetAtkLv();
            int Def = DHGameBalance.df_GetDefLv();
            int Hp = DHGameBalance.df_GetHpLevel();
            int Exp = DHGameBalance.df_GetEXP();
            int iChapterLevel = SingltonBase<DHGlobal>.Instance.g_dfLevel;

            SingltonBase<DHGlobal>.Instance.m_iGameLevel = SingltonBase<DHGlobal>.Instance.g_dfLevel;


            // The chapter is one bucket per hundred levels: 250 gives 3, and 0 to 99 gives 1.
            // Anything of 900 or more, and also any negative level, falls through to 10.
            if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 0 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 100)
            {
                iChapterLevel = 1;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 100 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 200)
            {
                iChapterLevel = 2;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 200 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 300)
            {
                iChapterLevel = 3;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 300 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 400)
            {
                iChapterLevel = 4;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 400 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 500)
            {
                iChapterLevel = 5;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 500 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 600)
            {
                iChapterLevel = 6;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 600 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 700)
            {
                iChapterLevel = 7;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 700 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 800)
            {
                iChapterLevel = 8;
            }
            else if (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 800 && SingltonBase<DHGlobal>.Instance.g_dfLevel < 900)
            {
                iChapterLevel = 9;
            }
            else
            {
                iChapterLevel = 10;
            }

            //怪物血量
            enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(iChapterLevel, eMonsterID) + Hp + AddHP_By_Slider;   //slider控制
			//怪物攻擊力
			fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(iChapterLevel, eMonsterID) + Atk + AddATK_By_Slider; //slider控制
			//怪物防禦力
			fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(iChapterLevel, eMonsterID) + Def + AddDef_By_Slider; //slider控制
			//儲值金幣						
			nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonsterID].rewardcoin;

            // Chapters 6 to 10 pay hard_exp and lower chapters pay normal_exp, plus the crystal
            // Exp bonus in both cases.
            if (iChapterLevel > 5)
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[ (int)eMonsterID ].hard_exp + Exp;
            else
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[ (int)eMonsterID ].normal_exp + Exp;
                
            // Negative HP is clamped to zero, so the sum of table value, bonus and slider can't
            // start the enemy below zero.
            if (enemy_hp <= 0)
                enemy_hp = 0;

            // Damage to the player and damage to pets are both derived from the same base attack
            // fOrinAtkDmgByEnemy.
            fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
            fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);
        }
        else
        {

            // Outside the battlefield the chapter comes from saved prefs. Crack of Time uses the
            // highest chapter reached, and a character other than the warrior reads keys suffixed
            // with its index, for example "cur_chap_normal_2".
            int iChapterLevel1 = TPlayerPrefs.GetInt("cur_chap_normal", 0);

            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
                iChapterLevel1 = TPlayerPrefs.GetInt("max_chap_lv", 0);

            if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
            {
                iChapterLevel1 = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

                if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
                    iChapterLevel1 = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
            }
            int Atk = DHGameBalance.GetAtkLv();
            int Def = DHGameBalance.GetDefLv();
            int Hp = DHGameBalance.GetHpLevel();

            int Exp = DHGameBalance.GetEXP();
            //怪物血量
            enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(iChapterLevel1, eMonsterID) + Hp + AddHP_By_Slider;   //slider控制
            //怪物血量
            enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(iChapterLevel1, eMonsterID) + Hp + AddHP_By_Slider;   //slider控制
            //怪物攻擊力
            fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(iChapterLevel1, eMonsterID) + Atk + AddATK_By_Slider; //slider控制
            //怪物防禦力
            fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(iChapterLevel1, eMonsterID) + Def + AddDef_By_Slider; //slider控制
            //儲值金幣						
            nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eMonsterID].rewardcoin;
            //給予玩家經驗
            if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[ (int)eMonsterID ].hard_exp + DHGlobal.s_ScriptCSVPool.MonsterTable[ (int)eMonsterID ].normal_exp + Exp;
            }
            else
                if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
            {
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[ (int)eMonsterID ].hard_exp + Exp;
            }
            else
                iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[ (int)eMonsterID ].normal_exp + Exp;

            if (enemy_hp <= 0)
                enemy_hp = 0;

            fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
            fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);           
        }

        // This runs after both branches, so Crack of Time always grants zero experience whatever
        // the chapter.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            iEnemyExpToPlayer = 0;
        }

    }
    //	初始化
    public override void InitialFindScript () {
        // Clearing isPassAleady lets SetDestroy run once again for this enemy.
        isPassAleady = false;
		agent =  (NavMeshAgent)GetComponent("NavMeshAgent");
		// Adds a NavMeshAgent when the prefab lacks one, so every later agent call has a component
		// to use.
		if (agent == null) {
			gameObject.AddComponent<NavMeshAgent>();
			agent =  (NavMeshAgent)GetComponent("NavMeshAgent");
		}
		// In Unity a lower avoidancePriority wins, so at 70 this enemy gives way to agents with
		// lower numbers.
		agent.avoidancePriority = 70;
		agent.stoppingDistance = 0.5f;
	}

	public override	void AddEvent()
	{
        // The pool manager is fetched only if it was not already set. OnLongDistanceHitPlayerSkill
        // spawns from it.
        if (m_DHDungeonPoolManager == null)
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
          OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
          // Each += here needs the matching -= in OnDestroy, or the dungeon manager keeps calling
          // into a destroyed enemy.
          DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;

   }
    public override	void SetOption(EnemyOption InEnemyOption)
    {

        if (InEnemyOption == EnemyOption.BOSS_ZONE)
            _moveDistanceSquared = 40;
    }

	private void OnDestroy()
	{
		// Assumes DHUIScene.DungeonManager and its members still exist when this enemy is
		// destroyed.
		OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;;
		GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;

	}


	public override void AddCollider()
	{
        // A tall trigger capsule lifted 0.5 up. FOLLOWING makes it solid, and the attack states
        // turn it back into a trigger.
        gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0,0.5f,0);
		gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
		gameObject.GetComponent<CapsuleCollider>().height = 3.0f;
		gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
	}


    //  血條
	public override void AddGaugeBar()
	{
        // The health gauge is created inactive and told to follow this transform. Showing it is
        // left to other code.
        m_Gauge = (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
		scriptEnemyGauge =m_Gauge.GetComponent<EnemyGauge> ();	
		m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(this.transform);
        m_Gauge.transform.localScale = Vector3.one;
        m_Gauge.gameObject.SetActive(false);
    }

    //出生動畫
	IEnumerator APPEAR_STATE()
	{
		// Spawn state: it replays APPEAR and requests IDLE every 1.25 seconds until the state
		// actually changes, then NextState starts the next coroutine.
		SetInArea (false);
		float fDelayTime = 1.25f;
		while (this.eCurrentState == EnemyState.APPEAR) 
		{

			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
			SetNextState (EnemyState.IDLE, 3);
			yield return new WaitForSeconds (fDelayTime);
		}
		NextState ();

   }

	/// <summary>
	/// Turns gravity off and puts the body to sleep so the idle enemy does not drift. It then
	/// decides every frame where to go next.
	/// </summary>
	IEnumerator IDLE_STATE()
	{
		SetInArea (false);
		if (GetComponent<Rigidbody>() != null)
		{
            GetComponent<Rigidbody>().useGravity = false;
            GetComponent<Rigidbody>().Sleep();
        }
		yield return new WaitForEndOfFrame ();

        // Random.Range with ints gives 0 to 99, so the shout plays for 51 to 99, a 49 percent
        // chance.
        int irnd = Random.Range(0, 100);

        if (irnd > 50)
        {
            OnEventSound(this.gameObject, eID.MONSTER_ZOMBIE_SHOUT);    
        }


        float ftDelay = 0.0f;
		float enemyDistance = 0.0f;
		// Nothing is decided while m_bPlayerDie is true. The loop keeps playing IDLE until another
		// state is set from outside.
		while (this.eCurrentState == EnemyState.IDLE) 
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);

			if (m_tranPlayerAttackTarget == null)
			{
				m_tranPlayerAttackTarget = GameObject.FindGameObjectWithTag("Target_Enemy").transform;
			}

			if (m_bPlayerDie == false)
			{
				ftDelay += Time.deltaTime;
				// Rescans about every 0.2 seconds rather than every frame. The radius is (int)2.5
				// * 2 = 4, because the cast happens before the multiply.
				if (ftDelay > 0.2f)
				{
					targetPlayer = DHUtility.FindNearestTargetMulti(m_Transform, (int)_minAttackEffectRangeSquared*2, "Player", "Soldier");
					ftDelay = 0.0f;
					if (targetPlayer != null) 
					{
						m_Transform.LookAt (targetPlayer.transform);
					}
				}
				float TargetDistance = (m_tranPlayerAttackTarget.transform.position - m_Transform.position).sqrMagnitude;
				if (targetPlayer != null) 
				{
					 enemyDistance = (targetPlayer.transform.position - m_Transform.position).sqrMagnitude;
				}
				
				// A player or soldier nearby takes priority: attack inside 2.5 squared, otherwise
				// follow. With no one nearby the enemy either attacks the tagged target or walks
				// to it.
				if (targetPlayer)
				{
					if (enemyDistance < _minAttackEffectRangeSquared ) 
					{
						SetNextState (EnemyState.ATTACKING, 12);
					}
					else 
					{
						SetNextState (EnemyState.FOLLOWING, 4);
					}
				}
				else
				{
                    if (TargetDistance < _minAttackEffectRangeSquared)
                    {
                        SetNextState(EnemyState.ATTACKING_TARGET, 12);
                    }
                    else
                    { 
              		    SetNextState(EnemyState.MOVE_T0_TARGET, 4);
                    }
				}

			}
			yield return new WaitForEndOfFrame ();
		}
		NextState ();
	}

    /// <summary>
    /// Walks the agent toward the tagged target while checking for players. The target and its
    /// distance are refreshed only on the 0.2 second scans, so between scans TargetDistance can be
    /// up to 0.2 seconds old.
    /// </summary>
    IEnumerator MOVE_T0_TARGET_STATE()
    {
        if (!m_bCurrentDie())
        {
            if (!agent.enabled)
            {
                agent.enabled = true;
            }
            agent.Resume();
        }

        yield return new WaitForEndOfFrame();

        targetPlayer = DHUtility.FindNearestTargetMulti(m_Transform, (int)_minAttackEffectRangeSquared * 2, "Player", "Soldier");

        float TargetDistance = (m_tranPlayerAttackTarget.transform.position - m_Transform.position).sqrMagnitude;

        float ftDelay = 0.0f;  // =>檢查範圍內有無玩家
        while (this.eCurrentState == EnemyState.MOVE_T0_TARGET)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);

            if (m_tranPlayerAttackTarget != null)
            { 
                m_Transform.LookAt(m_tranPlayerAttackTarget);
            }

            //一直檢查有沒有敵人出現

            ftDelay += Time.deltaTime;
            if (ftDelay > 0.2f)
            {
                targetPlayer = DHUtility.FindNearestTargetMulti(m_Transform, (int)_minAttackEffectRangeSquared * 2, "Player", "Soldier");
                
                if (targetPlayer != null)
                {
                    Debug.Log("targetPlayer>>>>>"+targetPlayer.name);
                }
                else
                {
                    Debug.Log("targetPlayer is null >>>>>");
                       
                }
                ftDelay = 0.0f;

                m_tranPlayerAttackTarget = GameObject.FindGameObjectWithTag("Target_Enemy").transform;

                 TargetDistance = (m_tranPlayerAttackTarget.transform.position - m_Transform.position).sqrMagnitude;
            }

            // The destination is set every frame until a player or soldier is found, which
            // requests FOLLOWING instead.
            if (targetPlayer == null)
            {
                 if (agent.enabled)
                 {
                     agent.SetDestination(m_tranPlayerAttackTarget.position);
                 }
                
            }
            else
            {
                SetNextState(EnemyState.FOLLOWING, 6);
                
            }

            // This check runs after the FOLLOWING request, so one frame can hold both requests.
            // Which one wins is up to SetNextState.
            if (TargetDistance < _minAttackEffectRangeSquared)
            {
                SetNextState(EnemyState.ATTACKING_TARGET, 12);
            }
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

	IEnumerator FOLLOWING_STATE()
	{
		// Chasing uses real physics: the body wakes, gravity returns, and the collider stops being
		// a trigger so the enemy collides while following.
		SetInArea (false);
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
			agent.Resume ();
		}

		yield return new WaitForEndOfFrame ();  //再等一個frame

		float ftDelay = 0.0f; //<===檢查範圍內有無玩家
		while (this.eCurrentState == EnemyState.FOLLOWING)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);

			if (targetPlayer == null)
			{
				SetNextState(EnemyState.IDLE, 5);
			}
			else
			{
			// The distance is measured before the rescan below, so it uses the previous target's
			// position on a frame where the target changes.
			Vector3 difference  = targetPlayer.transform.position - m_Transform.position;
			float distanceSquared = difference.sqrMagnitude ;
				
			float fDistance =  _minAttackEffectRangeSquared;

			ftDelay += Time.deltaTime;
			if (ftDelay > 0.2f)
			{
				targetPlayer = DHUtility.FindNearestTargetMulti(m_Transform, (int)_minAttackEffectRangeSquared*2, "Player", "Soldier");
				ftDelay = 0.0f;
				if (targetPlayer != null) 
				{
					m_Transform.LookAt (targetPlayer.transform);
				}
			}
			if (targetPlayer != null) 
			{
				Debug.Log (	"TransGetPlayer:"+targetPlayer.name+"distanceSquared:"+distanceSquared+"fDistance:"+fDistance+"_moveDistanceSquared:"+_moveDistanceSquared );
			}
			// Order of checks: a lost target goes to IDLE, beyond _moveDistanceSquared (500, about
			// 22.4 units) goes back to the tagged target, inside 2.5 goes to ATTACKING, and
			// anything between keeps chasing.
			if (targetPlayer == null)
			{
				SetNextState(EnemyState.IDLE, 5);
			}
			else if (distanceSquared > _moveDistanceSquared)
			{
				SetNextState(EnemyState.MOVE_T0_TARGET, 5);
			}
			else if(distanceSquared < fDistance)
            {
                SetNextState(EnemyState.ATTACKING, 6);
			}
			else
			{
				if (agent.enabled)
				{
					agent.SetDestination((targetPlayer.transform.position));
				}
			}
			}
			yield return new WaitForEndOfFrame ();//=====> 回到檢查

		}
		NextState ();
	}

	/// <summary>
	/// A 0.25 second hit flash. The flag is cleared before the restoring call because OnBlink
	/// ignores every call while the flag is set.
	/// </summary>
	IEnumerator  OnBlinkTime()
	{
		OnBlink (true, 60);
		yield return new WaitForSeconds (0.25f);
		m_bHitBlinkWoking = false;
		OnBlink (false, 60);
	}

    IEnumerator DIE_STAND_STATE()
    {
		// Each step of the death sequence runs one frame apart, and the object is destroyed at the
		// end. The OnBlink(false) just after OnBlink(true) returns early while the flash flag is
		// set, so the flash shader can remain until destruction.
		isEnemyDie = true;
		OnBlink (true, 3);

		OnEventSound(this.gameObject, eID.MONSTER_DIE);
		OnBlink (false, 4);
        OnDieGroundFX();
        yield return new WaitForEndOfFrame();
        OnDieSkeleton_Explde();
        yield return new WaitForEndOfFrame();
        GetHitedMessage(this.gameObject, eID.MONSTER_DIE);
        yield return new WaitForEndOfFrame();
        Destroy(this.gameObject);

    }

    /// <summary>
    /// Attacks the tagged target. The m_bHIted guard means a second entry while the flag is still
    /// set only waits one frame, without attacking or calling NextState.
    /// </summary>
    IEnumerator ATTACKING_TARGET_STATE()
    {
        // 修改進入此state時的設定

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

            while (this.eCurrentState == EnemyState.ATTACKING_TARGET)
            {
                float distanceSquared = (m_tranPlayerAttackTarget.transform.position - m_Transform.position).sqrMagnitude;

                // Inside range, ATTACK01 is restarted only once it has stopped, so a swing is
                // never cut short. Outside range, the state changes only after the current swing
                // ends.
                if (distanceSquared < fAddDistance)
                {
                    if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
                    {
                        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                    }
                    m_Transform.LookAt(m_tranPlayerAttackTarget);
                }
                else
                {
                    if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
                    {
                        if (m_tranPlayerAttackTarget)
                        {
                            // Sets eCurrentState directly instead of calling SetNextState, which
                            // ends the while loop on the next check.
                            this.eCurrentState = EnemyState.FOLLOWING;
                        }
                        else
                        {
                            this.eCurrentState = EnemyState.IDLE;
                        }
                        m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
                    }
                }
				// Held true on every frame of the loop and cleared on exit, so the guard above
				// covers only the time this loop is running.
				m_bHIted = true;
                yield return new WaitForEndOfFrame();
            }
			m_bHIted = false;
            NextState();
        }
		yield return new WaitForEndOfFrame ();
    }

	/// <summary>
	/// Same pattern as ATTACKING_TARGET but aimed at targetPlayer. In the out-of-range branch
	/// targetPlayer is known to exist, so it picks FOLLOWING. In the no-target branch it is known
	/// to be null, so it picks IDLE.
	/// </summary>
	IEnumerator ATTACKING_STATE()
	{	

		if (!m_bHIted) 
		{
			SetInArea (true);
			if (agent.enabled) 
			{
				agent.Stop();
			}
			
			if (GetComponent<Rigidbody> () != null) {
				GetComponent<Rigidbody> ().useGravity = false;
				GetComponent<Rigidbody> ().Sleep ();
			}
			if (GetComponent<Collider> () != null) {
				GetComponent<Collider> ().isTrigger = true;
			}
			
			float fAddDistance = _minAttackEffectRangeSquared;
			
			while (this.eCurrentState == EnemyState.ATTACKING) {
				if (targetPlayer) {
					float distanceSquared = (targetPlayer.transform.position - m_Transform.position).sqrMagnitude;
					
					if (distanceSquared < fAddDistance) {
						if (!m_Enmeynimation.isPlayingNow (EnemeyAnimtionID.ATTACK01)) {
							m_Enmeynimation.EnemyAnimation (EnemeyAnimtionID.ATTACK01);
						}
						m_Transform.LookAt (targetPlayer);
					} else {
						if (!m_Enmeynimation.isPlayingNow (EnemeyAnimtionID.ATTACK01)) {
							if (targetPlayer) {
								this.eCurrentState = EnemyState.FOLLOWING;
							} else {
								this.eCurrentState = EnemyState.IDLE;
							}
							m_Enmeynimation.SetFullCurrentAnimatoin (0.0f);
						}
					}
				} 
				else 
				{
					if (!m_Enmeynimation.isPlayingNow (EnemeyAnimtionID.ATTACK01)) {
						if (targetPlayer) {
							this.eCurrentState = EnemyState.FOLLOWING;
						} else {
							this.eCurrentState = EnemyState.IDLE;
						}
						m_Enmeynimation.SetFullCurrentAnimatoin (0.0f);
					}
				}
				m_bHIted = true;
				yield return new WaitForEndOfFrame ();
			}
			m_bHIted = false;
			NextState ();
		}
		yield return new WaitForEndOfFrame ();
	}


    /// <summary>
    /// Spawns a copy of the pooled DEADMAN_HAND_ATK object at the attack focus point and passes it
    /// this transform and that point. Finally it faces the object along the enemy's forward,
    /// replacing the rotation copied just before.
    /// </summary>
    public void OnLongDistanceHitPlayerSkill()
    {
        OnEventSound(this.gameObject, eID.MONSTER_ZOMBIE_ATTACK);
        GameObject DeadManHand = (GameObject) Object.Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.DEADMAN_HAND_ATK), Vector3.zero, Quaternion.identity);
        DeadManHand.transform.position = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position;
        DeadManHand.transform.rotation = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).rotation;
        DeadManHand.SetActive(true);
        DeadManHand.GetComponent<DHDeadMan_HandParent>().OnSendMessageByUndead(this.m_Transform, OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position);
        DeadManHand.transform.forward = this.m_Transform.forward;

    }

    public void OnEnemyHitPlayerSkill()
    {
        // The hit lands only if the attack focus point is within 3.2 squared, about 1.79 units, of
        // this enemy.
        float distanceSquared = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
        Debug.Log("fDistance>>>>>>>>>>"+distanceSquared);
        if (distanceSquared <= 3.2f)
        {
            OnEventSound(this.gameObject, eID.MONSTER_ZOMBIE_ATTACK);
            OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
        }
        
    }

	protected override void OnInsideHited_FX()
	{
        OnEventSound(this.gameObject, eID.PLAYER_HITED_BY_ENEMY);
    }
	
	/// <summary>
	/// Writes _Amount to every material and returns true while the value is below 1. A caller can
	/// step it upward until it returns false at 1 or more.
	/// </summary>
	private bool OnChangeMount(float fValue)
	{
        foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
        {

            mat.SetFloat("_Amount", fValue);
        }

        if (fValue >= 1)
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
	private void LateUpdate()
	{
		
	}




    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        // Runs at most once until InitialFindScript resets isPassAleady. Repeated kills in one
        // frame are ignored.
        if (isPassAleady)
            return;
        isPassAleady = true;
        GameObject blood = (GameObject)Object.Instantiate(InBlood, this.transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);//超到粒子
        // The blood is parented to this enemy's parent, not to the enemy, so it is not removed
        // when DIE_STAND destroys this object.
        blood.transform.parent = this.transform.parent;
        // Requests DIE_STAND and moves to it at once, without waiting for the current state's loop
        // to notice.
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
	private IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood)
	{
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Read and write access to bFinish, with no side effects.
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
    /// Returns the hit counter kept by EnemyAIBase.
    /// </summary>
    public int GetCount()
    {
        return HitedCount;
    }
}
