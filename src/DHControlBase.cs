/*
 * Base class for player controllers. Awake calls InitialAwake, and Start calls Initialize and
 * subscribes to "OnMessageToPlayer" and "OnUseNavTown". Update runs Processing each frame while
 * the player is alive. Subclasses override these hooks and the control-event methods. States are
 * run by name: SetNextState or SemiAI_SetNextState stores the new enum value and keeps the
 * previous one, and NextState or SemiAI_NextState reflects for a non-public instance method named
 * after the value plus "_STATE" and starts it as a coroutine. OnDestroy unsubscribes both
 * notifications before calling OnExit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;


public class DHControlBase : MonoBehaviour 
{
	public    float   m_fSpeed = 4.5f;
	public	  float   speed = 4.0f;
	public	  float   jumpSpeed = 8.0f;    
	public	  float   gravity = 20.0f;    
	protected eID     m_eCurrentID;
	protected Vector3 moveDirection = Vector3.zero;
	protected Vector3 prePosition = Vector3.zero;    
	protected PLAYER  m_PrevPlayerOrder;
	protected CharacterController   controller;
	protected FZProjector           ScriptProjector;
	protected DHDungueonManager     m_DungueonManager;
	public    DHEnemyPosManager     m_EnemyPosManager;
	
	protected float ySpeed = 10;
	protected float savedTimeScale = 1f;
	protected bool isRotate = false;
	protected bool m_bGameOver = false;
	protected Vector3 vec3DeltaRot, vecPrev3Delta;
	
	public bool	m_bPressJoystic		= false;
	protected bool m_bOnHited       = false;
	public    bool m_bPlayerDead    = false;
	public bool isControllable      = true;
	protected WayPointManager   m_WayPointManger = null;
 
	public PNGFollowCamera m_FollowCamera      = null;
	
	protected PlayerState eCurrentState    = PlayerState.START_WORKING;
	protected PlayerState ePrevState       = PlayerState.START_WORKING;
 
	protected Semi_PlayerState eSemiCurrentState = Semi_PlayerState.SEMIAI_IDLE;
	protected Semi_PlayerState eSemiPrevState    = Semi_PlayerState.SEMIAI_IDLE;
 
	protected DHPlayerManager m_playerManager;
	protected BWUIManagerBase    m_UIManager;
	
	public Transform Target_CurrentPlayer  = null;
	
	protected bool m_bGetTargetActive      = false;
	protected bool m_bSkillTwoWorking      = false;
	
	protected bool bMovingStop = false;
	public virtual void OnExit()
	{
	}
	public virtual DHPlayerAnimation OnCurrentAnimPlay()
	{
		return null;
	}
	
	protected DHPlayerAnimation m_AnimationPlay        = null; 
	protected virtual void SetMovingStop(string str, bool move, float InDelayTime)
	{
		bMovingStop = move;
		Debug.Log("bMovingStop 상태" + bMovingStop + "위치:" +str);
	}
	//Message Event
	public virtual void GetHitedMessage(GameObject go, eID IneID) { }
	/// <summary>
	/// Signature shared by the delegate fields below: each passes a GameObject and an eID to
	/// whatever listener a subclass or other component assigns.
	/// </summary>
	public delegate void eIDDelegate(GameObject go, eID IneID);
	public eIDDelegate onEventCamera;
	public eIDDelegate onEventAnimation;
	public eIDDelegate onEventProjector;
	public eIDDelegate OnEventSound;
	public eIDDelegate OnEventBtnToUIManager;
	public eIDDelegate OnEventGauge;
	public eIDDelegate OnEventEnemy;
	
	
	
	/// <summary>
	/// Virtual wrapper over m_bPressbtn, so a subclass can react to writes while the backing field
	/// stays shared.
	/// </summary>
	protected virtual bool	m_bPressButton
	{
		set{m_bPressbtn	= value;}
		get{ return m_bPressbtn;}
	}  
	protected bool m_bPressbtn    = false;
	protected bool m_bDoubleBtn   = false;
	/// <summary>
	/// The setter writes the flag through to the object returned by OnCurrentAnimPlay. The base
	/// version returns null, so using this setter requires a subclass that overrides
	/// OnCurrentAnimPlay to return an animation.
	/// </summary>
	public virtual bool m_bDoubleTap
	{
		set { m_bDoubleBtn = value; 
			OnCurrentAnimPlay().m_bDoubleTap = m_bDoubleBtn;}
		get { return m_bDoubleBtn; }
	}
	
	void Awake()
	{
		InitialAwake();
	}

	// Use this for initialization
	void Start () 
	{
		Initialize();
		DungeonDLL.DHNotificationCenter.instance.AddObserver(this,OnMessageToPlayer,"OnMessageToPlayer");
		DungeonDLL.DHNotificationCenter.instance.AddObserver(this,OnUseNavTown,"OnUseNavTown");
	}
	void OnDestroy()
	{
		DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnUseNavTown");
		DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnMessageToPlayer");
		OnExit();
	}
	
	protected virtual void OnUseNavTown(object obj)
	{}
	
	protected virtual void OnMessageToPlayer(object obj)
	{ }
	
	//Control event	
	public virtual void OnDoubleClickControl(DHControl e) { }
	public virtual void OnDragControl(DHControl e) { }
	public virtual void OnButtonControl(DHControl e) { }
	public virtual void OnJoysticControl(DHControl e) { }

	// Belong to CNPC_TestManager 
	public virtual void OnEventMessage(DHControl e) { }
	
	// issue List 
	public virtual void OnSelectedPlayer(eID m_eid){}
	
	public virtual Transform OnCloseEnemy()
	{
		return null;
	}

	//1) 선행 되어지는 일. 
	public virtual void InitialAwake(){}
	//2) Initial에서 사용되어지는 일.
	public virtual void Initialize(){}
	//3) 처리되어지는 일 여기서 Processing 되어지는 일. 
	public virtual void Processing() {}
	
	public virtual void OnJoysticController () { }
	public virtual void OnTouchController() { }
	public virtual void OnState(eID IneID) {}
	
	public virtual void ResetPos() { }
	 
	 /// <summary>
	 /// Update and all four state methods check this flag. Once m_bPlayerDead is true, Processing
	 /// stops running and no state is changed or started.
	 /// </summary>
	 protected bool DIE()
	 {
 		return m_bPlayerDead;
	 }
	
	public virtual void ResetBool()
	{
	}
	
	void Update () 
	{
		if( !DIE() )
		{
			Processing();
		}
		
		// Runs every frame even after death; its return value is discarded.
		DHGameTimer.GetFormattedTime();
	}
	

	
	protected virtual void SetNextState(PlayerState InNext, int id)
	{
		if( DIE() ) return;
		// The previous state is saved first so GetPrevState can report where the controller came
		// from.
		ePrevState    = eCurrentState;
		eCurrentState = InNext; 
	}
	
	
	#region WayPointManager 
	public  virtual void OnUpdateWayPoint() { }
	#endregion

	/// <summary>
	/// Runs the current state as a coroutine. For example, the initial START_WORKING value makes
	/// this look up a non-public instance method START_WORKING_STATE on the runtime type. That
	/// method must return IEnumerator, because the result is cast before StartCoroutine.
	/// </summary>
	protected virtual void NextState()
	{
		if( DIE() ) return;
		string methodName = eCurrentState.ToString(); 
		methodName += "_STATE"; 
		MethodInfo mi = this.GetType().GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Instance); 
		if (this.gameObject != null)
		{ 
			StartCoroutine((IEnumerator)mi.Invoke(this, null)); 
		} 
		if( DIE() ){
			m_bPlayerDead = true;
		}
	}  
	
	//-----------------------  Semi AI를 이용한 부분. 
	
	protected virtual void SemiAI_SetNextState(Semi_PlayerState InNext   )
	{
		if( DIE() ) return;
		eSemiPrevState    = eSemiCurrentState;
		eSemiCurrentState = InNext; 
	}
	
	protected virtual void SemiAI_NextState()
	{
		if( DIE() ) return;
		// With the initial SEMIAI_IDLE value this resolves to a method named SEMIAI_IDLE_STATE,
		// found and started the same way as in NextState.
		string methodName = eSemiCurrentState.ToString(); 
		methodName += "_STATE"; 
		MethodInfo mi = this.GetType().GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Instance); 
		if (this.gameObject != null)
		{ 
			StartCoroutine((IEnumerator)mi.Invoke(this, null)); 
			
		
		}  
		if( DIE() ){
			m_bPlayerDead = true;
		}
	} 
	protected virtual bool GetCurrentState(PlayerState InState)
	{
		return (eCurrentState == InState ? true : false);
	}
	protected virtual PlayerState GetPrevState()
	{		
		return ePrevState;
	}

	//캐릭터가 Damage를 입을 때 밀리는 애니메이션 
	public virtual void DamageShockSlip(Vector3 InDirection)
	{
	}
}
