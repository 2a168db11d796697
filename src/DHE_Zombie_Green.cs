/*
 * A green zombie enemy built on EnemyAIBase. It sets up shaders, layers, a NavMeshAgent, a trigger
 * capsule and a hidden health gauge, works out its stats from the game mode and the chapter or
 * level, then runs coroutines whose names match EnemyState values. The IDLE, FOLLOWING and
 * ATTACKING coroutines compare squared distances to the focus transform against
 * _minAttackEffectRangeSquared, _idleDistanceSquared and _moveDistanceSquared, queue a next state,
 * and call NextState once eCurrentState changes. Melee and long-distance zombies share these loops
 * and differ by m_eDeadmanType, while IELateUpdate turns the zombie toward its target until
 * isEnemyDie is set.
 */
using UnityEngine;
using System.Collections;

public class DHE_Zombie_Green : EnemyAIBase 
{
	
	/// <summary>
	/// LONG_DISTANCE_ATTACK widens the attack range in SetLevel and SetCSV, and makes
	/// ATTACKING_STATE choose between two attack animations by distance.
	/// </summary>
	public eDeadmanType m_eDeadmanType;
	public Transform	m_DisSolvPosition;
	
	/// <summary>
	/// Backing field that is read and written only through m_bFinishWork.
	/// </summary>
	bool bFinish;
	
	
	/// <summary>
	/// These are squared distances compared against sqrMagnitude, so 20 means about 4.47 units;
	/// SetLevel replaces both with 500 and 80.
	/// </summary>
	float _moveDistanceSquared = 20.0f;
	float _idleDistanceSquared = 20.0f;
	
	
	public float firingAngle = 45.0f;
	
	public float gravity = 8f;
	
	
	/// <summary>
	/// Resets per-spawn flags and ranges, loads shaders, restores the normal material and starts
	/// the look-at loop. The shaders must be found before OnBlink(false), because that call assigns
	/// originshader or OutLineshader to every material.
	/// </summary>
	public override void SetLevel()
	{
		m_bPlayerDie		= false;
		
		_moveDistanceSquared = 500.0f;
		_idleDistanceSquared = 80.00f;
		
		
		// 2.5 squared is about 1.58 units of melee reach; the long-distance 30 is about 5.48
		// units, and SetCSV recomputes it later.
		_minAttackEffectRangeSquared = (2.5f);

		if( m_eDeadmanType == eDeadmanType.LONG_DISTANCE_ATTACK)
		{
			_minAttackEffectRangeSquared = (30.0f);
		}		

		originshader 		= Shader.Find("Mobile/Bumped Diffuse");
		Blinkshader	 		= Shader.Find("Character/Ghost Shader");
		OutLineshader 		= Shader.Find("DungenHunter/RimLighting/Bumped");
		DisolveShader	 	= Shader.Find ("HotCake/DisSolve");
		
		// The skin renderer is looked up by child name when none is assigned; OnBlink and
		// OnChangeMount depend on it, and OnBlink returns early while it is null.
		if( objSkinMeshRender == null )
		{
			objSkinMeshRender 	= transform.Find("Base HumanPelvis");
		}
		
		OnBlink (false, 0);
		
		enemydLayer	 = LayerMask.NameToLayer("Enemy");
		PlayerdLayer = LayerMask.NameToLayer("Player");
			
		m_bHIted 	= false;
		
		isEnemyDie = false;
		
		// Started by name; the loop stops by itself once isEnemyDie becomes true.
		StartCoroutine("IELateUpdate");		
	}
	
	
	/// <summary>
	/// True puts every material on Blinkshader with a white rim and sets m_bHitBlinkWoking, which
	/// makes later calls return until that flag is cleared. False restores originshader, or a
	/// red-rimmed OutLineshader while m_isInArea is true.
	/// </summary>
	protected override void OnBlink( bool Blink, int id  )
	{
		if( objSkinMeshRender == null )
		{
			return;
		}		
		
		if( m_bHitBlinkWoking == true )
		{
			return;
		}
		
		
		if( Blink == true )
		{
			
			// Reading Renderer.materials gives this renderer its own material instances, so shader
			// changes affect only this zombie.
			foreach(Material sSkinMat in objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				sSkinMat.shader 	= Blinkshader;
				sSkinMat.SetColor("_RimColor", new Color(1, 1, 1, 0));
				sSkinMat.SetFloat("_Brightness", 3.0f);
				sSkinMat.SetFloat("_RimPower", 0.2f);
				
					// The lock is set inside the loop, so a renderer with no materials never sets
					// it.
					m_bHitBlinkWoking = true;
			}			
		}
		else if( Blink == false)
		{				
			foreach(Material sSkinMat in objSkinMeshRender.GetComponent<Renderer>().materials)
			{				
				if( m_isInArea == true )
				{
					sSkinMat.shader 	= OutLineshader;
					sSkinMat.SetColor("_RimColor", new Color(1, 0, 0, 1));
					sSkinMat.SetFloat("_RimPower", 1.5f);					
				}
				else
				{
					sSkinMat.shader 	= originshader;
				}
			}				
		}
	}	
	
	
	public override void AddAnimation ()
	{
		m_Enmeynimation 	= GetComponent<DHEnemyAnimation>();
		m_EnemyType			= m_Enmeynimation.m_EnemyType;
	}
	
	/// <summary>
	/// Clears the blink lock so the first hit can blink.
	/// </summary>
	public override void Initialize ()
	{
		m_bHitBlinkWoking = false;				
	}
	
	/// <summary>
	/// Fills HP, attack, defence, coin and experience from balance tables. Battle-field mode is
	/// scaled by a bucket of g_dfLevel, and other modes are scaled by the saved chapter level. Both
	/// paths then derive player and pet damage.
	/// </summary>
	protected override void SetCSV()
	{
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{			
			SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();		
		}
		
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.DF_BATTLE_FIELD )
		{
			int iAtkLv 			= DHGameBalance.df_GetAtkLv();
			int iDefLv 			= DHGameBalance.df_GetDefLv();
			int iHpLevel 		= DHGameBalance.df_GetHpLevel();
			int iEXP 			= DHGameBalance.df_GetEXP();
			
			
			// Buckets g_dfLevel in steps of 100: 350 gives 4, and any negative value or value of
			// 900 and above falls through to 10.
			int iLv = SingltonBase<DHGlobal>.Instance.g_dfLevel;
			
			if( (SingltonBase<DHGlobal>.Instance.g_dfLevel >= 0) && (SingltonBase<DHGlobal>.Instance.g_dfLevel < 100) )
			{
				iLv = 1;
			}
			else if((SingltonBase<DHGlobal>.Instance.g_dfLevel >= 100) && (SingltonBase<DHGlobal>.Instance.g_dfLevel < 200 ) )
			{
				iLv = 2;
			}
			else if((SingltonBase<DHGlobal>.Instance.g_dfLevel >= 200) && (SingltonBase<DHGlobal>.Instance.g_dfLevel < 300 ) )
			{
				iLv = 3;
			}
			else if((SingltonBase<DHGlobal>.Instance.g_dfLevel >= 300) && (SingltonBase<DHGlobal>.Instance.g_dfLevel < 400 ) )
			{
				iLv = 4;
			}
			else if((SingltonBase<DHGlobal>.Instance.g_dfLevel >= 400) && (SingltonBase<DHGlobal>.Instance.g_dfLevel < 500 ) )
			{
				iLv = 5;
			}
			else if((SingltonBase<DHGlobal>.Instance.g_dfLevel >= 500) && (SingltonBase<DHGlobal>.Instance.g_dfLevel < 600 ) )
			{
				iLv = 6;
			}
			else if((SingltonBase<DHGlobal>.Instance.g_dfLevel >= 600) && (SingltonBase<DHGlobal>.Instance.g_dfLevel < 700 ) )
			{
				iLv = 7;
			}
			else if((SingltonBase<DHGlobal>.Instance.g_dfLevel >= 700) && (SingltonBase<DHGlobal>.Instance.g_dfLevel < 800 ) )
			{
				iLv = 8;
			}
			else if((SingltonBase<DHGlobal>.Instance.g_dfLevel >= 800) && (SingltonBase<DHGlobal>.Instance.g_dfLevel < 900 ) )
			{
				iLv = 9;
			}
			else
			{
				iLv = 10;
			}
			
			// Each stat is the table value for this bucket plus the global level bonus plus the
			// slider add-on.
			enemy_hp			= ( DHGameBalance.GetAddHPByChapter_Monster(iLv ,MONSTER.GREEN_ZOMBIE) + iHpLevel ) + AddHP_By_Slider;
			fOrinAtkDmgByEnemy 	= ( (float)DHGameBalance.GetAddAtkByChapter_Monster(iLv, MONSTER.GREEN_ZOMBIE) + iAtkLv) + AddATK_By_Slider;
			fEnemyDef 			= ( (float)DHGameBalance.GetAddDefByChapter_Monster(iLv, MONSTER.GREEN_ZOMBIE) + iDefLv ) + AddDef_By_Slider;
			nCoin_Bunus			= DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.GREEN_ZOMBIE].rewardcoin;				
			// A bucket above 5, meaning g_dfLevel from 500 to 899, or the fallback 10, pays
			// hard_exp instead of normal_exp.
			if( iLv > 5 )
			{
				iEnemyExpToPlayer 	= DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.GREEN_ZOMBIE].hard_exp + iEXP;
			}
			else
			{
				iEnemyExpToPlayer	= DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.GREEN_ZOMBIE].normal_exp + iEXP;	
			}			
			
			// HP is clamped to 0 so a large negative bonus cannot leave negative health.
			if( enemy_hp <= 0)
			{
				enemy_hp = 0;
			}	
		}
		else
		{
			float fAdd						= 0.0f;

			// Integer Random.Range excludes the maximum, so ZOMBIE_BLACK gets 50 to 299 extra
			// attack, and nothing else.
			if( m_EnemyType == EnemyType.ZOMBIE_BLACK )
			{
				fAdd						= Random.Range(50, 300);
			}
						
			
			// Normal play uses the current chapter and CRACK_OF_TIME uses the highest chapter.
			// Players other than WARRIOR read keys with their index appended, such as
			// "cur_chap_normal_2" for index 2.
			int iChapterLevel 			= TPlayerPrefs.GetInt("cur_chap_normal",0);
					
			if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME )
			{
				iChapterLevel 			= TPlayerPrefs.GetInt("max_chap_lv",0);
			}
			
				
			if( DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR )
			{
				iChapterLevel 			= TPlayerPrefs.GetInt("cur_chap_normal_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
				
				if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME )
				{
					iChapterLevel 			= TPlayerPrefs.GetInt("max_chap_lv_"+(int)DHGlobal.g_CurrentPlayerIndex,0);
				}
			}
			
			int iAtkLv 					= DHGameBalance.GetAtkLv();
			int iDefLv 					= DHGameBalance.GetDefLv();
			int iHpLevel 				= DHGameBalance.GetHpLevel();
			int iEXP 					= DHGameBalance.GetEXP();
						
				
			enemy_hp					= ( DHGameBalance.GetAddHPByChapter_Monster(iChapterLevel,MONSTER.GREEN_ZOMBIE) + iHpLevel ) + AddHP_By_Slider;
			fOrinAtkDmgByEnemy 			= ( (float)DHGameBalance.GetAddAtkByChapter_Monster(iChapterLevel,MONSTER.GREEN_ZOMBIE) + iAtkLv) + AddATK_By_Slider + fAdd;
			fEnemyDef 					= ( (float)DHGameBalance.GetAddDefByChapter_Monster(iChapterLevel,MONSTER.GREEN_ZOMBIE) + iDefLv ) + AddDef_By_Slider;
			nCoin_Bunus					= DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.GREEN_ZOMBIE].rewardcoin;	
			
			// HERO pays hard_exp plus normal_exp plus the bonus; HARD pays hard_exp only.
			if(SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
			{
				iEnemyExpToPlayer		= DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.GREEN_ZOMBIE].hard_exp + iEXP + DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.GREEN_ZOMBIE].normal_exp;
			}
			else if(SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD )
			{
				iEnemyExpToPlayer		= DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.GREEN_ZOMBIE].hard_exp + iEXP;
			}
			else
			{
				iEnemyExpToPlayer		= DHGlobal.s_ScriptCSVPool.MonsterTable[(int)MONSTER.GREEN_ZOMBIE].normal_exp + iEXP;
			}
			
			if( enemy_hp <= 0)
			{
				enemy_hp = 0;
			}		
		}
		
		// Player and pet damage both derive from the same base attack after the mode-specific
		// bonuses.
		fAttackDemageByEnemy  	= DHCharacterInfo.fEnemyAtk( fOrinAtkDmgByEnemy);
		
		fAtkDemagePetByEnemy  	= DHPetInfo.fEnemyAtkPet( fOrinAtkDmgByEnemy );
		
		
		if( m_eDeadmanType == eDeadmanType.LONG_DISTANCE_ATTACK)
		{
			// Long range grows with the game level: at level 5 it is 30 + 10 = 40, about 6.3
			// units. In boss raids m_iGameLevel has already been refreshed earlier in this method.
			_minAttackEffectRangeSquared = (30 + (SingltonBase<DHGlobal>.Instance.m_iGameLevel * 2));
		}
		
		
		
		// CRACK_OF_TIME overrides every experience branch above with 0.
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME )
		{
			iEnemyExpToPlayer 	= 0;
		}
		
		
		ForTest();
	}

	
	
	/// <summary>
	/// Clears isPassAleady so SetDestroy can run once for this spawn, and makes sure a NavMeshAgent
	/// exists before its settings are applied.
	/// </summary>
	public override void InitialFindScript()
	{
		isPassAleady = false;
		
		agent	= (NavMeshAgent)GetComponent("NavMeshAgent");
		if( agent == null ) 
		{
			this.gameObject.AddComponent<NavMeshAgent>();			
			agent	= (NavMeshAgent)GetComponent("NavMeshAgent");
		}
		
		agent.avoidancePriority = 70;
		
		agent.stoppingDistance = 0.5f;
	}
	
	/// <summary>
	/// OnDestroy removes these same handlers.
	/// </summary>
	public override void AddEvent()
	{		
		if( m_DHDungeonPoolManager == null )
		{
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}
		
		OnEventSound	+= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += this.OnEventEnemy;
	}
	
	/// <summary>
	/// A BOSS_ZONE option caps the chase range at 40 and keeps idle detection no larger. If
	/// SetLevel runs afterwards, it overwrites both values with 500 and 80.
	/// </summary>
	public override void SetOption(EnemyOption InEnemyOption)
	{
		if( InEnemyOption == EnemyOption.BOSS_ZONE )
		{
			_moveDistanceSquared = 40;
			_idleDistanceSquared = Mathf.Min(_idleDistanceSquared, _moveDistanceSquared);
		}
	}
	
	void OnDestroy()
	{
		OnEventSound	-= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= this.OnEventEnemy;		
		GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
	}
	
	public override void AddCollider()
	{				
		// The capsule starts as a trigger; FOLLOWING_STATE makes it solid and ATTACKING_STATE
		// turns it back into a trigger.
		this.gameObject.AddComponent<CapsuleCollider>().center		= new Vector3(0, 0.5f, 0);
		this.gameObject.GetComponent<CapsuleCollider>().radius 		= 0.2f;
		this.gameObject.GetComponent<CapsuleCollider>().height 		= 1;		
		this.gameObject.GetComponent<CapsuleCollider>().isTrigger 	= true;		
	}	
	
	/// <summary>
	/// The gauge is created hidden and told to track this transform.
	/// </summary>
	public override void AddGaugeBar()
	{
		m_Gauge 					= (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
		
		scriptEnemyGauge			= m_Gauge.GetComponent<EnemyGauge>();
		
		m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(this.transform);
		m_Gauge.transform.localScale= Vector3.one;
		
		m_Gauge.gameObject.SetActive(false);
	}	
		
	/// <summary>
	/// Every 1.25 s it replays APPEAR and queues IDLE, until something changes eCurrentState.
	/// </summary>
	IEnumerator APPEAR_STATE ()
	{
		SetInArea(false);
		
		float fDelayTime = 1.25f;
		
		while(eCurrentState == EnemyState.APPEAR)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
			
			SetNextState(EnemyState.IDLE, 3);
			
			yield return new WaitForSeconds(fDelayTime);
		}
		NextState();
  	}
	
	
	/// <summary>
	/// Puts the rigidbody to sleep with gravity off, may shout, then checks distance each frame.
	/// </summary>
	IEnumerator IDLE_STATE ()
	{
		SetInArea(false);
		
		if( this.GetComponent<Rigidbody>() != null )
		{
			this.GetComponent<Rigidbody>().useGravity = false;
			this.GetComponent<Rigidbody>().Sleep();			
		}
		
		yield return new WaitForEndOfFrame();
		
		
		int irnd = Random.Range(0, 100);

		// Range(0, 100) yields 0 to 99, so 51 to 99 shout, a 49 in 100 chance.
		if( irnd > 50 )
		{
			OnEventSound(this.gameObject, eID.MONSTER_ZOMBIE_SHOUT);
		}
					
		
		while(eCurrentState == EnemyState.IDLE)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
			
			if( !m_bPlayerDie )
			{
				float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;

				// Attack range is tested first: with melee 2.5, a squared distance of 2 attacks,
				// and 50 follows because it is under 80.
				if( enemyDistance < _minAttackEffectRangeSquared )
				{
					SetNextState(EnemyState.ATTACKING, 12);
				}
				else if( enemyDistance < _idleDistanceSquared )
				{
					SetNextState(EnemyState.FOLLOWING, 4);					
				}
			}			

			yield return new WaitForEndOfFrame();
		}
		NextState();
  	}
	
	/// <summary>
	/// Wakes the rigidbody with gravity, makes the collider solid, and resumes the agent unless
	/// dead. Each frame it re-targets the focus position.
	/// </summary>
	IEnumerator FOLLOWING_STATE ()
	{
		
		SetInArea(false);
		
		if( this.GetComponent<Rigidbody>() != null )
		{
			this.GetComponent<Rigidbody>().WakeUp();
			this.GetComponent<Rigidbody>().useGravity = true;
			this.GetComponent<Rigidbody>().isKinematic = false;

			
			this.GetComponent<CapsuleCollider>().isTrigger	= false;
		}
			
		if( m_bCurrentDie() == false )
		{
			if( agent.enabled == false )
			{
				agent.enabled 		= true;
			}
			
			agent.Resume();
		}
		
		yield return new WaitForEndOfFrame();
		
		while(eCurrentState == EnemyState.FOLLOWING)
		{
				m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
				
				Vector3 difference 		= OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
				float distanceSquared 	= difference.sqrMagnitude;
				
				
				if( agent.enabled == true )
				{
					agent.Resume();
					
					agent.SetDestination( OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position );
				}
				
				float fDistance			= _minAttackEffectRangeSquared;			
				
				
				
				// Beyond 500 squared, about 22.4 units, it returns to IDLE; inside attack range it
				// starts ATTACKING.
				if(distanceSquared > _moveDistanceSquared)
				{
					SetNextState(EnemyState.IDLE, 5);	
				}
				else if( distanceSquared < fDistance )
				{					
					SetNextState(EnemyState.ATTACKING, 6);
				}				
			yield return new WaitForEndOfFrame();
		}
		NextState();
  	}

	/// <summary>
	/// Blinks for 0.25 s. The lock must be cleared before OnBlink(false), because OnBlink returns
	/// early while m_bHitBlinkWoking is set.
	/// </summary>
	IEnumerator OnBlinkTime()
	{
		OnBlink(true, 60);
		
		yield return new WaitForSeconds(0.25f);
		
		m_bHitBlinkWoking = false;
		
		OnBlink(false, 60);
	}
	
	/// <summary>
	/// Runs the death steps one frame apart: effects, skeleton, hit message, ground, bonus, and
	/// finally Destroy.
	/// </summary>
	IEnumerator DIE_STAND_STATE ()
	{
		isEnemyDie = true;
		
		OnBlink(true, 3);
		OnEventSound(this.gameObject, eID.MONSTER_DIE);
		OnBlink(false, 4);

		OnDieGroundFX();
			
		yield return new WaitForEndOfFrame();
	
		OnDieSkeleton_Explde();
		
		yield return new WaitForEndOfFrame();
		
		GetHitedMessage(this.gameObject, eID.MONSTER_DIE);		
		
		yield return new WaitForEndOfFrame();
		
		OnGoundOff();
		
		yield return new WaitForEndOfFrame();
		
		OnBonus();
		
		yield return new WaitForEndOfFrame();
		
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// m_bHIted is true while the loop runs, so a second start in that time skips the body and does
	/// not call NextState. It is cleared when the loop ends.
	/// </summary>
	IEnumerator ATTACKING_STATE ()
	{	
		if( m_bHIted == false )
		{
			SetInArea(true);
			
			if( agent.enabled == true )
			{
				agent.Stop();
			}
			
			if( this.GetComponent<Rigidbody>() != null )
			{
				this.GetComponent<Rigidbody>().useGravity = false;
				this.GetComponent<Rigidbody>().Sleep();
			}
						
			if( this.GetComponent<Collider>() != null )
			{
				this.GetComponent<Collider>().isTrigger 	= true;
			}
			
			float fAddDistance		= _minAttackEffectRangeSquared;
			
			// Transform converts to false when null or destroyed, and the distance then defaults
			// to 0.
			float fDistanceBWN 		= OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude : 0f;
			
			while(eCurrentState == EnemyState.ATTACKING)
			{	
				if( m_eDeadmanType == eDeadmanType.LONG_DISTANCE_ATTACK)
				{				
					if( OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) )
					{	
						fDistanceBWN = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
						// Squared distance under 4 (2 units) plays ATTACK01, and between 4 and the
						// range it plays ATTACK02. Otherwise it leaves: with a range of 40, a
						// distance of 10 uses ATTACK02 and 45 leaves. Exactly 4 also leaves.
						if( 4.0f > fDistanceBWN )
						{
							m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);						
							yield return new WaitForEndOfFrame();
						}
						else if( fDistanceBWN > 4.0f && fDistanceBWN < fAddDistance )
						{
							m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK02);						
							
							yield return new WaitForEndOfFrame();						
						}
						else
						{
							// Writing eCurrentState directly ends this loop, and NextState then
							// runs the new state.
							eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE;
							
							m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
						}	
					}
					else
					{
						eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE;
					}
					
					// Long-distance checks repeat every 0.15 s on top of the frame waits.
					yield return new WaitForSeconds(0.15f);
				}
				else
				{				
					
					// Melee waits for ATTACK01 to finish before moving to FOLLOWING or IDLE, so an
					// attack is never cut short.
					if( OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) )
					{
						if( (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < fAddDistance )
						{
							if( m_Enmeynimation.isPlayingNow( EnemeyAnimtionID.ATTACK01 ) == false )
							{						
								m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);						
							}
						}
						else
						{
							if( m_Enmeynimation.isPlayingNow( EnemeyAnimtionID.ATTACK01 ) == false )
							{					
								eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE;
								
								m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
							}
						}
					}
					else
					{
						if( m_Enmeynimation.isPlayingNow( EnemeyAnimtionID.ATTACK01 ) == false )
						{					
							eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE;
							
							m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
						}			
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
	
	/// <summary>
	/// Clones the hand attack template. When riding with a pet present it spawns at the pet and
	/// aims there; otherwise it uses the focus transform.
	/// </summary>
	public void OnLongDistanceHitPlayerSkill()
	{
		OnEventSound(this.gameObject, eID.MONSTER_ZOMBIE_ATTACK);
		
		GameObject ProjectTileClone 					= (GameObject) UnityEngine.Object.Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.DEADMAN_HAND_ATK), Vector3.zero, Quaternion.identity);		
		if(SingltonBase<DHGlobal>.Instance.g_bRiderOn == true && DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PET) != null)
		{
			ProjectTileClone.transform.position 	= DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PET).transform.position;	
		}
		else
		{
			ProjectTileClone.transform.position 	= OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position;	
		}
		
		ProjectTileClone.transform.rotation 		= OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).rotation;
		
		ProjectTileClone.SetActive(true);
		
		if(SingltonBase<DHGlobal>.Instance.g_bRiderOn == true && DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PET) != null)
		{
			ProjectTileClone.GetComponent<DHDeadMan_HandParent>().OnSendMessageByUndead(m_Transform, DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PET).transform.position);
		}
		else
		{
			ProjectTileClone.GetComponent<DHDeadMan_HandParent>().OnSendMessageByUndead(m_Transform, OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position);
		}
		
		ProjectTileClone.transform.forward 			= m_Transform.forward;
	}
	
	/// <summary>
	/// Damage applies only within 3.2 squared, about 1.79 units.
	/// </summary>
	public void OnEnemyHitPlayerSkill()
	{		
		float fDistanceBWN = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
				
		if(fDistanceBWN <= 3.2f)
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
	/// Sets the _Amount value on every material and returns false once the value reaches 1, true
	/// below it.
	/// </summary>
	bool OnChangeMount(float fValue)
	{		
		foreach(Material sSkinMat in objSkinMeshRender.GetComponent<Renderer>().materials)
		{
			sSkinMat.SetFloat("_Amount", fValue);
		}
		
		if( fValue >= 1.0 )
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
	
	
	/// <summary>
	/// Turns toward the target every 0.25 s rather than every frame.
	/// </summary>
	IEnumerator IELateUpdate()
	{
		while( isEnemyDie == false )
		{			
			this.LookAtTarget();
			yield return new WaitForSeconds(0.25f);
		}
	}
	
		
	/// <summary>
	/// The isPassAleady guard makes the death run once per spawn. Blood spawns 0.5 units up and
	/// shares this enemy's parent, so it stays in place after Destroy.
	/// </summary>
	public void SetDestroy(Transform Inplayer, GameObject InBlood)
	{		
		if(isPassAleady == true)
		{
			return;
		}
		isPassAleady = true;
		
		GameObject Blood = (GameObject) UnityEngine.Object.Instantiate( InBlood, this.transform.position + new Vector3(0,0.5f,0) , Quaternion.identity);
		Blood.transform.parent 		= this.transform.parent;
		
				
		SetNextState( EnemyState.DIE_STAND , 13);			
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
	
	
	public  bool	m_bFinishWork
	{
		get{ return bFinish; }
		set{    bFinish = value; }
	}
	
	/// <summary>
	/// Returns HitedCount as kept by the base class.
	/// </summary>
	public int GetCount()
	{
		return HitedCount;
	}
}
