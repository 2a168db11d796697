/*
 * Drives a champion boss enemy through a coroutine state machine of appear, idle, follow, attack,
 * freeze and death, on top of EnemyAIBase. SetCSV scales its health, attack, defence and reward
 * experience from the saved chapter progress, game mode and difficulty, while SetLevel fixes the
 * squared distance thresholds the states compare against. Each state coroutine loops while
 * eCurrentState still matches it, chooses a successor with SetNextState and hands over through
 * NextState. Shader swaps on the skinned mesh show hit blinks, the intro reveal and the in-attack
 * outline. Two left-hand projectile slots alternate so that one shot can be charging while the
 * previous one is in flight.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHBoss_Champ_DeadMan : EnemyAIBase
{
	public GameObject	OnFXShowWhrle;
	public GameObject   OnFXAnimation;

	public Transform	m_DisSolvPosition;
	/// <summary>
	/// Picks which of the two hand FX slots OnSpecialAttack uses; 0 means FX_objLeftHand, 1 means
	/// FX_objLeftHand2, and it flips after each release.
	/// </summary>
	int					iSwitch;

	bool				bFinish;

	public bool			m_bFinishWork
	{
		get{ return bFinish; }
		set{ bFinish = value; }
	}

	public Transform m_LeftHand = null;
	private GameObject FX_objLeftHand = null;
	private GameObject FX_objLeftHand2 = null;

	public int GetCount()
	{
		return HitedCount; 
	}

	/// <summary>
	/// The distance fields hold squared distances, so they are compared against sqrMagnitude
	/// without a square root.
	/// </summary>
	float _moveDistanceSquared = 20;
	float _idleDistanceSquared = 20;

	public float firingAngle = 45.0f;
	public float gravity = 8.0f;

	/// <summary>
	/// The thresholds are squared, so 500 is about 22.4 units, 100 is 10 units and 5.5 is about
	/// 2.35 units of real distance. The effect FX and the biped start hidden until
	/// OnStartAnimationBoss reveals them.
	/// </summary>
	public override void SetLevel()
	{
		m_bPlayerDie = false;
		_moveDistanceSquared = 500;
		_idleDistanceSquared = 100;
		_minAttackEffectRangeSquared = 5.5f;

		originshader	 	= Shader.Find("Mobile/Bumped Diffuse");
		Blinkshader 		= Shader.Find("Character/Ghost Shader");
		OutLineshader		= Shader.Find("DungenHunter/RimLighting/Bumped");

		DisolveShader		= Shader.Find("HotCake/DisSolve");

		if(objSkinMeshRender == null)
		{
			objSkinMeshRender = transform.Find("goblin ranger");		
		}
		OnBlink(false, 0);

		enemydLayer				= LayerMask.NameToLayer("Enemy");
		PlayerdLayer			= LayerMask.NameToLayer ("Player");

		m_bHIted				= false;
		isEnemyDie				= false;

		OnFXShowWhrle.SetActive(false);
		m_Biped.gameObject.SetActive(false);
	}
	protected override void OnBlink(bool Blink, int id)
	{
		if(objSkinMeshRender == null)
			return;

		if(m_bHitBlinkWoking == true)
			return;

		if(Blink == true)
		{
			foreach(Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				child.shader 					= Blinkshader;
				child.SetColor("_RimColor",new Color(1.0f, 1.0f, 1.0f, 0.0f));
				child.SetFloat ("_Brightness",3);
				child.SetFloat ("_RimPower",0.2f);
				m_bHitBlinkWoking = true;
			}
		}else{
			foreach(Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				// Outside a blink, the red rim-light outline marks that the boss is in its attack
				// area, set by ATTACKING_STATE through SetInArea(true). Otherwise the plain bumped
				// shader is restored.
				if(m_isInArea == true)
				{
					child.shader 					= OutLineshader;
					child.SetColor("_RimColor",new Color(1.0f, 0.0f, 0.0f));
					child.SetFloat ("_RimPower",1.5f);
				}else{
					child.shader					= originshader;
				}
			}
		}
	}
	public override void AddAnimation()
	{
		m_Enmeynimation				= GetComponent<DHChampBossAnimation>() as DHChampBossAnimation;

		m_EnemyType					= m_Enmeynimation.m_EnemyType;
	}
	public override void Initialize()
	{
		m_bHitBlinkWoking			= false;

		// OnDestroy removes this observer, so a notification posted after destruction does not
		// reach this object.
		DHNotificationCenter.instance.AddObserver(this, OnStartShowAnimation, "OnStartShowAnimation");
	}
	protected override void SetCSV()
	{
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			SingltonBase<DHGlobal>.Instance.m_iGameLevel	= DHUtility.GetBossLevel();
		}

		int nAtk						= DHGameBalance.GetAtkLv();
		int nDef						= DHGameBalance.GetDefLv();
		int nHp							= DHGameBalance.GetHpLevel();
		int nExp						= DHGameBalance.GetEXP();

		// Progress keys are per character. The warrior reads the unsuffixed keys, and other
		// characters append their player index. Crack of Time uses the highest chapter reached
		// instead of the current one.
		int nCurrentLevel				= TPlayerPrefs.GetInt("cur_chap_normal", 0);

		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			nCurrentLevel				= TPlayerPrefs.GetInt("max_chap_lv", 0);
		}

		if(DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
		{
			nCurrentLevel = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);

			if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
			{
				nCurrentLevel = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			}
		}

		nCoin_Bunus						= DHGlobal.s_ScriptCSVPool.ChampBossTable[1].rewardcoin;

		// Health is the chapter bonus plus the balance level plus the slider bonus, then scaled
		// below. For example, 1000 with ExploreLv 2 becomes 1000 + 1000*2 = 3000, and Crack of
		// Time then adds 20% to reach 3600.
		enemy_hp						= DHGameBalance.GetAddHPByChapter_ChampBoss(nCurrentLevel, CHAMP_BOSS.BIG_DEADMAN) + nHp + AddHP_By_Slider;

		if(m_bIamFinalExplodeMode_Boss)
		{
			int nAmugi						= TPlayerPrefs.GetInt("ExploreLv", 0);

			enemy_hp						= enemy_hp + enemy_hp * nAmugi;
		}

		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			enemy_hp	= enemy_hp + (enemy_hp * 0.2f);
		}

		fOrinAtkDmgByEnemy				= DHGameBalance.GetAddAtkByChapter_ChampBoss(nCurrentLevel, CHAMP_BOSS.BIG_DEADMAN) + nAtk + AddATK_By_Slider;
		fEnemyDef						= DHGameBalance.GetAddDefByChapter_ChampBoss(nCurrentLevel, CHAMP_BOSS.BIG_DEADMAN) + nDef + AddDef_By_Slider;

		fAttackDemageByEnemy			= DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
		fAtkDemagePetByEnemy			= DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

		// Hero mode grants hard plus normal experience, Hard grants hard only, and every other
		// mode grants normal. Crack of Time then overrides all of these to zero.
		if(SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
		{
			iEnemyExpToPlayer					= DHGlobal.s_ScriptCSVPool.ChampBossTable[1].hard_exp + DHGlobal.s_ScriptCSVPool.ChampBossTable[1].normal_exp + nExp;		
		}else if(SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
		{
			iEnemyExpToPlayer					= DHGlobal.s_ScriptCSVPool.ChampBossTable[1].hard_exp + nExp;	
		}else{
			iEnemyExpToPlayer					= DHGlobal.s_ScriptCSVPool.ChampBossTable[1].normal_exp + nExp;	
		}

		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			iEnemyExpToPlayer					= (0);
		}

		ForTest();
	}
	public override void InitialFindScript()
	{
		isPassAleady			= false;
	
		// Adds a NavMeshAgent when the prefab has none, so the later agent calls in the states
		// always have an agent to work on.
		agent					= GetComponent("NavMeshAgent") as NavMeshAgent;

		if(agent == null)
		{
			gameObject.AddComponent<NavMeshAgent>();
		
			agent				= GetComponent("NavMeshAgent") as NavMeshAgent;
		}
		agent.avoidancePriority	= 70;

		agent.stoppingDistance 	= 0.5f;
	}
	public override void AddEvent()
	{
		if(m_DHDungeonPoolManager == null)
		{
			m_DHDungeonPoolManager 							= DHUIScene.DungeonManager.m_PoolManager;
		}
		// These subscriptions are undone in OnDestroy. Without that, the player controller would
		// keep calling into a destroyed enemy.
		OnEventSound										+= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;

		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
	}
	public override void SetOption(EnemyOption InEnemyOption)
	{
		if(InEnemyOption == EnemyOption.BOSS_ZONE)
		{
			_moveDistanceSquared						= 40f;
			_idleDistanceSquared						= Mathf.Min(_idleDistanceSquared, _moveDistanceSquared);
		}	
	}
	void OnDestroy()
	{
		m_DHDungeonPoolManager						= null;

		OnEventSound								-= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
		
		GetHitedMessage								-= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;

		DHNotificationCenter.instance.RemoveObserver(this, "OnStartShowAnimation");
	}
	public override void AddCollider()
	{
		// AddComponent sets the centre, and the following GetComponent calls adjust the same
		// capsule. It starts as a trigger, and FOLLOWING_STATE turns that off while it walks.
		gameObject.AddComponent<CapsuleCollider>().center 	= new Vector3(0, 0.5f, 0);
		gameObject.GetComponent<CapsuleCollider>().radius 	= 0.5f;
		gameObject.GetComponent<CapsuleCollider>().height 	= 2.5f;
		gameObject.GetComponent<CapsuleCollider>().isTrigger= true;
	}
	public override void AddGaugeBar()
	{
		m_Gauge 															= Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity) as GameObject;
		scriptEnemyGauge													= m_Gauge.GetComponent<EnemyGauge>() as EnemyGauge;

		m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
		m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.35f);


		m_Gauge.transform.localScale										= new Vector3(1.6f, 1.6f, 1.6f);
		// The gauge is created hidden and follows this transform at the given height offset.
		m_Gauge.gameObject.SetActive(false);
	}
	IEnumerator ICE_STATE()
	{
		// A four-second freeze: physics sleeps and animation stops, the loop polls each frame
		// until the deadline passes, then the boss returns to idle.
		float	fTime			= Time.time + 4.0f;

		SetInArea(false);

		if(GetComponent<Rigidbody>() != null)
		{
			
			GetComponent<Rigidbody>().useGravity					= false;		
			GetComponent<Rigidbody>().Sleep();
		}

		m_Enmeynimation.AnimationStop();

		bool	isWorking			= true;
		while(isWorking)
		{
			if(Time.time - fTime > 0)
			{
				isWorking = false;				
			}
			yield return new WaitForEndOfFrame ();
		}	

		m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
		SetNextState(EnemyState.IDLE, 2);
		NextState();
	
	}
	IEnumerator APPEAR_STATE()
	{
		SetInArea(false);

		float	fDelayTime 			= 1.25f;

		// Each pass replays the appear animation and restarts the reveal coroutine. The loop
		// repeats every 1.25 seconds plus a frame for as long as the state stays APPEAR.
		while(eCurrentState == EnemyState.APPEAR)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
			SetNextState(EnemyState.IDLE, 5);
			StartCoroutine("OnStartAnimationBoss");

			yield return new WaitForSeconds(fDelayTime);


			yield return new WaitForEndOfFrame();
		}
		NextState();
	}
	public void OnStartShowAnimation(object obj)
	{
		StartCoroutine("OnStartAnimationBoss");
	}
	/// <summary>
	/// Reveals the boss by forcing the ghost shader with a red rim, then fading rim power from 2 to
	/// 0 at 0.75 per second. Over the 1.5-second loop ft reaches about 1.1, and Lerp clamps that to
	/// 0. It then restores the original shader, shows the biped and moves to IDLE.
	/// </summary>
	IEnumerator OnStartAnimationBoss()
	{
		yield return new WaitForEndOfFrame();

		objSkinMeshRender.gameObject.SetActive(true);	

		if(OnFXShowWhrle != null)
		{
			OnFXShowWhrle.SetActive(true);
		}

		if(OnFXAnimation != null)
		{
			OnFXAnimation.GetComponent<Animation>()["Take_001"].speed = 0.65f;
		}
	
		foreach(Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
		{
			child.shader 					= Blinkshader;
			child.SetColor("_RimColor",new Color(1.0f, 0.0f, 0.0f, 1.0f));
			child.SetFloat ("_RimPower",2f);
			child.SetFloat ("_Brightness",3);
		}

		float	fTime			= Time.time + 1.5f;
		float	ft				= 0.0f;
		while(Time.time - fTime < 0)
		{
			ft += Time.deltaTime * 0.75f;

			foreach(Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
			{		
				child.SetFloat ("_RimPower",Mathf.Lerp( 2, 0, ft));

			}
			yield return new WaitForEndOfFrame ();
		}

		foreach(Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
		{
			child.shader 					= originshader;
			child.SetColor("_RimColor",new Color(0.15f, 0.01f, 0.01f, 1.0f));
			child.SetFloat ("_RimPower",0.5f);
		}
		
		m_Biped.gameObject.SetActive(true);
		SetNextState(EnemyState.IDLE, 2);
		NextState();
	}
	IEnumerator IDLE_STATE()
	{
		SetInArea(false);
	
		if(GetComponent<Rigidbody>() != null)
		{			
			GetComponent<Rigidbody>().useGravity					= false;		
			GetComponent<Rigidbody>().Sleep();
		}
		yield return new WaitForEndOfFrame ();

		// Random.Range with ints excludes 100, so the shout plays on 51 to 99, which is 49 chances
		// in 100.
		int irnd = Random.Range(0, 100);
		if(irnd > 50) OnEventSound(gameObject, eID.MONSTER_ZOMBIE_SHOUT);

		if(agent.enabled)
		{
			agent.Stop();
		}

		while(eCurrentState == EnemyState.IDLE)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);

			if(!m_bPlayerDie)
			{

				// Inside 5.5 squared the boss attacks at once. Inside the idle radius it starts
				// following. Farther away it keeps idling. When the player is dead it only loops
				// the idle animation.
				float enemyDistance						= (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;

				if(enemyDistance < _minAttackEffectRangeSquared)		
				{			
					SetNextState(EnemyState.ATTACKING,12); 
				}
				else if(enemyDistance < _idleDistanceSquared)			
				{
					SetNextState(EnemyState.FOLLOWING, 4); 

					yield return new WaitForEndOfFrame ();
				}
			}
			yield return new WaitForEndOfFrame ();
		}
		NextState();

	}
	IEnumerator FOLLOWING_STATE()
	{
		SetInArea(false);
	
		// While walking, physics is live and the capsule becomes solid so the boss collides with
		// the scene. ATTACKING_STATE puts it back to a sleeping trigger.
		if(GetComponent<Rigidbody>() != null)
		{			
			GetComponent<Rigidbody>().WakeUp();
			GetComponent<Rigidbody>().useGravity					= true;
			GetComponent<Rigidbody>().isKinematic					= false;
			
			GetComponent<CapsuleCollider>().isTrigger				= false;
		}

		if(!m_bCurrentDie())
		{
			if(!agent.enabled)
			{
				agent.enabled 	= true;
			}
		}
		yield return new WaitForEndOfFrame ();

		// About half the time the attack trigger distance grows sevenfold, from 5.5 to 38.5
		// squared (about 6.2 units). That lets the boss stop early and use its ranged attack.
		int		AddDistance		= 1;
		if(Random.Range(0, 100) > 50)
		{
			AddDistance = 7;
		}

		while(eCurrentState == EnemyState.FOLLOWING)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);

			Vector3 difference 									= OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
			float distanceSquared 								= difference.sqrMagnitude;

			if(agent.enabled)
			{
				agent.Resume();
				
				agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
			}

			// Both checks run each frame. Going beyond the move distance gives up and idles, and
			// coming inside the scaled attack radius switches to attacking.
			if(distanceSquared 	> _moveDistanceSquared) 		
			{
				SetNextState(EnemyState.IDLE,5); 
			}

			if(distanceSquared 	< _minAttackEffectRangeSquared * AddDistance)		
			{			
				SetNextState(EnemyState.ATTACKING,6); 

			}

			yield return new WaitForEndOfFrame ();
		}
		NextState();
	}
	IEnumerator OnBlinkTime()
	{
		// Ends the blink by clearing the busy flag before calling OnBlink(false), because OnBlink
		// ignores any call while that flag is set.
		OnBlink(true, 60);

		yield return new WaitForSeconds(0.25f);

		m_bHitBlinkWoking			= false;
		OnBlink(false, 60);
	}
	IEnumerator DIE_STAND_STATE()
	{
		if(GetComponent<Collider>().enabled == false)
		{
			yield return null;
		}
		isEnemyDie							= true;
		OnBlink(true, 3);

		agent.enabled						= false;

		OnEventSound(gameObject, eID.MONSTER_DIE);

		// A victory message goes to the player in every mode except Crack of Time and the
		// battlefield. Pet exploration sends it only when this is the final boss.
		switch(SingltonBase<DHGlobal>.Instance.g_eGameMode)
		{
		case eGameMode.SINGLE_BOSS_RAID:																	DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);	break;
		case eGameMode.EXPLORE_FOR_PET:		if(m_bIamFinalExplodeMode_Boss){		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);	}		break;
		case eGameMode.CRACK_OF_TIME:
		case eGameMode.DF_BATTLE_FIELD:																		break;
		default:																							DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);	break;
		}

		OnBlink(false, 4);
		OnDieGroundFX();
		OnDieSkeleton_Explde();
	
		GetHitedMessage(gameObject, eID.MONSTER_DIE);

		OnGoundOff();

		OnBonus();

		// Destroying the object also runs OnDestroy, which removes the event and notification
		// subscriptions.
		Destroy(gameObject);
	}
	IEnumerator ATTACKING_STATE()
	{
		SetInArea(true);

		if(agent.enabled)
		{
			agent.Stop();
		}

		if(GetComponent<Rigidbody>() != null)
		{
			
			GetComponent<Rigidbody>().useGravity					= false;		
			GetComponent<Rigidbody>().Sleep();
		}

		if(GetComponent<Collider>() != null)
		{
			GetComponent<Collider>().isTrigger						= true;
		}

		// Each pass takes one of three bands. Inside 5.5 squared it plays the melee ATTACK01.
		// Beyond 5.5*5.5 = 30.25 squared it returns to following. In between it plays the ranged
		// ATTACK02. Each attack waits 80% of its clip length before the next check.
		while(eCurrentState == EnemyState.ATTACKING)
		{
			bool	bHandled			= false;

			if(OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
			{		
				if((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
				{

					if(!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
					{			
						m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);

						float		fDelay				= m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.ATTACK01);
						yield return new WaitForSeconds(fDelay * 0.8f);	

					}
					bHandled = true;

				}
			}

			if(!bHandled && OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
			{		
				if((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude > _minAttackEffectRangeSquared * 5.5f)
				{
					if(!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) && !m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02) )
					{
						// The state is written directly instead of through SetNextState, so the
						// while condition fails and NextState runs. This happens only once no
						// attack clip is still playing, so a swing is never cut off.
						eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE;
						m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
					}
					bHandled = true;
				}
			}


			if(!bHandled && !m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02))
			{
				m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK02);
				float		fDelay				= m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.ATTACK02);
				yield return new WaitForSeconds(fDelay * 0.8f);
			}

			yield return new WaitForEndOfFrame ();
		}
		
		NextState();
	}

	public void OnSpecialAttack(int nReadyStep)
	{
		// A step-0 call spawns the projectile in the chosen slot, parented to the left hand so it
		// follows the animation. Any other step detaches it to the level, gives it the boss's
		// attack damage and target, and flips iSwitch to the other slot.
		if(iSwitch == 0)
		{
			if(nReadyStep == 0)
			{
				FX_objLeftHand 						= Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_EXPLORE_SHOT) as GameObject, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
				
				FX_objLeftHand.transform.parent		= m_LeftHand;
				FX_objLeftHand.transform.localPosition 	= Vector3.zero;
	
			
				FX_objLeftHand.SetActive(true);
			}else{
				OnEventSound(gameObject, eID.SND_DEADMAN_BOSS_SKILL);

				FX_objLeftHand.transform.parent 	= m_Transform.parent;

				FX_objLeftHand.GetComponent<DHFX_ShotExplpre>().SetDemage(fAttackDemageByEnemy, m_Transform, targetPlayer);

				iSwitch = 1;
			}
		}else{
			if(nReadyStep == 0)
			{
				FX_objLeftHand2 					= Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_EXPLORE_SHOT) as GameObject, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			
				FX_objLeftHand2.transform.parent			= m_LeftHand;
				FX_objLeftHand2.transform.localPosition 	= Vector3.zero;
				
		
				FX_objLeftHand2.SetActive(true);

			}else{
				OnEventSound(gameObject, eID.SND_DEADMAN_BOSS_SKILL);

				FX_objLeftHand2.transform.parent 	= m_Transform.parent;

				FX_objLeftHand2.GetComponent<DHFX_ShotExplpre>().SetDemage(fAttackDemageByEnemy, m_Transform, targetPlayer);

				iSwitch = 0;
			}
		}
	}

	public void OnEnemyHitPlayerSkill()
	{
		// A skill hit counts only within 3 squared, about 1.73 units, of the attack focus.
		float		nFocusDistance 					= (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;	

		if(nFocusDistance <= 3f)
		{	
			OnEventSound(gameObject, eID.MONSTER_ZOMBIE_ATTACK);
			OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);	
		}
	}
	protected override void OnInsideHited_FX()
	{
		OnEventSound(gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
	}
	/// <summary>
	/// Writes the same _Amount to every material. It returns false once the value reaches 1, so a
	/// caller stepping the value can stop there.
	/// </summary>
	bool OnChangeMount(float fValue)
	{
		foreach(Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
		{
			child.SetFloat ("_Amount",fValue);		
		}
		if(fValue >= 1)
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
		LookAtTarget();
	}

	public void SetDestroy(Transform Inplayer, GameObject InBlood)
	{
		// isPassAleady makes this run once per life. Repeat calls spawn no extra blood and do not
		// restart the death state. InitialFindScript resets the flag.
		if(isPassAleady) return;

		isPassAleady 											= true;

		GameObject goblin_bloodeffect 							= Instantiate(InBlood, transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity) as GameObject;
		goblin_bloodeffect.transform.parent						= transform.parent;


		SetNextState(EnemyState.DIE_STAND,13);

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
}
