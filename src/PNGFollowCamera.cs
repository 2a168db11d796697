/*
 * Places a camera on an orbit around a target and animates that orbit in response to game events.
 * LateUpdate rebuilds the camera's position and rotation every frame from a yaw (g_x), a pitch
 * (gY_Pivot), a height, a distance (defDistance minus defTempDistance plus a global zoom offset)
 * and the target's position. Start registers for "OnEventZoomInOut" notifications, finds the
 * target, applies per-scene defaults and sets up the warning, fog and fade overlay planes.
 * Notifications, onEventCamera calls and OnEnable start coroutines that ease those fields over
 * time or play shake clips. Overlapping coroutines write the same fields, and whichever writes
 * last in a frame decides what LateUpdate uses.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;
using UnityEngine.SceneManagement;

public class PNGFollowCamera : MonoBehaviour
{
	/// <summary>
	/// Set by UI-open events in OnEventZoomInOut to end the title fade's final phase early.
	/// </summary>
	bool					m_bFinishFadeDirect = false;
	/// <summary>
	/// Resting camera distance that several zooms return to.
	/// </summary>
	float fDefaultCamera = 23.0f;
	public Material[] m_WarningMat;
	public GameObject m_RedWarningPlan = null;
	public GameObject m_FogPlan = null;
	public GameObject m_FadeInOutPlan = null;
	public Transform target;
	public GameObject	m_AnimationObj;
	public GameObject	m_MainCamera;
	private Transform _myTransform;
	/// <summary>
	/// Subtracted from the orbit distance in LateUpdate, so a positive value moves the camera
	/// closer to the target.
	/// </summary>
	public float defTempDistance = 0.0f;
	private Quaternion originRotation;
	private Vector3 originPosition;
	public  GameObject m_FadeTitleName;

	private eID m_eID;
	public float height=10.0f;
	public float xSpeed = 230.0f;  
	/// <summary>
	/// Yaw around the target in degrees, copied to DHGlobal.g_x every LateUpdate.
	/// </summary>
	public float g_x = 1.75f;    
	/// <summary>
	/// Pitch in degrees, used as the X Euler angle of the camera rotation.
	/// </summary>
	public float gY_Pivot = 70.92f;
	public float defDistance = 3.9f;    // camera의 거리
	public float scrollSpeed = 1.0f;        
	public float yMinLimit = -20.0f;       
	public float yMaxLimit = 80.0f;        
	public float decreaseFactor = 0.01f;
	/// <summary>
	/// Index of the warning material last applied; -1 means none yet, so the first SetMat call
	/// always assigns one.
	/// </summary>
	private int previewIndex = -1;
	public float fshake = 0.003f;

	private string CurrentsceneName;
	private Vector3 Camposition;

	private void OnDestroy()	
	{
		// Pairs with the AddObserver call in Start so notifications stop reaching a destroyed
		// camera.
		DHNotificationCenter.instance.RemoveObserver(this, "OnEventZoomInOut");
	}
	
	void Start() {
		DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(OnEventZoomInOut), "OnEventZoomInOut");
		// FindGameObjectWithTag returns null when no object is tagged "Player", and reading
		// .transform then throws.
		if (target == null)	
		{
			target = GameObject.FindGameObjectWithTag("Player").transform;	
		}
		_myTransform = transform;
		// DefaultSettup must run before CameraSetUp, and both need the target and the cached
		// transform set above.
		DefaultSettup();
		CameraSetUp();
		previewIndex = -1;
		m_RedWarningPlan.SetActive(false);
		m_FadeInOutPlan.SetActive(true);
		m_bFinishFadeDirect = false;
		m_MainCamera.GetComponent< SpaceDistortion >( ).enabled = false;

		// Town and PVP use the light outline texture, and so does any mode when "hardmode" is
		// false. Only hard mode uses the dark one.
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TOWN || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
		{
			m_FadeInOutPlan.GetComponent< Renderer >( ).material.mainTexture = PNGResourceLoader.GetLoadTexture( "GroundArrow/out_line_light" );
		}
		else if( TPlayerPrefs.GetBool("hardmode", false ) == false)
		{
			m_FadeInOutPlan.GetComponent< Renderer >( ).material.mainTexture = PNGResourceLoader.GetLoadTexture( "GroundArrow/out_line_light" );
		}	
		else
		{
			m_FadeInOutPlan.GetComponent< Renderer >( ).material.mainTexture = PNGResourceLoader.GetLoadTexture( "GroundArrow/out_line_dark" );;			
		}
	}

	void OnEnable( )
	{
		// The title card is dropped at once in the PVP scene or when coming back from an
		// inventory, shop or pet-store scene. Any other scene plays the fade if a title object is
		// assigned.
		if( UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "PVP_BattleScene"  ||
			DHGlobal.m_PrevLoadingSceneName == "DHInventoryScene"	||
			DHGlobal.m_PrevLoadingSceneName == "DHItemShop"			||
			DHGlobal.m_PrevLoadingSceneName == "GacharShop"			||
			DHGlobal.m_PrevLoadingSceneName == "BWPetStoreScene" )
		{
			if(m_FadeTitleName !=null)
			{
				Destroy( m_FadeTitleName );
				m_FadeTitleName = null;
			}
		}
		else if( m_FadeTitleName != null )
		{
			StartCoroutine( "OnFadeInOutStart" );
		}
	}

	/// <summary>
	/// Plays the scene title in three timed phases and then destroys the title object. Phase one
	/// lasts 0.5 s and phase two 2 s. Phase three fades out over up to 5 s and stops early when
	/// m_bFinishFadeDirect is set.
	/// </summary>
	IEnumerator OnFadeInOutStart()
	{
		m_bFinishFadeDirect = false;
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SOUND_REUME );
		yield return new WaitForEndOfFrame( );
		m_FadeTitleName.SetActive( true );

		// The title starts fully transparent; it is activated above and tinted invisible before
		// the first visible frame.
		m_FadeTitleName.GetComponent< Renderer >().material.SetColor("_TintColor", new Color(0, 0, 0, 0.0f ));
		float fSceneName = 0;
		float fAlpha = 1.0f;
		float fTime = Time.time + 0.5f;
		float ft = 0.0f;
		float ft3 = 0.0f;

		// Chapters 1–5 and 6–10 share fog textures. The town scene forces chapter 100, which falls
		// to the default white fog.
		int iCurrentChapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
		
		if(SceneManager.GetActiveScene().name == "DHTown_") {
			iCurrentChapter = 100;
		}
	
		switch( iCurrentChapter )
		{
			case 1:
			case 6:
			{
				m_FogPlan.GetComponent<Renderer>( ).material.mainTexture = PNGResourceLoader.GetLoadTexture("fog_white");
			}
			break;

			case 2:
			case 7:
			{
				m_FogPlan.GetComponent<Renderer>( ).material.mainTexture =PNGResourceLoader.GetLoadTexture("fog_02");
			}
			break;

			case 3:
			case 8:
			{
				m_FogPlan.GetComponent<Renderer>( ).material.mainTexture = PNGResourceLoader.GetLoadTexture("fog_03");
			}
			break;

			case 4:
			case 9:
			{
				m_FogPlan.GetComponent<Renderer>( ).material.mainTexture = PNGResourceLoader.GetLoadTexture("fog_04");
				// Chapters 4 and 9 also change the camera clear colour to match their fog.
				m_MainCamera.GetComponent<Camera>( ).backgroundColor = new Color(0.29f, 0.21f, 0.08f);
			}
			break;

			case 5:
			case 10:
			{
				m_FogPlan.GetComponent<Renderer>( ).material.mainTexture = PNGResourceLoader.GetLoadTexture("fog_05");
			}
			break;
			
			default:
			{
				m_FogPlan.GetComponent<Renderer>( ).material.mainTexture = PNGResourceLoader.GetLoadTexture("fog_white");
			}
			break;

		}
		
		while( (fTime - Time.time) > 0 )
		{
			// The tint is written before fSceneName advances, so each frame shows the previous
			// frame's value. Lerp t grows by deltaTime, so after 0.5 s the tint reaches about
			// 0.125 of the 0.25 end value.
			m_FadeTitleName.GetComponent< Renderer >().material.SetColor("_TintColor", new Color( fSceneName, fSceneName, fSceneName,fSceneName ));
			fAlpha = Mathf.Lerp ( 0.8f, 0.0f, (ft = ft +Time.deltaTime * 2.0f ));
			fSceneName = Mathf.Lerp ( 0.0f, 0.25f, (ft3 = ft3 + Time.deltaTime ));
			yield return new WaitForEndOfFrame( );	
		}

		ft3 = 0;
		fTime = Time.time + 2.0f;
		while (  (fTime - Time.time) > 0 )
		{
			m_FadeTitleName.GetComponent< Renderer >().material.SetColor("_TintColor", new Color( fSceneName, fSceneName, fSceneName,fSceneName ));
			// t grows at half of deltaTime, so over the 2 s window the tint rises from 0.1 to 1.0,
			// reaching 1 just as the window ends.
			fSceneName = Mathf.Lerp ( 0.1f, 1.0f, (ft3 = ft3 + Time.deltaTime *0.5f ));
			yield return new WaitForEndOfFrame();	
		}
		
		ft = 0;
		fTime = Time.time + 5.0f;
		fAlpha = 1.0f;
		ft3 =0; 
		while( (fTime - Time.time) > 0 && !m_bFinishFadeDirect )
		{
			m_FadeTitleName.GetComponent< Renderer >().material.SetColor("_TintColor", new Color( fAlpha, fAlpha, fAlpha,fAlpha ));
			
			// t = 0.2 × elapsed, so alpha goes from 1 to 0 over the full 5 s, e.g. 0.5 after 2.5
			// s.
			fAlpha = Mathf.Lerp ( 1.0f, 0.0f, (ft = ft +Time.deltaTime *0.2f ));
			yield return new WaitForEndOfFrame();	
		}
		Destroy( m_FadeTitleName );
		m_FadeTitleName = null; 
	}

	public void CameraSetUp()
	{
		_myTransform.LookAt(target);
	}

	/// <summary>
	/// Sets base distance 23, height 0.7 and yaw 59.3, and a pitch that depends on the player
	/// class. A per-scene switch then overrides yaw, pitch, distance or fog.
	/// </summary>
	void DefaultSettup() {
		defDistance			= fDefaultCamera;
		height				= 0.7f;
		xSpeed				= 230.0f;
		if( DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER)
		{
			gY_Pivot = 25.0f;	
		}
		else
		{
			gY_Pivot			= 34.9f;
		}
		g_x					= 59.3f;
		CurrentsceneName = SceneManager.GetActiveScene().name;
		switch ( CurrentsceneName  )
		{
		case "DungeonA01":
			g_x = -55.0f;
			break;

		case "DHChapter1_1":
		{
			g_x = 86.9f;
		}
		break;
		case "DHChapter1_4":
		{
			g_x = 90.0f;
		}break;

		case "DHChapter4_1":
		{
			g_x = 59.3f;
		}break;
		
		case "DHChapter2_1":
		{
			g_x = 70.80003f;
		}break;
		
		case "DHPvPBattle_":
		{
			gY_Pivot = 32.8f;
			g_x = 89.60994f;
			defDistance = 18.0f;
			height = 0.64f;
		}break;

		case "DHChapter4_2":
		{
			g_x = -272.3f;
		}break;

		case "DHTown2_":
		{
			// Both town cases only activate the fog plane.
			SetFogColor( new Color( 1.0f, 0.396f, 0.29f, 1.0f )  );
		}break;
		case "DHTown_":
		{
			SetFogColor( new Color( 0.6f, 0.72f, 0.898f, 1.0f )  );
		}break;
		case "PVP_BattleScene":
		{
			// PVP battle hides the fog and starts the opening fly-in that animates
			// defTempDistance.
			gY_Pivot = 20.0f;
			defTempDistance = 0.0f;
			m_FogPlan.SetActive( false );
			StartCoroutine( "OnCameraCircle" );
		}break;

		default :
			break;
		
		}


	}

	/// <summary>
	/// Resets yaw to 59.3 and raises defTempDistance from 0 to 10 over one second, which pulls the
	/// camera 10 units in. It then settles at 7.5, so the camera ends 2.5 units farther out than at
	/// the peak.
	/// </summary>
	IEnumerator OnCameraCircle()
	{
		float ftime = Time.time + 1.0f;
		float ftd = 0;
		float fRotate = 0f;
		g_x = 59.3f;

		//처음
		ftime = Time.time + 1.0f;
		fRotate = 0;
		ftd = 0 ;
		while ( (ftime - Time.time) > 0 )
		{
			fRotate = Mathf.Lerp ( 0.0f, 10.0f, (ftd = ftd +Time.deltaTime ));
			defTempDistance = fRotate;
			yield return new WaitForEndOfFrame( );
		}

		defTempDistance = 7.5f;
	}


	void SetFogColor( Color InColor )
	{
		m_FogPlan.SetActive( true );	
	}

	/// <summary>
	/// Expects a boxed float. Any other payload throws InvalidCastException at the cast.
	/// </summary>
	void OnZoomInOut( object n  )
	{
		float fDepth = (float)n;
		StopCoroutine( "OnZoomInOut" ); 
		StartCoroutine( OnZoomInOut( fDepth ) ); 
	}

	/// <summary>
	/// Moves the distance toward fDepth for 0.3 s, then toward 9.25 for 0.2 s, and finally sets it
	/// to exactly 9.25.
	/// </summary>
	IEnumerator OnZoomInOut( float fDepth )
	{
		float fTime = Time.time;

		while( (Time.time - fTime) < 0.3f )
		{
			defDistance = Mathf.Lerp ( defDistance, fDepth, fTime );
			yield return new WaitForEndOfFrame();
		}

		fTime = Time.time;
		while( (Time.time - fTime) < 0.2f )
		{
			defDistance = Mathf.Lerp ( fDepth, 9.25f, fTime );
			yield return new WaitForEndOfFrame();
		}
		defDistance = 9.25f ;
	}

	/// <summary>
	/// Eases distance from 18 to 13 over one second. t is elapsed time, so the value is linear in
	/// time, e.g. 15.5 at 0.5 s, then it is set exactly to 13.
	/// </summary>
	IEnumerator OnZoomOutPVP()
	{
		float fTime = Time.time + 1.0f;
		float t = 0;
		while( (Time.time - fTime) <0.0f )
		{
			t += Time.deltaTime;
		
			defDistance = Mathf.Lerp ( 18.0f, 13.0f, t );
			yield return new WaitForEndOfFrame();
		}
		defDistance = 13.0f ;
	}

	/// <summary>
	/// Eases distance linearly from fDepth back to the 23-unit default over one second, then sets
	/// it exactly.
	/// </summary>
	IEnumerator OnZoomOutGameStart( float fDepth )
	{
		float fTime = Time.time + 1.0f;

		float t = 0;
		while( (Time.time - fTime) <0.0f )
		{
			t += Time.deltaTime;
			defDistance = Mathf.Lerp ( fDepth, fDefaultCamera,  t );
			yield return new WaitForEndOfFrame();
		}
		defDistance = fDefaultCamera;	
	}

	/// <summary>
	/// Assumes m_WarningMat holds at least nIdx + 1 materials; a shorter array throws
	/// IndexOutOfRangeException.
	/// </summary>
	void SetMat( int nIdx )
	{
		previewIndex = nIdx;
		m_RedWarningPlan.GetComponent< Renderer >().material = m_WarningMat[ nIdx ];
	}

	// 카메라에 액션을 줄 때 사용하는 이벤트     
	public void		onEventCamera( GameObject obj, eID InEid )
	{
		// The red warning plane and the fade plane are toggled as a pair, so only one of them is
		// shown at a time.
		switch( InEid )
		{
			case eID.EXPLORE_BOSS_APEAR:
			{
				// previewIndex skips reassigning the material when the same warning is already
				// showing. Index 1 is the boss-appear material and index 0 the near-death one.
				if( previewIndex!= 1 )
				{
					SetMat ( 1 );
				}	
				m_RedWarningPlan.SetActive( true );
				m_FadeInOutPlan.SetActive( false );
			}
			break;

			case eID.GOING_TO_DIE:
			{
				if( previewIndex!= 0 )
				{
					SetMat ( 0 );
				}	
				m_RedWarningPlan.SetActive( true );
				m_FadeInOutPlan.SetActive( false );

			}
			break;

			case eID.RECOVER_FROM_DIE:
			{
				m_RedWarningPlan.SetActive( false );
				m_FadeInOutPlan.SetActive( true );
			}
			break;

			case eID.ATTACK_RIGHT_LEFT_COMBO:
			case eID.ATTACK_BACK_TO_FRONT_COMBO:
			{ 
				// Light hits return if any shake is playing, so a small shake never cuts off a big
				// one or restarts itself.
				if( m_AnimationObj.GetComponent<Animation>().IsPlaying("shaking_small")  || m_AnimationObj.GetComponent<Animation>().IsPlaying("shaking_big") )
				{
					return;
				}

				if( !m_AnimationObj.GetComponent<Animation>().IsPlaying("shaking_small") )
				{
					m_AnimationObj.GetComponent<Animation>().Play( "shaking_small" );	
				}

			}
			break;
			
			case eID.SKILL_SHAKE_EVENT_WOKRING:
			{
				// Skill events play the big shake unless it is already running, which also
				// interrupts a playing small shake.
				if( !m_AnimationObj.GetComponent<Animation>().IsPlaying("shaking_big") )
				{
					m_AnimationObj.GetComponent<Animation>().Play( "shaking_big" );	
				}
			}
			break;
			case eID.ATTACK_SECOND_SKILL:
			{
				if( !m_AnimationObj.GetComponent<Animation>().IsPlaying("shaking_big") )
				{
					m_AnimationObj.GetComponent<Animation>().Play( "shaking_big" );	
				}
			}
			
			break;


			case eID.PLAYER_HITED_BY_ENEMY:
			{
			}
			break;
			case eID.PLAYER_HITED_BY_MIDDLE_BOSS:
			case eID.PLAYER_HITED_BY_CHAMP_BOSS:
			case eID.PLAYER_HITED_BY_FIANLCHAMP_BOSS:
			{
				if( !m_AnimationObj.GetComponent<Animation>().IsPlaying("shaking_small") )
				{
					m_AnimationObj.GetComponent<Animation>().Play( "shaking_small" );	
				}
			}
			break;
			case eID.MONSTER_HIT:
			{
				if( m_AnimationObj.GetComponent<Animation>().IsPlaying("shaking_small")  || m_AnimationObj.GetComponent<Animation>().IsPlaying("shaking_big") )
				{
					return;
				}
				
				if( !m_AnimationObj.GetComponent<Animation>().IsPlaying("shaking_small") )
				{
					m_AnimationObj.GetComponent<Animation>().Play( "shaking_small" );	
				}
				
			}break;

			case eID.CAMERA_SHAKE_RESET:
			{
			}break;
			default:
			{
				// Other events only log when a clip named "Shake" is playing; otherwise they do
				// nothing.
				if(m_AnimationObj.GetComponent<Animation>().IsPlaying("Shake"))
				{
					Debug.Log( "shake 일반 들어 왔다. default" );
					return;
				}	
			}
			break;
		}
	}

	private void OnEventZoomInOut( object obj  )
	{
		// The payload must be a boxed int or int-backed eID, since it is unboxed to int before the
		// enum cast.
		eID Eid = (eID)(int)obj;
		switch( Eid )
		{
		case eID.WANT_TO_INVENTORY:
		case eID.MISSSION_OPEN:
		case eID.MAIL_BOX_OPEN:
		case eID.PETSTORE_POPUP_OPEN:
		case eID.WANT_TO_SHOP:
		case eID.WORLDMAP_POPUP_OPEN:
		case eID.PORTAL_GAME_OPEN:
			// Opening any of these menus ends the scene-title fade early.
			m_bFinishFadeDirect = true;
			break;
		case eID.ATTACK_RIDER_VER_RIGHT:
		{
				// Switches the follow target to the pooled pet object when the pool returns one.
				// PLAYER_APPEAR does the same for the main player.
				if( DHUIScene.DungeonManager.m_PoolManager.GetObjectList( eID.PET ) != null )
				{
					target = ( DHUIScene.DungeonManager.m_PoolManager.GetObjectList( eID.PET ) ).transform;	
				}
		}
			break;
		case eID.PLAYER_APPEAR:
		{
				if( DHUIScene.DungeonManager.m_PoolManager.GetObjectList( eID.MAIN_PLAYER ) != null )
				{
					target = ( DHUIScene.DungeonManager.m_PoolManager.GetObjectList( eID.MAIN_PLAYER ) ).transform;	
				}
		}
			break;

		case eID.DEFECE_HIT_ZOOM_IN:
		{
			StartCoroutine(  "OndEFZoomMotion" );
		}
		break;

		case eID.PLAYER_HIT_ENEMY:
		{
			if( !m_AnimationObj.GetComponent<Animation>().IsPlaying("player_hit_cam") )
			{
				m_AnimationObj.GetComponent<Animation>().Play( "player_hit_cam" );	
			}
		}
		break;

		case eID.SND_THUNDER:
		{
			m_MainCamera.GetComponent< PNGMobileBloomControler >().PlayThunderSnd();
		}
		break;

		case eID.GAME_BATTLE_START:
			StartCoroutine(  "OnZoomMotionSkill", true );
			break;
		
		case eID.MAINCAMERA_TARGET_CHANGE:
		{
			// Picks the nearest "Player"-tagged object, passing 8 as the helper's second argument.
			target = DHUtility.FindNearestTarget(transform, 8, "Player");
		}
			break;
		case eID.GAME_ZOOM_IN:
			// Coroutines are started by name here so that StopCoroutine with the same name can end
			// them. REVIVAL_PLAYER_INGAME relies on this to stop the endless OnRotate spin.
			StartCoroutine( "OnZoomMotion", true );
			break;
		case eID.GAME_ZOOM_OUT:
			StartCoroutine( "OnZoomMotion", false );
			break;
		case eID.READY_ZOOM_OUT:
			StartCoroutine( "OnGameReadyZoomInOut", false );
			break;
		case eID.BOSS_DIE_ZOOM_IN:
			StartCoroutine( "OnGameBossDie", false );
			break;
		case eID.PLAYER_DIE_ZOOM_IN:
			StartCoroutine( "OnGamePlayerDie", false );
			break;
		case eID.REVIVAL_PLAYER_INGAME:
			StopCoroutine("OnRotate");
			StartCoroutine( "OnGamePlayerRevive", false );
			break;
		case eID.GAME_OVER_ROTATE:
			StartCoroutine( "OnRotate" );
			break;
		case eID.GAME_OVER_ZOOMIN:
			StartCoroutine( "OnZoomInPlayer" );
			break;
		case eID.ATTACK_HOR_RIGHT:
			// Shortens the effective orbit distance by 1.5; it stays until another coroutine
			// writes defTempDistance.
			defTempDistance = 1.5f;
			break;
		

		case eID.GAME_USED_SKILL:
			StartCoroutine( "OnZoomInSkillUsed" );
			break;
		
		case eID.WARRIOR_BATTLE:
		{
			// StartCoroutine cannot run on an inactive GameObject, so the event is ignored while
			// the camera object is inactive.
			if( gameObject.activeSelf == false )
			{
				return;
			} 
			StartCoroutine( OnZoomOutAsRun( false ));
		}
			break;
		case eID.HEAT_WAVE:
		{
		}
			break;
		}
	}

	/// <summary>
	/// Eases toward 22 (22.5 in PVP) when isTrue is set and toward 20 otherwise. t = 2 × elapsed
	/// reaches 1 at the 0.5 s deadline, and the target is then set exactly.
	/// </summary>
	IEnumerator OnZoomOutAsRun( bool isTrue )
	{
		float fTime = Time.time + 0.5f;
		float tf = 0;
		float fzoomdis = 22f;
		
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE )
		{
			fzoomdis = 22.5f;
		}
		else
		{
			fzoomdis = 22f;
		}

		if( isTrue )
		{
			while( (fTime - Time.time) > 0 )
			{
				defDistance = Mathf.Lerp ( defDistance, fzoomdis, (tf = tf + Time.deltaTime * 2.0f ));
				yield return new WaitForEndOfFrame();	
			}
			defDistance = fzoomdis;
		}
		else
		{
			if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
			{
				fzoomdis = 20f;
			}
			else
			{
				fzoomdis = 20f;
			}
	
			while( (fTime - Time.time) > 0 )
			{
			defDistance = Mathf.Lerp ( defDistance, fzoomdis, (tf = tf + Time.deltaTime * 2.0f ));
				yield return new WaitForEndOfFrame();	
			}
			defDistance = fzoomdis;
		}
			
	}

	/// <summary>
	/// Zooms in to 13.5 in 0.5 s and then back out to 23 over 2 s. Each phase lerps from the
	/// current value with a growing t, so the move speeds up and lands on the end value as t
	/// reaches 1.
	/// </summary>
	IEnumerator OnZoomInSkillUsed()
	{
		float fTime = Time.time + 0.5f;
		float ft = 0;
		
		while( (fTime - Time.time) > 0 )
		{
			defDistance = Mathf.Lerp ( defDistance, 13.5f, (ft = ft+Time.deltaTime * 2.0f ));
			yield return new WaitForEndOfFrame();	
		}
		defDistance = 13.5f ;
		
		fTime = Time.time + 2.0f;
		ft = 0 ;
		while ( (fTime - Time.time) > 0 )
		{
			defDistance = Mathf.Lerp ( defDistance, 23.0f, (ft = ft+Time.deltaTime *0.5f ));
			yield return new WaitForEndOfFrame();
		}
		defDistance = 23.0f;
	}

	/// <summary>
	/// Turns yaw at 10 degrees per second of game time with no exit, so it runs until stopped by
	/// name or the object is disabled.
	/// </summary>
	IEnumerator OnRotate()
	{
		bool bworking = true;
		while( bworking )
		{
			g_x += Time.deltaTime * 10.0f;
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Eases distance from 15.5 to 23 over 2 s, then sets 23. In PVP it then posts a WIN_PVP result
	/// to "OnSwitchWinLose".
	/// </summary>
	IEnumerator OnGamePlayerRevive( bool Inbool)
	{
		float fTime = Time.time + 1.0f;
		float ft = 0;

		fTime = Time.time + 2.0f;
		ft = 0; 
		while ( (fTime - Time.time) > 0 )
		{
			defDistance = Mathf.Lerp ( 15.5f, 23f, (ft = ft+Time.deltaTime *0.5f ));
			yield return new WaitForEndOfFrame();
		}
		defDistance = 23.0f ;

		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE )
		{
			DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.WIN_PVP );
		}
	}

	/// <summary>
	/// Waits one second and eases toward 19.5 in PVP or 15.5 elsewhere over 2 s, then snaps there.
	/// It then posts the matching loss result. PVP also starts the endless OnRotate spin.
	/// </summary>
	IEnumerator OnGamePlayerDie( bool Inbool)
	{
		yield return new WaitForSeconds( 1.0f );
		float fTime = Time.time + 1.0f;
		float ft = 0;

		fTime = Time.time + 2.0f;
		ft = 0; 
		while ( (fTime - Time.time) > 0 )
		{
			if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE )
			{
				defDistance = Mathf.Lerp ( defDistance,19.5f, (ft = ft+Time.deltaTime*0.5f ));
			}
			else
			{
				defDistance = Mathf.Lerp ( defDistance, 15.5f, (ft = ft+Time.deltaTime*0.5f ));
			}
			yield return new WaitForEndOfFrame();
		}

		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE )
		{
			defDistance = 19.5f ;
		}
		else
		{
			defDistance = 15.5f ;
		}
			
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME )
		{
			DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.CRACK_OF_TIME );
		}
		else if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE )
		{
			DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.LOSE_PVP );
			StartCoroutine("OnRotate");
		}
		else
		{
			DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.LOSE );
		}
	}

	/// <summary>
	/// After a one-second pause, eases distance toward 20 over two seconds with no final
	/// assignment.
	/// </summary>
	IEnumerator OnGameBossDie( bool Inbool )
	{
		yield return new WaitForSeconds( 1.0f );
		float fTime = Time.time + 1.0f;
		float ft = 0;

		fTime = Time.time + 2.0f;
		ft = 0 ; 
		while ( (fTime - Time.time) > 0 )
		{
			defDistance = Mathf.Lerp ( defDistance, 20.0f, (ft = ft+Time.deltaTime*0.5f ));
			yield return new WaitForEndOfFrame();
		}
	}

	IEnumerator OnGameReadyZoomInOut( bool InbZoom )
	{
		yield return new WaitForEndOfFrame();
		float fTime = Time.time + 1.0f;
		float ft = 0;
		if( InbZoom )
		{
			// Time.time slows with timeScale, so at 0.75 the 2 s window takes about 2.67 real
			// seconds. The scale is restored to 1 afterwards.
			Time.timeScale = 0.75f;

			fTime = Time.time + 2.0f;
			ft = 0 ; 
			while ( (fTime - Time.time) > 0 )
			{
				defDistance = Mathf.Lerp ( defDistance, 15.5f, (ft = ft+Time.deltaTime*0.5f ));
				yield return new WaitForEndOfFrame();
			}
			Time.timeScale = 1.0f;

			if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE )
			{
				StartCoroutine("OnRotate");
			}
		}
		else
		{
			// The zoom-out branch returns to the 23-unit default within one second of game time.
			while ( (fTime - Time.time) > 0 )
			{
				defDistance = Mathf.Lerp ( defDistance, fDefaultCamera, (ft = ft +Time.deltaTime ));
				yield return new WaitForEndOfFrame();
			}
			defDistance = fDefaultCamera;
		}
	}

	IEnumerator OnZoomInPlayer()
	{
		yield return new WaitForEndOfFrame();
		float fTime = Time.time + 2.0f;
		float ft = 0;
		
		// At timeScale 0.5 the 2 s game-time window lasts about 4 real seconds. timeScale is reset
		// to 1 only when the coroutine finishes.
		Time.timeScale = 0.5f;
		while ( (fTime - Time.time) > 0 )
		{
			defDistance = Mathf.Lerp ( defDistance, 14.0f, (ft = ft+Time.deltaTime ));
			yield return new WaitForEndOfFrame();
		}
		defDistance = 14.0f;
		Time.timeScale = 1.0f;
	}

	/// <summary>
	/// Pulls distance toward 80% of its starting value for one second, e.g. 23 toward 18.4, then
	/// restores both the starting distance and yaw.
	/// </summary>
	IEnumerator OndEFZoomMotion()
	{

		yield return new WaitForEndOfFrame();
		float fTime = Time.time + 1.0f;
		float ft = 0;
		float fTmeCamDis = defDistance;
		bool	bworking = false;
		// Range(0, 100) returns 0–99, so bworking is true in 10 of 100 cases. It adds a yaw drift
		// only in PVP.
		int		ran = UnityEngine.Random.Range(0, 100 );

		if( ran < 10 )
		{
			bworking = true;
		}
		float fg_x = g_x;
		while ( (fTime -Time.time ) > 0 )
		{
			defDistance = Mathf.Lerp (   defDistance, fTmeCamDis*0.8f , (ft = ft+Time.deltaTime) );
			if( bworking  && (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE))
			{
				g_x += (defDistance * 0.1f) ;
			}
			yield return new WaitForEndOfFrame();
		}
		defDistance = fTmeCamDis ;
		g_x = fg_x;
	}

	IEnumerator OnZoomMotion( bool bZoomIn )
	{
		yield return new WaitForEndOfFrame();
		float fTime = Time.time + 2.0f;
		float ft = 0;
		if( bZoomIn )
		{
			// Slow motion during the zoom-in doubles its real duration. The target is 18 in PVP
			// and 9 elsewhere, and PVP then replays the OnCameraCircle fly-in.
			Time.timeScale = 0.5f;
			while ( (fTime - Time.time) > 0 )
			{
				if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE )
				{
					defDistance = Mathf.Lerp ( defDistance, 18f, (ft = ft+Time.deltaTime ));
				}
				else
				{
					defDistance = Mathf.Lerp ( defDistance, 9.0f, (ft = ft+Time.deltaTime ));
				}
				yield return new WaitForEndOfFrame();
			}
			if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE )
			{
				defDistance = 18.0f;
				StartCoroutine( "OnCameraCircle" );
			}
			else
			{
				defDistance = 9.0f;
			}
			Time.timeScale = 1.0f;
		}
		else
		{
			while ( (fTime - Time.realtimeSinceStartup ) > 0 )
			{
				defDistance = Mathf.Lerp ( defDistance, 8.2f, (ft = ft+Time.deltaTime*2.0f ));
				yield return new WaitForEndOfFrame();
			}
			defDistance = 8.2f;
			Time.timeScale = 1.0f;
		}
		// Every path leaves timeScale at 1.
		Time.timeScale = 1.0f;
	}

	/// <summary>
	/// Phase one spends a second easing distance toward 18 and pitch toward 28, then sets a
	/// class-specific pitch. Phase two spends 0.5 s easing toward 23 (18 in PVP) and pitch 35, then
	/// sets a class pitch again. PVP then lowers pitch to 20 through IECameraViewChange.
	/// </summary>
	IEnumerator OnZoomMotionSkill( bool bZoomIn )
	{
		yield return new WaitForEndOfFrame();
		float fTime = Time.time + 1.0f;
		float ft = 0;
		float tempDistance = 18f;
		while ( (fTime - Time.time) > 0 )
		{
			defDistance = Mathf.Lerp ( defDistance, tempDistance, (ft = ft+Time.deltaTime ));
			// Pitch shares the same growing t as distance, so both reach their targets together.
			gY_Pivot = Mathf.Lerp ( gY_Pivot, 28f,  ft );
			yield return new WaitForEndOfFrame();
		}
		defDistance = 18.0f ;

		if( DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER )
		{
			gY_Pivot = 18f ;
		}
		else
		{
			gY_Pivot = 28f ;
		}
		
		fTime = Time.time + 0.5f;
		ft = 0;
		tempDistance = 23f;
		
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE )
		{
			tempDistance = 18f;
		}

		while( (fTime - Time.time) > 0 )
		{
			defDistance = Mathf.Lerp ( defDistance, tempDistance, (ft = ft+Time.deltaTime*2.0f ));
			gY_Pivot = Mathf.Lerp ( gY_Pivot, 35f,  ft );
			yield return new WaitForEndOfFrame();	
		}
		defDistance = tempDistance ;
		if( DHGlobal.g_CurrentPlayerIndex == PLAYER.FEMALE_ARCHER )
		{
			gY_Pivot = 25f ;
		}
		else
		{
			gY_Pivot = 35.0f;
		}
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE )
		{
			StartCoroutine("IECameraViewChange");
		}
	}

	IEnumerator IECameraViewChange()
	{
		yield return new WaitForEndOfFrame();
		float fTime = Time.time + 1.0f;
		float ft = 0;

		while( (fTime - Time.time) > 0 )
		{
			gY_Pivot = Mathf.Lerp ( gY_Pivot, 20f, (ft = ft+Time.deltaTime ));
			yield return new WaitForEndOfFrame();
		}

		gY_Pivot = 20f ;
	}
	void LateUpdate()  
	{  
		// Keeps the effective distance from dropping below 0.5, whatever the coroutines wrote.
		if( defDistance < 0.5f )
		{
			defDistance = 0.5f;
		}
		if( target == null )return;  

		// Published before the camera moves so other code can read the current yaw. It is skipped
		// while there is no target.
		SingltonBase<DHGlobal>.Instance.g_x = g_x;
		Quaternion rotation = Quaternion.Euler( gY_Pivot, g_x, 0f);  
		// Offset (0, height, -distance) is rotated by pitch and yaw, then added to the target
		// position. Example: height 0.7, distance 23, zero global zoom and temp distance, with
		// Euler(34.9, 59.3, 0), puts the camera 23 units back along that rotated axis.
		Vector3 position = rotation * new Vector3( 0.0f,  height, -(defDistance + SingltonBase<DHGlobal>.Instance.g_gZooomCam - defTempDistance) ) + target.position;

		_myTransform.position = position;  
		_myTransform.rotation = rotation;  
	}

	/// <summary>
	/// Wraps an angle by at most one turn and then clamps it. Example: -370 wraps to -10, and with
	/// limits -20 and 80 it stays -10.
	/// </summary>
	static float ClampAngle (float angle, float min, float max) 
	{
		if (angle < -360F)
		{
			angle += 360F;
		}
		
		if (angle > 360F)
		{
			angle -= 360F;
		}
		
		return Mathf.Clamp (angle, min, max);
	}
}
