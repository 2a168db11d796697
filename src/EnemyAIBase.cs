/*
 * Runs one dungeon enemy as a state machine in which each EnemyState is carried out by a coroutine
 * named after it and found by reflection. Start runs the setup hooks, picks the first state and
 * launches it. From then on every change is a SetNextState call followed by NextState, and each
 * state coroutine chooses the next state when it ends. Damage arrives through OnEnemyGauge, which
 * lowers the gauge slider and either enters DIE_STAND or picks a hit reaction, while OnEnemyHitUs
 * applies this enemy's attacks to the player, player AI or pet selected by m_eLOOKTARGET. The
 * state pair, the look-target mode with its target transforms and the NavMeshAgent are shared by
 * all these coroutines, and no state coroutine stops another, so looping states end by re-checking
 * eCurrentState.
 */
using UnityEngine;
using System.Collections;
using System.Reflection;
using DungeonDLL;
using System;

/// <summary>
/// Base for concrete enemies. This class defines only a few *_STATE coroutines, so states it
/// enters, such as APPEAR, IDLE, FOLLOWING and DIE_STAND, need their coroutine in a derived class.
/// Fields it reads but never assigns (agent, m_Enmeynimation, m_DHDungeonPoolManager, m_Gauge,
/// scriptEnemyGauge and the shaders) must be set there before the code that uses them runs.
/// </summary>
public class EnemyAIBase : MonoBehaviour {

	//=========================================
	// 크리티컬 최우선 밀림현상 방지.
	private bool m_bMoveBackAttack_Continue = false;
    public bool m_bIamFinalExplodeMode_Boss = false;
	//====================================

    protected bool m_bCritical = false;
	public bool m_bBossMonster = false;
    /// <summary>
    /// Counts multi-hit and arrow hits landed while the previous state was not HITTED. A HITTED
    /// reaction needs more than 5 of them plus a roll of 601-999 out of 0-999 (about 40%), after
    /// which it restarts from 0.
    /// </summary>
    private int hit_count = 0;
    protected bool m_bGround = false;
    protected bool m_bHitBlinkWoking = false;
    /// <summary>
    /// Signature shared by OnEventSound and GetHitedMessage: the sender object and an event id.
    /// </summary>
    public delegate void eIDDelegate(GameObject go , eID IneID );
    
    /// <summary>
    /// SetNextState copies this into ePrevState before overwriting it, so ePrevState is the state
    /// that was current before the latest accepted transition.
    /// </summary>
    protected EnemyState eCurrentState = EnemyState.APPEAR;
    /// <summary>
    /// OnEnemyGauge compares this with HITTED so a hit reaction does not chain straight into
    /// another.
    /// </summary>
    protected EnemyState ePrevState    = EnemyState.APPEAR;

    protected int                  enemydLayer;
    protected int                  PlayerdLayer;

    protected float distance = 10;
    protected float height = 5;
    protected float heightDamping = 2;
    protected float rotationDamping = 3;
    public float TargetStgartHeight = 0.5f;

    public Transform m_Biped = null;
    
    protected bool                 m_bIdle_working    = false;
    
    /// <summary>
    /// Compared against squared distances, so 0.45 means the target must be closer than about 0.67
    /// units (the square root of 0.45). Used for the hit test in OnEnemyHitUs and for choosing IDLE
    /// over FOLLOWING after a hit.
    /// </summary>
    protected float                _minAttackEffectRangeSquared = 0.45f;
    protected GameObject           m_Gauge;
    protected EnemyGauge           scriptEnemyGauge;
    /// <summary>
    /// Last hit type received by OnEnemyGauge; HITTED_STATE, MOVE_BACK_TO_SCALE_STATE, STUN_STATE
    /// and MonsterHittedMoveBack pass it to EnumMoveBack to choose the knockback distance.
    /// </summary>
    protected HIT_TYPE             m_eHitType;
    public int                     enemy_id            = 0;
    /// <summary>
    /// Re-entry guard for HITTED_STATE: while one hit reaction is running, a second entry goes
    /// straight to IDLE.
    /// </summary>
    protected bool                 bHittedMonster      = false;
    /// <summary>
    /// True while the MOVE_BACK_TO_SCALE_STATE loop body is running.
    /// </summary>
    protected bool                 bMoveBackMonster    = false;
    
    /// <summary>
    /// Makes MOVE_BACK_AND_ATTACK_STATE play its ATTACK01 animation only once per run; the state
    /// clears it on exit.
    /// </summary>
    protected bool                 m_bHIted            = false;
    protected int                  HitedCount          = 0;

    //============================
    // 타겟 별 offset 값.
    //============================
    protected Transform            targetPlayer;
    /// <summary>
    /// These two are filled by OnTargetChangeToPet and OnTargetChangeToPlayerAI, and
    /// OnFocusTransform falls back to targetPlayer when either is null.
    /// </summary>
    protected Transform            targetPet;
    protected Transform            targetPlayerAI;
    //============================
     
    protected eLOOKTARGET          m_eLOOKTARGET = eLOOKTARGET.PLYAER;
    
    protected PetState             m_SubWarriorState;

	protected  bool isPassAleady = false;

    public    EnemyType            m_EnemyType      = EnemyType.SKELETON;
    // 몬스터 자신의 sgn  / 옵션등 어떤지에 따라 몬스터 스텟 및 모양이 변할 수 있음을 기억하자...
    protected DHPoolBase           m_DHDungeonPoolManager;

    /// <summary>
    /// Transform carrying the Renderer whose materials get their shaders swapped for blinking,
    /// outline and dissolve; OnBlink does nothing when it is null.
    /// </summary>
    public    Transform            objSkinMeshRender = null;

    protected Transform            m_Transform;
    /// <summary>
    /// Shaders swapped onto the skin materials. originshader restores the normal look after
    /// blinking or the cutoff ramp; no value besides null is given to any of them in this class.
    /// </summary>
    protected Shader               originshader;
    protected Shader               Blinkshader = null;
    protected Shader               OutLineshader = null;
    protected Shader               DisolveShader = null;
    protected Texture              subDisolve;


    //챔프용 그림자건?//
    protected Shader ChampRimShader = null;
    //===========//

    protected bool                 m_bPlayerDie = false;
    /// <summary>
    /// True during STUN_STATE's countdown. While set, OnEnemyGauge only plays the stun blink and
    /// sound instead of a hit reaction, and a second STUN_STATE entry does nothing.
    /// </summary>
    protected bool                 m_bStunWorking = false;

    /// <summary>
    /// Latches the first fatal hit so DIE_STAND is entered once even when several hits land after
    /// the gauge is empty.
    /// </summary>
    protected bool                 isClose = false;
    /// <summary>
    /// Set by NextState once it has launched a DIE_STAND or VICTORY coroutine; after that NextState
    /// launches nothing more.
    /// </summary>
    public bool                    isEnemyDie;

    /// <summary>
    /// Raised with MONSTER_HIT whenever a hit effect plays on this enemy.
    /// </summary>
    public eIDDelegate OnEventSound;
    /// <summary>
    /// Start subscribes the player controller's handler; it is raised with MONSTER_HIT on every
    /// damage taken and with the attack id when this enemy hits the player.
    /// </summary>
    public eIDDelegate GetHitedMessage;

    protected NavMeshAgent         agent;

    /// <summary>
    /// Random 0 or 1 set in Start; the integer Random.Range excludes its upper bound.
    /// </summary>
    protected int                  movernd = 0;

    
    
    /// <summary>
    /// When set, the non-blinking look in OnBlink is the outline shader with a red light colour
    /// instead of the original shader.
    /// </summary>
    protected bool isInArea = false;
    /// <summary>
    /// Parent for the shadow projector and ground ring created in AddShadow, so both follow the
    /// enemy's feet.
    /// </summary>
    public Transform m_Dummy_Bottom = null;

    //============================//
    // SLider Ablity Value      //
    //============================//
    protected float AddATK_By_Slider = 0f;
    protected float AddDef_By_Slider = 0f;
    protected float AddHP_By_Slider = 0f;
    //============================//
    public float enemy_hp = 100f;

    /// <summary>
    /// Damage dealt to the player AI through OnGiveDemageToPlayerAI.
    /// </summary>
    protected float              fOrinAtkDmgByEnemy = 5.0f;
    /// <summary>
    /// Damage dealt to the player or a soldier; m_DistanceDemage reads and writes the same value.
    /// </summary>
    public    float              fAttackDemageByEnemy = 10f;
    /// <summary>
    /// Damage posted to the pet; it is truncated to int when sent, so 10.7 arrives as 10.
    /// </summary>
    public    float              fAtkDemagePetByEnemy = 10f;
    public    float              fEnemyDef = 10f;
    public    int                iEnemyExpToPlayer = 10;
    //====================================
    // Look Transform & translate Option
    protected bool m_bPetLookingNow      = false;
    /// <summary>
    /// The three look flags lock each OnTargetChangeTo* coroutine, so hits that arrive while a
    /// redirect is active neither stack new coroutines nor extend the timer.
    /// </summary>
    protected bool m_bPlayerAILookingNow = false;
    protected bool m_bPlayerLookingNow   = false;
    //===============================
    // Monster Animation Delegate
    protected          EnemyAnimationBase m_Enmeynimation ;
    //===============================
    // Set Gold Money Count.
    protected int                  nCoin_Bunus = 1;
	//===============================
	private bool m_bcheckTime;
	/// <summary>
	/// Accumulated by OnEnterStart while the player stays in contact; MOVE_BACK_STATE resets it to
	/// 0.
	/// </summary>
	private float fTouchtime;
	/// <summary>
	/// Alias property over fAttackDemageByEnemy; there is no separate ranged damage value.
	/// </summary>
	public float                   m_DistanceDemage { get { return fAttackDemageByEnemy; } set { fAttackDemageByEnemy = value; } }

    /// <summary>
    /// 몬스터 원작자 UI에서 보여주는 내용
    /// </summary>
    /// <param name="InAtk"></param>
    /// <param name="InDef"></param>
    /// <param name="InHp"></param>
    public  void SetAddAblilty(float InAtk , float InDef , float InHp)
    {
        // Stored only; nothing in this class reads the three slider values.
        AddATK_By_Slider = InAtk;
        AddDef_By_Slider = InDef;
        AddHP_By_Slider = InHp;
    }
    /// <summary>
    /// 몬스터는 CSV를 가져와서 옵션에 맞게 몬스터의 스텟세팅을 해야함.
    /// 몬스터는 CSV에 있는 스텟과 옵션 모두 적용시킬것 (패턴도 다름)
    /// </summary>
    protected virtual void SetCSV()
    {
    }
    /// <summary>
    /// 처음에는 몬스터의 타입에 맞게 세팅하고 , 스테이지 단계 별로 옵션을 가져와서
    /// 몬스터 AI에 맞게 세팅해준다.
    /// </summary>
    /// <param name="InEnemyOption"></param>
    public virtual void SetOption(EnemyOption InEnemyOption)
    {
        switch (InEnemyOption)
        {
            case EnemyOption.BOSS_ZONE://입장 보스.
                
                break;
            case EnemyOption.BOSS_SUS://제어 보스.

                break;
        }
    }
    /// <summary>
    /// 3초간 목적을 변경시킴
    /// </summary>
    /// <param name="InLOOKTARGET"></param>
    protected void SetLookAt(eLOOKTARGET InLOOKTARGET)
    {
        // Only switches the mode. How long it lasts is decided by the OnTargetChangeTo* coroutine
        // that sets it back to PLYAER after 3 or 5 seconds.
        m_eLOOKTARGET = InLOOKTARGET;
    }

    protected void ForTest()
    {
    }

   
    /// <summary>
    /// Feedback for hits taken while stunned: blink and hit sound, with no blood effect and no
    /// state change.
    /// </summary>
    protected void OnMonsterStunFX()
    {
        StartCoroutine("OnBlinkTime");
        OnEventSound(gameObject, eID.MONSTER_HIT);
    }
    /// <summary>
    /// Light hit reaction that leaves the state untouched: blink, a blood burst 2 units above the
    /// enemy's position, and the hit sound.
    /// </summary>
    protected void OnMonsterHitedNoAnimationFX()
    {
        StartCoroutine("OnBlinkTime");

        GameObject Monster_ef = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_RED_BLOOD_HIT), m_Transform.position + new Vector3(0f, 2f, 0f), Quaternion.identity);
        // The effect is parented to the enemy's parent rather than the enemy, so it stays where it
        // spawned instead of following the enemy.
        Monster_ef.transform.parent = base.transform.parent;
        // The integer Random.Range excludes its maximum, so the start rotation is one of -45 to
        // -1.
        Monster_ef.GetComponent<ParticleSystem>().startRotation = UnityEngine.Random.Range(-45, 0);
        Monster_ef.SetActive(true);

        OnEventSound(gameObject, eID.MONSTER_HIT);
    }
	#region KH_ProtoType
	/// <summary>
	/// Setup order: the virtual hooks, then SetCSV and boss detection, then the first state. Boss
	/// detection has to come before NextState so the first state coroutine already sees
	/// m_bBossMonster.
	/// </summary>
	void Start () 
	{
		// Cached first because the hooks and every state coroutine use m_Transform instead of
		// transform.
		m_Transform = transform;

        SetLevel();
        AddAnimation();
        AddEvent();
        InitialFindScript();
        AddCollider();
        
		isClose          = false;
		isEnemyDie       = false;
		bHittedMonster   = false;
		bMoveBackMonster = false;
        m_bMoveBackAttack_Continue = false;
		hit_count = 0;
        // Runs after the hooks, so stat tables can override anything SetLevel or Initialize-style
        // setup assigned.
        SetCSV();
        SetDistiinguishBoss();
        // SPIDER_SCALE_CHANGE starts in THROW_TO_GROUND; every other type starts in APPEAR.
        if (m_EnemyType==EnemyType.SPIDER_SCALE_CHANGE)
        {
            SetNextState(EnemyState.THROW_TO_GROUND, 0);
        }
        else
        {
            SetNextState(EnemyState.APPEAR, 0);
        }
		
		// Launches the first state coroutine. targetPlayer is only looked up further down, so a
		// first state must not read it before yielding once.
		NextState();
        // If the player is already playing the DIE animation, the enemy switches to PLAYER_DIE
        // right away; the APPEAR or THROW_TO_GROUND coroutine is not stopped and keeps running
        // alongside it.
        if (DHUIScene.DungeonManager.m_PlayerController.OnCurrentAnimPlay() != null)
        {
            if (DHUIScene.DungeonManager.m_PlayerController.OnCurrentAnimPlay().IsPlayAnimation(AnimationID.DIE))
            {
                SetNextState(EnemyState.PLAYER_DIE, 1);
                NextState();
            }
        }
		movernd = UnityEngine.Random.Range(0, 2);
		// Initialize and AddShadow run only after the first state has been launched.
		Initialize();
		AddShadow();

        m_bPetLookingNow    = false;
        m_bPlayerAILookingNow = false;
        m_bPlayerLookingNow   = false;
        // FindGameObjectWithTag returns the first active object tagged Player; OnFocusTransform
        // and LookAtTarget repeat this lookup whenever the reference is lost.
        targetPlayer = GameObject.FindGameObjectWithTag("Player").transform;
        GetHitedMessage += new eIDDelegate(DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage);
        // Starts the once-per-second watchdog that lifts the enemy back up if it has sunk below y
        // = -3.
        StartCoroutine("IEGroundUp");
    }
    /// <summary>
    /// 보스몬스터를 판단하자.
    /// </summary>
    protected void SetDistiinguishBoss()
    {
        // The boss flag caps dropped coins at 10 instead of 5, stops knockback sliding in
        // EnumMoveBack, and limits HITTED knockback to critical hits.
        switch (m_EnemyType)
        {
            case EnemyType.MIDDLE_BOSS_GORDO:
            case EnemyType.MIDDLE_BOSS_SKELETON:
            case EnemyType.MIDDLE_BOSS_DEADMAN:
            case EnemyType.MIDDLE_BOSS_GOAT:
            case EnemyType.MIDDLE_BOSS_BAT:
            case EnemyType.MIDDLE_MASKER:
            case EnemyType.MIDDLE_NATURAL:
            case EnemyType.MIDDEL_CYCLOPS:
            case EnemyType.MIDDLE_HELL_DOG:
            case EnemyType.MIDDLE_MAGMA_GREEN:
            case EnemyType.MIDDLE_MAGMA_BIG_RED:
            case EnemyType.MIDDLE_SHEREN:
            case EnemyType.MIDDLE_TWOHEAD_GREEN:
            case EnemyType.MIDDLE_TWOHEAD_RED:
            case EnemyType.MIDDLE_SPOIL_FAT:
            case EnemyType.MIDDLE_XIEZI:
            case EnemyType.MIDDLE_ABETH:
            case EnemyType.CHAMP_BOSS_DEADMAN:
            case EnemyType.CHAMP_BOSS_BUTCHER:
            case EnemyType.CHAMP_BOSS_BIG_BAT:
            case EnemyType.CHAMP_BOSS_ARACHNID:
            case EnemyType.CHAMP_BOSS_WIRINOM:               
                m_bBossMonster = true;
                break;
            default:
                m_bBossMonster = false;
                break;
        }
    }
    /// <summary>
    /// 스켈레톤은 죽으면 뼈를 보여줘야함.
    /// </summary>
    protected virtual void OnDieSkeleton_Explde()
    {
        // Death effect: a blood burst 1 unit above the enemy, then a bone prop chosen by a 0-99
        // roll.
        GameObject Monster_ef = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_MONSTER_RED_BLOOD), m_Transform.position + new Vector3(0f, 1f, 0), Quaternion.identity);
        Monster_ef.transform.parent = m_Transform.parent;
        Monster_ef.SetActive(true);

        GameObject obj_ = null;
        // Rolls 0-30 (31 of 100) leave the first bone prop, 31-64 (34 of 100) the third one, and
        // 65-99 (35 of 100) leave no bone.
        int RandN = UnityEngine.Random.Range(0, 100);
        if (RandN<=30)
        {
            obj_ = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_BONE_01), m_Transform.position + new Vector3(0f, 0.05f, 0), Quaternion.identity);
            obj_.transform.parent = m_Transform.parent;
            obj_.SetActive(true);
        }
        else if (RandN > 30 && RandN < 65)
        {
            obj_ = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_BONE_03), m_Transform.position + new Vector3(0f, 0.05f, 0), Quaternion.identity);
            obj_.transform.parent = m_Transform.parent;
            // Faces the bone back toward the player's facing, then turns it a random -70 to 69
            // degrees around Y so repeated kills don't line up.
            obj_.transform.forward = -targetPlayer.forward;
            obj_.transform.Rotate(new Vector3(0f,UnityEngine.Random.Range(-70, 70) ,0f));
            obj_.SetActive(true);
        }
       
    }
    /// <summary>
    /// 그라운더스 몬스터들은 죽게 되면 흔적이 남아야한다.
    /// </summary>
    protected virtual void OnDieGroundFX()
    {
        // Leaves a ground mark from a 0-99 roll: 0-30 the death blood decal, 31-65 the animated
        // ground blood, 66-99 a splatter aimed along the player's facing.
        int RandN = UnityEngine.Random.Range(0, 100);
        if (RandN <= 30)
        {
            GameObject GoundEffect = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.EFFECT_MONSTER_RED_BLOOD_DIE), m_Transform.position + new Vector3(0f, 0.05f, 0), Quaternion.identity);
            GoundEffect.transform.parent = m_Transform.parent;
            GoundEffect.SetActive(true);
        }
        else if (RandN > 30 && RandN <= 65)
        {
            GameObject GoundEffect = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_BLOOD_GROUND_ANIM), m_Transform.position + new Vector3(0f, 0.05f, 0), Quaternion.identity);
            GoundEffect.transform.parent = m_Transform.parent;
            GoundEffect.SetActive(true);
        }
        else
        {
            // The second roll picks the splatter's side: 51-99 turns it +45 degrees at normal
            // scale, 0-50 turns it -45 degrees and mirrors it on X (scale -1), so the two variants
            // are reflections of each other.
            RandN = UnityEngine.Random.Range(0, 100);
            GameObject GoundEffect = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_BLOOD_GROUND_SPLATTER), m_Transform.position + new Vector3(0f, 0.05f, 0), Quaternion.identity);
            GoundEffect.transform.parent = m_Transform.parent;
            GoundEffect.transform.forward = targetPlayer.transform.forward;
            if (RandN > 50)
            {
                GoundEffect.transform.Rotate(new Vector3(0, 45, 0));
                GoundEffect.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else
            {
                GoundEffect.transform.Rotate(new Vector3(0, -45, 0));
                GoundEffect.transform.localScale = new Vector3(-1f, 1f, 1f);
            }
            GoundEffect.SetActive(true);
        }
        RandN = UnityEngine.Random.Range(0, 100);
    }
    /// <summary>
    /// 몬스터 그림자
    /// 몬스터 오브젝트 하단에서 그림자 처리.
    /// </summary>
    protected virtual void AddShadow()
    {
        // Builds two children under m_Dummy_Bottom: a shadow projector at the local origin and a
        // ground ring effect 0.1 units above it.
        GameObject obj = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SHADOW_PROJECTOR), new Vector3(0f, 0f, 0f), Quaternion.identity);
        obj.SetActive(true);
        obj.transform.parent = (Transform)m_Dummy_Bottom;
        obj.transform.localPosition = new Vector3(0f, 0f, 0f);
        // A fixed 270 degree local X rotation and 1.5 scale; being a child of m_Dummy_Bottom, the
        // projector keeps this pose as the enemy moves.
        obj.transform.localRotation = Quaternion.Euler(new Vector3(270f, 0f, 0f));
        obj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);


        GameObject obj_Flick = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_ROTATE_GROUND), new Vector3(0f, 0f, 0f), Quaternion.identity);
        obj_Flick.SetActive(true);
        obj_Flick.transform.parent = (Transform)m_Dummy_Bottom;
        obj_Flick.transform.localPosition = new Vector3(0f, 0.1f, 0f);
        obj_Flick.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
        obj_Flick.transform.localScale = new Vector3(1f, 1f, 1f);
    }

	/// <summary>
	/// Only records the request; the caller must follow it with NextState to start the new state's
	/// coroutine. The id argument only tags the caller.
	/// </summary>
	protected virtual void SetNextState(EnemyState InNext , int id)
	{
        // DIE_STAND and VICTORY are terminal: once either is current, every later request is
        // dropped, including the IDLE from REVIVAL_PLAYER_INGAME.
        if (m_bCurrentDie())
        {
            return;
        }
		ePrevState    = eCurrentState;
		eCurrentState = InNext;
	}
    /// <summary>
    /// Swaps every skin material to DisolveShader and starts OnCurOffValuUp, which later swaps
    /// originshader back.
    /// </summary>
    protected virtual void OnChangeDisolveShader()
    {
        foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            mat.shader = DisolveShader;
            mat.SetColor("Bar Color", Color.white);
            mat.SetFloat("Bar Cutoff", 0f);
        }
        StartCoroutine("OnCurOffValuUp");
    }
    /// <summary>
    /// For about 2 seconds ft grows by the frame time and _Cutoff is set to Lerp(0, 2, ft). Lerp
    /// clamps its factor, so the value reaches 2 after 1 second and holds (0.5 s gives 1.0).
    /// Afterwards every material gets originshader back.
    /// </summary>
    IEnumerator OnCurOffValuUp()
    {
        float fTime = Time.time + 2f;
        float ft = 0f;
        while (fTime - Time.time > 0)
        {
            ft += Time.deltaTime;
            foreach (Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                var fValue = Mathf.Lerp(0f, 2f, ft);
                child.SetFloat("_Cutoff", fValue);
            }
            yield return new WaitForEndOfFrame();
        }

        foreach (Material child in objSkinMeshRender.GetComponent<Renderer>().materials)
        {
            child.shader = originshader;
        } 
    }
	protected virtual void NextState()
	{
		// After a terminal state has been launched, no further state coroutine may start.
		if (isEnemyDie)
            return;
		// The state name plus "_STATE" must match a non-public instance coroutine on the runtime
		// type or a class it derives from (the skeleton archer runs the skeleton warrior's), e.g.
		// HITTED becomes HITTED_STATE; a state with no such method makes mi null and Invoke throws.
		string methodName = eCurrentState.ToString();
		methodName += "_STATE";
		MethodInfo mi = null;
		for (System.Type type = this.GetType(); mi == null && type != null; type = type.BaseType)
			mi = type.GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Instance);
		// The coroutine of the previous state is not stopped here; looping states end on their own
		// when they see eCurrentState change.
		if (gameObject != null)
		{
			StartCoroutine((IEnumerator)mi.Invoke(this, null));
		}
		// Checked after the launch so the DIE_STAND or VICTORY coroutine itself still starts
		// before the latch closes.
		if (m_bCurrentDie())
			isEnemyDie = true;
	}
	public virtual bool GetCurrentState(EnemyState InState)
	{
		if (eCurrentState == InState)
			return true;
		return false;
	}
	protected virtual EnemyState GetPrevState()
	{
		return ePrevState;
	}
	/// <summary>
	/// Both DIE_STAND and VICTORY count as dead for SetNextState, NextState, LookAtTarget and the
	/// stun loop.
	/// </summary>
	protected virtual bool m_bCurrentDie()
	{
        if (eCurrentState == EnemyState.DIE_STAND || eCurrentState == EnemyState.VICTORY)
        {
            return true;
        }
		return false;
	}
	/// <summary>
	/// Empty hooks. Start calls SetLevel, AddAnimation, AddEvent, InitialFindScript and AddCollider
	/// in that order, and Initialize after the first state has been launched.
	/// </summary>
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
    { 
        
	}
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
    /// Called lazily by OnEnemyGauge when m_Gauge or scriptEnemyGauge is still null, so an override
    /// must assign both.
    /// </summary>
    public virtual void AddGaugeBar()
    { 
        
	}
    protected virtual void OnGoundOff()
    {
    }
    /// <summary>
    /// Drops loot where the enemy stands: coins, a ghost, then extras that depend on the game mode,
    /// and in SINGLE mode a mission kill count.
    /// </summary>
    public virtual void OnBonus()
    {
        // CRACK_OF_TIME always pays a single coin, whatever nCoin_Bunus was set to.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            nCoin_Bunus = 1;
        }
		// total is the number of coin objects, capped at 10 for bosses and 5 for others. With 1 or
		// less one coin carries the whole nCoin_Bunus. Otherwise each coin carries nCoin_Bunus /
		// total in integer division: 12 for a normal enemy gives 5 coins of 2 (10 in all), and 23
		// for a boss gives 10 coins of 2.
		int total = nCoin_Bunus;
		if(m_bBossMonster)
		{
			if(total>10)
				total = 10;
		}
		else
		{
			if(total>5)
				total = 5;
		}
        if (total<=1)
        {
            GameObject Coin_ef = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.OBJ_COIN), m_Transform.position + new Vector3(0f, 0.5f, 0), Quaternion.identity);
            Coin_ef.transform.parent = m_Transform.parent;
            Coin_ef.SetActive(true);
            Coin_ef.GetComponent<DHCoin>().SetCoinCount(nCoin_Bunus);
        }
        else if (total > 1&& total<=5)
        {
            int iRest = nCoin_Bunus / total;
            for (int ic = 0; ic < total; ic++)
            {
                GameObject Coin_ef = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.OBJ_COIN), m_Transform.position + new Vector3(0f, 0.5f, 0), Quaternion.identity);
                Coin_ef.transform.parent = m_Transform.parent;
                Coin_ef.SetActive(true);
                Coin_ef.GetComponent<DHCoin>().SetCoinCount(iRest);
            } 
        }
        else
        {
            int iRest = (nCoin_Bunus / total);
            for (int ic = 0; ic < total; ic++)
            {
                GameObject Coin_ef = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.OBJ_COIN), m_Transform.position + new Vector3(0f, 0.5f, 0), Quaternion.identity);
                Coin_ef.transform.parent = m_Transform.parent;
                Coin_ef.SetActive(true);
                Coin_ef.GetComponent<DHCoin>().SetCoinCount(iRest);
            }
        }

        // A ghost effect is spawned on every call, whatever the game mode.
        GameObject Ghost_ef = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.OBJ_GHOST), m_Transform.position + new Vector3(0f, 0.5f, 0), Quaternion.identity);
        Ghost_ef.transform.parent = m_Transform.parent;
        Ghost_ef.SetActive(true);

        //==================================================================
        switch (SingltonBase<DHGlobal>.Instance.g_eGameMode)
        {
            // These two modes add no diamond or item drop.
            case eGameMode.CRACK_OF_TIME://소이 다야몬드 드랍 없음.
            case eGameMode.SINGLE_BOSS_RAID:
                break;
            // In pet exploration only the listed middle and champion bosses can drop the diamond,
            // and only while g_CrackOfDiamond is still 0; the increment makes it a single drop
            // until that counter is reset elsewhere.
            case eGameMode.EXPLORE_FOR_PET:
                bool bCountMonster = false;
                switch (m_EnemyType)
                {
                    //미들보스
                    case EnemyType.MIDDLE_BOSS_GORDO:
                    case EnemyType.MIDDLE_BOSS_DEADMAN:
                    case EnemyType.MIDDLE_BOSS_GOAT:
                    case EnemyType.MIDDLE_NATURAL:
                    case EnemyType.MIDDEL_CYCLOPS:
                    //챔피언보스 
                    case EnemyType.CHAMP_BOSS_DEADMAN:
                    case EnemyType.CHAMP_BOSS_BUTCHER:
                    case EnemyType.CHAMP_BOSS_BIG_BAT:
                    case EnemyType.CHAMP_BOSS_ARACHNID:
                        Debug.Log("m_EnemyType>>>>"+ m_EnemyType);
                        bCountMonster = true;
                        break;
                    default :
                        bCountMonster = false;
                        break;
                }
                if (bCountMonster == true && SingltonBase<DHGlobal>.Instance.g_CrackOfDiamond == 0)
                {
                    SingltonBase<DHGlobal>.Instance.g_CrackOfDiamond++;
                    GameObject coin_1 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.GET_CRACK_OF_DIAMOND), m_Transform.position + new Vector3(0f, 0.1f, 0), Quaternion.identity);
                    coin_1.transform.parent = m_Transform.parent;
                    coin_1.SetActive(true);

                    //=============
                    GameObject coin_2 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/CoinAnim"), Vector3.zero, Quaternion.identity);
                    coin_2.SetActive(true);
                    coin_2.transform.parent = base.transform.parent;
                    coin_2.transform.position = base.transform.position;
                    coin_2.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    coin_2.transform.forward = base.transform.forward;

                    GameObject coin_3 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/CoinAnim"), Vector3.zero, Quaternion.identity);
                    coin_3.SetActive(true);
                    coin_3.transform.parent = base.transform.parent;
                    coin_3.transform.position = base.transform.position;
                    coin_3.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                    coin_3.transform.forward = -base.transform.forward;
                }
                break;
            default:
                // Items can drop while g_ItemCount is 0 to 3, so at most four pass this check
                // before the counter blocks it; each one also needs GetPercentGift to succeed for
                // the current waypoint.
                if (SingltonBase<DHGlobal>.Instance.g_ItemCount <= 3)
				{
					if(DHUtilityItem.GetPercentGift(SingltonBase<DHGlobal>.Instance.g_iWayPointNum))
					{
						GameObject Item_ef = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.GET_ITEM_INGAME), m_Transform.position + new Vector3(0f, 0.1f, 0), Quaternion.identity);
						Item_ef.transform.parent = m_Transform.parent;
						Item_ef.SetActive(true);
						Item_ef.GetComponent<DHPurse>().SetForward(m_Transform.forward);

						int iChapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
						if (DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR)
						{
							iChapter = TPlayerPrefs.GetInt("cur_chap_normal_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
						}

						Item_ef.GetComponent<DHPurse>().m_eParts = DHUtilityItem.GetEquipItem(0, 10);


						SingltonBase<DHGlobal>.Instance.g_ItemCount++;
					}
				} 
                break;
        }
        //=========================
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE)
		{
			// Counted here, so any override that replaces OnBonus also has to count the kill.
			DHMissionManager.KillMonsterCount();
		}

    }
    /// <summary>
    /// Resolves the transform the enemy should face and measure distance to. After the player's
    /// death it is the enemy itself, so distances become 0 and LookAt has nothing to turn to. The
    /// argument only tags the caller.
    /// </summary>
    protected virtual Transform OnFocusTransform(SubWarriorFocusState InSSubWarriorState = SubWarriorFocusState.ATTACKING_STATE)
    {
        if (m_bPlayerDie)
            return m_Transform;
        switch (m_eLOOKTARGET)
        {
            case eLOOKTARGET.PLYAER:
                // A lost player reference is looked up again by tag before being returned.
                if (targetPlayer == null)
                {
                    Debug.LogError("target is null so check again!" + targetPlayer);
                    targetPlayer = GameObject.FindGameObjectWithTag("Player").transform;
                    Debug.LogError(" after target is null so check again!" + targetPlayer);
                }
                return targetPlayer;
            // The pet and player AI modes fall back to targetPlayer when their transform is
            // missing.
            case eLOOKTARGET.PET:
                if (targetPet == null)
                {
                    Debug.LogError("targetPet is null so check again!" + targetPlayer);
                    return targetPlayer;
                }
                return targetPet;
            case eLOOKTARGET.PLAYER_AI:
                if (targetPlayerAI == null)
                {
                    Debug.LogError("targetPlayerAI is null so check again!" + targetPlayer);
                    return targetPlayer;
                }
                return targetPlayerAI;
        }
        return targetPlayer;
    }
    /// <summary>
    /// Starts the matching redirect coroutine by name, passing the transform that dealt the hit;
    /// OnEnemyGauge calls this on every hit.
    /// </summary>
    protected virtual void OnChangeTarget(Transform InRootTransform = null, eLOOKTARGET InLookTarget = eLOOKTARGET.PET)
    {
        switch (InLookTarget)
        {
            case eLOOKTARGET.PLAYER_AI:
                StartCoroutine("OnTargetChangeToPlayerAI", InRootTransform);
                break;
            case eLOOKTARGET.PET:
                StartCoroutine("OnTargetChangeToPet", InRootTransform);
                break;
            case eLOOKTARGET.PLYAER:
                StartCoroutine("OnTargetChangeToPlayer", InRootTransform);
                break;
        }
    }
    /// <summary>
    /// The flag stops overlapping redirects; the 3 second window is not extended by further hits.
    /// </summary>
    protected virtual IEnumerator OnTargetChangeToPlayer(Transform InRootTransform)
    {
        if (!m_bPlayerLookingNow)
        {
            m_bPlayerLookingNow = true;
            SetLookAt(eLOOKTARGET.PLYAER);
            // A null argument clears targetPlayer; OnFocusTransform and LookAtTarget then find the
            // player again by tag.
            targetPlayer = InRootTransform;
            yield return new WaitForSeconds(3f);
            m_bPlayerLookingNow = false;
            SetLookAt(eLOOKTARGET.PLYAER);
        }
        yield return new WaitForEndOfFrame();
    }
    /// <summary>
    /// Targets the pet for 5 seconds, then returns to the player mode.
    /// </summary>
    protected virtual IEnumerator OnTargetChangeToPet(Transform InRootTransform)
    {
        if (!m_bPetLookingNow)
        {
            m_bPetLookingNow = true;
            SetLookAt(eLOOKTARGET.PET);
            targetPet = InRootTransform;
            yield return new WaitForSeconds(5f);
            m_bPetLookingNow = false;
            SetLookAt(eLOOKTARGET.PLYAER);
        }
        yield return new WaitForEndOfFrame();
    }
    /// <summary>
    /// Same as the pet redirect but for the player AI, also 5 seconds.
    /// </summary>
    protected virtual IEnumerator OnTargetChangeToPlayerAI(Transform InRootTransform)
    {
        if (!m_bPlayerAILookingNow)
        {
            m_bPlayerAILookingNow = true;
            SetLookAt(eLOOKTARGET.PLAYER_AI);
            targetPlayerAI = InRootTransform;
            yield return new WaitForSeconds(5f);
            m_bPlayerAILookingNow = false;
            SetLookAt(eLOOKTARGET.PLYAER);
        }
    }

    public bool m_isInArea
    {
        get { return isInArea; }
        set { isInArea = value; }
    }
    /// <summary>
    /// Switches the skin materials between the blink look (white rim, brightness 3, rim power 0.2)
    /// and the resting look. Nothing happens without a renderer or once m_bHitBlinkWoking is set.
    /// </summary>
    protected virtual void OnBlink(bool Blink , int id)
    {
        if (objSkinMeshRender == null)
            return;
        if (m_bHitBlinkWoking)
            return;
        if (Blink)
        {
            foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                mat.shader = Blinkshader;
                mat.SetColor("_RimColor", new Color(1f,1f,1f, 0));
                mat.SetFloat("_Brightness", 3f);
                mat.SetFloat("_RimPower", 0.2f);
                m_bHitBlinkWoking = true;
            }
        }
        else
        {
            // The resting look depends on m_isInArea: outline shader with a red light colour
            // inside the area, original shader with a dark brown rim outside it.
            foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials)
            {
                if (m_isInArea)
                {
                    mat.shader = OutLineshader;
                    mat.SetColor("_LightColor", new Color(1f, 0.1f, 0.1f, 1f));
                }
                else
                {
                    mat.shader = originshader;
                    mat.SetColor("_RimColor", new Color(0.26f, 0.19f, 0.16f, 0f));
                }
              
            }
        } 
    }
    /// <summary>
    /// Records the flag and reapplies the resting look so the outline appears or disappears right
    /// away.
    /// </summary>
    public void  SetInArea(bool isTrue)
    {
        if (isTrue)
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
    /// Pushes the enemy along Direction for about 0.25 s (0.3 s for scale-out and shield stun),
    /// with the distance and multiplier chosen by hit type.
    /// </summary>
    protected virtual IEnumerator EnumMoveBack(Vector3 Direction, HIT_TYPE InHitType)
    { 
        float fbeBack = 0f;
        float fTime = Time.time + 0.25f;
        float fMoveBackDis = 0.25f;
        float fMult = 1f;
        float ft = 0f;
        int iadd = 4;
        switch (InHitType)
        {
            case HIT_TYPE.eUSING_COMBO:
            case HIT_TYPE.eUSIG_COMBO2 :
                    fMoveBackDis = UnityEngine.Random.Range(3f, 4f);
                    fMult = 3f;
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
				    fMoveBackDis = UnityEngine.Random.Range(3f, 4f);
				    fMult = 1f;
			        break;
        }
		// Bosses skip the sliding loop, so they receive no push at all.
		if(m_bBossMonster)
		{
			fMoveBackDis = fMoveBackDis*0.01f;
		}
		else
		{
        while (fTime-Time.time>0)
        {
            // ft grows by 4 times the frame time, so the push fades from full strength to 0 over
            // 0.25 s. A combo hit rolling 3.5 at 60 fps: ft = 0.067, fbeBack ≈ 3.27, step = 3.27 ×
            // 0.0167 × 3 ≈ 0.16 units.
            fbeBack = Mathf.Lerp(fMoveBackDis, 0f, ft += (Time.deltaTime * iadd));
            try
            {
            
                if (agent != null && agent.enabled)
                {
                    if (agent.pathStatus != NavMeshPathStatus.PathInvalid)
                    {
                        // The compound assignment moves the transform itself and passes the new
                        // position as the agent's destination, so the agent doesn't steer back.
                        // Exceptions are caught and only logged with the object name.
                        agent.SetDestination(m_Transform.localPosition += (Direction * fbeBack * Time.deltaTime* fMult));
                    }
                }
                
            }
            catch { Debug.Log("name:"+ gameObject.name); }
            yield return new WaitForEndOfFrame();
        }
		}
        yield return new WaitForEndOfFrame();
        
    }
    /// <summary>
    /// Public entry that plays a HITTED reaction one frame later and destroys the enemy one second
    /// after that.
    /// </summary>
    public void GetCashMemory()
    {
        StartCoroutine("IEGetCashMemory");
    }
    private IEnumerator IEGetCashMemory()
    {
        yield return new WaitForEndOfFrame();
        SetNextState(EnemyState.HITTED , 11);
        NextState();
        yield return new WaitForSeconds(1f);
        GameObject.Destroy(gameObject);
    }
    /// <summary>
    /// The loop body normally runs once, because it sets IDLE or FOLLOWING before re-checking; the
    /// NextState after the loop then starts that state.
    /// </summary>
    protected virtual IEnumerator MOVE_BACK_TO_SCALE_STATE()
    {
        while (eCurrentState == EnemyState.MOVE_BACK_TO_SCALE)
        {
            bMoveBackMonster = true;
            yield return new WaitForEndOfFrame();

            StartCoroutine("OnBlinkTime");

            GameObject Monster_ef = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_RED_BLOOD_HIT), m_Transform.position + new Vector3(0f, 1f, 0f), Quaternion.identity);
            Monster_ef.transform.parent = base.transform.parent;
            Monster_ef.SetActive(true);

            OnEventSound(gameObject, eID.MONSTER_HIT);

            m_Enmeynimation.AnimationStop();

            // The clip length is read before the speed is doubled. Waiting 75% of it at double
            // speed covers the whole clip plus a margin: a 1.2 s clip ends after 0.6 s and the
            // wait is 0.9 s.
            var fTime = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.HITTED);
            StartCoroutine(EnumMoveBack((m_Transform.position - targetPlayer.position).normalized, m_eHitType));

            m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.HITTED, 2f);

            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.HITTED);


            yield return new WaitForSeconds(fTime * 0.75f);


            m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.HITTED, 1f);


            // Within about 0.67 units of the target it idles; otherwise it follows.
            if ((OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
                SetNextState(EnemyState.IDLE, 7);
            else
                SetNextState(EnemyState.FOLLOWING , 7);
            yield return new WaitForEndOfFrame();
            bMoveBackMonster = false;
        }
        // Launches the IDLE or FOLLOWING state chosen inside the loop.
        NextState();
        yield return new WaitForEndOfFrame();
    }
    /// <summary>
    /// A normal enemy is knocked back when the roll is 0-50 (51 of 100). The combo2 and counter
    /// attack hits force the roll to 40, so they always knock back. Bosses are knocked back only on
    /// critical hits and otherwise just stop.
    /// </summary>
    protected virtual IEnumerator HITTED_STATE()
    {
        // The flag stays set until one frame after the next state has been launched, so a HITTED
        // entry in that window goes to IDLE instead.
        if (!bHittedMonster)
        {
            bHittedMonster = true;
            yield return new WaitForEndOfFrame();

            StartCoroutine("OnBlinkTime");

            GameObject Monster_ef = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_RED_BLOOD_HIT), m_Transform.position + new Vector3(0f, 1f, 0f), Quaternion.identity);
            Monster_ef.transform.parent = base.transform.parent;
            Monster_ef.SetActive(true);
            
            OnEventSound(gameObject, eID.MONSTER_HIT);
            
            int rnd            = UnityEngine.Random.Range(0, 100);
            if (m_eHitType == HIT_TYPE.eUSIG_COMBO2 ||m_eHitType == HIT_TYPE.eUSING_COUNT_ATTACK)
            {
                rnd = 40;
            }
			if(m_bBossMonster)
			{
				if(m_bCritical){ StartCoroutine("MonsterHittedMoveBack"); }
                else if (agent != null && agent.enabled)
                { if (agent.pathStatus != NavMeshPathStatus.PathInvalid) { agent.Stop(); } }
			}
			else
			{
            if (rnd <= 50)
            {
                    StartCoroutine("MonsterHittedMoveBack");
            }
			else
			{
                if (agent != null && agent.enabled)
                { if (agent.pathStatus != NavMeshPathStatus.PathInvalid) { agent.Stop(); } }
			}
			}
            // The next state is chosen and launched before this coroutine finishes; its last frame
            // only clears the guard flag.
            if ((OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
                SetNextState(EnemyState.IDLE, 7);
            else
                SetNextState(EnemyState.FOLLOWING, 7);
            NextState();
            yield return new WaitForEndOfFrame(); 
            bHittedMonster = false;
        }
        else
        {
            // A hit during an active reaction goes to IDLE without its own effects.
            SetNextState(EnemyState.IDLE, 7);
            NextState();
        }
        yield return new WaitForEndOfFrame();
    }
    
    /// <summary>
    /// Knockback used by HITTED_STATE: stops the animation, waits 0.1 s, pushes the enemy away from
    /// the player and plays HITTED at double speed for 75% of its normal length.
    /// </summary>
    protected virtual IEnumerator MonsterHittedMoveBack()
    {
        m_Enmeynimation.AnimationStop();
        yield return new WaitForSeconds(0.1f);
        var fTime = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.HITTED);
        StartCoroutine(EnumMoveBack((m_Transform.position - targetPlayer.position).normalized, m_eHitType));

        m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.HITTED, 2f);

        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.HITTED);

        yield return new WaitForSeconds(fTime * 0.75f);
        m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.HITTED, 1f);
    }
    /// <summary>
    /// Empty hook that OnEnemyHitUs calls after each hit that lands.
    /// </summary>
    protected virtual void OnInsideHited_FX()
    {
    }
    protected virtual void OnOutSideHit_Fx()
    {
    }
    /// <summary>
    /// Enemy hit player
    /// </summary>
    /// <param name="InHitType"></param>
    public virtual void OnEnemyHitUs( eID InHitByEnemy = eID.PLAYER_HITED_BY_ENEMY , bool isCircle = false)
    {
        // The global unbeatable mode cancels the enemy's attacks entirely.
        if (SingltonBase<DHGlobal>.Instance.m_bUnBeatableMode)
            return;
        // A dead pet target sends the enemy back to player mode before the damage branch is
        // chosen.
        if (targetPet != null)
        {
            if (targetPet.GetComponent<PetAIBase>().m_bSubWarriorDead)
                SetLookAt(eLOOKTARGET.PLYAER);
        }
        // Damage goes to whatever the current look mode points at; DEFENCE_MODE_PLAYER_AI deals
        // nothing.
        switch (m_eLOOKTARGET)
        {
            case eLOOKTARGET.PLAYER_AI:
                if (isCircle)
                {
                    // Direction is normalised, so its squared length is 1, or 0 when both
                    // positions match. The sphere is therefore centred 1 unit in front with radius
                    // 3, or collapses to a point at the enemy.
                    var Direction = (OnFocusTransform(SubWarriorFocusState.ENEMY_DISTANCE).position - m_Transform.position).normalized;
                    float fDistance = Direction.sqrMagnitude;
                    Collider[] hitColliders = Physics.OverlapSphere(m_Transform.position + m_Transform.forward * fDistance, (fDistance * 3f));
                    for (int i = 0; i < hitColliders.Length; i++)
                    {
                        if (!hitColliders[i])
                        {
                            continue;
                        }
                        if (hitColliders[i].tag == "Player")
                        {
                            // Every Player-tagged collider in the sphere damages targetPlayerAI,
                            // not that collider, so two matching colliders apply the damage twice.
                            targetPlayerAI.GetComponent<DHPlayerAIManager>().OnGiveDemageToPlayerAI(fOrinAtkDmgByEnemy, true);
                        }
                    } 
                }
                else
                {
                    // Without the circle flag the player AI is damaged with no range check.
                    if (targetPlayerAI != null)
                        targetPlayerAI.GetComponent<DHPlayerAIManager>().OnGiveDemageToPlayerAI(fOrinAtkDmgByEnemy, false);
                } 
                break;
            case eLOOKTARGET.PET:
                // The pet hears about damage through a notification carrying the truncated damage
                // value.
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPetHited", (int)(fAtkDemagePetByEnemy));
                break;
            case eLOOKTARGET.DEFENCE_MODE_PLAYER_AI:

                break;
            case eLOOKTARGET.PLYAER:
                var vec3Direction = (OnFocusTransform(SubWarriorFocusState.ENEMY_DISTANCE).position - m_Transform.position).normalized;
                float fDistan = vec3Direction.sqrMagnitude;

                if (isCircle)
                {
                    // The same 1 unit ahead, radius 3 sphere as in the player AI branch.
                    Collider[] hitColliders = Physics.OverlapSphere(m_Transform.position + m_Transform.forward * fDistan, (fDistan * 3f));
                    for (int i = 0; i < hitColliders.Length; i++)
                    {
                        if (!hitColliders[i])
                        {
                            continue;
                        }
                        if (hitColliders[i].tag == "Player")
                        {
                            if (hitColliders[i].gameObject != null)
                            {
                                if (hitColliders[i].GetComponent<DHPlayerManager>() != null)
                                {
                                    // A player hit by the circle attack takes damage and is
                                    // stunned; a Player-tagged pet is notified and the hit message
                                    // is raised.
                                    hitColliders[i].GetComponent<DHPlayerManager>().GetMessageFromEnemyToPlayer(this.m_Transform, fAttackDemageByEnemy);
                                    hitColliders[i].GetComponent<DHPlayerManager>().OnStunStart();
                                }
                                else if (hitColliders[i].GetComponent<PetAIBase>() != null)
                                {
                                    DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPetHited", (int)(fAtkDemagePetByEnemy));
                                    GetHitedMessage(gameObject, InHitByEnemy);
                                }
                            }
                            OnInsideHited_FX();
                        }
                    }
                }
                else
                {
                    // The hit lands only when the target is within the squared attack range.
                    if ((OnFocusTransform(SubWarriorFocusState.ENEMY_DISTANCE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
                    {

                        if (targetPlayer != null)
                        {
                            // Soldier-tagged targets take damage through DHSlodierBase and get a
                            // light hit effect 1 unit up; they don't raise GetHitedMessage.
                            if (targetPlayer.tag == "Soldier")
                            {
                                targetPlayer.GetComponent<DHSlodierBase>().GetDamageFromEnemy(m_Transform, fAttackDemageByEnemy);
                          
                                GameObject Monster_ef = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_HIT_LIGHT), targetPlayer.position + targetPlayer.forward * 0.01f + new Vector3(0f, 1f, 0f), Quaternion.identity);
                                Monster_ef.SetActive(true);
                            }
                            else
                            {
                                if (targetPlayer.GetComponent<DHPlayerManager>() != null)
                                {
                                    // The special skill multiplies the damage by 2.25, so 10
                                    // becomes 22.5.
                                    if (InHitByEnemy == eID.HITED_BY_MANZI_SKILL)
                                    {
                                        targetPlayer.GetComponent<DHPlayerManager>().GetMessageFromEnemyToPlayer(this.m_Transform, fAttackDemageByEnemy * 2.25f);
                                    }
                                    else
                                    {
                                        targetPlayer.GetComponent<DHPlayerManager>().GetMessageFromEnemyToPlayer(this.m_Transform, fAttackDemageByEnemy);
                                    }

                                    GetHitedMessage(gameObject, InHitByEnemy);
                                }
                            }
                        }
                        OnInsideHited_FX();
                    }
                }
                break;
        }
    }
    /// <summary>
    /// 몬스터가 맞고 난 뒤에 꺽여야함.
    /// 기본 몬스터는 50%의 확률로 후방으로 이동하도록 하고
    /// </summary>
    /// <param name="InRootTransform"></param>
    /// <param name="InHitType"></param>
    /// <param name="InDamgetoEnemy"></param>
    /// <returns></returns>
    public virtual bool OnEnemyGauge(Transform InRootTransform  = null , HIT_TYPE InHitType = HIT_TYPE.eUSING_BASE_ATTACK, float InDamgetoEnemy = 1, bool bCritical = false , eLOOKTARGET InLookTarget =  eLOOKTARGET.PLYAER)
    {
        // Applies a player hit and returns true once the hit is fatal. Order: record hit type and
        // critical flag, redirect the look target, show the number, lower the slider, then either
        // die or pick a reaction.
        float  HP = 0f;

        m_eHitType = InHitType;
        m_bCritical = bCritical;
        // Runs even on a fatal hit, so a dying enemy still starts a redirect coroutine.
        OnChangeTarget(InRootTransform , InLookTarget);
        // Invincible mode adds 125%: 10 damage becomes 22.5.
        if (SingltonBase<DHGlobal>.Instance.m_bInvincibleState)
        {
            InDamgetoEnemy = InDamgetoEnemy + InDamgetoEnemy * 1.25f;
        }

        // The gauge is created on the first hit and re-enabled if something hid it.
        if (m_Gauge == null)
            AddGaugeBar();
        if (!m_Gauge.gameObject.activeSelf)
        {
            m_Gauge.gameObject.SetActive(true);
        }
        if (scriptEnemyGauge==null)
        {
            AddGaugeBar();
        }
        
        scriptEnemyGauge.OnShowDemageToUI(InDamgetoEnemy, bCritical);
        
        if (m_Gauge == null)
            AddGaugeBar();

        UISlider Slider = m_Gauge.GetComponent<UISlider>();
        // The slider value is remaining HP as a fraction of enemy_hp. HP takes the computed
        // difference, not a re-read slider value, so it can drop below 0: at 0.1 with 22.5 damage
        // and enemy_hp 100, HP is -0.125.
        HP = Slider.value -= (InDamgetoEnemy / enemy_hp);
        
        GetHitedMessage(gameObject, eID.MONSTER_HIT);
        // With enemy_hp and damage both 0 the division gives NaN, which is treated as dead. Any
        // positive damage over enemy_hp 0 gives negative infinity and also dies.
        if (float.IsNaN(HP))
        {
            HP = -1f;
            Debug.LogError("버그 처리=======");
        }
        // Every hit after the first fatal one still returns true, but isClose stops DIE_STAND from
        // being requested again.
        if (HP <= 0)
        {
            if (isClose==false)
            {
                isClose = true;
                SetNextState(EnemyState.DIE_STAND, 10);
                NextState();
            }
            return true;
        }
 
        // While stunned the hit only blinks; it never knocks the stun off.
        if (m_bStunWorking)
        {
            OnMonsterStunFX();
            return false;
        }
        // Multi-hit skills and arrows rarely interrupt: the previous state must not be HITTED, the
        // counter must pass 5 (so the sixth counted hit at the earliest), and the roll must
        // succeed. Every other case shows only the light effect.
        switch (m_eHitType)
        {
            case HIT_TYPE.eUSE_TREMOR_SKILL:
            case HIT_TYPE.eUSING_WHIRL_WIND_SKILL:
            case HIT_TYPE.eUSING_ROLL_SKILL_ATTAK:
            case HIT_TYPE.eUSIG_COMBO2:
            case HIT_TYPE.eUSING_COUNT_ATTACK:
                if (ePrevState != EnemyState.HITTED )
                {
                    hit_count++;
                    if (UnityEngine.Random.Range(0, 1000) > 600 && hit_count > 5)
                    {
                        hit_count = 0;
                        SetNextState(EnemyState.HITTED, 11);
                        NextState(); 
                    }
                    else
                    {
                        OnMonsterHitedNoAnimationFX();
                    }
                } 
                else
                {
                    OnMonsterHitedNoAnimationFX();
                }
                break;
            // The shield stun skill always stuns, and the scale-out hit always starts the scale
            // knockback state.
            case HIT_TYPE.eUSE_SHIED_STUN_SKILL:
                SetNextState(EnemyState.STUN, 11);
                NextState();
                break;
            case HIT_TYPE.eUSING_SCALE_OUT:
                SetNextState(EnemyState.MOVE_BACK_TO_SCALE, 11);
                NextState();
                break;
            case HIT_TYPE.eUSING_BASE_ARROW:
                if (ePrevState != EnemyState.HITTED)
                {
                    hit_count++;
                    if (UnityEngine.Random.Range(0, 1000) > 600 && hit_count > 5)
                    {
                        hit_count = 0;
                        SetNextState(EnemyState.HITTED, 11);
                        NextState(); 
                    }
                    else
                    {
                        OnMonsterHitedNoAnimationFX();
                    }
                }
                else
                {
                    OnMonsterHitedNoAnimationFX();
                }
                break;
            default:
                OnMonsterHitedNoAnimationFX();
                break;
        }
        return false;
    }
    void Update () 
    {
	}
    /// <summary>
    /// Turns the enemy toward its focus target around the vertical axis only.
    /// </summary>
    protected virtual void LookAtTarget()
    {
        // A stunned enemy keeps its facing.
        if (eCurrentState == EnemyState.STUN)
            return;
        // When the player is lost this call only looks it up again and resubscribes
        // GetHitedMessage; turning resumes on the next call.
        if (!targetPlayer)
        {
            if (targetPlayer == null)
            {
                targetPlayer = GameObject.FindGameObjectWithTag("Player").transform;
                GetHitedMessage += new eIDDelegate(DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage);
            }
            return;
        }
        if (m_bCurrentDie())
            return;
        m_Transform.LookAt(OnFocusTransform(SubWarriorFocusState.LATE_UPDATE));
        // Keeping only the Y angle stops the enemy from tilting when the target is higher or
        // lower.
        m_Transform.rotation = Quaternion.Euler(0f, m_Transform.rotation.eulerAngles.y, 0f);

    }
    /// <summary>
    /// Stun lasts about 0.5 s of hit animation plus DHStun.stunTime of idling with the agent
    /// stopped, then returns to IDLE.
    /// </summary>
    protected virtual IEnumerator STUN_STATE()
    {
        if(!m_bStunWorking)
        {
            // The agent's height places the stun effect above the head, and the effect is given
            // the stun time as its lifetime.
            float fHight = agent.height;
            GameObject obj_ = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_STUN), m_Transform.position, Quaternion.identity);
            obj_.transform.parent = m_Transform;
            obj_.transform.localRotation = Quaternion.identity;
            obj_.transform.localPosition = new Vector3(0f, fHight, 0f);
            obj_.GetComponent<DeadTime>().deadTime = DHStun.stunTime;
            obj_.SetActive(true);

            // Same knockback as a hit, using the shield stun's 0.3 s, 2.5-3.5 distance profile.
            StartCoroutine(EnumMoveBack((m_Transform.position - targetPlayer.position).normalized, m_eHitType));
          
            m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.HITTED, 2f);
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.HITTED);

            yield return new WaitForSeconds(0.5f);
            m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.HITTED, 1f);

            // During the countdown the agent is stopped every frame, unless dead, so pathing
            // started elsewhere cannot move the enemy.
            float fTime = Time.time + DHStun.stunTime;
            while (fTime - Time.time > 0)
            {
               
                if (!m_bCurrentDie())
                {
                    if (agent != null && agent.enabled)
                    { if (agent.pathStatus != NavMeshPathStatus.PathInvalid) { agent.Stop(); } }
                }
                m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
                m_bStunWorking = true;
                yield return new WaitForEndOfFrame();
            }
            // The stun flag clears before the state change, so hits after this point get normal
            // reactions.
            m_bStunWorking = false;
            SetNextState(EnemyState.IDLE, 3);
            // The agent resumes only when the enemy isn't dead and the agent is enabled.
            if (!m_bCurrentDie() && agent.enabled)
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
    protected virtual IEnumerator SimulateProjectile()
    {
        yield return null;
    }
    /// <summary>
    /// Death fade: waits 1 s, switches the main material to the dissolve shader with the cloud
    /// texture, raises _Amount from 0 to 1 over 1 s, then drops loot and destroys the object.
    /// </summary>
    protected virtual IEnumerator OnDeadTime()
    {
        subDisolve = PNGResourceLoader.GetLoadTexture("DisClouds_NRM");

        yield return new WaitForSeconds(1f);
        // Renderer.material is the first material only and becomes a per-object instance, so only
        // that material dissolves.
        objSkinMeshRender.GetComponent<Renderer>().material.shader = DisolveShader;

        objSkinMeshRender.GetComponent<Renderer>().material.SetTexture("_DissolveSrc", subDisolve);

        float ft = 0f;
        float fTime = Time.time + 1f;
        float fMount = 0f;
        while (fTime - Time.time > 0)
        {
            // ft accumulates frame time, so _Amount follows elapsed seconds (0.5 at half a second)
            // and is clamped at 1.
            fMount = Mathf.Lerp(0f, 1f, ft += (Time.deltaTime));
            objSkinMeshRender.GetComponent<Renderer>().material.SetFloat("_Amount", fMount);
            yield return new WaitForEndOfFrame();
        }
        // Loot drops after the fade has finished; the script is then disabled so nothing else runs
        // during its last frame.
        OnBonus();
        yield return new WaitForEndOfFrame();
        gameObject.GetComponent<EnemyAIBase>().enabled = false;
		Destroy(gameObject);
    }
    /// <summary>
    /// Acts only while m_bSwithOn is false. Passing true starts the periodic blink; passing false
    /// restarts the coroutine, which exits at once and shows the resting look.
    /// </summary>
    public void SetFollowArea(bool InbCheck)
    {
        if (!m_bSwithOn)
        {
            m_bSwithOn = InbCheck;
            StopCoroutine("OnFollowArea");
            StartCoroutine("OnFollowArea");
        } 
    }
    public bool m_bSwithOn = false;
    /// <summary>
    /// Every 0.5 s, with the first after 0.5 s, reapplies the blink look until m_bSwithOn, a public
    /// field, is cleared, and then restores the resting look.
    /// </summary>
    IEnumerator OnFollowArea()
    {
        float ftime = Time.time + 0.5f;
        while (m_bSwithOn)
        {
            if ((Time.time - ftime) > 0)
            {
                ftime = Time.time + 0.5f;
                OnBlink(true, 11);
            }
            yield return new WaitForEndOfFrame();
        }
        OnBlink(false, 11);
    }
    /// <summary>
    /// Holds still in IDLE each frame until another state is set, such as IDLE on player revival.
    /// </summary>
    protected virtual IEnumerator PLAYER_DIE_STATE()
    {
        while (eCurrentState == EnemyState.PLAYER_DIE)
        {
            if (agent != null && agent.enabled)
            { if (agent.pathStatus != NavMeshPathStatus.PathInvalid) { agent.Stop(); } }
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
            yield return new WaitForEndOfFrame();
        }
    }
    /// <summary>
    /// Plays IDLE each frame while the state stays VICTORY.
    /// </summary>
    protected virtual IEnumerator VICTORY_STATE()
    {
        while (eCurrentState == EnemyState.VICTORY)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
            yield return new WaitForEndOfFrame();
        }
    }
    /// <summary>
    /// 이동하면서 공격
    /// </summary>
    /// <returns></returns>
    protected IEnumerator MOVE_BACK_AND_ATTACK_STATE()
    {
        // Makes the collider a trigger so the enemy can pass the player, then lerps it 1 unit
        // directly away from its focus target, feeding each position to the agent.
        if (!m_bHIted)
        {
            if (GetComponent<Collider>() != null)
            {
                GetComponent<Collider>().isTrigger = true;
            }
            var beDirection = m_Transform.position - OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position;
            Vector3 Inversdirection = beDirection.normalized;
            Vector3 vecMoved        = m_Transform.position + Inversdirection;
            Vector3 vecOrigine      = m_Transform.position;
            float fT = 0f;
            float fTime = Time.time + 0.5f;
            while (fTime - Time.time > 0)
            {
                // fT grows by twice the frame time, so Lerp would cover the full unit in 0.5 s.
                m_Transform.position = Vector3.Lerp(vecOrigine, vecMoved, fT += (Time.deltaTime * 2f));
                if (gameObject != null && gameObject.activeInHierarchy && agent.enabled)
                {
                    try
                    {
                        agent.SetDestination(m_Transform.position);
                    }
                    catch { Debug.Log("=====name:" + gameObject.name); }
                }
                // The first pass plays ATTACK01 and waits 0.5 s; later passes play MOVE.
                if (!m_bHIted)
                {
                    m_bHIted = true;
                    m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                    yield return new WaitForSeconds(0.5f);
                }
                else
                {
                    m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
                }
                yield return new WaitForEndOfFrame();
            }
        }
        m_bHIted = false;
        SetNextState(EnemyState.IDLE, 5);               // 조건 부 스테이트
        NextState();
    }
    /// <summary>
    /// Backs straight away from the focus target by 1 unit over 0.5 s with the MOVE animation, then
    /// stops the agent and goes to IDLE.
    /// </summary>
    protected virtual IEnumerator MOVE_BACK_STATE()
    {
        // Resets the contact timer accumulated by OnEnterStart.
        fTouchtime = 0f;
        float fTime = Time.time + 0.5f;

        if (OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE) == null)
        {
            Debug.Log("target is null:" + m_eLOOKTARGET);
        }
        if (m_Transform == null)
        {
            Debug.Log("m_Transform:" + m_Transform.name);
        }
        // The retreat point is fixed once at the start; moving targets don't steer it.
        var beDirection = m_Transform.position - OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position;
        Vector3 Inversdirection = beDirection.normalized;
        Vector3 vecMoved = m_Transform.position + Inversdirection;
        Vector3 vecOrigine = m_Transform.position;
        float fT = 0f;
        while (fTime - Time.time > 0)
        {
            // fT reaches 1 after 0.5 s, the same moment the loop ends, so the full unit is
            // covered.
            m_Transform.position = Vector3.Lerp(vecOrigine, vecMoved, fT += (Time.deltaTime * 2f));

            if (gameObject != null && gameObject.activeInHierarchy && agent.enabled)
            {
                try
                {
                    if (agent.isActiveAndEnabled)
                    {
                        // The destination follows the lerped position so the agent doesn't drag
                        // the enemy back to its old goal.
                        agent.SetDestination(m_Transform.position);
                    }
                    else
                    {
                        Debug.Log("==XXXX 안에서 걸리다 ===="+ agent.isActiveAndEnabled);
                    }
                }
                catch { Debug.Log("=====name:" + gameObject.name); }
            }
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
            yield return new WaitForEndOfFrame();
        }

		if (agent != null && agent.enabled)
		{
			if(agent.pathStatus != NavMeshPathStatus.PathInvalid) { agent.Stop(); }
		}
        SetNextState(EnemyState.IDLE, 5);
        NextState();
    }
    private void OnCheckTriger(Collider other , bool m_bInOut)
    {
        if (other.GetComponent<Collider>().tag == "ground")
        {
            m_bGround = true;
        }
        else
        {
            m_bGround = false;
        }
        if(m_bInOut && other.GetComponent<Collider>().tag == "Player")
        {
            if(m_bcheckTime)
            {
                return;
            }
            if (eCurrentState != EnemyState.MOVE_BACK)
            {
                    SetNextState(EnemyState.MOVE_BACK, 5);
                    NextState();
            }
        }
    }
    /// <summary>
    /// True for attack, skill, hit, stun and scale knockback states; touching the player in one of
    /// them leads to MOVE_BACK_AND_ATTACK instead of MOVE_BACK.
    /// </summary>
    private bool GetBeforeCondition(EnemyState InPreveState)
    {
        switch (InPreveState)
        {
            case EnemyState.MOVE_BACK_TO_SCALE:
            case EnemyState.SKILL_WIND:
            case EnemyState.SKILL_ROLL:
            case EnemyState.SKILL_DEFENCE:
            case EnemyState.SKILL_TREMOR:
            case EnemyState.ATTACKING:
            case EnemyState.HITTED:
            case EnemyState.STUN:
                return true;

        }
        return false;
    }
    /// <summary>
    /// 플레이어가 물러서는 움직임 만들어주기 3초후 다시 돌아감
    /// </summary>
    /// <param name="other"></param>
    protected void OnTriggerEnter(Collider other)
    {
        // Player contact starts OnEnterStart unless m_bcheckTime is already set.
        if (other.GetComponent<Collider>().tag == "Player")
        {
            
        	if (!m_bcheckTime)
            {
                StartCoroutine("OnEnterStart", true);
            }
        }
        else if (other.GetComponent<Collider>().tag == "barricade")
        {
            // A barricade stops the agent on entry, and OnTriggerStay keeps stopping it every
            // physics step while in contact.
            if (agent != null && agent.enabled)
            { if (agent.pathStatus != NavMeshPathStatus.PathInvalid) { agent.Stop(); } }
        }
    }
    protected void OnTriggerStay(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "barricade")
        {
            if (agent != null && agent.enabled)
            { if (agent.pathStatus != NavMeshPathStatus.PathInvalid) { agent.Stop(); } }
        }
    }
    protected void OnTriggerExit(Collider other)
    {
        // Leaving player contact clears m_bcheckTime so the next touch can start OnEnterStart
        // again.
        if (other.GetComponent<Collider>().tag == "Player")
        {
            m_bcheckTime = false;
        }
    }
    /// <summary>
    /// One frame after contact, backs off from the player unless already doing so.
    /// </summary>
    private IEnumerator OnEnterStart()
    {
        yield return new WaitForEndOfFrame();

        if (eCurrentState != EnemyState.MOVE_BACK)
        {
            // The state at the moment of contact decides between retreating with an attack and
            // plain retreat.
            m_bMoveBackAttack_Continue = GetBeforeCondition(eCurrentState);
            if (m_bMoveBackAttack_Continue)
                SetNextState(EnemyState.MOVE_BACK_AND_ATTACK, 5);
            else
                SetNextState(EnemyState.MOVE_BACK, 5);
            NextState();
        }
        while (m_bcheckTime)
        {
            fTouchtime += Time.deltaTime;
            if (fTouchtime > 3f)
            {
                Debug.Log("fTouchtime>>"+fTouchtime +"eCurrentState:"+eCurrentState);
                fTouchtime = 0f;
                if (eCurrentState != EnemyState.MOVE_BACK)
                {
                    m_bMoveBackAttack_Continue = GetBeforeCondition(eCurrentState);
                    SetNextState(EnemyState.MOVE_BACK, 5);
                    NextState();
                }
            }
        }
    }
    /// <summary>
    /// Holds the enemy still in IDLE while the boss intro UI is shown; BOSSBATTLE_TO_GAME ends it
    /// by setting IDLE.
    /// </summary>
    protected virtual IEnumerator BOSS_SHOW_STATE()
    {
        while (eCurrentState == EnemyState.BOSS_SHOW)
        {
            if (agent != null && agent.enabled)
            { if (agent.pathStatus != NavMeshPathStatus.PathInvalid) { agent.Stop(); } }
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
            yield return new WaitForEndOfFrame();
        }
    }
    /// <summary>
    /// Reacts to broadcast game events by toggling collision with the sender or forcing a state.
    /// </summary>
    public virtual void OnEventEnemy(GameObject obj , eID InEid)
    {
        switch (InEid)
        {
            // Collision between the sender and this enemy is ignored only when both objects are
            // active; any exception is caught and logged.
            case eID.IGNORE_PLAYER_COLLIDER_ON:
                try
                {
                    if (obj.GetComponent<Collider>().gameObject.activeInHierarchy && GetComponent<Collider>().gameObject.activeInHierarchy)
                        Physics.IgnoreCollision(obj.GetComponent<Collider>(), GetComponent<Collider>());
                }
                catch { Debug.LogError("문제 발생"); }
                
                break;
            case eID.IGNORE_PLAYER_COLLIDER_OFF:
                if (obj.GetComponent<Collider>().gameObject.activeInHierarchy && GetComponent<Collider>().gameObject.activeInHierarchy)
                    Physics.IgnoreCollision(obj.GetComponent<Collider>(), GetComponent<Collider>(), false);
                break;
            // Pause and player death both freeze the enemy in PLAYER_DIE with the agent disabled.
            // m_bPlayerDie also makes OnFocusTransform return the enemy itself.
            case eID.MONSTER_PUASE:
                m_bPlayerDie = true;
                SetNextState(EnemyState.PLAYER_DIE, 19);
                NextState();
                if (agent != null)
                    agent.enabled = false;
                break;
            case eID.PLAYER_DIE:
                m_bPlayerDie = true;
                SetNextState(EnemyState.PLAYER_DIE, 19);
                NextState();
                if (agent != null)
                    agent.enabled = false;
                // Player death also disables the capsule collider; revival enables both again and
                // returns to IDLE.
                gameObject.GetComponent<CapsuleCollider>().enabled = false;
                break;
            case eID.REVIVAL_PLAYER_INGAME:
                m_bPlayerDie = false;
                agent.enabled = true;
                gameObject.GetComponent<CapsuleCollider>().enabled = true;
                SetNextState(EnemyState.IDLE, 19);
                NextState();
                break;
			// Stage victory sends the enemy to DIE_STAND, which is terminal, so no later event can
			// change its state.
			case eID.VICTORY_STAGE:
				SetNextState(EnemyState.DIE_STAND, 10);
				NextState();
				break;
            // Entering the boss UI holds the enemy in BOSS_SHOW; returning to the game releases it
            // to IDLE.
            case eID.BOSSBATTLE_TO_UI:
                SetNextState(EnemyState.BOSS_SHOW, 10);
                NextState();
                break;
            case eID.BOSSBATTLE_TO_GAME:
                SetNextState( EnemyState.IDLE, 10);
                NextState();
                break;
        }
    }
    /// <summary>
    /// Rises out of the ground over 1 s with the agent disabled so the navmesh cannot snap it back
    /// while it is below the surface.
    /// </summary>
    protected virtual IEnumerator OnShowup()
    {
        if (agent != null && agent.enabled)
        { if (agent.pathStatus != NavMeshPathStatus.PathInvalid) { agent.Stop(); } }
        agent.enabled = false;
        Vector3 VecterTemp = m_Transform.position;
        // Starts at y = -5 and moves linearly to an absolute y of 0, not the spawn height; after
        // 0.5 s it is at -2.5.
        m_Transform.position = new Vector3(VecterTemp.x , -5 , VecterTemp.z);
        float fDealyTime = Time.time + 1f;
        float fth = 0f;
        while (fDealyTime - Time.time > 0)
        {
            var ftheight = Mathf.Lerp(-5f, 0,fth += Time.deltaTime);
            m_Transform.position = new Vector3(VecterTemp.x, ftheight , VecterTemp.z);
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame();
        // Re-enabled only after one more frame, with the enemy already at y = 0.
        agent.enabled = true;
        agent.Resume();
    }
    /// <summary>
    /// Once per second, checks whether the enemy has sunk below y = -3 and lifts it back up.
    /// </summary>
    private IEnumerator IEGroundUp()
    {
        yield return new WaitForEndOfFrame();
        bool m_bworking = true;
        while (m_bworking == true)
        {
            yield return new WaitForSeconds(1f);
            if (m_Transform != null)
            {
                if (m_Transform.position.y < -3f)
                {
                    //몬스터가 땅에 박혔을시 반드시 띄워야 하며
                    //플레이어 옆에서 , 또는 플레이어 옆 밖에서 생성되게 해준다.
                    if (targetPlayer != null)
                    {
                        // The agent is disabled around the teleport so the position isn't snapped
                        // back, then re-enabled a frame later. With a player the enemy is placed 1
                        // unit along X and 1.5 up from the player; without one it keeps its X and
                        // Z at y = 1.5.
                        agent.enabled = false;
                        m_Transform.position = targetPlayer.position + new Vector3(1f, 1.5f, 0f);
                        yield return new WaitForEndOfFrame();
                        agent.enabled = true;
                    }
                    else
                    {
                        agent.enabled = false;
                        m_Transform.position = new Vector3(m_Transform.position.x, 1.5f, m_Transform.position.z);
                        yield return new WaitForEndOfFrame();
                        agent.enabled = true;
                    }
                }
            }
            // The loop ends once the object is deactivated.
            if (gameObject == null || !gameObject.activeInHierarchy)
                m_bworking = false;
        }
    }
	#endregion
}
