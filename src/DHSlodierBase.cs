/*
 * A MonoBehaviour base for dungeon enemy soldiers. It runs a state machine in which each
 * EnemyState value maps by reflection to a coroutine named "<STATE>_STATE". It applies hits
 * through a UISlider gauge, swaps shaders for blink, outline and dissolve looks, spawns blood and
 * bone FX cloned from a pool manager, and reacts to trigger contacts and game events. Start calls
 * virtual hooks in a fixed order before entering IDLE, and every state change goes through
 * SetNextState followed by NextState. The enemy's facing and move-back direction come from
 * OnFocusTransform, which timed coroutines retarget for a few seconds at a time.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Subclasses override the empty virtual hooks and the *_STATE coroutines; NextState looks those
/// coroutines up by name on the runtime type, so an override only takes effect if its name matches
/// exactly.
/// </summary>
public class DHSlodierBase : MonoBehaviour
{
   
	#region variables
	public bool m_bIamFinalExplodeMode_Boss		= false; // final 폭팔
	
	/// <summary>
	/// Read by HITTED_STATE: for a boss, a critical hit is the only case that plays the move-back
	/// reaction.
	/// </summary>
	protected bool m_bCritical				 = false; // 크리티컬 이펙트 여부
	public bool m_bBossMonster				 = false;  // 보스몬스터 여부
	protected bool m_bGround				 = false;  // Ground Collider On/Off 
	/// <summary>
	/// Set when OnBlink applies the blink shader; while it stays set, every OnBlink call returns
	/// before touching materials.
	/// </summary>
	protected bool m_bHitBlinkWoking		 = false; //  hit fx blink 여부 
	
	protected int enemydLayer				 = 0; 
	protected int PlayerdLayer				 = 0; 
	
	public Transform m_Biped				 = null; // Biped Bone transform
	protected bool m_bIdle_working		     = false; // 
	protected GameObject m_Gauge			 = null;  // Gauge Bar
	protected EnemyGauge scriptEnemyGauge	 = null;   // Enemy gauge script
	/// <summary>
	/// Passed to EnumMoveBack to pick push distance and duration, and read by HITTED_STATE to force
	/// the move-back roll.
	/// </summary>
	protected HIT_TYPE m_eHitType			 = HIT_TYPE.eNOT_USE; // Hit type
	public int enemy_id						 = 0;   // Enemy number  
	protected bool bHittedMonster			 = false; // Enemy Hitted Check
	protected bool bMoveBackMonster		     = false; // Enemy moveback Check
	protected bool m_bHIted					 = false; // HIted Check
	protected int HitedCount			 = 0;     // hited count
	protected Transform targetPlayer		 = null;  // go target
	protected Transform targetPet			 = null;  // 펫
	protected Transform targetPlayerAI		 = null;  // player ai
	/// <summary>
	/// Drives OnFocusTransform; the OnTargetChangeTo* coroutines switch it for a few seconds and
	/// then set it back to PLYAER.
	/// </summary>
	protected eLOOKTARGET m_eLOOKTARGET   	 = eLOOKTARGET.PLYAER; // 타겟팅 enum등록

	protected PetState m_SubWarriorState	 = PetState.ATTACK; // sub warror state 

	protected bool isPassAleady				 = false; // 50% hited check

	public   SoliderType m_SoliderType		 = SoliderType.Orc_Slodier; 

	protected float fSoldier_Atk			 = 1.0f;  
	protected float fSoldier_Def			 = 1.0f;
	protected float fSoldier_HP				 = 1.0f;

	protected float fTopHp					 = 1.0f;  
	protected float fTopDef					 = 1.0f;

	protected float fEnemyTopHp				 = 1.0f;
	protected float fEnemyTopDef			 = 1.0f;

	/// <summary>
	/// Every death and hit FX is instantiated from prefabs this returns, so it must be set before
	/// any FX method runs.
	/// </summary>
	protected DHPoolBase m_DHDungeonPoolManager = null;

	/// <summary>
	/// Its Renderer's materials are the ones the blink, outline and dissolve code swaps shaders on.
	/// </summary>
	public   Transform objSkinMeshRender	 = null; //적용될 오브젝트 

	public float TargetStgartHeight			 = 0.5f; //클리어후 조금씩 올리기 
	protected Transform m_Transform			 = null; // m_Transform

	
	protected float distance				 = 10.0f;
	protected float height					 = 5.0f;
	protected float heightDamping			 = 2.0f;
	protected float rotationDamping			 = 3.0f;

	
	/// <summary>
	/// NextState turns this value into a coroutine name, so every EnemyState reached here needs a
	/// matching non-public *_STATE method on the runtime type.
	/// </summary>
	protected EnemyState eCurrentState		 = EnemyState.APPEAR; // 몬스터 상태
	protected EnemyState ePrevState			 = EnemyState.APPEAR; //

	/// <summary>
	/// Compared against squared distance, so 0.45 means the enemy counts as close when within about
	/// 0.67 units of its focus (sqrt of 0.45).
	/// </summary>
	protected float _minAttackEffectRangeSquared = 0.45f; //Tep distance

	/// <summary>
	/// Divisor for the gauge: a hit of damage d lowers the slider by d / enemy_hp.
	/// </summary>
	protected float enemy_hp				 = 100.0f; // hp
	protected float fOrinAtkDmgByEnemy		 = 5.0f; // 
	
	public float fAttackDemageByEnemy		 = 10.0f; //enemy attak demage
	
	public float fAtkDemagePetByEnemy		 = 10.0f; // demage to pet 

	public float fEnemyDef					 = 10.0f; //enemy 방어력


	public int iEnemyExpToPlayer			 = 10;  // 경험치
	protected int nCoin_Bunus				 = 1;

	protected Shader originshader			 = null; // enemey origin shader
	protected Shader Blinkshader			 = null; // blink shader
	protected Shader OutLineshader			 = null; // 영역에 들어갔을때 보여주는 shader
	protected Shader DisolveShader			 = null; // disolve effect
	protected Shader ChampRimShader			 = null; // 챔프만 이펙트
	protected bool m_bPlayerDie				 = false;//죽었는지 여부
	protected bool m_bStunWorking			 = false; //스턴여부

	protected bool isClose					 = false; // 닫힘
	public    bool isEnemyDie				 = false; // 적이 죽었는지 여부

	/// <summary>
	/// Invoked with eID.MONSTER_HIT on each hit or stun FX without a null check, so it has to be
	/// assigned before the first hit.
	/// </summary>
	public    eIDDelegate OnEventSound;
	public    eIDDelegate GetHitedMessage;

	protected NavMeshAgent agent			 = null; // agent기계
	/// <summary>
	/// Random.Range(0, 2) with ints gives 0 or 1.
	/// </summary>
	protected int movernd					 = 0;  // 랜덤값
	protected bool isInArea					 = false; //영역안에 들어갔는지 여부

	public Transform m_Dummy_Bottom			 = null; // character bottom
	
	protected float AddATK_By_Slider		 = 0; // stage and play 레벨
	protected float AddDef_By_Slider		 = 0;
	protected float AddHP_By_Slider			 = 0;

	protected Shader DissolveShader			 = null;  // dissoLve shader
	protected Texture subDisolve			 = null;   // desoLve texture

	protected bool m_bPetLookingNow			 = false; //펫 타깃팅
	protected bool m_bPlayerAILookingNow	 = false; //player ai target 여부
	protected bool m_bPlayerLookingNow		 = false; //플레이어  target 여부
	protected bool m_bEnemeyLookingNow		 = false; //enemy target 여부

	protected DHSoldierAnimBase m_SoldierAnimBase = null; // enemy animation
	public    bool m_bSwithOn				 = false;  // 스위치
	/// <summary>
	/// Gates player-contact handling in OnCheckTriger and OnTriggerEnter; OnTriggerExit clears it
	/// when a Player-tagged collider leaves.
	/// </summary>
	private   bool m_bcheckTime				 = false;  // 체크
	/// <summary>
	/// Accumulated by OnEnterStart while contact lasts and reset to zero each time MOVE_BACK_STATE
	/// starts.
	/// </summary>
	private   float fTouchtime				 = 0.0f;   // raycast hit time 
	
	#endregion variables

	#region property
	public float m_DistanceDemage
	{
		get { return fAttackDemageByEnemy; }
		set { fAttackDemageByEnemy = value;}
	}
	#endregion property

	/// <summary>
	/// Stores the three bonuses exactly as given, with no clamping or accumulation.
	/// </summary>
	public void SetAddAblilty(float InAtk,float InDef,float InHp)
	{
		AddATK_By_Slider = InAtk; 
		AddDef_By_Slider = InDef; 
		AddHP_By_Slider  = InHp;
	}

	/// <summary>
	/// Hook called by Start after AddCollider and before the first state is entered.
	/// </summary>
	protected virtual void SetCSV()
	{
	}

	/// <summary>
	/// The base version does nothing for any option, including BOSS_ZONE.
	/// </summary>
	public virtual void SetOption(EnemyOption InEnemyOption)
	{
		if(InEnemyOption == EnemyOption.BOSS_ZONE)
		{
				
		}
	}

	protected void SetLookAt(eLOOKTARGET InLOOKTARGET)
	{
		m_eLOOKTARGET = InLOOKTARGET;
	}

	protected void ForTest()
	{}
	
	/// <summary>
	/// Stun variant of the hit reaction: blink and sound, but no blood FX. OnBlinkTime is started
	/// by name, so it must exist on the runtime type.
	/// </summary>
	protected void OnMonsterStunFX()
	{
		StartCoroutine("OnBlinkTime"); // blink fx
		OnEventSound(gameObject, eID.MONSTER_HIT);
	}

	protected void OnMonsterHitedNoAnimationFX()
	{
		StartCoroutine("OnBlinkTime"); // blink fx
		// Spawned 2 units above the enemy and parented to the enemy's parent, so the effect does
		// not follow or die with the enemy.
		GameObject smobj  = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_RED_BLOOD_HIT), m_Transform.position + new Vector3(0,2f,0), Quaternion.identity);
		smobj.transform.parent = base.transform.parent;
	    // The int overload of Random.Range gives -45 through -1; ParticleSystem.startRotation
	    // takes radians.
	    smobj.GetComponent<ParticleSystem>().startRotation  = UnityEngine.Random.Range(-45, 0 );
		smobj.SetActive(true);
		OnEventSound(gameObject, eID.MONSTER_HIT);
	}

	/// <summary>
	/// The hook order matters: SetLevel, AddAnimation, AddEvent, InitialFindScript and AddCollider
	/// run before SetCSV and the first NextState, so subclasses can rely on their own setup when
	/// IDLE_STATE starts.
	/// </summary>
	void Start()
	{
		m_Transform			= transform;
		SetLevel();
		
		AddAnimation();

		AddEvent();

		InitialFindScript();
	
		AddCollider();

		
		isClose				= false;
		isEnemyDie			= false;

		bHittedMonster		= false; // enemy hitted check
		bMoveBackMonster	= false; //

		SetCSV();

		SetDistiinguishBoss(); // 보스인지 아닌지 구분

		// IDLE is entered unconditionally first, so its coroutine is already running if the
		// PLAYER_DIE check below switches state.
		SetNextState(EnemyState.IDLE,0);
		NextState();

		 // 🐼★ if player state Is Dead then Enemy state is set Player Die
		if(DHUIScene.DungeonManager.m_PlayerController.OnCurrentAnimPlay() != null && DHUIScene.DungeonManager.m_PlayerController.OnCurrentAnimPlay().IsPlayAnimation(AnimationID.DIE))
		{
			SetNextState(EnemyState.PLAYER_DIE,1);
			NextState();
		}

		movernd   = UnityEngine.Random.Range(0, 2);

		Initialize();

		AddShadow(); // add shadow 

		m_bPetLookingNow		  = false; //펫 타깃팅
		m_bPlayerAILookingNow	  = false; //player ai target 여부
		m_bPlayerLookingNow		  = false; //플레이어  target 여부
	
		// Needs an object tagged "enemy" in the scene at Start; the lookup result is used
		// directly.
		targetPlayer			  = GameObject.FindGameObjectWithTag("enemy").transform;

		DissolveShader			  = Shader.Find("HotCake/DisSolve");

		// Starts the fall-through watchdog that runs for the enemy's lifetime.
		StartCoroutine("IEGroundUp");
	}

	protected void SetDistiinguishBoss() // 보스 구분
	{
	}

	/// <summary>
	/// Always spawns red blood 1 unit up, then rolls 0..99 for bones: 0 to 30 (31 values) gives
	/// FX_BONE_01, 31 to 64 (34 values) gives FX_BONE_03, and 65 to 99 spawns no bone.
	/// </summary>
	protected virtual void OnDieSkeleton_Explde()
	{
		GameObject blood		   = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_MONSTER_RED_BLOOD), 
			m_Transform.position + new Vector3(0,1,0), Quaternion.identity);
		blood.transform.parent	   = m_Transform.parent;
        blood.SetActive(true);

		GameObject obj1			   = null;
		int tmp					   = UnityEngine.Random.Range(0,100);
		
		if(tmp <= 30)
		{
			obj1				   = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_BONE_01),
				m_Transform.position + new Vector3(0,0.05f,0), Quaternion.identity);
			obj1.transform.parent  = m_Transform.parent;
			obj1.SetActive(true);
		}
		else if(tmp > 30 && tmp < 65)
		{
			obj1				   = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_BONE_03),
				m_Transform.position + new Vector3(0,0.05f,0), Quaternion.identity);
			obj1.transform.parent	= m_Transform.parent;

			// Faces the bone pile away from the player, then adds a random yaw from -70 to 69
			// degrees.
			obj1.transform.forward = -targetPlayer.forward;
			obj1.transform.Rotate(new Vector3(0,UnityEngine.Random.Range(-70,+70),0));

			obj1.SetActive(true);
		}
	}

	/// <summary>
	/// Rolls 0..99: 0 to 30 spawns the die blood pool, 31 to 65 the animated ground blood, and 66
	/// to 99 a splatter aligned with the player's facing.
	/// </summary>
	protected virtual void OnDieGroundFX()
	{
		
		int tmp				= UnityEngine.Random.Range(0,100);
		if(tmp <= 30)
		{
			GameObject obj  = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_MONSTER_RED_BLOOD_DIE), 
				m_Transform.position + new Vector3(0,0.05f,0), Quaternion.identity);
			obj.transform.parent = m_Transform.parent;
			obj.SetActive(true);
		}
		else if(tmp > 30 && tmp <= 65)
		{
			GameObject obj  = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_BLOOD_GROUND_ANIM),
				m_Transform.position + new Vector3(0,0.05f,0), Quaternion.identity);
			obj.transform.parent = m_Transform.parent;
			obj.SetActive(true);
		}
		else
		{
			tmp = UnityEngine.Random.Range(0,100);
			GameObject obj   = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_BLOOD_GROUND_SPLATTER), 
				m_Transform.position + new Vector3(0,0.05f,0), Quaternion.identity);

			obj.transform.parent	= m_Transform.parent;
			obj.transform.forward	= targetPlayer.forward;

			// Second roll: 51 to 99 turns the splatter +45 degrees at normal scale; 0 to 50 turns
			// it -45 and mirrors it with x scale -1.
			if(tmp > 50)
			{
                obj.transform.Rotate(new Vector3(0,45,0));	 obj.transform.localScale = new Vector3(1,1,1);
			}
			else
			{
				obj.transform.Rotate(new Vector3(0,-45,0));	 obj.transform.localScale = new Vector3(-1,1,1);
			}
			
			obj.SetActive(true);
		}
		tmp = UnityEngine.Random.Range(0,100);
	}
	
	/// <summary>
	/// Uses the dungeon manager's m_PoolManager rather than m_DHDungeonPoolManager, and parents
	/// both objects under m_Dummy_Bottom so they move with the feet.
	/// </summary>
	protected virtual void AddShadow() // 발밑에 그림자 넣기
	{
		GameObject shadow = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SHADOW_PROJECTOR), new Vector3(0,0,0), Quaternion.identity);
        shadow.SetActive(true);
		shadow.transform.parent = m_Dummy_Bottom;
		shadow.transform.localPosition = new Vector3(0,0,0);
		shadow.transform.localRotation = Quaternion.Euler(new Vector3(270,0,0));
		shadow.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);

		GameObject FX_ROTATE_GROUND = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_ROTATE_GROUND), new Vector3(0,0,0), Quaternion.identity);
        FX_ROTATE_GROUND.SetActive(true);
		FX_ROTATE_GROUND.transform.parent = m_Dummy_Bottom;
		FX_ROTATE_GROUND.transform.localPosition = new Vector3(0,0.1f,0);
		FX_ROTATE_GROUND.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
		FX_ROTATE_GROUND.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}

	/// <summary>
	/// Once the state is DIE_STAND or VICTORY, every request is ignored, so nothing can pull a dead
	/// enemy back into play. ePrevState moves only on an accepted change; for example, IDLE to
	/// HITTED leaves prev IDLE and current HITTED.
	/// </summary>
	protected virtual void SetNextState(EnemyState InNext, int id)
	{
		if(m_bCurrentDie())
		{
			return;
		}

		ePrevState	= eCurrentState;
		eCurrentState	= InNext;
	}

	//disolve effect
	protected  virtual void OnChangeDisolveShader()
	{
		// Renderer.materials hands back per-renderer material instances, so the shader change
		// affects only this enemy.
		foreach(Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
		{
			mat.shader		    =  DisolveShader;
			mat.SetColor("Bar Color",Color.white);
			mat.SetFloat("Bar Cutoff",0);
		}
		
		StartCoroutine("OnCurOffValuUp");
	}

	//disolve effect - Up
	private IEnumerator OnCurOffValuUp()
	{
		// The loop lasts 2 s, but ft grows by deltaTime and Lerp clamps t at 1, so _Cutoff reaches
		// 2 after 1 s and holds there for the remaining second.
		float fTime = Time.time+2.0f;
		float ft	= 0.0f;
		while(fTime - Time.time >0)
		{
			ft += Time.deltaTime;
			foreach(Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				float fValue = Mathf.Lerp(0,2,ft);
				child.SetFloat("_Cutoff",fValue);
			} 
			yield return new WaitForEndOfFrame();
		}

		// After the sweep, every material goes back to originshader.
		foreach(Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
		{
			child.shader     =  originshader;
		}
	}

	/// <summary>
	/// Each call starts a fresh coroutine and does not stop the previous one. State loops therefore
	/// test eCurrentState themselves to end when the state moves on.
	/// </summary>
	protected virtual void NextState()
	{
		if(isEnemyDie)
		{	
			return;
		}

		// For example, EnemyState.HITTED becomes "HITTED_STATE". Only non-public instance methods
		// match, and if no method is found, MemberInfo is null and Invoke throws.
		string stateName			= eCurrentState.ToString();
		stateName					+= "_STATE";
		MethodInfo MemberInfo		= this.GetType().GetMethod(stateName, BindingFlags.NonPublic | BindingFlags.Instance);
		if(this.gameObject != null)
		{
		   	StartCoroutine((IEnumerator)MemberInfo.Invoke(this, null));
		}
	
		// 몬스터 죽엇는지 여부에 따른  판단 
		if(m_bCurrentDie()) // 죽는지
		{
			isEnemyDie =true;
		}
	}

	public virtual bool GetCurrentState(EnemyState InState) // 사망
	{
		if(eCurrentState == InState)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	protected virtual EnemyState GetPrevState()
	{
		return ePrevState;
	}

	/// <summary>
	/// VICTORY counts as dead too, so SetNextState, LookAtTarget and STUN_STATE treat a victorious
	/// enemy as finished.
	/// </summary>
	protected virtual bool m_bCurrentDie()
	{
		if(eCurrentState == EnemyState.DIE_STAND || eCurrentState == EnemyState.VICTORY)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	
	/* 몬스터 초기화 -  abstract */
	
	public virtual void AddAnimation()
	{
	}

	public virtual void Initialize()
	{
	}

	public virtual void InitialFindScript()
	{
	}


	public virtual void SetLevel()
	{}

	
	public virtual void AddEvent()
	{
	}

	public virtual void InitialBlink()
	{
	}

	public virtual void AddCollider()
	{
	}

	/// <summary>
	/// The gauge is created hidden; GetDamageFromEnemy shows it on the first hit and calls this
	/// lazily if the gauge or its script is missing.
	/// </summary>
	public virtual void AddGaugeBar()
	{
		m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/Playergauge"), Vector3.zero, Quaternion.identity);
		scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
		m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
		m_Gauge.transform.localScale = Vector3.one;
		m_Gauge.gameObject.SetActive(false);
	}

	protected virtual void OnGoundOff()
	{
	}

	//보상
	public virtual void OnBonus()
	{
	}

	/// <summary>
	/// Waits 1 s, then swaps only the renderer's first material to DissolveShader. _Amount rises by
	/// 0.25 per second, so it reaches 1 exactly as the 4 s loop ends, after which the object is
	/// destroyed.
	/// </summary>
	protected virtual IEnumerator OnDeadTime() // Disolve Time
	{
		subDisolve = PNGResourceLoader.GetLoadTexture("DisClouds_NRM");
		yield return new WaitForSeconds(1f);
		objSkinMeshRender.GetComponent<Renderer>().material.shader = DissolveShader;
		objSkinMeshRender.GetComponent<Renderer>().material.SetTexture("_DissolveSrc", subDisolve);
		float ft    = 0.0f;
		float fTime = 	Time.time + 4.0f;
		float fMount = 0.0f; 
        while(fTime - Time.time>0)
		{
			ft += Time.deltaTime*0.25f;
			fMount = Mathf.Lerp(0,1,ft);
			objSkinMeshRender.GetComponent<Renderer>().material.SetFloat("_Amount", fMount);
			yield return new WaitForEndOfFrame();
		} 
		gameObject.GetComponent<DHSlodierBase>().enabled = false;
		Destroy(gameObject);
	}

	/// <summary>
	/// The focus-state argument is not read by this base version. With the player dead, the enemy's
	/// own transform is returned, so any distance to it is zero.
	/// </summary>
	protected virtual Transform OnFocusTransform(SubWarriorFocusState InSSubWarriorState = SubWarriorFocusState.ATTACKING_STATE) // position set,,,Overrides
	{
		if(m_bPlayerDie){ 
			return m_Transform; 
		}
		switch(m_eLOOKTARGET) // 타겟정하여 체크
		{
		case eLOOKTARGET.PLYAER:
			// A missing player target is looked up again by the "Player" tag, which is not the
			// "enemy" tag Start and LookAtTarget use.
			if(targetPlayer == null)
			{
			Debug.LogError("target is null so check again!" + targetPlayer);
			targetPlayer = GameObject.FindGameObjectWithTag("Player").transform;
				
			}
			return targetPlayer;
		case eLOOKTARGET.PET:
			// A missing pet or player-AI target falls back to targetPlayer; ENEMY takes the
			// default branch, which returns targetPlayer as OnTargetChangeToEnemy left it.
			if(targetPet == null)
			{
				Debug.LogError("targetPet is null so check again!" + targetPlayer);
				return targetPlayer;
			}
			return targetPet;
		case eLOOKTARGET.PLAYER_AI:
			if(targetPlayerAI == null)
			{
				Debug.LogError("targetPlayerAI is null so check again!" + targetPlayer);
				return targetPlayer;
			}
			return targetPlayerAI;
		default:
			return targetPlayer;
		}
	}

	/// <summary>
	/// Each target kind is handled by a coroutine started by name with the root transform as its
	/// single argument.
	/// </summary>
	protected virtual void OnChangeTarget(Transform InRootTransform=null ,eLOOKTARGET InLookTarget = eLOOKTARGET.PET) // 타겟잡기 
	{
		switch(InLookTarget)
		{
		case eLOOKTARGET.PLAYER_AI:
			StartCoroutine("OnTargetChangeToPlayerAI", InRootTransform);
			break;
		case eLOOKTARGET.PET:
			StartCoroutine("OnTargetChangeToPet",InRootTransform);
			break;
		case eLOOKTARGET.PLYAER:
			StartCoroutine("OnTargetChangeToPlayer",InRootTransform);
			break;
		case eLOOKTARGET.ENEMY:
			StartCoroutine("OnTargetChangeToEnemy",InRootTransform);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Looks at the damage source for three seconds, then puts the previous target back.
	/// </summary>
	protected virtual IEnumerator OnTargetChangeToEnemy(Transform InRootTransform)
	{
		// The flag makes overlapping calls within the 3 s window do nothing. The old target is
		// restored only if nothing else replaced targetPlayer in the meantime.
		if(!m_bEnemeyLookingNow)
		{
			m_bEnemeyLookingNow = true;
			Transform prevTarget = targetPlayer;
			SetLookAt(eLOOKTARGET.ENEMY);
			if(InRootTransform != null)
			{
				targetPlayer = InRootTransform;
			}
			yield return new WaitForSeconds(3.0f);
			m_bEnemeyLookingNow	= false;
			if(InRootTransform != null && targetPlayer == InRootTransform)
			{
				targetPlayer = prevTarget;
			}
			SetLookAt(eLOOKTARGET.PLYAER);
		}
		yield return new WaitForEndOfFrame();
	}

	protected virtual IEnumerator OnTargetChangeToPlayer(Transform InRootTransform)
	{
		if(!m_bPlayerLookingNow)
		{
			m_bPlayerLookingNow = true;
			SetLookAt(eLOOKTARGET.PLYAER);
			// Unlike the enemy variant, this replacement is not undone after the wait, and a null
			// argument leaves targetPlayer null.
			targetPlayer = InRootTransform;
			yield return new WaitForSeconds(3.0f);
			m_bPlayerLookingNow	= false;
			SetLookAt(eLOOKTARGET.PLYAER);
		}
		yield return new WaitForEndOfFrame();
	}

	protected virtual IEnumerator OnTargetChangeToPet(Transform InRootTransform)
	{
		if(!m_bPetLookingNow)
		{
			m_bPetLookingNow = true;
			SetLookAt(eLOOKTARGET.PET);
			targetPet = InRootTransform;
			// Pet and player-AI focus last 5 s, against 3 s for enemy and player.
			yield return new WaitForSeconds(5.0f);
			m_bPetLookingNow	= false;
			SetLookAt(eLOOKTARGET.PLYAER);
		}
		yield return new WaitForEndOfFrame();
	}

	protected virtual IEnumerator OnTargetChangeToPlayerAI(Transform InRootTransform)
	{
		if(!m_bPlayerAILookingNow)
		{
			m_bPlayerAILookingNow = true;
			SetLookAt(eLOOKTARGET.PLAYER_AI);
			targetPlayerAI = InRootTransform;
			yield return new WaitForSeconds(5.0f);
			m_bPlayerAILookingNow	= false;
			SetLookAt(eLOOKTARGET.PLYAER);
		}
	}

//=====================================
/// 영역에 들어 왔는지 여부 
/// in area enemy check
//====================================
	public bool m_isInArea
	{
		get
		{
			return isInArea;
		}
		set
		{
			isInArea = value;
		}
	}

	/// <summary>
	/// The id argument is not read here. The blink branch brightens the rim; the other branch picks
	/// the red outline inside the area or the original shader outside it.
	/// </summary>
	protected virtual void OnBlink(bool Blink, int id )
	{
		if(objSkinMeshRender == null)
		{
			return;
		}

		if(m_bHitBlinkWoking) // hit 가 강제 작동시 무시
		{
			return;
		}

		if(Blink)
		{
			foreach(Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				mat.shader		       =  Blinkshader;
				mat.SetColor("_RimColor",new Color(1,1,1,0));
				mat.SetFloat("_Brightness",3);
				mat.SetFloat("_RimPower",0.2f);
				m_bHitBlinkWoking = true;
			}	
		}
		else
		{
			foreach(Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
			{
				if(m_isInArea)
				{
					mat.shader		       =  OutLineshader;
					mat.SetColor("_LightColor",new Color(1,0.1f,0.1f,1));
				}
				else
				{
					mat.shader		       =  originshader;
					mat.SetColor("_RimColor",new Color(0.26f,0.19f,0.16f,0));
				}
			}	
		}
	}

	/// <summary>
	/// Re-applies the non-blink shader so the outline appears or disappears as soon as the area
	/// flag changes.
	/// </summary>
	public void SetInArea(bool isTrue)
	{
		if(isTrue)
		{
			m_isInArea = true;
			OnBlink(false, 4);
		}
		else
		{
			m_isInArea = false;
			OnBlink(false, 5);
		}
	}

	/// <summary>
	/// Defaults to a 0.25 s push; SCALE_OUT and SHIED_STUN lengthen it to 0.3 s. Each hit type
	/// picks a random push strength and a speed multiplier.
	/// </summary>
	protected virtual IEnumerator EnumMoveBack(Vector3 Direction,HIT_TYPE InHitType) // enemy move back
	{
		float fbeBack	= 0.0f; // backpower
		float fTime		= Time.time + 0.25f;
		float fMoveBackDis = 0.25f;	
		float fMult			= 1.0f;
		float ft			= 0.0f;
		int iadd			= 4;

		switch(InHitType)
		{
		case HIT_TYPE.eUSING_COMBO:			
		case HIT_TYPE.eUSIG_COMBO2:		
			fMoveBackDis = UnityEngine.Random.Range(3.0f, 4.0f);
			fMult = 3.0f;
			break;
		case HIT_TYPE.eUSING_ROLL_SKILL_ATTAK:
			fMoveBackDis = UnityEngine.Random.Range(3.5f, 4.5f);
			break;
		case HIT_TYPE.eUSING_SCALE_OUT:
			fTime = Time.time + 0.3f;	
			fMoveBackDis = UnityEngine.Random.Range(2.5f, 3.5f);
			fMult = 1.2f;
			break;
		case HIT_TYPE.eUSE_SHIED_STUN_SKILL:
			fTime = Time.time + 0.3f;	
			fMoveBackDis = UnityEngine.Random.Range(2.5f, 3.5f);
			fMult = 1.25f;
			break;
		default:	
			fMoveBackDis = UnityEngine.Random.Range(3.0f, 4.0f);
			fMult = 1.0f;
			break;
		}

		// Bosses barely move: a 3.5 push becomes 0.175.
		if(m_bBossMonster)
		{
			fMoveBackDis *= 0.05f;
		}

		// ft rises at 4 times deltaTime, so fbeBack falls linearly from the push value to 0 over
		// 0.25 s. Total travel is about push * 0.125 * fMult; a combo with push 3.5 and mult 3
		// moves about 1.3 units.
		while(fTime - Time.time >0)
		{
			fbeBack = Mathf.Lerp(fMoveBackDis,0,ft+=Time.deltaTime*iadd);
			try{
				if(agent.enabled)
				{
					// The transform is moved directly, and that new position is handed to the
					// agent as its destination so the agent does not pull the enemy back.
					agent.SetDestination(m_Transform.localPosition += Direction*fbeBack*Time.deltaTime*fMult);
				}
			}catch
			{
				Debug.Log("name:"+gameObject.name);
			}
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Plays one hit reaction a frame later and destroys the enemy 1 s after that.
	/// </summary>
	public void GetCashMemory()
	{
		StartCoroutine("IEGetCashMemory");
	}

	private IEnumerator IEGetCashMemory()
	{
		yield return new WaitForEndOfFrame();
		SetNextState(EnemyState.HITTED, 11);
		NextState();
		yield return new WaitForSeconds(1.0f);
		Destroy(gameObject);
	}

	/// <summary>
	/// The loop usually runs once, because it sets IDLE or FOLLOWING itself, which ends the while
	/// test. The following NextState then starts that state's coroutine.
	/// </summary>
	protected virtual IEnumerator MOVE_BACK_TO_SCALE_STATE() // enemyState move back to scala 이동된 후 적
	{
		while(eCurrentState == EnemyState.MOVE_BACK_TO_SCALE)
		{
			bMoveBackMonster =true;
			yield return new WaitForEndOfFrame();
			
			StartCoroutine("OnBlinkTime"); // blink fx
			GameObject smobj  = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_RED_BLOOD_HIT), m_Transform.position + new Vector3(0,1,0), Quaternion.identity);
			smobj.transform.parent = transform.parent;
			smobj.SetActive(true);
			OnEventSound(gameObject, eID.MONSTER_HIT);
			
			m_SoldierAnimBase.AnimationStop();
			float fTime	= m_SoldierAnimBase.GetAnimTime(EnemeyAnimtionID.HITTED);
			StartCoroutine(EnumMoveBack((m_Transform.position-targetPlayer.position).normalized, m_eHitType)); 
			m_SoldierAnimBase.SetSpeedAnimation(EnemeyAnimtionID.HITTED, 2.0f);
			m_SoldierAnimBase.SoldierAnimation(EnemeyAnimtionID.HITTED);
			// Resumes after three quarters of the clip length returned by GetAnimTime, then resets
			// the hit animation to normal speed.
			yield return new WaitForSeconds(fTime*0.75f);
			m_SoldierAnimBase.SetSpeedAnimation(EnemeyAnimtionID.HITTED, 1.0f);
			
			// Within about 0.67 units of the focus the enemy idles; otherwise it resumes
			// FOLLOWING.
			if((OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position-m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
			{
				SetNextState(EnemyState.IDLE, 7);				
			}
			else
			{
				SetNextState(EnemyState.FOLLOWING, 7);
			}
			yield return new WaitForEndOfFrame();
			bMoveBackMonster = false;
		}

		NextState();
		yield return new WaitForEndOfFrame();
	}

	protected virtual IEnumerator HITTED_STATE() // enemy hitted
	{
		// bHittedMonster stops a second hit from replaying the reaction; a hit that arrives
		// meanwhile just sends the enemy to IDLE.
		if(bHittedMonster == false)
		{
			bHittedMonster = true;
			yield return new WaitForEndOfFrame();
			
			StartCoroutine("OnBlinkTime"); // blink fx
			GameObject smobj  = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_RED_BLOOD_HIT), m_Transform.position + new Vector3(0,1,0), Quaternion.identity);
			smobj.transform.parent = transform.parent;
			smobj.SetActive(true);
			OnEventSound(gameObject, eID.MONSTER_HIT);
			
			// COMBO2 and COUNT_ATTACK force the roll to 40, which is at most 50, so non-boss
			// enemies always move back on those hits. Otherwise 0 to 50 (51 of 100 values) moves
			// back and the rest stops the agent.
			int rnd = UnityEngine.Random.Range(0, 100);
			if(m_eHitType == HIT_TYPE.eUSIG_COMBO2
				|| m_eHitType == HIT_TYPE.eUSING_COUNT_ATTACK )
			{
				rnd = 40;
			}

			if(m_bBossMonster) 
			{
				if(m_bCritical)
				{
					StartCoroutine("MonsterHittedMoveBack");
				}
				else
				{
					agent.Stop();
				}
			}
			else
			{
				if(rnd <= 50)
				{
					StartCoroutine("MonsterHittedMoveBack"); // move back or stop
				}
				else
				{
					if(agent.enabled)
					{
						agent.Stop();
					}
				}
			}
		
			if((OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position-m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
			{
				SetNextState(EnemyState.IDLE, 7);				
			}
			else
			{
				SetNextState(EnemyState.FOLLOWING, 7);
			}
			// The next state's coroutine starts here, before the flag is cleared a frame later.
			NextState();
			yield return new WaitForEndOfFrame();
			bHittedMonster = false;
		}
		else
		{
			SetNextState(EnemyState.IDLE, 7);	
			NextState();
		}
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// The 0.1 s pause after stopping the current animation comes before the push and the
	/// double-speed hit clip.
	/// </summary>
	protected virtual IEnumerator MonsterHittedMoveBack() // Monster move back when hitted
	{
		m_SoldierAnimBase.AnimationStop();	
		yield return new WaitForSeconds(0.1f);
		float fTime	= m_SoldierAnimBase.GetAnimTime(EnemeyAnimtionID.HITTED);
		StartCoroutine(EnumMoveBack((m_Transform.position-targetPlayer.position).normalized, m_eHitType)); 
		m_SoldierAnimBase.SetSpeedAnimation(EnemeyAnimtionID.HITTED, 2.0f);
		m_SoldierAnimBase.SoldierAnimation(EnemeyAnimtionID.HITTED);
		yield return new WaitForSeconds(fTime*0.75f);
		m_SoldierAnimBase.SetSpeedAnimation(EnemeyAnimtionID.HITTED, 1.0f);
	}
	
	protected virtual void OnInsideHited_FX()
	{
	}
	
	protected virtual void OnOutSideHit_Fx()
	{
	}

	/// <summary>
	/// Returns true when this hit or an earlier one has emptied the gauge. The enemy also turns to
	/// face the damage source for 3 s.
	/// </summary>
	public virtual bool GetDamageFromEnemy(Transform InRootTransform=null, float InfDamage=0)
	{
		float check = 0;
		OnChangeTarget(InRootTransform, eLOOKTARGET.ENEMY);

		if(m_Gauge == null)
		{
			AddGaugeBar();
		}
		if(!m_Gauge.gameObject.activeSelf)
		{
			m_Gauge.gameObject.SetActive(true);
		}
		
		if(scriptEnemyGauge == null)
		{
			AddGaugeBar();
		}
		
		// show Demage 
		scriptEnemyGauge.OnShowDemageToUI(InfDamage, false);
		
		if(m_Gauge == null)
		{
			AddGaugeBar();
		}
		UISlider slider = m_Gauge.GetComponent<UISlider>();
		// Health lives only in the slider: with enemy_hp 100, a 25-point hit lowers the value by
		// 0.25, so from 0.2 it falls to -0.05 and the enemy dies.
		slider.value -= InfDamage/enemy_hp;
		check = slider.value;
		
		// A NaN value, as from 0/0 when enemy_hp and the damage are both zero, is treated as dead.
		if(float.IsNaN(check))
		{
			check = -1f;
			Debug.LogError("버그 처리=======");
		}
		
		if(check<= 0)// destroyed!
		{
			// isClose makes DIE_STAND happen only once; later hits still return true without
			// changing state.
			if(!isClose) // 한번만 체크
			{
				isClose = true;
				SetNextState(EnemyState.DIE_STAND, 10);
				NextState();
			}
			
			return true; /* 죽어 있음@*/
		}
		else
		{
			// While stunned, a hit plays only blink and sound and leaves STUN_STATE running.
			if(m_bStunWorking)
			{
				OnMonsterStunFX();
				return false;
			}
			SetNextState(EnemyState.HITTED, 11);
			NextState();

			return false;
		}
	}

	void Update()
	{
	}

	protected virtual void LookAtTarget()
	{
		if(eCurrentState == EnemyState.STUN)
		{
			return;
		}

		// Unity's bool conversion also catches a destroyed target. The lookup retries by the
		// "enemy" tag, and the enemy skips turning for this frame.
		if(!targetPlayer)
		{
			if(targetPlayer == null)
			{   targetPlayer = GameObject.FindGameObjectWithTag("enemy").transform;}
			return;
		}
			
		if(m_bCurrentDie())
		{
			return;
		}
		m_Transform.LookAt(OnFocusTransform(SubWarriorFocusState.LATE_UPDATE));
		// Keeps only yaw so the enemy never tilts toward a higher or lower target.
		m_Transform.rotation = Quaternion.Euler(0,m_Transform.rotation.eulerAngles.y,0);
	}

	/// <summary>
	/// The stun FX sits at agent height and its lifetime matches DHStun.stunTime. After a 0.5 s hit
	/// reaction, the agent is held stopped for stunTime, so the whole stun lasts 0.5 + stunTime
	/// seconds.
	/// </summary>
	protected virtual IEnumerator STUN_STATE()//
	{
		if(!m_bStunWorking)
		{
			float fHight				= agent.height;
			GameObject obj				= (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_STUN), m_Transform.position, Quaternion.identity);
			obj.transform.parent		= m_Transform;
			obj.transform.localRotation = Quaternion.identity;
			obj.transform.localPosition	= new Vector3(0,fHight,0);
			obj.GetComponent<DeadTime>().deadTime = DHStun.stunTime;
			obj.SetActive(true);
			
			StartCoroutine(EnumMoveBack((m_Transform.position-targetPlayer.position).normalized, m_eHitType)); 
			m_SoldierAnimBase.SetSpeedAnimation(EnemeyAnimtionID.HITTED, 2.0f);
			m_SoldierAnimBase.SoldierAnimation(EnemeyAnimtionID.HITTED);
			yield return new WaitForSeconds(0.5f);
			m_SoldierAnimBase.SetSpeedAnimation(EnemeyAnimtionID.HITTED, 1.0f);
			float fTime = Time.time + DHStun.stunTime;
			
			while(fTime - Time.time > 0 )
			{
				// 죽지 않았다면 와치 여부를 체크한다
				if(!m_bCurrentDie() && agent != null && agent.enabled)
				{
					agent.Stop();
				}
				
				m_SoldierAnimBase.SoldierAnimation(EnemeyAnimtionID.IDLE);
				// While this flag is true, GetDamageFromEnemy routes hits to OnMonsterStunFX
				// instead of HITTED.
				m_bStunWorking	= true;
				yield return new WaitForEndOfFrame();
			}
			
			m_bStunWorking  = false;
			SetNextState(EnemyState.IDLE, 3);

			if(!m_bCurrentDie() &&  agent.enabled)
			{
				agent.Resume();
			}

			NextState();
		}
		else
		{
			yield return new WaitForEndOfFrame();
		}
	}

	protected virtual IEnumerator SimulateProjectile()  // bullet으로 디해서 날라오는 몬스터
	{
		yield return	null;		
	}

	/// <summary>
	/// Acts only while the switch is off. Passing true starts the blink loop; passing false
	/// restarts the coroutine, which exits at once and restores the normal shader.
	/// </summary>
	public void SetFollowArea(bool InbCheck)
	{	
		if(!m_bSwithOn)
		{
			m_bSwithOn = InbCheck;
			StopCoroutine("OnFollowArea");
			StartCoroutine("OnFollowArea");
		}
	}

	//windows in enemy area  
	private IEnumerator OnFollowArea()
	{
		// Re-applies the blink every 0.5 s until m_bSwithOn is cleared elsewhere, then restores
		// the normal or outline shader.
		float ftime = Time.time+0.5f;
		while(m_bSwithOn)
		{
			if(Time.time - ftime > 0)
			{
				ftime = Time.time+0.5f;
				OnBlink(true,11);
			}
			yield return new WaitForEndOfFrame();
		}
		OnBlink(false,11);
	}

	protected virtual IEnumerator PLAYER_DIE_STATE()
	{
		while(eCurrentState == EnemyState.PLAYER_DIE)
		{			
			m_SoldierAnimBase.SoldierAnimation(EnemeyAnimtionID.IDLE);
			yield return new WaitForEndOfFrame();
		}
	}

	// Victory 
	protected virtual IEnumerator VICTORY_STATE()
	{
		while(eCurrentState == EnemyState.VICTORY)
		{			
			m_SoldierAnimBase.SoldierAnimation(EnemeyAnimtionID.IDLE);
			yield return new WaitForEndOfFrame();
		}
	}

	// Back Of Move 
	protected virtual IEnumerator MOVE_BACK_STATE()
	{
		// Slides the enemy 1 unit straight away from its focus: fT grows at twice deltaTime, so
		// the Lerp completes in the 0.5 s window. The enemy then stops and goes to IDLE.
		fTouchtime = 0.0f;
		float fTime = Time.time+0.5f;

		if(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE) == null)
		{
			Debug.Log("target is null:"+m_eLOOKTARGET);
		}

		if(m_Transform == null)
		{
			Debug.Log("m_Transform:"+m_Transform.name);
		}
		
		Vector3 differ			  = m_Transform.position - OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position;
		Vector3 Inversdiffer	  = differ.normalized;
		Vector3 vecMoved		  = m_Transform.position + Inversdiffer;
		Vector3 vecOrigine		  = m_Transform.position;
		
		float fT				  = 0.0f;
		while(fTime - Time.time > 0)
		{
			m_Transform.position  = Vector3.Lerp(vecOrigine, vecMoved,fT+=Time.deltaTime*2);
			
			if(m_Transform.gameObject != null && 
				m_Transform.gameObject.activeInHierarchy  && agent.enabled)
			{
				try{
					// Setting the destination to the current position keeps the agent from
					// steering the enemy back while the transform is moved directly.
					agent.SetDestination(m_Transform.position);
				}catch
				{
					Debug.Log("=====name:"+gameObject.name);
				}
			}

			m_SoldierAnimBase.SoldierAnimation(EnemeyAnimtionID.MOVE);
			yield return new WaitForEndOfFrame();
		}
	
		if(agent.enabled)
		{
			agent.Stop();
		}
		SetNextState(EnemyState.IDLE, 5);
			
		NextState();
	}
	
	private void OnCheckTriger(Collider other, bool m_bInOut)
	{
		// m_bGround reflects only the tag of the collider checked most recently.
		if(other.GetComponent<Collider>().tag == "ground")
		{
			 m_bGround = true;   
		}
		else
		{
			m_bGround = false;
		}

		if(m_bInOut == true && other.GetComponent<Collider>().tag == "Player") 
		{
			if(m_bcheckTime)
			{
				return;
			}

			if(eCurrentState !=  EnemyState.MOVE_BACK)
			{
				SetNextState(EnemyState.MOVE_BACK, 5);
				NextState();
			}
		}
	}

	protected void OnTriggerEnter(Collider other)
	{
		// Player contact starts a push-back on the next frame unless m_bcheckTime is set;
		// barricades stop the agent.
		if(other.GetComponent<Collider>().tag == "Player") //hit player
		{
			if(!m_bcheckTime)
			{
				StartCoroutine("OnEnterStart", true);
			}
		}
		else if(other.GetComponent<Collider>().tag == "barricade")
		{
			if(agent != null && agent.enabled)
			{
				agent.Stop();
			}
		}
	}

	protected void OnTriggerStay(Collider other)
	{
		// Repeating the stop every physics step keeps the agent halted for as long as it overlaps
		// a barricade.
		if(other.GetComponent<Collider>().tag == "barricade")
		{
			if(agent != null && agent.enabled)
			{
				agent.Stop();
			}
		}
	}

	protected void OnTriggerExit(Collider other)
	{
		if(other.GetComponent<Collider>().tag == "Player") //hit player
		{
			m_bcheckTime = false;
		}
	}

	private IEnumerator OnEnterStart()
	{
		yield return new WaitForEndOfFrame();

		// Waits until end of frame so the state change happens after the current trigger callback.
		if(eCurrentState !=	 EnemyState.MOVE_BACK)
		{
			SetNextState(EnemyState.MOVE_BACK, 5);
			NextState();
		}

		while(m_bcheckTime)
		{
			fTouchtime += Time.deltaTime;
			
			if(fTouchtime > 3.0f)
			{
				Debug.Log("fTouchtime>>"+fTouchtime+"eCurrentState:"+eCurrentState);
				fTouchtime = 0.0f;
				
				if(eCurrentState !=  EnemyState.MOVE_BACK)
				{
					Debug.Log("=    NEXT  ===");
					SetNextState(EnemyState.MOVE_BACK, 5);
					NextState();
				}
			}
		}
	}
	
	/// <summary>
	/// Holds the enemy in place, playing idle, for as long as the boss intro state lasts.
	/// </summary>
	protected virtual IEnumerator BOSS_SHOW_STATE()
	{
		while(eCurrentState == EnemyState.BOSS_SHOW)
		{
			if(agent != null)
			{
				if(agent.enabled)
				{
				agent.Stop();
				}
			}
			m_SoldierAnimBase.SoldierAnimation(EnemeyAnimtionID.IDLE);
			yield return new WaitForEndOfFrame();
		}
	}

	public virtual void OnEventEnemy(GameObject obj, eID InEid) // 각종 이벤트들 체크
	{
		switch(InEid)
		{
		// base.GetComponent is the same lookup as GetComponent here. The pair is ignored only when
		// both colliders' objects are active in the hierarchy.
		case eID.IGNORE_PLAYER_COLLIDER_ON:
			
			try{
				if(obj.GetComponent<Collider>().gameObject.activeInHierarchy &&  base.GetComponent<Collider>().gameObject.activeInHierarchy)
				{
					Physics.IgnoreCollision(obj.GetComponent<Collider>(), base.GetComponent<Collider>());
				}
			}catch{
				Debug.LogError("문제 발생");
			}

			break;
		case eID.IGNORE_PLAYER_COLLIDER_OFF:
			if(obj.GetComponent<Collider>().gameObject.activeInHierarchy &&  base.GetComponent<Collider>().gameObject.activeInHierarchy)
			{
				Physics.IgnoreCollision(obj.GetComponent<Collider>(), base.GetComponent<Collider>(), false);
			}
			
			break;
		// MONSTER_PUASE freezes the enemy the same way as PLAYER_DIE but leaves its capsule
		// collider on. Setting m_bPlayerDie makes OnFocusTransform return the enemy's own
		// transform.
		case eID.MONSTER_PUASE: // player revival and bug fixed
			m_bPlayerDie = true;
			SetNextState(EnemyState.PLAYER_DIE, 19);
			NextState();
			if(agent != null)
			{
				agent.enabled = false;
			}
			break;
		case eID.PLAYER_DIE: // player revival and bug fixed
			m_bPlayerDie = true;
			SetNextState(EnemyState.PLAYER_DIE, 19);
			NextState();
			if(agent != null)
			{
				agent.enabled = false;
			}
			gameObject.GetComponent<CapsuleCollider>().enabled = false;
			break;
		// Undoes PLAYER_DIE by re-enabling the agent and capsule collider and returning to IDLE.
		case eID.REVIVAL_PLAYER_INGAME: // player revival and bug fixed
			m_bPlayerDie = false;
			agent.enabled = true;
			gameObject.GetComponent<CapsuleCollider>().enabled = true;
			SetNextState(EnemyState.IDLE, 19);
			NextState();
			break;
		// Sending the enemy to DIE_STAND locks its state, since SetNextState refuses all changes
		// afterwards.
		case eID.VICTORY_STAGE:
			SetNextState(EnemyState.DIE_STAND, 10);
			NextState();
			break;
		case eID.BOSSBATTLE_TO_UI:
			SetNextState(EnemyState.BOSS_SHOW, 10);
			NextState();
			break;
		case eID.BOSSBATTLE_TO_GAME:
			SetNextState(EnemyState.IDLE, 10);
			NextState();
			break;
		}
	}


	/// <summary>
	/// Disables the agent so it does not snap the enemy back onto the NavMesh while the enemy rises
	/// from y -5 to 0; fth grows by deltaTime, so the rise completes in the 1 s window.
	/// </summary>
	protected virtual IEnumerator OnShowup()// enemy stage blooging
	{
		agent.Stop();
		agent.enabled = false;

		Vector3 VecterTemp = m_Transform.position;
		m_Transform.position = new Vector3(VecterTemp.x, -5, VecterTemp.z);
		float fDealyTime  = Time.time + 1.0f; // show up prozess 
		float fth = 0; 
		while(fDealyTime - Time.time > 0)
		{
			
			float ftheight =  Mathf.Lerp(-5.0f,0,fth+=Time.deltaTime);
			m_Transform.position = new Vector3(VecterTemp.x, ftheight, VecterTemp.z);
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForEndOfFrame();
	
		agent.enabled =true;
		agent.Resume();
	}

	/// <summary>
	/// Once a second, checks whether the enemy has fallen below y -3. If so, it moves the enemy to
	/// the target plus (1, 1.5, 0), or lifts it to y 1.5, with the agent disabled for one frame so
	/// the agent does not override the teleport.
	/// </summary>
	private IEnumerator IEGroundUp()
	{
		yield return new WaitForEndOfFrame();
		bool m_bworking =true;
		while(m_bworking)
		{
			yield return new WaitForSeconds(1.0f);
			if(m_Transform != null)
			{
				if(m_Transform.position.y < -3)
				{
					if(targetPlayer != null)
					{
						agent.enabled = false;
						m_Transform.position = targetPlayer.position + new Vector3(1,1.5f,0);
						yield return new WaitForEndOfFrame();
						agent.enabled =  true;
					}
					else
					{
						agent.enabled = false;
						m_Transform.position = new Vector3(m_Transform.position.x, 1.5f, m_Transform.position.z);
						yield return new WaitForEndOfFrame();
						agent.enabled =  true;
					}
				}
			}
			// The watchdog loop ends once the object is missing or inactive in the hierarchy.
			if(gameObject == null || !gameObject.activeInHierarchy)
			{
				m_bworking = false;
			}
		}
	}
	
	/// <summary>
	/// Signature shared by OnEventSound and GetHitedMessage: the sending object and the event id.
	/// </summary>
	public delegate void eIDDelegate(GameObject go, eID IneID);
}
