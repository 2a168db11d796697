/*
 * Drives a spider champion boss as a set of state coroutines named after EnemyState values
 * (APPEAR, IDLE, FOLLOWING, ATTACKING, STUN, ICE, DIE_STAND). Each state loops once per frame
 * while eCurrentState still matches, picks the next state with SetNextState from squared distances
 * to the focused target, and hands control on with NextState. SetLevel and SetCSV prepare shaders,
 * ranges and stats from saved chapter progress and game mode. AddEvent subscribes to the dungeon's
 * sound and player events and OnDestroy unsubscribes them. A spider list shared through DHGlobal
 * tracks spawned eggs: SetLevel creates it, OnShoutToPlayerAttack prunes and refills it, and
 * OnDestroy clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

public class DHBoss_Chmap_Arachnid : EnemyAIBase
{
	public GameObject m_objEgg;
	public GameObject OnFXShowWhrle;
	public GameObject OnFXAnimation;
	public Transform m_DisSolvPosition;
	bool bFinish = false;

	/// <summary>
	/// Squared distances, so they compare directly with sqrMagnitude and need no square root;
	/// SetLevel and SetOption replace these starting values.
	/// </summary>
	float _moveDistanceSquared = 20.0f;
	float _idleDistanceSquared = 20.0f;

	public float firingAngle = 45.0f;
	public float gravity = 8.0f;

	/// <summary>
	/// Undoes AddEvent's subscriptions so the dungeon's managers keep no delegates pointing at this
	/// destroyed boss, then empties and drops the shared spider list.
	/// </summary>
	void OnDestroy()
	{
		m_DHDungeonPoolManager = null;

		OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
		GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
		DHNotificationCenter.instance.RemoveObserver(this, "OnStartShowAnimation");

		if(SingltonBase<DHGlobal>.Instance.SpiderEnemyList != null)
		{		
			SingltonBase<DHGlobal>.Instance.SpiderEnemyList.Clear();
			SingltonBase<DHGlobal>.Instance.SpiderEnemyList = null;
		}
	}
	/// <summary>
	/// With these squared ranges the boss attacks inside about 1.58 units (sqrt 2.5), starts
	/// chasing inside 10 units (sqrt 100), and gives up the chase beyond about 22.4 units (sqrt
	/// 500).
	/// </summary>
	public override void SetLevel()
	{
		m_bPlayerDie = false;
		_moveDistanceSquared = 500.0f;
		_idleDistanceSquared = 100.0f;
		_minAttackEffectRangeSquared = 2.5f;
		
		originshader = Shader.Find("Mobile/Bumped Diffuse");
		Blinkshader = Shader.Find("Character/Ghost Shader");
		OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
		DisolveShader = Shader.Find ("HotCake/DisSolve");
		
		if(objSkinMeshRender == null)
		{
			objSkinMeshRender = transform.Find("goblin ranger");
		}	

		// Runs after the shaders are found, so the non-blink branch can assign originshader or
		// OutLineshader.
		OnBlink(false,0);
		
		enemydLayer = LayerMask.NameToLayer("Enemy");
		PlayerdLayer = LayerMask.NameToLayer("Player");
		m_bHIted = false;
		isEnemyDie = false;

		OnFXShowWhrle.SetActive(false);

		// Each SetLevel call replaces the shared list, so any eggs tracked before are no longer
		// counted.
		SingltonBase<DHGlobal>.Instance.SpiderEnemyList = new List<GameObject>();
	}
	
	/// <summary>
	/// m_bHitBlinkWoking acts as a latch: once a blink starts, every later call is ignored,
	/// including Blink=false, until something clears the flag, as OnBlinkTime does before restoring
	/// the shader.
	/// </summary>
	protected override void OnBlink(bool Blink, int id)
	{
		if(objSkinMeshRender == null)
		{
			return;	
		}
		
		if(m_bHitBlinkWoking )
		{
			return;
		}
		
		if(Blink)
		{
			foreach(Material material in  objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				material.shader = Blinkshader;
				material.SetColor("_RimColor", new Color(1,1,1, 0));
				material.SetFloat("_Brightness",3.0f);
				material.SetFloat("_RimPower", 0.2f);	
				m_bHitBlinkWoking = true;
			}
		}
		else
		{
			foreach(Material material in objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				// Inside the attack area (set by SetInArea(true) in ATTACKING_STATE) the material
				// gets a red rim outline; otherwise it goes back to the plain shader.
				if(m_isInArea)
				{
					material.shader = OutLineshader;
					material.SetColor("_RimColor", new Color(1,0,0, 1));
					material.SetFloat("_RimPower", 1.5f);
				}
				else
				{
					material.shader = originshader;
				}
			}
		}
	}	

	public override void AddAnimation()
	{
		m_Enmeynimation = GetComponent<DHChampBossAnimation>();
		m_EnemyType = m_Enmeynimation.m_EnemyType;
	}
	
	public override void Initialize()
	{
		m_bHitBlinkWoking 	= false;
		m_bIdle_working		= false;
	}
	
	protected override void SetCSV()
	{
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
		}

		int fAtkLv = DHGameBalance.GetAtkLv();
		int fDefLv = DHGameBalance.GetDefLv();
		int iHpLevel = DHGameBalance.GetHpLevel();
		int iEXP = DHGameBalance.GetEXP();
		int bossEXP = DHGameBalance.GetBossEXP();
		// The chapter key depends on mode and character: the warrior reads "cur_chap_normal" or,
		// in CRACK_OF_TIME, "max_chap_lv"; any other character reads the same keys with its player
		// index appended.
		int nMaxChapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
		
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			nMaxChapter = TPlayerPrefs.GetInt("max_chap_lv", 0);
		}
		
		if(DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
		{
			nMaxChapter = TPlayerPrefs.GetInt("cur_chap_normal_" +( int)DHGlobal.g_CurrentPlayerIndex, 0);
			
			if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
			{
				nMaxChapter = TPlayerPrefs.GetInt("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			}
		}
		
		enemy_hp					= DHGameBalance.GetAddHPByChapter_ChampBoss( nMaxChapter, CHAMP_BOSS.ARACHNID)  + iHpLevel + AddHP_By_Slider;

		if(m_bIamFinalExplodeMode_Boss)
		{
			int iExploreLv = TPlayerPrefs.GetInt("ExploreLv",0);
			// Scales HP by (1 + ExploreLv): for example 1000 HP at ExploreLv 2 becomes 3000.
			enemy_hp = enemy_hp + (enemy_hp * iExploreLv);
		}


		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			// CRACK_OF_TIME adds 20 percent, so 1000 becomes 1200; this applies after the explore
			// scaling above.
			enemy_hp = enemy_hp + (enemy_hp * 0.2f);
		}

		fOrinAtkDmgByEnemy			= DHGameBalance.GetAddAtkByChapter_ChampBoss( nMaxChapter,CHAMP_BOSS.ARACHNID) + fAtkLv + AddATK_By_Slider;
		fEnemyDef					= (DHGameBalance.GetAddDefByChapter_ChampBoss( nMaxChapter, CHAMP_BOSS.ARACHNID) + fDefLv + AddDef_By_Slider); 

		// HERO mode grants the hard and normal experience together, HARD grants only the hard
		// value, and any other mode grants the normal value, each plus the level and boss bonuses.
		if( SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO)
		{
			iEnemyExpToPlayer			= DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)MIDDLE_BOSS.BATMEN].hard_exp + DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)MIDDLE_BOSS.BATMEN].normal_exp + iEXP + bossEXP;
		}
		else if( SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD)
		{
			iEnemyExpToPlayer			= DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)MIDDLE_BOSS.BATMEN].hard_exp + iEXP + bossEXP;
		}
		else
		{
			iEnemyExpToPlayer			= DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)MIDDLE_BOSS.BATMEN].normal_exp + iEXP + bossEXP;
		}
		
		nCoin_Bunus					= DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)CHAMP_BOSS.ARACHNID].rewardcoin;
		fAttackDemageByEnemy		= DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);



		fAtkDemagePetByEnemy		= DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			// CRACK_OF_TIME overrides whatever experience was chosen above, so that mode grants
			// none.
			iEnemyExpToPlayer = 0;
		}

		ForTest();
	}	
	
	public override void InitialFindScript()
	{
		// Resets the one-shot guard used by SetDestroy.
		isPassAleady = false;
		agent = (NavMeshAgent)  GetComponent("NavMeshAgent");
		if( agent == null)
		{
			// Adds a NavMeshAgent when the prefab has none, then fetches it again so agent is not
			// left null.
			gameObject.AddComponent<NavMeshAgent>();
			agent = (NavMeshAgent)  GetComponent("NavMeshAgent");
		}

		agent.avoidancePriority = 70;
		agent.stoppingDistance = 0.5f;		
	}
	
	public override void AddEvent()
	{
		if(m_DHDungeonPoolManager == null)
		{
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}

		OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
	}

	
	/// <summary>
	/// In a boss zone the chase range shrinks to about 6.3 units (sqrt 40), and the idle range is
	/// clamped so it never exceeds it: 100 becomes 40. A later SetLevel call would overwrite both
	/// values.
	/// </summary>
	public override void SetOption(EnemyOption InEnemyOption)
	{
		if(InEnemyOption == EnemyOption.BOSS_ZONE)
		{
			_moveDistanceSquared = 40.0f;
			_idleDistanceSquared = Mathf.Min(_idleDistanceSquared, _moveDistanceSquared);
		}
	}

	public override void AddCollider()
	{
		// Starts as a trigger; FOLLOWING_STATE turns it solid while a Rigidbody drives movement,
		// and ATTACKING_STATE makes it a trigger again.
		gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0,0.5f,0);
		gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;	
		gameObject.GetComponent<CapsuleCollider>().height = 2.5f;	
		gameObject.GetComponent<CapsuleCollider>().isTrigger = true;	
	}
	
	public override  void AddGaugeBar()
	{
		m_Gauge						= (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"),Vector3.zero,Quaternion.identity);
		scriptEnemyGauge 			= m_Gauge.GetComponent<EnemyGauge>();
		
		m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
		m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.35f);
		m_Gauge.transform.localScale = new Vector3(1.6f,1.6f,1.6f);
		
		// The gauge is created hidden.
		m_Gauge.gameObject.SetActive(false);
	}
	
	protected override IEnumerator STUN_STATE()
	{
		// m_bStunWorking stops a second stun from stacking while one is running; an overlapping
		// call only waits a frame and returns.
		if(m_bStunWorking == false)
		{
			float fHight					= agent.height; 
			GameObject obj					= (GameObject) Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_STUN),m_Transform.position,Quaternion.identity); 
			obj.transform.parent			= m_Transform;
			obj.transform.localRotation			= Quaternion.identity;
			obj.transform.localPosition = new Vector3(0,fHight,0);
			
			obj.GetComponent<DeadTime>().deadTime = DHStun.stunTime;
			
			obj.SetActive(true);
			
			float fTime = Time.time + DHStun.stunTime;
			// Re-issues Stop and the idle animation every frame for DHStun.stunTime seconds, so
			// nothing else can restart movement during the stun.
			while(fTime - Time.time > 0.0f)
			{
				if(m_bCurrentDie() == false  &&  agent != null    &&  agent.enabled  ==  true )
				{
					agent.Stop();
				}

				m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);

				m_bStunWorking = true;
				yield return new WaitForEndOfFrame();				
			}

			StartCoroutine("OnBigBatUnLimitModeStart");
			
			m_bStunWorking = false;
			// Queues IDLE before resuming the agent, so NextState moves on to idle rather than
			// back into the stun.
			SetNextState(EnemyState.IDLE, 3);
			
			if(m_bCurrentDie() == false )
			{				
				if(agent.enabled  ==  true)
				{
					agent.Resume();
				}
			}	
			
			NextState();
		}
		else
		{
			yield return new WaitForEndOfFrame();	
		}
	}

	IEnumerator ICE_STATE()
	{
		// The boss stays frozen for 4 seconds with physics asleep and animation stopped, then
		// returns to idle.
		float fTime = Time.time + 4.0f;

		SetInArea(false);
		if(GetComponent<Rigidbody>() != null)
		{
			GetComponent<Rigidbody>().useGravity = false;
			GetComponent<Rigidbody>().Sleep();
		}
		
		m_Enmeynimation.AnimationStop();

		bool isWorking = true;
		while(isWorking)
		{	
			if(Time.time - fTime > 0.0f)
			{
				isWorking = false;
			}
			
			yield return new WaitForEndOfFrame();
		}

		m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);

		SetNextState(EnemyState.IDLE ,2);
		NextState();
	}

	IEnumerator APPEAR_STATE()
	{
		SetInArea(false);

		Vector3 VecterTemp							= m_Transform.position;
		// Sinks the boss to y = -5 and raises it to y = 0.5 over about one second. The Lerp factor
		// is the summed frame time, so at 0.5 s the height is -5 + 5.5 * 0.5 = -2.25.
		m_Transform.position = new Vector3(VecterTemp.x,-5.0f,VecterTemp.z);

		float fDealyTime							= Time.time + 1.0f;

		float fth = 0.0f;
		StartCoroutine("OnStartAnimationBoss");
		while(fDealyTime - Time.time > 0.0f)
		{	

			float ftheight = Mathf.Lerp(-5.0f,0.5f,fth += Time.deltaTime);
			m_Transform.position = new Vector3(VecterTemp.x,ftheight,VecterTemp.z);
			yield return new WaitForEndOfFrame();
		}

		m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
		yield return new WaitForEndOfFrame();

		SetNextState(EnemyState.IDLE ,5);
		NextState();
	}

	/// <summary>
	/// Notification entry point that runs the same reveal effect APPEAR_STATE starts; OnDestroy
	/// removes this observer.
	/// </summary>
	public void OnStartShowAnimation(object obj)
	{
		StartCoroutine("OnStartAnimationBoss");
	}
	
	IEnumerator OnStartAnimationBoss()
	{
		yield return new WaitForEndOfFrame();
		objSkinMeshRender.gameObject.SetActive(true);

		if(OnFXShowWhrle != null)
		{
			OnFXShowWhrle.SetActive(true);
		}

		OnFXShowWhrle.transform.localScale = new Vector3(2f,2f,2f);

		if(OnFXAnimation != null)
		{
			OnFXAnimation.GetComponent<Animation>()["Take_001"].speed = 0.65f;
		}

		foreach(Material material in objSkinMeshRender.GetComponent<Renderer>().materials)
		{
			material.shader = Blinkshader;
			material.SetColor("_RimColor", new Color(1,0,0, 1));
			material.SetFloat("_RimPower", 2.0f);
			material.SetFloat("_Brightness",3.0f);


		}

		// Over 2 seconds ft grows by half the frame time each frame, so it reaches about 1.0 and
		// the rim power fades from 2 to 0 before the original shader and a dark red rim are
		// restored.
		float fTime = Time.time + 2.0f;
		float ft = 0.0f;
		while( Time.time - fTime < 0.0f)
		{
			ft += (Time.deltaTime * 0.5f);

			foreach(Material material in objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				material.SetFloat("_RimPower", Mathf.Lerp(2f,0f,ft ));
			}

			yield return new WaitForEndOfFrame();	
		}

		foreach(Material material in objSkinMeshRender.GetComponent<Renderer>().materials)
		{
			material.shader = originshader;
			material.SetColor("_RimColor", new Color(0.15f , 0.01f, 0.01f, 1));
			material.SetFloat("_RimPower", 0.5f);
		}

		yield return new WaitForEndOfFrame();

		m_Biped.gameObject.SetActive(true);
	}
	
	IEnumerator IDLE_STATE()
	{
		// m_bIdle_working stops a second IDLE_STATE coroutine from running alongside this one;
		// Initialize resets it.
		if(m_bIdle_working == false)
		{
			m_bIdle_working = true;

			SetInArea(false);
			if(GetComponent<Rigidbody>() != null)
			{
				GetComponent<Rigidbody>().useGravity = false;
				GetComponent<Rigidbody>().Sleep();
			}

			yield return new WaitForEndOfFrame();	
			OnEventSound(gameObject, eID.SND_ARACHNID_SHOUT);

			// Each frame it checks the squared distance to the target: inside 2.5 it switches to
			// ATTACKING, inside the idle range it switches to FOLLOWING, and farther away it keeps
			// idling. It does no checks while m_bPlayerDie is set.
			while(eCurrentState == EnemyState.IDLE)
			{	
				m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
				if(m_bPlayerDie == false)
				{
					float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;
					if(enemyDistance < _minAttackEffectRangeSquared)
					{
						SetNextState(EnemyState.ATTACKING, 12);
					}
					else if( enemyDistance < _idleDistanceSquared)
					{
						SetNextState(EnemyState.FOLLOWING ,4);
						
						yield return new WaitForEndOfFrame();
					}
				}

				yield return new WaitForEndOfFrame();
			}
			
			NextState();

			m_bIdle_working = false;
		}

		yield return new WaitForEndOfFrame();
	}

	IEnumerator FOLLOWING_STATE()
	{	
		SetInArea(false);
		if(GetComponent<Rigidbody>() != null)
		{
			// Wakes physics and makes the collider solid, so the chasing boss collides rather than
			// passing through.
			GetComponent<Rigidbody>().WakeUp();
			GetComponent<Rigidbody>().useGravity = true;
			GetComponent<Rigidbody>().isKinematic = false;
			GetComponent<CapsuleCollider>().isTrigger = false;
		}

		if(m_bCurrentDie() == false )
		{
			if(agent.enabled == false)
			{
				agent.enabled = true;
			}
			agent.Resume();
		}
		yield return new WaitForEndOfFrame();	
		m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.MOVE, 1.35f);
		while(eCurrentState == EnemyState.FOLLOWING)
		{	
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);

			Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
			float distanceSquared = difference.sqrMagnitude;

			if(agent.enabled == true)
			{
				// Updates the destination every frame, so the agent follows a moving target.
				agent.Resume();
				agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
			}

			// Both checks run every frame: past the move range it drops back to IDLE, and within
			// attack range it switches to ATTACKING.
			if(distanceSquared > _moveDistanceSquared)
			{
				SetNextState(EnemyState.IDLE, 5);
			}

			if(distanceSquared < _minAttackEffectRangeSquared)
			{
				SetNextState(EnemyState.ATTACKING ,6);				
			}

			yield return new WaitForEndOfFrame();
		}

		NextState();
	}

	IEnumerator OnBlinkTime()
	{
		OnBlink(true, 60);
		yield return new WaitForSeconds(0.25f);
		// The latch must be cleared before OnBlink(false), or OnBlink would ignore the restore
		// call.
		m_bHitBlinkWoking = false;
		OnBlink(false, 60);
	}

	IEnumerator DIE_STAND_STATE()
	{
		if (!GetComponent<Collider>().enabled)
		{
			yield return null;
		}

		// Marked as dead before effects and notifications run, so code checking isEnemyDie sees
		// the death at once.
		isEnemyDie 				= true;

		OnBlink(true, 3);
		agent.enabled = false;
		OnEventSound(gameObject, eID.MONSTER_DIE);
		
		// Victory is posted in every mode except CRACK_OF_TIME and DF_BATTLE_FIELD; in
		// EXPLORE_FOR_PET it is posted only for the final boss.
		switch(SingltonBase<DHGlobal>.Instance.g_eGameMode )
		{
		case eGameMode.SINGLE_BOSS_RAID:
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.VICTORY_STAGE);
			break;

		case eGameMode.EXPLORE_FOR_PET:
			if(m_bIamFinalExplodeMode_Boss)
			{
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.VICTORY_STAGE);
			}
			break;

		case eGameMode.CRACK_OF_TIME:
			break;

		case eGameMode.DF_BATTLE_FIELD:
			break;
			
		default:
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.VICTORY_STAGE);
			break;
		}
		
		OnBlink(false, 4);
		OnDieGroundFX();
		OnDieSkeleton_Explde();
		GetHitedMessage(gameObject, eID.MONSTER_DIE);
		OnGoundOff();
		OnBonus();
		// Destroying the object triggers OnDestroy, which unsubscribes events and clears the
		// spider list.
		Destroy(gameObject);
	}
	
	IEnumerator ATTACKING_STATE()
	{
		SetInArea(true);
		if(agent.enabled  ==  true)
		{
			agent.Stop();
		}

		if(GetComponent<Rigidbody>() != null)
		{
			GetComponent<Rigidbody>().useGravity = false;
			GetComponent<Rigidbody>().Sleep();
		}

		if(GetComponent<Collider>() != null)
		{
			GetComponent<Collider>().isTrigger = true;
		}
		
		while(eCurrentState == EnemyState.ATTACKING)
		{
			// Inside attack range it plays ATTACK01 and waits for the clip to finish before
			// checking again; otherwise it plays APPEAR and waits.
			if(OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) && (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
			{
				if(m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false )
				{
					m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
					float fTime = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.ATTACK01);

					yield return new WaitForSeconds(fTime);
				}
			}
			else
			{
				if(m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.APPEAR) == false )
				{
					m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
					float fTime = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.ATTACK01);

					yield return new WaitForSeconds(fTime);
				}
			}

			if(OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
			{
				// Multiplying the squared range by 2 widens the radius by about 1.41, so with 2.5
				// the check reaches roughly 2.24 units. A target there with no attack clip playing
				// keeps the state and resets the current animation.
				if((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared*2)
				{
					if(eCurrentState == EnemyState.ATTACKING && m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
					{
						if(m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02) == false)
						{
							eCurrentState =((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) == true ? EnemyState.ATTACKING : EnemyState.IDLE);
							m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
						}
					}

					yield return new WaitForEndOfFrame();
				}
			}

			yield return new WaitForEndOfFrame();
		}

		NextState();
	}

	void OnShoutToPlayerAttack()
	{
 		OnEventSound(gameObject, eID.SND_ARACHNID_SHOUT);
		
		// Walks the list backwards to drop eggs that Unity has destroyed, which compare equal to
		// null, so removals do not shift entries still to be visited.
		if(SingltonBase<DHGlobal>.Instance.SpiderEnemyList.Count > 0)
		{
			GameObject obj;
			
			for(int i = SingltonBase<DHGlobal>.Instance.SpiderEnemyList.Count - 1 ; i >= 0 ; i--)
			{
				obj = SingltonBase<DHGlobal>.Instance.SpiderEnemyList[i];

				if(obj == null)
				{
					SingltonBase<DHGlobal>.Instance.SpiderEnemyList.Remove(obj);
				}
			}
		}



		
		// Refills only when fewer than 5 eggs remain; the integer Random.Range excludes its
		// maximum, so 5, 6 or 7 eggs spawn.
		if(SingltonBase<DHGlobal>.Instance.SpiderEnemyList.Count < 5 )
		{
			int CreateCout = Random.Range(5,8);
			
			GameObject current;
			for(int i = 0 ; i < CreateCout ; i++)
			{
				current = (GameObject)Instantiate	(m_objEgg, Vector3.zero, Quaternion.identity);
				// Parents the egg to the boss with zero local offset to place it at the boss, then
				// moves it under the boss's parent; Unity keeps the world position when the parent
				// changes, so the egg stays put but no longer follows the boss.
				current.transform.parent		= transform;
				current.transform.localPosition 	= Vector3.zero;
				current.transform.parent		= transform.parent;
				
				current.SetActive(true);

				if(SingltonBase<DHGlobal>.Instance.SpiderEnemyList != null)
				{
					SingltonBase<DHGlobal>.Instance.SpiderEnemyList.Add(current);
				}
			}
		}	

	}

	public void OnEnemyHitPlayerSkill()
	{
		OnEventSound(gameObject, eID.SND_ARACHNID_ATTACK);

		OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
	}

	protected override void OnInsideHited_FX()
	{
		OnEventSound(gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
	}

	/// <summary>
	/// Sets the dissolve amount on every material and returns false once the value reaches 1, so a
	/// caller can keep stepping it while this returns true.
	/// </summary>
	bool OnChangeMount(float fValue)
	{
		foreach(Material material in objSkinMeshRender.GetComponent<Renderer>().materials)
		{
			material.SetFloat("_Amount", fValue);
		}
		
		if(fValue >= 1.0)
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
		// Runs after the frame's Update calls, so the facing set here follows this frame's
		// movement.
		LookAtTarget();
	}
	
	public void  SetDestroy(Transform Inplayer, GameObject InBlood)
	{	
		// isPassAleady makes the kill run only once per lifetime, even if SetDestroy is called
		// repeatedly; InitialFindScript resets it.
		if(isPassAleady == true)
		{
			return;
		}

		isPassAleady = true;
		// The blood effect spawns half a unit above the boss and goes under the boss's parent, so
		// it outlives the boss, which DIE_STAND_STATE destroys.
		GameObject obj = (GameObject) Instantiate(InBlood,transform.position + new Vector3(0,0.5f,0),Quaternion.identity); 
		obj.transform.parent  = transform.parent;

		SetNextState(EnemyState.DIE_STAND ,13);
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
		get
		{
			return bFinish;
		}
		set
		{
			bFinish = value;
		}
	}

	public int GetCount()
	{
		return HitedCount;
	}
}
