/*
 * Base behaviour for a pet that follows the player, fights enemies, can be ridden and reacts to
 * dungeon notifications through a coroutine state machine. SetNextState only records the new
 * PetState, and NextState then starts the coroutine named after it. Each running state loop ends
 * once eCurrentState no longer matches, often calling NextState itself so that the newly recorded
 * state starts. After Initialize, Start wires up the sound and notification handlers and adds the
 * shadow, buff marker and trigger collider, and OnDestroy undoes the wiring. Trigger contact with
 * the Player pushes the pet away through MOVE_BACK, while OnBlink and OnDeadTime swap renderer
 * shaders for hit flashes and a dissolve death.
 */
using UnityEngine;
using System.Collections;

public class PetAIBase : MonoBehaviour {

	public bool m_bRidingPossible;			// 타기가 가능한가
	public bool m_bRiderWarriorAttack;		// 창타고 있을때 공격누르면 중지 시킬것인가
	public Transform m_transRiderPivot;		// 라이더 시 트랜시폼
	public CharacterController m_controllerPet;
	
	protected DHPetAnimationBase m_PetAnimation;	// 펫 어니메이션 담당
	
	public Transform	m_DummyTOPFX;		// 펫 이펙트 최상부 더미
	
	protected bool bInGamePlay;
	protected PetState ePrevState;
	/// <summary>
	/// NextState turns this value's name into a method name, so every PetState that gets entered
	/// needs a non-public instance coroutine called NAME_STATE in this class or a subclass.
	/// </summary>
	protected PetState eCurrentState;
	
	protected Transform m_Transform;
	protected Transform targetPlayer;
	protected Transform targetEnemy;
	public Transform m_Dummy_Bottom;
	public Transform objSkinMeshRender;

	protected Shader originshader;			// 블링크에서 사용하는 변수
	protected Shader Blinkshader;
	protected Shader DissolveShader;
	protected Texture subDisolve;

	protected int SlotNumber;				// 펫정보
	public ePetType m_ePetType = ePetType.BEAR;			// 펫 정보
	public ePetProperty m_ePetProperty = ePetProperty.NONE;	// 펫 정보
	protected float Attack;
	protected float fHP;					// 펫 정보
	protected float fDef;
	protected int m_Lv = 1;
	protected float fAtkUpToPlayer;
	protected float fDefUpToPlayer;
	protected float fHpUpToPlayer;
	protected float Critical;

	protected float _AttackDistanceSquared = 3.5f;
	protected float _idleDistanceSquared = 4.0f;
	protected float _chaseToFollowDistance = 7.5f;

	/// <summary>
	/// This is compared with a squared distance in OnPetHitToEnemy, so 3.0 allows hits within about
	/// 1.73 units.
	/// </summary>
	protected float _EnemyDistanceSquared = 3.0f;
	protected bool m_bDead = false;
	// ai destination 을 관리하는 agent(펫간의 분리에 사용)
	protected NavMeshAgent agent;

	/// <summary>
	/// Start adds the dungeon sound manager's handler when a DungeonManager exists, and OnDestroy
	/// removes it under the same check.
	/// </summary>
	public eIDSndDelegate OnEventSound;
	public eIDDelegate GetHitedMessage;

	void OnDestroy()
	{
		if( DHUIScene.DungeonManager != null )
		{
			OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		}
		DungeonDLL.DHNotificationCenter.instance.RemoveObserver( this, "MessageToPet" );
		Exit();
	}
	
	// Use this for initialization
	void Start () 
	{
		if( DHUIScene.DungeonManager != null )
		{
			OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		}
		Initialize();
		
		// The shadow and buff marker are skipped in INVENTORY and NONE modes; the trigger collider
		// below is skipped only in VIEW_RANK.
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.INVENTORY && SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.NONE )
			AddShadow();
		
		DungeonDLL.DHNotificationCenter.instance.AddObserver( this, MessageToPet, "MessageToPet" );
		
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.VIEW_RANK )
		  AddBoxCollider();
	}
	
	
	// BOXCOLLIDER 추가
	protected virtual void AddBoxCollider()
	{
		// Adds a box only when none exists: a 1.5-unit trigger cube centred 1 unit above the
		// pivot. This trigger is what makes the OnTrigger callbacks below fire.
		if( m_Transform.GetComponent<BoxCollider>() == null )
		{
			m_Transform.gameObject.AddComponent<BoxCollider>();
			m_Transform.GetComponent<BoxCollider>().center = new Vector3(0, 1.0f, 0);
			m_Transform.GetComponent<BoxCollider>().size = new Vector3 (1.5f,1.5f,1.5f);
			m_Transform.GetComponent<BoxCollider>().isTrigger = true;
		}
	}
	
	/// <summary>
	/// Every 2.5 s while the pet is in play, looks up the player by the Player tag if no target is
	/// held. The loop ends once m_bDead is true.
	/// </summary>
	protected virtual IEnumerator IELateUpdate() 
	{
		while (!m_bDead)
		{
			
			if ( !targetPlayer && bInGamePlay && targetPlayer == null )
            {
                targetPlayer = GameObject.FindGameObjectWithTag("Player").transform;
			}
			yield return new WaitForSeconds(2.5f);
		}
	}
	
	// Exit this State
	protected virtual void Exit() 
	{
	
	}
	
	// Initialize all values for this PlayerBehavior
	public virtual void Initialize() 
	{	
	
	}
	
	
	// 펫에 그림자 추가
	protected virtual void AddShadow()
	{
		GameObject objShadow = null;

		if( DHUIScene.DungeonManager != null )
		{
			// In a dungeon the shadow is copied from the pool manager's SHADOW_PROJECTOR object;
			// elsewhere it comes from the Blob/shadow prefab.
			objShadow = (GameObject)GameObject.Instantiate( DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SHADOW_PROJECTOR)
			                               , new Vector3(0,0,0), Quaternion.identity );
		}
		else
		{
			objShadow = (GameObject)GameObject.Instantiate( PNGResourceLoader.GetPrefab("Blob/shadow") 
			                               , new Vector3(0,0,0), Quaternion.identity );
		}
		
		objShadow.SetActive( true );
		objShadow.transform.parent = m_Dummy_Bottom;
		objShadow.transform.localPosition = new Vector3(0, 0, 0);
		objShadow.transform.localRotation = Quaternion.Euler(new Vector3(270, 0, 0));
		objShadow.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
		
		// 커서 이펙트( 항상 몬스터를 착용 중입니다 마크 )
		GameObject objCursorFX = (GameObject)GameObject.Instantiate( PNGResourceLoader.GetPrefab("FX/FXBuff") 
		                                       , new Vector3(0,0,0), Quaternion.identity );
		objCursorFX.transform.parent = m_DummyTOPFX;

		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY )
			objCursorFX.transform.localPosition = new Vector3(0, 1.5f, 0);
		else
			objCursorFX.transform.localPosition = new Vector3(0, 2.5f, 0);

		objCursorFX.transform.localRotation = Quaternion.Euler(new Vector3(270, 0, 0));
		objCursorFX.transform.localScale = new Vector3(1f,1f,1f);
	}
	
	// Update is called once per frame
	void Update () 
	{	
		
	}
	
	public bool m_bSubWarriorDead
	{
		set
		{
			m_bDead = value;
		}
		get
		{
			return m_bDead;
		}
	}

	#region 메시지 핸들 함수들
	protected virtual void MessageToPet( object obj )
	{
		// The payload is unboxed as int before the cast, so senders must box an int-based value.
		// IDs other than the two cases below are ignored.
		eID nUpdateID = (eID)(int)obj;
		switch( nUpdateID )
		{
		case eID.PLAYER_DIE:
			// StartCoroutine fails on an inactive object, so the death reaction is skipped when
			// the pet is not active in the hierarchy.
			if( gameObject.activeInHierarchy == true )
				StartCoroutine( "IEPlayerDie" );
			break;
		case eID.REVIVAL_PLAYER_INGAME:
			SetNextState(PetState.IDLE, 4); 
            NextState(6);
			break;
		}
	}
	#endregion 메시지 핸들 함수들
	
	#region 각상태별 STATE 함수들
	protected virtual IEnumerator PLAYER_DIE_STATE()
	{
		while ( eCurrentState == PetState.PLAYER_DIE )
		{
			m_PetAnimation.PetAnimation(PetAnimatoin.IDLE,0);
			yield return new WaitForEndOfFrame();
	    }
	}
	
	#region 라이더 함수 및 IEnumerator 
	public void RiderRun()
	{
		SetNextState(PetState.RIDER_RUN, 4); 
	} 

	/// <summary>
	/// Plays the run animation each frame. Once another state is recorded, the loop exits and
	/// NextState starts that state's coroutine, which is how RiderRun, RiderAttack and
	/// RiderIdleDelay take effect without starting anything themselves.
	/// </summary>
	protected IEnumerator RIDER_RUN_STATE()
	{
		while ( eCurrentState == PetState.RIDER_RUN )
		{
			m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);
			yield return new WaitForEndOfFrame();
		}
		NextState(1);
	}

	public void RiderAttack()
	{
		SetNextState(PetState.RIDER_ATTACK, 4); 
	}

	public void RiderIdleDelay()
	{
		SetNextState(PetState.RIDER_IDLE, 4); 
	}

	public bool m_bRider_idle = false;
	protected IEnumerator RIDER_IDLE_STATE()
	{
		// Guards against two RIDER_IDLE loops. StopAI starts one directly, and the loop it
		// interrupts also calls NextState on exit, so the second start finds the flag set and ends
		// at once.
		if( !m_bRider_idle )
		{
			m_bRider_idle = true;
			while ( eCurrentState == PetState.RIDER_IDLE )
			{
				
				if( !m_bAttackWorking ) // idle
					m_PetAnimation.PetAnimation(PetAnimatoin.IDLE, 4);
	
				yield return new WaitForEndOfFrame();
			}
			NextState(14);
			m_bRider_idle = false;
		}
	}

	// 어택을 제어함
	public bool m_bDoubleKey = false;
	private bool m_bAttackWorking = false;
	public  bool m_bPressKey = false;
	protected IEnumerator RIDER_ATTACK_STATE()
	{
		while ( eCurrentState == PetState.RIDER_ATTACK )
		{
			m_bAttackWorking = true;
			// While a key is held or doubled, the player's DHPlayerManager plays its rider attack.
			// The loop then waits 85% of the pet's attack clip (0.85 s for a 1 s clip) before
			// checking again.
			if( m_bPressKey || m_bDoubleKey )
			{
				targetPlayer.GetComponent<DHPlayerManager>().RiderAttackAnim();
				yield return new WaitForSeconds( m_PetAnimation.GetAnimTime(PetAnimatoin.ATTACK)*0.85f );
			}
			yield return new WaitForEndOfFrame();
		}
		NextState(12);
		m_bAttackWorking = false;
	}

	/// <summary>
	/// Records the new state and key flag without starting a coroutine; the running state loop
	/// picks up the change on its next frame.
	/// </summary>
	public void SetRiderState( PetState InNext ,bool m_bpress)
	{
		m_bPressKey = m_bpress;
		ePrevState = eCurrentState;
		eCurrentState = InNext;
	}
	#endregion 라이더 함수 및 IEnumerator
	
	/// <summary>
	/// Disables the navigation agent and starts RIDER_IDLE_STATE directly. ePrevState ends up as
	/// STOP_AI because that state is recorded first.
	/// </summary>
	public void StopAI()
	{
		agent.enabled = false;
		ePrevState = eCurrentState;
		eCurrentState = PetState.STOP_AI;

		SetNextState(PetState.RIDER_IDLE, 5);
		NextState(1);
	}
	
	public void StartAIAgain()
	{
		agent.enabled = true;
		SetNextState(PetState.IDLE, 5);
		NextState(1);
	}
	
	protected IEnumerator STOP_AI_STATE()
	{
		yield return new WaitForEndOfFrame();
	}
	
	
	protected virtual IEnumerator IEPlayerDie()
	{
		float fTime = Time.time + 1.0f;
		
		if( agent.enabled == true )
			agent.Stop();
		
		// Re-records PLAYER_DIE every frame for one second without calling NextState, which
		// overrides other transitions in that window. The running state loop is what moves on to
		// PLAYER_DIE_STATE.
		while(fTime - Time.time > 0)
		{
			SetNextState(PetState.PLAYER_DIE, 4);
			yield return new WaitForEndOfFrame();
		}
	}
	#endregion 각상태별 STATE 함수들

	
	/// <summary>
	/// Only records the transition; nothing runs until NextState is called, or until a running
	/// state loop exits and calls it.
	/// </summary>
	protected virtual void SetNextState( PetState InNext, int id )
	{
		ePrevState = eCurrentState;
		eCurrentState = InNext;
	}
	
	// state machine
	protected virtual void NextState( int i = 0 )
	{
		// For example, MOVE_BACK resolves to MOVE_BACK_STATE. Only non-public instance methods are
		// searched, so a public or missing method leaves info null and Invoke throws. Earlier
		// state coroutines are not stopped; each one ends on its own once eCurrentState changes.
		string methodName = eCurrentState.ToString() + "_STATE";
		System.Reflection.MethodInfo info = GetType().GetMethod( methodName, 
		                          System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance );
		if( gameObject != null && gameObject.activeInHierarchy == true )
			StartCoroutine((IEnumerator)info.Invoke(this, null));
	}
	
	
	// 상태를 가져오는 그런 함수
	public virtual bool GetCurrentState( PetState InState )
	{
		return ( eCurrentState == InState )?true:false;
	}
	
	
	public virtual Transform OnSelectedEnemy()
	{
		return targetEnemy;
	}


	#region METHOD : 펫이 적에게 때릴 때 정보
	public virtual void OnPetHitToEnemy()
	{
		if( targetEnemy == null )
			return;
		
		Vector3 differenceVector = targetEnemy.position - m_Transform.position;
		float distances = differenceVector.sqrMagnitude;
		
		if( distances < _EnemyDistanceSquared )
		{
			EnemyAIBase enemy = targetEnemy.GetComponent<EnemyAIBase>();

			bool	bCritical = false;

			if( Critical > 0 )
			{
				// 크리티컬 수치가 0이상이면 난수값을 돌려서 확률을 확인한다
				int nProb = Random.Range( 0, 100);

				// Random.Range with ints returns 0 to 99, and only 51 to 99 pass. That gives a 49%
				// critical chance whenever Critical is above 0, whatever its size.
				if( nProb > 50 )
				{
					bCritical = true;
				}
			}

			enemy.OnEnemyGauge( m_Transform, HIT_TYPE.eDEFAULT, Attack, bCritical,eLOOKTARGET.PET );
		}
	}
	#endregion METHOD : 펫이 적에게 때릴 때 정보
	
	#region IENUMERATOR : 펫생존여부 코루틴

	protected IEnumerator PET_DIE()
	{
		yield return new WaitForEndOfFrame();
		float fTime = Time.time +2.0f;
		while( fTime - Time.time > 0 )
		{
			yield return new WaitForEndOfFrame();
		}
	}
	#endregion IENUMERATOR : 펫생존여부 코루틴
	
	// 블링크 장착
	protected virtual void OnBlink( bool Blink, int id )
	{
		if( m_bDead == true  )
			return;

		if( objSkinMeshRender == null )
			return;

		if( Blink )
		{
			foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials) 
			{
				mat.shader = Blinkshader;
				mat.SetColor("_RimColor", new Color(1,1,1,0.0f));	
				mat.SetFloat("_Brightness",3);
				mat.SetFloat("_RimPower", 0.2f);
			}

		}
		else
		{
			foreach (Material mat in objSkinMeshRender.GetComponent<Renderer>().materials) 
			{
				mat.shader = originshader;
			}
		}
	}


	// 업그레이드 
	public void PetUpGrade()
	{
		DHPetInfo.PetUpDateInfomation();		//업데이트
		
		Attack = DHPetInfo.iAtk;
		Critical = DHPetInfo.fCritical;
		fDef = DHPetInfo.iDef;
		fHP = DHPetInfo.iHealth;
		fAtkUpToPlayer = DHPetInfo.fAtkUpToPlayer;
		fDefUpToPlayer = DHPetInfo.fDefUpToPlayer;
		fHpUpToPlayer = DHPetInfo.fHpUpToPlayer;
	}

	
	protected virtual IEnumerator OnDeadTime()
	{
		subDisolve = PNGResourceLoader.GetLoadTexture( "DisClouds_NRM" );

		yield return new WaitForSeconds( 1.0f );

		objSkinMeshRender.GetComponent<Renderer>().material.shader = DissolveShader;
		objSkinMeshRender.GetComponent<Renderer>().material.SetTexture("_DissolveSrc",subDisolve);

		float ft = 0.0f;
		float fTime = Time.time + 1.0f;
		float fMount = 0.0f;
		while(fTime - Time.time > 0)
		{
			float fBegin = 0.0f;
			float fEnd = 1.0f;
			ft+= Time.deltaTime;
			// ft grows by frame time and Mathf.Lerp clamps it, so _Amount rises from 0 to 1 over
			// about one second. At 30 fps it is near 0.5 after 15 frames.
			fMount = Mathf.Lerp( fBegin, fEnd, ft);

			objSkinMeshRender.GetComponent<Renderer>().material.SetFloat("_Amount",fMount);

			yield return new WaitForEndOfFrame();
		}

		SingltonBase<DHGlobal>.Instance.g_bPetJoin = false;
		gameObject.GetComponent<PetAIBase>().enabled = false;
		gameObject.SetActive(false);
	}

	protected virtual IEnumerator CUTE_STATE()
	{
		yield return new WaitForSeconds( 0.25f );

		// The two-second timer starts after the 0.25 s delay, so CUTE lasts about 2.25 s before
		// IDLE is recorded and started. The loop then exits because the state has changed.
		float fTime = Time.time + 2.0f;
		while( eCurrentState == PetState.CUTE )
		{
			m_PetAnimation.PetAnimation( PetAnimatoin.CUTE, 3 );
			if(fTime - Time.time < 0)
			{
				SetNextState(PetState.IDLE, 4 );
				NextState(0);
			}
			yield return new WaitForEndOfFrame( );
		}
		// A hit only sets HITED and waits for the running state to start it, so CUTE starts it here.
		if( eCurrentState == PetState.HITED )
			NextState(0);
	}

	protected virtual IEnumerator IDLE_STATE()
	{
		yield return new WaitForEndOfFrame( );
	}
	
	
	// 블링크가 리셋되냐 마냐
	public void OnRivalBackShader()
	{
		// Clears the dead flag, restores the original shader and enters CUTE. It then starts
		// IELateUpdate by name, whose loop runs only while m_bDead is false.
		m_bSubWarriorDead = false;
		m_bDead = false;
		objSkinMeshRender.GetComponent<Renderer>().material.shader = originshader;
		SetNextState(PetState.CUTE, 4 );
		NextState(0);
		
		StartCoroutine( "IELateUpdate" );
	}

	#region coroutine 블링크 코루틴
	protected virtual IEnumerator OnBlinkTime()
	{
		OnBlink(true, 60);
		yield return new WaitForSeconds( 0.15f );
		OnBlink(false, 60);
	}
	#endregion coroutine 블링크 코루틴

	
	protected virtual IEnumerator MOVE_BACK_STATE()
	{
		fTouchtime = 0.0f;
		
		float fTime = Time.time + 0.5f;
		Vector3 differenceVector;
		if( m_Transform == null )
			Debug.Log( "m_Transform:" + m_Transform.name);
		
		differenceVector = ( m_Transform.position - targetPlayer.position );
		
		Vector3 Inversdiffer = differenceVector.normalized;
		// The target point is one unit straight away from the player: a pet at (2,0,0) with the
		// player at the origin moves to (3,0,0).
		Vector3 vecMoved = m_Transform.position + Inversdiffer;
		
		Vector3 vecOrigine = m_Transform.position;
		
		float fT = 0.0f;
		while( fTime - Time.time > 0  )
		{
			// 라이더가 false가 아니면 여기서 멈추기
			
			if( SingltonBase<DHGlobal>.Instance.g_bRiderOn == true )
			{
				fTime = 0;
			}
			else
			{
				// fT advances by twice the frame time, reaching 1 after 0.5 s to match the timer.
				// The agent's destination is kept at the pet's current position as it moves.
				m_Transform.position = Vector3.Lerp( vecOrigine, vecMoved, fT += Time.deltaTime*2 );
				
				if( agent.enabled == true )
					agent.SetDestination( m_Transform.position );
				
				m_PetAnimation.PetAnimation( PetAnimatoin.RUN, 5);
			}
			yield return new WaitForEndOfFrame();
		}
		
		if( agent.enabled == true )
			agent.Stop();
		
		SetNextState(PetState.IDLE, 5 ); 
		NextState(2);
	}
	
	/// <summary>
	/// True while the player is inside the trigger; it keeps OnEnterStart's loop alive.
	/// </summary>
	bool m_bcheckTime = false;
	void OnCheckTriger( Collider other , bool m_bInOut)
	{
		if(m_bInOut==true)
		{
			if( other.GetComponent<Collider>().tag == "Player")
			{
				if( m_bcheckTime == true )
					return;
				
				if( eCurrentState != PetState.MOVE_BACK)
				{
					SetNextState(PetState.MOVE_BACK, 5 );
					NextState(3);
				}
			}
		}
	}

	float fTouchtime = 0;
	protected void OnTriggerEnter (Collider other)
	{
		// 라이더 중일때 충돌하지 않기
		if( SingltonBase<DHGlobal>.Instance.g_bRiderOn == true )
			return;
		
		if( other.GetComponent<Collider>().tag == "Player")
		{
			if( m_bcheckTime == false )
			{
				m_bcheckTime = true;
				StartCoroutine( "OnEnterStart" );
			}
		}
		else if( other.GetComponent<Collider>().tag == "barricade")
		{
			if( agent != null && agent.enabled == true )
				agent.Stop();
		}
	}
	
	protected void OnTriggerStay(Collider other) 
	{
		// 라이더 중일때 충돌하지 않기
		if( SingltonBase<DHGlobal>.Instance.g_bRiderOn == true )
			return;
		
		if( other.GetComponent<Collider>().tag == "barricade")
		{
			if( agent != null && agent.enabled == true )
				agent.Stop();
		}
	}
	
	protected void OnTriggerExit  (Collider other)
	{
		// 라이더 중일때 충돌하지 않기
		if( SingltonBase<DHGlobal>.Instance.g_bRiderOn == true )
			return;
		
		// Because this returns early while riding, a player who leaves during a ride leaves
		// m_bcheckTime true until a later exit.
		if( other.GetComponent<Collider>().tag == "Player")
		{
			m_bcheckTime = false;
		}
	}
	
	IEnumerator OnEnterStart()
	{
		yield return new WaitForEndOfFrame();
		
		if( eCurrentState != PetState.MOVE_BACK)
		{
			SetNextState(PetState.MOVE_BACK, 5 );
			NextState(123);
		}
		
		
		
		// While contact lasts and more than 3 s have passed since the last push began, MOVE_BACK
		// is recorded and started again, unless it is already the current state.
		while( m_bcheckTime == true )
		{
			fTouchtime += Time.deltaTime;
			if( fTouchtime > 3.0f )
			{
				Debug.Log( "fTouchtime>>"+fTouchtime+"eCurrentState:"+eCurrentState);

				fTouchtime = 0.0f;
				if( eCurrentState != PetState.MOVE_BACK)
				{
					Debug.Log( "=    NEXT  ===");
					SetNextState(PetState.MOVE_BACK, 5 );
					NextState(5);
				}
			}
			yield return null;
		}
	}

	public delegate void eIDDelegate( float fMinusPoint, eID IneID );
	public delegate void eIDSndDelegate( GameObject go, eID IneID );
}
