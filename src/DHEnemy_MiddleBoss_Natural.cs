/*
 * Drives one mid-boss enemy as a set of coroutine states (appear, idle, follow, attack, frozen,
 * dying) that hand off to each other through SetNextState and NextState from EnemyAIBase.
 * SetLevel, AddAnimation, Initialize, SetCSV, InitialFindScript, AddEvent, AddCollider and
 * AddGaugeBar fill in the inherited setup: shaders, layers, stats, navigation agent, event links,
 * collider and health gauge. State changes are driven by squared distances to the focus transform
 * compared against the range fields, so no square roots are taken. Material shader swaps for hit
 * blinking and the red in-area outline share the m_bHitBlinkWoking flag, which locks out further
 * blink calls until OnBlinkTime clears it.
 */
using System.Collections;
using DungeonDLL;
using UnityEngine;
using System.Collections.Generic;
using System;


public class DHEnemy_MiddleBoss_Natural : EnemyAIBase 
{
	/// <summary>
	/// Trail effect objects toggled together by the show and hide helpers further down; IDLE_STATE
	/// hides all of them on entry.
	/// </summary>
	public GameObject[] m_RightTrailer;
	public GameObject[] m_LeftTrailer;
	public GameObject OnFXShowWhrle;
	public GameObject OnFXAnimation;
	public Transform m_DisSolvPosition;
	bool bFinish = false;
	/// <summary>
	/// Both distance thresholds are squared; the initial 20 is replaced by 100 in SetLevel.
	/// </summary>
	float _moveDistanceSquared = 20f;
	float _idleDistanceSquared = 20f;
	
	/// <summary>
	/// Unused by the shown code; SimulateProjectile here only yields once.
	/// </summary>
	public float firingAngle = 45.0f;
	public float gravity = 8.0f;

	/// <summary>
	/// Sets the squared ranges: 6.5 is about 2.55 units for attacking and 100 is 10 units for
	/// noticing or chasing the target. The shaders must be found before OnBlink runs on the next
	/// lines, since OnBlink assigns them to the materials.
	/// </summary>
	public override void SetLevel()
	{
	
		m_bPlayerDie                = false;		
		_moveDistanceSquared        = 100f;
		_idleDistanceSquared        = 100f;
		_minAttackEffectRangeSquared = 6.5f;
		
		originshader                = Shader.Find( "Mobile/Bumped Diffuse"       );
		Blinkshader                 = Shader.Find( "Character/Ghost Shader"      );
		OutLineshader               = Shader.Find( "DungenHunter/RimLighting/Bumped" );
		DisolveShader               = Shader.Find( "HotCake/DisSolve"            );

		if(objSkinMeshRender == null)
		{
			objSkinMeshRender = transform.Find("goblin ranger");
		}
		OnBlink(false,0);
		enemydLayer                 = LayerMask.NameToLayer("Enemy");
		PlayerdLayer                = LayerMask.NameToLayer("Player");	
		m_bHIted                    = false;
		isEnemyDie                  = false;
		OnFXShowWhrle.SetActive (false);

	}

	
	/// <summary>
	/// With Blink true, every material gets the ghost shader and the lock flag is set, so later
	/// calls return at the guard until the flag is cleared. With Blink false, the look depends on
	/// m_isInArea: the red rim outline while attacking, the plain shader otherwise. The id argument
	/// is not read here.
	/// </summary>
	protected override void OnBlink(bool Blink, int id)
	{				
		if(objSkinMeshRender == null) return;
		if(m_bHitBlinkWoking) return;

		if (Blink) {			
			foreach (Material m in objSkinMeshRender.GetComponent<Renderer>().materials) {
				m.shader = Blinkshader;
				m.SetColor("_RimColor",new Color(1f, 1f, 1f, 0.0f));
				m.SetFloat("_Brightness",3f);
				m.SetFloat("_RimPower",0.2f);
				m_bHitBlinkWoking = true;
				
			}
		}else {
			foreach (Material m in objSkinMeshRender.GetComponent<Renderer>().materials) {
				if(m_isInArea == true) 	{
					m.shader = OutLineshader;
					m.SetColor("_RimColor",new Color(1f, 0.0f, 0.0f, 1f));					
					m.SetFloat("_RimPower",1.5f);
				}
				else {
					m.shader = originshader;
				}
			}
		}        
	}
	
	public override void AddAnimation()
	{		
		m_Enmeynimation    = GetComponent<DHMiddleBossAnimation>();
		m_EnemyType        = m_Enmeynimation.m_EnemyType;		
	}
	
	/// <summary>
	/// Clears the blink lock and registers OnStartShowAnimation for the "OnStartShowAnimation"
	/// notification; OnDestroy removes the same observer.
	/// </summary>
	public override void Initialize()
	{	
		m_bHitBlinkWoking = false;
		DHNotificationCenter.instance.AddObserver(this ,new DHNotificationCenter.NTCFunction(OnStartShowAnimation),"OnStartShowAnimation");			
	}
	
	/// <summary>
	/// Builds the boss stats from the chapter level plus balance and slider bonuses. The chapter
	/// key depends on mode and class: the warrior reads the unsuffixed keys, any other class
	/// appends its numeric index, and CRACK_OF_TIME reads the max-chapter key instead of the
	/// current one.
	/// </summary>
	protected override void SetCSV()
	{
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID) {
			SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel ();
		}

		int AtkLevel = DHGameBalance.GetAtkLv();
		int DefLevel = DHGameBalance.GetDefLv();
		int HpLevel  = DHGameBalance.GetHpLevel();
		int Enemy_Exp = DHGameBalance.GetEXP();
		int boss_exp = DHGameBalance.GetBossEXP();

		// get chapter level
		int chapter_lv = TPlayerPrefs.GetInt ("cur_chap_normal", 0);
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME) {
			chapter_lv = TPlayerPrefs.GetInt ("max_chap_lv", 0);
		}
		if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR) {
			chapter_lv = TPlayerPrefs.GetInt ("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME) {
				chapter_lv = TPlayerPrefs.GetInt ("max_chap_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			}
		}

		nCoin_Bunus         = DHGlobal.s_ScriptCSVPool.MiddleBossTable[6].rewardcoin;
		enemy_hp            = DHGameBalance.GetAddHPByChapter_MiddleBoss(chapter_lv, MIDDLE_BOSS.MONSTER_NATURAL) + HpLevel + AddHP_By_Slider;
		fOrinAtkDmgByEnemy  = DHGameBalance.GetAddAtkByChapter_MiddleBoss(chapter_lv, MIDDLE_BOSS.MONSTER_NATURAL) + AtkLevel + AddATK_By_Slider;
		fEnemyDef		    = DHGameBalance.GetAddDefByChapter_MiddleBoss(chapter_lv, MIDDLE_BOSS.MONSTER_NATURAL) + DefLevel + AddDef_By_Slider;

		// HERO stages add both the hard and normal table experience, HARD only the hard value, and
		// every other mode only the normal value; the balance experience and boss experience are
		// added in all three cases.
		if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HERO) {
			iEnemyExpToPlayer   = DHGlobal.s_ScriptCSVPool.MiddleBossTable[6].hard_exp+DHGlobal.s_ScriptCSVPool.MiddleBossTable[6].normal_exp+Enemy_Exp+boss_exp;
		} else if (SingltonBase<DHGlobal>.Instance.g_eStageGameMode == eMode.HARD) {
			iEnemyExpToPlayer   = DHGlobal.s_ScriptCSVPool.MiddleBossTable[6].hard_exp+Enemy_Exp+boss_exp;
		} else {
			iEnemyExpToPlayer   = DHGlobal.s_ScriptCSVPool.MiddleBossTable[6].normal_exp+Enemy_Exp+boss_exp;
		}

		fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk (fOrinAtkDmgByEnemy);
		fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet (fOrinAtkDmgByEnemy);

		// Runs after the experience branch, so CRACK_OF_TIME always ends with zero experience
		// whatever the stage mode.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME) {
			iEnemyExpToPlayer = 0;
		}
		ForTest();
		
	}
	
	
	/// <summary>
	/// Resets the single-use guard that SetDestroy checks, then makes sure a NavMeshAgent exists,
	/// adding one when the lookup comes back null before fetching it again.
	/// </summary>
	public override void InitialFindScript()
	{
		isPassAleady = false;
		agent        = (NavMeshAgent)GetComponent("NavMeshAgent");
		if(agent == null) { 			
			gameObject.AddComponent<NavMeshAgent>();
			agent    = (NavMeshAgent)GetComponent("NavMeshAgent");
		}
		
		agent.stoppingDistance = 0.5f;         
		agent.avoidancePriority = 70;         
	}
	
	public override void AddEvent()
	{
		if(m_DHDungeonPoolManager == null)	m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;						
		this.OnEventSound    += new eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);				
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy  += new DHControlBase.eIDDelegate(OnEventEnemy);
	}
	
	public override void SetOption(EnemyOption InEnemyOption) 
	{
		if(InEnemyOption == EnemyOption.BOSS_ZONE)
		{
			
		}
	}
	
	/// <summary>
	/// Unhooks the handlers added in AddEvent and Initialize; removing a freshly constructed
	/// delegate works because C# delegate equality compares the target and the method.
	/// </summary>
	void OnDestroy()
	{	
		m_DHDungeonPoolManager = null;				
		this.OnEventSound     -= new eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);		
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy   -= new DHControlBase.eIDDelegate(OnEventEnemy);
		GetHitedMessage       -= new eIDDelegate(DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage);						
		DHNotificationCenter.instance.RemoveObserver(this,"OnStartShowAnimation");		
	}
	
	public override void AddCollider() 
	{		
		// The capsule is centred 0.5 up with height 2.5, so it spans roughly from 0.75 below the
		// pivot to 1.75 above it; as a trigger it does not block movement until FOLLOWING_STATE
		// turns isTrigger off.
		gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0,0.5f,0) ;
		gameObject.GetComponent<CapsuleCollider>().radius = 0.5f ;
		gameObject.GetComponent<CapsuleCollider>().height = 2.5f ;
		gameObject.GetComponent<CapsuleCollider>().isTrigger = true ;
	}

	public override void AddGaugeBar()
	{
		// The gauge is spawned at the origin and left inactive; SetAddPosition is given this
		// enemy's transform.
		m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity );		
		scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
		m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(this.transform);
		m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.35f);
		m_Gauge.transform.localScale = new Vector3(1.6f,1.6f,1.6f);
		m_Gauge.gameObject.SetActive(false);
	}
		
	/// <summary>
	/// Freezes the enemy: physics asleep, animation stopped, then polls once per frame until four
	/// seconds have passed before returning to IDLE.
	/// </summary>
	IEnumerator ICE_STATE()
	{
		float fTime = Time.time+4f;
		SetInArea(false);
		if(GetComponent<Rigidbody>()!= null) {
			GetComponent<Rigidbody>().useGravity = false;
			GetComponent<Rigidbody>().Sleep();
		}

		m_Enmeynimation.AnimationStop();
		
		bool isWorking = true;
		while(isWorking) {
			if( Time.time -  fTime > 0f ) isWorking = false;
			yield return new WaitForEndOfFrame();
		}
		
		m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
		SetNextState(EnemyState.IDLE,2);
		NextState();
	}
	
	
	/// <summary>
	/// Plays the appear animation and waits 85 percent of its length before starting the reveal,
	/// for example 1.7 seconds of a 2-second clip. OnStartAnimationBoss moves the state to IDLE,
	/// which ends this loop.
	/// </summary>
	IEnumerator APPEAR_STATE()
	{
		SetInArea(false);

		foreach (Material child in objSkinMeshRender.GetComponent<Renderer>().materials) {					
			child.shader       = originshader;					
			child.SetColor("_RimColor",new Color(0.15f, 0.01f, 0.01f, 1.0f));
			child.SetFloat("_RimPower",0.50f);
		}	
		
		while(eCurrentState == EnemyState.APPEAR) {		
			
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
			yield return new WaitForSeconds(m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.APPEAR)*0.85f);
			
			StartCoroutine("OnStartAnimationBoss");
			yield return new WaitForEndOfFrame();
			
		}
	}
	
	public void OnStartShowAnimation(System.Object obj)
	{
		StartCoroutine("OnStartAnimationBoss");		  
	}

		
	
	/// <summary>
	/// Shows the mesh and the reveal effect, slows the effect's "Take_001" clip to 0.65 speed,
	/// restores the normal shader with a dark red rim, and then switches to IDLE.
	/// </summary>
	IEnumerator OnStartAnimationBoss()
	{		
		yield return new WaitForEndOfFrame();		
		objSkinMeshRender.gameObject.SetActive(true);
		if(OnFXShowWhrle != null)OnFXShowWhrle.SetActive(true);
		if(OnFXAnimation != null)OnFXAnimation.GetComponent<Animation>()["Take_001"].speed = 0.65f;		
		
		foreach (Material child in objSkinMeshRender.GetComponent<Renderer>().materials) {					
			child.shader       = originshader;					
			child.SetColor("_RimColor",new Color(0.15f, 0.01f, 0.01f, 1.0f));
			child.SetFloat("_RimPower",0.50f);
		}	

		

		SetNextState(EnemyState.IDLE,2);
		NextState();
		Debug.Log("Boss Show Start=============Working");
	}
	
	/// <summary>
	/// Hides the trail effects and lets physics sleep. Random.Range(0, 100) returns 0 to 99, so
	/// values above 50 give a 49 percent chance of the shout sound.
	/// </summary>
	IEnumerator IDLE_STATE()
	{
		SetInArea(false);
		if(GetComponent<Rigidbody>()!= null) {
			GetComponent<Rigidbody>().useGravity = false;			
			GetComponent<Rigidbody>().Sleep();
		}
		OnHideAllRender();		
		yield return new WaitForEndOfFrame();

		int irnd = UnityEngine.Random.Range (0, 100);
		if (irnd > 50) {
			OnEventSound (this.gameObject, eID.MONSTER_ZOMBIE_SHOUT);	
		}

		while(eCurrentState == EnemyState.IDLE)
		{			
			m_Enmeynimation.EnemyAnimation (EnemeyAnimtionID.IDLE);	
			
			if(m_bPlayerDie == false)
			{
				// Squared distance picks the next state: at 2 units (4) it attacks, at 5 units
				// (25) it follows, and at 12 units (144) it keeps idling.
				float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;				
				if(enemyDistance < _minAttackEffectRangeSquared) {
					SetNextState(EnemyState.ATTACKING,12);		
				}		
				else if( enemyDistance < _idleDistanceSquared) {				
					SetNextState(EnemyState.FOLLOWING,4);							
					yield return new WaitForEndOfFrame();
				}

			}

			
			
			yield return new WaitForEndOfFrame();

		}
		NextState();
	}
	
	/// <summary>
	/// Turns physics back on and makes the collider solid so the body can be pushed while walking,
	/// and resumes the agent only if the enemy is not dead.
	/// </summary>
	IEnumerator FOLLOWING_STATE()
	{
		SetInArea(false);
		
		if(GetComponent<Rigidbody>()!= null) {
			GetComponent<Rigidbody>().WakeUp();
			GetComponent<Rigidbody>().useGravity = true;
			GetComponent<Rigidbody>().isKinematic = false;
			GetComponent<CapsuleCollider>().isTrigger = false;

		}
		if(m_bCurrentDie()==false) {
			if(agent.enabled == false) agent.enabled = true;
			agent.Resume();
		}

		yield return new WaitForEndOfFrame();
		m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.MOVE, 1.35f);
		while(eCurrentState == EnemyState.FOLLOWING)
		{			

			m_Enmeynimation.EnemyAnimation (EnemeyAnimtionID.MOVE);
			
			Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position; 
			float distanceSquared = difference.sqrMagnitude;	
			
			if(agent.enabled == true) {
				agent.Resume();
				// The destination is set again every frame so the agent tracks a moving target.
				agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
			}
			// Beyond 10 units (over 100 squared) the chase is abandoned and the enemy falls back
			// to IDLE.
			if(distanceSquared < _minAttackEffectRangeSquared){
				SetNextState(EnemyState.ATTACKING,6);
			} else if(distanceSquared > _moveDistanceSquared) {
				SetNextState(EnemyState.IDLE,5);
			} 
			yield return new WaitForEndOfFrame();


		}
		NextState();
	}
	
	/// <summary>
	/// Blinks for a quarter second; the flag is cleared before the second OnBlink call so that call
	/// can get past the lock and restore the shader.
	/// </summary>
	IEnumerator OnBlinkTime()
	{
		OnBlink(true , 60);		
		yield return new WaitForSeconds(0.25f);
		m_bHitBlinkWoking = false;		
		OnBlink(false, 60);	
		
	}
	
	/// <summary>
	/// Marks the enemy dead, posts VICTORY_STAGE except in CRACK_OF_TIME, EXPLORE_FOR_PET and
	/// DF_BATTLE_FIELD, runs the death effects, reward and hit message, and then destroys the
	/// object.
	/// </summary>
	IEnumerator DIE_STAND_STATE()
	{		
		if(GetComponent<Collider>().enabled == false) yield return null;
		
		isEnemyDie        = true;
		OnBlink(true  , 3);					
		agent.enabled     = false;		
		OnEventSound(this.gameObject,eID.MONSTER_DIE);
		
		switch(SingltonBase<DHGlobal>.Instance.g_eGameMode) {			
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
		
		OnBlink(false , 4);
		OnDieGroundFX();		
		OnDieSkeleton_Explde();
		
		GetHitedMessage(this.gameObject,eID.MONSTER_DIE);		
		OnGoundOff();
		OnBonus();
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Stops the agent, puts physics to sleep and makes the collider a trigger again.
	/// SetInArea(true) is what makes OnBlink(false) draw the red outline.
	/// </summary>
	IEnumerator ATTACKING_STATE()
	{

		SetInArea(true);

		if (agent.enabled) {
			agent.Stop ();
		}
		
		if (GetComponent<Rigidbody>() != null){
			GetComponent<Rigidbody>().useGravity = false;
			GetComponent<Rigidbody>().Sleep ();
		}
		if( GetComponent<Collider> () != null) {
			GetComponent<Collider>().isTrigger = true;
		}

		while( eCurrentState == EnemyState.ATTACKING )
		{
			if(OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
			{				
				if(!bWorkingAnimation()){					
					// Random.Range(0, 3) yields 0, 1 or 2, one third each; the first two attacks
					// are sped up to 1.35 while the third plays at its set speed.
					int rnd = UnityEngine.Random.Range (0, 3);
					if(rnd == 0) {
						m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.ATTACK01, 1.35f);
						m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);						
					}else if(rnd == 1) {
						m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.ATTACK02, 1.35f);
						m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK02);												
					}else {			
						m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK03);						
					}

					yield return new WaitForEndOfFrame();
					// Checked one frame after an attack starts: at or past the range the state
					// field is written directly and the current animation is reset, which ends
					// this loop.
					if ((OnFocusTransform (SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude >= _minAttackEffectRangeSquared) {												
						eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) != null ? EnemyState.FOLLOWING : EnemyState.IDLE;												
						m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
					}

				}else if ((OnFocusTransform (SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude > _minAttackEffectRangeSquared) {	
					eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) != null ? EnemyState.FOLLOWING : EnemyState.IDLE;					
					m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
				}				
				yield return new WaitForEndOfFrame();			
			}
			yield return new WaitForEndOfFrame();					
		}
		yield return new WaitForEndOfFrame();
		
		NextState ();		
	}
	
	private bool bWorkingAnimation()
	{
		if(m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))return true;
		if(m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02))return true;
		if(m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK03))return true;
		return false;				
	}
	
	/// <summary>
	/// Damage lands only if the target is within range at the moment of the call; the sound picks
	/// one of two effects on a 49/51 split.
	/// </summary>
	public void OnEnemyHitPlayerSkill()
	{		
		float distanceSquared = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
		
		if(distanceSquared <= _minAttackEffectRangeSquared) {			
			int ntemprnd = UnityEngine.Random.Range(0, 100);
			if( ntemprnd > 50) {
				OnEventSound(this.gameObject,eID.SND_ARACHNID_ATTACK);
			}else {

				OnEventSound(this.gameObject,eID.FX_BUTCHER_BOSS_ATK02);
			}			
			OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
		}
	}
	
	
	void OnShowAllRender()
	{
		int count = m_RightTrailer.Length;
		int count1 = m_LeftTrailer.Length;
		
		for(int i=0;i<count;i++) {
			m_RightTrailer[i].SetActive(true);						
		}

		for(int i=0;i<count1;i++) {
			m_LeftTrailer[i].SetActive(true);						
		}		
	}
	
	void OnHideAllRender()
	{
		int count = m_RightTrailer.Length;
		int count1 = m_LeftTrailer.Length;
		
		for(int i=0;i<count;i++) {
			m_RightTrailer[i].SetActive(false);						
		}
		
		for(int i=0;i<count1;i++) {
			m_LeftTrailer[i].SetActive(false);						
		}	
	}
	
	void OnShowRendererRIGHT()
	{
		int count = m_RightTrailer.Length;
		
		for(int i=0;i<count;i++)
		m_RightTrailer[i].SetActive(true);
	}
	
	void OnShowRendererLrft()
	{
		int count = m_LeftTrailer.Length;
		
		for(int i=0;i<count;i++)
		m_LeftTrailer[i].SetActive(true);
	}
	
	void OnHiedRendererRight()
	{
		int count = m_RightTrailer.Length;
		
		for(int i=0;i<count;i++)
		m_RightTrailer[i].SetActive(false);
	}
	
	void OnHiedRendererLeft()
	{
		int count = m_LeftTrailer.Length;
		
		for(int i=0;i<count;i++)
		m_LeftTrailer[i].SetActive(false);
	}	
	
	protected override void OnInsideHited_FX()
	{
		OnEventSound(this.gameObject,eID.PLAYER_HITED_BY_MIDDLE_BOSS);
	}

	/// <summary>
	/// Writes _Amount to every material and returns true while the value is below 1, so a caller
	/// can keep stepping it: 0.6 gives true, 1.0 gives false.
	/// </summary>
	private bool OnChangeMount(float fValue)
	{			
		foreach (Material m in objSkinMeshRender.GetComponent<Renderer>().materials) {						
			m.SetFloat("_Amount",fValue);
		}
	
		if(fValue >= 1.0f)return false;
		return true;		
	}
	
	void OnRidbody()
	{
		
	}
	
	void Update()
	{	
		
	}

	/// <summary>
	/// Turns toward the target each frame after all Update calls have run.
	/// </summary>
	void LateUpdate() {
		LookAtTarget();
	}	
	
	/// <summary>
	/// Runs once per enemy thanks to isPassAleady. The blood effect is placed 0.5 above and
	/// parented to this enemy's parent, so it survives when DIE_STAND_STATE destroys this object
	/// and its children.
	/// </summary>
	public void SetDestroy(Transform Inplayer,GameObject InBlood) 
	{		
		if(isPassAleady) return;
		isPassAleady = true;		

		GameObject popblood = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0,0.5f,0) ,Quaternion.identity);
		popblood.transform.parent = this.transform.parent;
		
		SetNextState(EnemyState.DIE_STAND,13);
		NextState();	
		
	}

	protected override IEnumerator SimulateProjectile() {
		yield return null;
	}
	
	public void SetDestroyFinish() 
	{
		
	
	}
	
	
	IEnumerator OnDieAnimation(Transform Inplayer,GameObject InBlood)
	{
		yield return new WaitForEndOfFrame();
		
	}
	
	public bool m_bFinishWork{
		get{ return bFinish;}
		set{ bFinish = value;}
	}

	public int GetCount() {
		return HitedCount;
	}
	
}
