/*
 * Drives the camera and UI transitions of a dungeon scene: an opening reveal, a blinking
 * tap-to-continue overlay, and a loading sequence when a portal sends the player to the boss
 * stage. Each transition swaps between UICamera and the pooled main camera through
 * SetObjectList(eID.MAIN_CAMERA, ...) and toggles the UI root. Notifications pause and resume
 * monsters and show the arrow. isTouchScreen is the flag shared by OpenDirect and OnTouchScreen.
 * The boss sequence teleports the player and pet next to m_TargetBossPosExit, raises the waypoint,
 * restores the main camera and then destroys that exit marker.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class BWTouchScreenCamera : MonoBehaviour 
{
	public DHPoolBase m_DHDungeonPoolManager;
	public GameObject m_objUIRoot;
	public GameObject m_objTexture;
	public GameObject m_TouchScreenText;
	public Camera UICamera;
	public GameObject m_objBossTexture;
	public GameObject m_BossLoadingTxt;

	public Transform m_TargetBossPosExit;
	public Transform m_TargetBossPosEnter;

	protected DHDungeonController 	m_DungeonController;

	/// <summary>
	/// Minimum waypoint applied after a boss move; g_CurrentWayPoint is only raised to it, never
	/// lowered.
	/// </summary>
	public int IWayPoint = 4;

	/// <summary>
	/// True once the tap overlay is dismissed; OnTouchScreen keeps blinking while it is false.
	/// </summary>
	bool isTouchScreen = false;

	void Awake() 
	{
	}
	
	void OnDestroy()
	{
		DHNotificationCenter.instance.RemoveObserver( this, "OnMoveToBossStage" );
	}
	
	// Use this for initialization
	void Start () 
	{
		// Registered here and removed in OnDestroy.
		DHNotificationCenter.instance.AddObserver( this, OnMoveToBossStage, "OnMoveToBossStage" );

		if (m_objUIRoot == null)
		{
			m_objUIRoot = GameObject.FindGameObjectWithTag( "UIRoot_UIManager" );
		}

		if (m_objBossTexture != null)
		{
			m_objBossTexture.SetActive( false );
		}

		if (m_BossLoadingTxt != null)
		{
			m_BossLoadingTxt.SetActive( false );
		}

		if( DHUIScene.DungeonManager != null ) {
			m_DungeonController = (DHDungeonController)DHUIScene.DungeonManager.m_PlayerController;
		}

		// Started by name, so it can also be stopped by the same string.
		StartCoroutine( "OpenDirect" );
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	#region [=== 최초 씬 오픈시 카메라 화면 효과에서... ===]============================
	IEnumerator OpenDirect()
	{
		if (m_DHDungeonPoolManager == null)
		{
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}

		// These are the same notifications the tap handler in OnTouchScreen posts when the overlay
		// is dismissed.
		DHNotificationCenter.instance.PostNotification( "OnMessageToPlayer", eID.MONSTER_RESUME );

		if ( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID )
		{
			DHNotificationCenter.instance.PostNotification( "OnPlayerAIDie", ePlayerAI_UNIQUE.PLYAER_START );
		}

		isTouchScreen = true;

		// Hides the UI camera and enables the pooled main camera before the overlay is removed at
		// the end of the frame.
		this.UICamera.enabled = false;
		m_DHDungeonPoolManager.SetObjectList( eID.MAIN_CAMERA, true );

		yield return new WaitForEndOfFrame();


		DHNotificationCenter.instance.PostNotification( "OnMessageToPlayer", eID.SOUND_REUME );
		Destroy( m_objTexture );
		Destroy( m_TouchScreenText );
		// Cleared so the null checks in OnTouchScreen skip the destroyed text.
		m_objTexture = null;
		m_TouchScreenText = null;
		m_objUIRoot.SetActive( true );

		DHNotificationCenter.instance.PostNotification( "OnArrowShow", true );
	}
	#endregion ==========================================================================


	#region [=== Touch Screen State ===]==================================================
	IEnumerator OnTouchScreen()
	{
		isTouchScreen = false;

		if (m_DHDungeonPoolManager == null)
		{
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}

		m_DHDungeonPoolManager.SetObjectList( eID.MAIN_CAMERA, false );
		m_objUIRoot.SetActive( false );

		// ft advances at 2 per second, so each fade leg takes about 0.5 s and a full blink about 1
		// s. Alpha is applied before it is recomputed, so the sprite shows the previous
		// iteration's value.
		float fAlpha = 1.0f;
		bool bOrder = true;
		float ft = 0.0f;
		
		m_objTexture.SetActive( true );

		while (isTouchScreen == false)
		{
			if (m_TouchScreenText != null)
			{
				m_TouchScreenText.GetComponent<UISprite>().alpha = fAlpha; 
			}
			
			if (bOrder)
			{
				fAlpha = Mathf.Lerp( 1.0f, 0.0f, ft += Time.deltaTime * 2.0f ); 
				
				if( ft >= 1.0f )
				{
					// Posted at the end of every fade-out, so monsters are paused again on each
					// blink cycle until the screen is tapped.
					DHNotificationCenter.instance.PostNotification( "OnMessageToPlayer", eID.MONSTER_PUASE );
					ft = 0.0f;
					bOrder = false;
				}
			}
			else
			{
				fAlpha = Mathf.Lerp( 0.0f, 1.0f, ft += Time.deltaTime * 2.0f );
				
				if( ft >= 1.0f )
				{
					ft = 0.0f;
					bOrder = true;
				}
			}
			
			// Either a press or a release dismisses the overlay.
			if( Input.GetMouseButtonDown( 0 ) || Input.GetMouseButtonUp( 0 ))
			{
				m_DHDungeonPoolManager.SetObjectList( eID.MAIN_CAMERA, true );

				DHNotificationCenter.instance.PostNotification( "OnMessageToPlayer", eID.MONSTER_RESUME );

				if ( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID )
				{
					DHNotificationCenter.instance.PostNotification( "OnPlayerAIDie", ePlayerAI_UNIQUE.PLYAER_START );
				}

				// The loop exits after this iteration's yield.
				isTouchScreen = true;

				Destroy( m_objTexture );
				Destroy( m_TouchScreenText );
				m_objTexture = null;
				m_TouchScreenText = null;

				this.UICamera.enabled = false;
			}
			
			yield return new WaitForFixedUpdate();
		}

		// The UI root returns 0.5 s after dismissal, and the arrow shows 1 s after that.
		yield return new WaitForSeconds( 0.5f );

		m_objUIRoot.SetActive( true );
		
		yield return new WaitForSeconds( 1.0f );

		DHNotificationCenter.instance.PostNotification( "OnArrowShow", true );
	}
	#endregion ==========================================================================

	#region [=== Touch to Screen event ===]===============================================
	void OnMoveToBossStage( object obj )
	{
		// The payload is unboxed to int and converted to ePortal. The overlay and camera swap
		// happen for any portal type, but only TO_BOSS_STAGE starts the move sequence.
		ePortal ePortalType = (ePortal)(int)obj;
		m_objBossTexture.SetActive( true );
		this.UICamera.enabled = true;
		m_DHDungeonPoolManager.SetObjectList( eID.MAIN_CAMERA, false );
		m_objUIRoot.SetActive( false );


		if (ePortalType == ePortal.TO_BOSS_STAGE)
		{
			StartCoroutine( "OnFXMoveToFrontBoss" );
		}
	}
	#endregion ==========================================================================

	#region [=== move to  back boss  ===]================================================
	IEnumerator OnFXMoveToFrontBoss()
	{
		float fAlpha = 1.0f;
		// bOrder starts false, so the first leg fades in. At speed 4 each leg lasts about 0.25 s,
		// giving roughly two blinks inside the 1 s window set by fTime.
		bool bOrder = false;
		float ft = 0.0f;

		float fTime = Time.time + 1.0f;

		m_BossLoadingTxt.SetActive( true );

		// Auto attack is stopped before the player is moved.
		m_DungeonController.OnAutoAttackWorkdingStop();

		while ( (fTime - Time.time) > 0.0f )
		{
			if (m_BossLoadingTxt != null)
			{
				m_BossLoadingTxt.GetComponent<UISprite>().alpha = fAlpha; 
			}
			
			if (bOrder)
			{
				fAlpha = Mathf.Lerp( 1.0f, 0.0f, ft += Time.deltaTime * 4.0f ); 
				
				if( ft >= 1.0f )
				{
					ft = 0.0f;
					bOrder = false;
				}
			}
			else
			{
				fAlpha = Mathf.Lerp( 0.0f, 1.0f, ft += Time.deltaTime * 4.0f );
				
				if( ft >= 1.0f )
				{
					ft = 0.0f;
					bOrder = true;
				}
			}

			yield return new WaitForEndOfFrame();
		}

		if (!SingltonBase<DHGlobal>.Instance.g_bRiderOn )
		{
			// The offset (-1, 0.25, -2) from the exit marker is reused for every placement below.
			// With auto attack on, the same position also goes to OnSetWrapPosition.
			m_DungeonController.Target_CurrentPlayer.position = this.m_TargetBossPosExit.position + new Vector3( -1, 0.25f, -2 );

			if( SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING ) {
				m_DungeonController.OnSetWrapPosition( m_DungeonController.Target_CurrentPlayer.position );
			}

			if (DHUIScene.DungeonManager.m_PoolManager.GetObjectList( eID.PET ) != null)
			{
				// The NavMeshAgent is disabled while transform.position is set and re-enabled
				// afterwards, so the agent does not hold the pet at its old navmesh position. The
				// pet lands 1.5 units along +z from the player.
				DHUIScene.DungeonManager.m_PoolManager.GetObjectList( eID.PET ).GetComponent<NavMeshAgent>().enabled = false;
				DHUIScene.DungeonManager.m_PoolManager.GetObjectList( eID.PET ).transform.position = m_DungeonController.Target_CurrentPlayer.position + new Vector3( 0, 0, 1.5f );
				DHUIScene.DungeonManager.m_PoolManager.GetObjectList( eID.PET ).GetComponent<NavMeshAgent>().enabled = true;
			}
		}
		else
		{
			// When riding, the player is not moved; only the pet is placed at the offset spot.
			if (DHUIScene.DungeonManager.m_PoolManager.GetObjectList( eID.PET ) != null)
			{
				DHUIScene.DungeonManager.m_PoolManager.GetObjectList( eID.PET ).transform.position = this.m_TargetBossPosExit.position + new Vector3( -1, 0.25f, -2 );
			}
		}

		// Only raises the waypoint, so a player already past IWayPoint keeps their progress.
		if (SingltonBase<DHGlobal>.Instance.g_CurrentWayPoint < IWayPoint)
		{
			SingltonBase<DHGlobal>.Instance.g_CurrentWayPoint       = IWayPoint;
		}

		m_objBossTexture.SetActive( false );
		this.UICamera.enabled = false;
		m_DHDungeonPoolManager.SetObjectList( eID.MAIN_CAMERA, true );
		m_objUIRoot.SetActive( true );

		if( SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING ) {
			DHNotificationCenter.instance.PostNotification( "OnMessageToUIManager", eID.OFF_AUTO_MODE );
		}

		yield return new WaitForSeconds( 0.1f );
		
		// For 1 s after a 0.1 s pause, the player is re-pinned each frame while auto attack is on
		// and not riding, overriding any movement.
		fTime = Time.time + 1.0f;
		
		while ( (fTime - Time.time) > 0.0f )
		{
			if(SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING && !SingltonBase<DHGlobal>.Instance.g_bRiderOn )
			{
					m_DungeonController.Target_CurrentPlayer.position = this.m_TargetBossPosExit.position + new Vector3( -1, 0.25f, -2 );
			}
			yield return new WaitForEndOfFrame();
		}


		if( !SingltonBase<DHGlobal>.Instance.g_bRiderOn ) {
			if( SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING ) {
				DHNotificationCenter.instance.PostNotification( "OnMessageToPlayer", eID.SET_RUN_AND_STATND );
			}
			else {
				DHNotificationCenter.instance.PostNotification( "OnMessageToPlayer", eID.SET_STATND_FOR_TUTORIAL );
			}

			DHNotificationCenter.instance.PostNotification( "MessageToPet", eID.PLAYER_DIE );

			if( SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING ) {
				// Under auto attack the player is pinned for another 0.5 s after the state change
				// is posted.
				fTime = Time.time + 0.5f;
				
				while ( (fTime - Time.time) > 0.0f )
				{
					m_DungeonController.Target_CurrentPlayer.position = this.m_TargetBossPosExit.position + new Vector3( -1, 0.25f, -2 );
					yield return new WaitForEndOfFrame();
				}
			}
		}
		else {
			DHNotificationCenter.instance.PostNotification( "OnMessageToPlayer", eID.PET_DELAY_IDLE );
		}



		// The exit marker is destroyed once the sequence ends.
		if (m_TargetBossPosExit != null)
		{
			Destroy( m_TargetBossPosExit.gameObject );
		}
	}
	#endregion ==========================================================================
}
