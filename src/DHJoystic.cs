/*
 * Runs a floating on-screen joystick: a touch that starts inside the allowed screen region moves
 * the joystick's parent to that point, claims that finger, and drags the knob object until the
 * same finger lifts. PerformUPdate skips all touch handling while m_bGameOver is set and otherwise
 * runs OnDevice. OnTestForPC repeats the same flow for the left mouse button, using finger id 1.
 * m_iLastfingerid (-1 when free) and m_bLatchFinger are the shared ownership state, and
 * ResetJoystick returns both to idle. SetSprite shows or hides the joystick by tweening its alpha.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

/////////////////////////////////////////////////////////////////
[AddComponentMenu("PanCake/Joystic")]
//
//================================
// REMARKS : THIS CLASS EXTENDS COMMON TOUCH CLASS
//============================================================
//
public class DHJoystic : DHJoysticBase
//
{

	public GameObject	FxRing;	

	/// <summary>
	/// Set through SetGameOver; while true, PerformUPdate returns before reading any input.
	/// </summary>
	private bool		m_bGameOver;
	public Vector2		vec2dPosition	= Vector2.zero;
	public eID			m_eID			= eID.JOYSTIC;
	public eEventType	m_EVentType		= eEventType.JOYSTIC;
	/// <summary>
	/// Filled with the parent transform in InitOriginValues; moving it relocates the whole joystick
	/// to where the touch began.
	/// </summary>
	public Transform	m_OffsetTransform;

	protected override void InitOriginValues()
	{
		/////////////////////////////////////////////////////////////////
		m_vMousedeltaPosition			= new Vector2( 0.0f, 0.0f);
		// Last mouse position for the PC path; it is only written while a drag is held.
		m_vMousePosition				= new Vector2( 0.0f, 0.0f);
		/////////////////////////////////////////////////////////////////
		m_OffsetTransform				= this.gameObject.transform.parent;
		/////////////////////////////////////////////////////////////////
		Color JoysticColor				= m_UIJoystic.color;				
		m_UIJoystic.color				= JoysticColor;
		//
		/////////////////////////////////////////////////////////////////
		SetGameOver( false );
		//
 		SingltonBase< PNGUIEventManager >.Instance.AddListener( m_eID , this.gameObject , m_EVentType);
	}
	//////////////////////////////////////////////////////////////////
	protected override void OnExit()		
	{
		// Uses the same id and event type as the AddListener call in InitOriginValues, so the
		// registration made there is undone here.
		SingltonBase<PNGUIEventManager>.Instance.RemoveListener( m_eID , m_EVentType  );		
	}

	public float				fadeOutDelay		= 1.0f;
	public float				fadeOutAlpha		= 0.2f;
	public UISprite 			m_UIJoystic;
	public UIWidget[] 			widgetsToFade;

	IEnumerator fadeOutJoystick( bool bShow )
	{
		Color JoysticColor			= m_UIJoystic.color;

		// Showing snaps alpha to 1 over 0.2 s with a bounce. Hiding waits one end-of-frame, then
		// fades to fadeOutAlpha over 0.3 s.
		if( bShow )
		{
			JoysticColor.a			= 1.0f;
			TweenColor tweenColor	= TweenColor.Begin( m_UIJoystic.gameObject, 0.2f, JoysticColor );
			tweenColor.method		= UITweener.Method.BounceOut;
		}
		else
		{
			yield return new WaitForEndOfFrame();
			JoysticColor.a = fadeOutAlpha;
			TweenColor tweenColor = TweenColor.Begin( m_UIJoystic.gameObject, 0.3f, JoysticColor );
			tweenColor.method = UITweener.Method.EaseOut;
		}
	}

	public void SetGameOver(bool istrue)
	{
		m_bGameOver = istrue;
	}
	//---------------------------------------------------------//
	//
	protected override void ResetJoystick(){
		// -1 marks the joystick as unowned, which lets the next Began touch inside isArea claim
		// it.
		m_bLatchFinger          = false;
		m_iLastfingerid         = -1;
		vec2dPosition 			= Vector2.zero;
		// Puts the knob back at its rest origin, so releasing the finger recentres it.
		SetPosition( colliderObject, m_vMovingPartOrigin);		
	}
	//---------------------------------------------------------//
	//
	protected override bool isColliding(Vector2 tw){		
		return AABBContains( tw);			
	}
	//---------------------------------------------------------//
	//	
	protected override void ProcessTouch(Vector2 tw){			
		// Keeps the touch start in both world space (through the collider camera) and raw screen
		// pixels.
		m_vtouchOrigin			= m_colliderCamera.ScreenToWorldPoint( tw);		
		m_vtouchOriginScreen.x	= tw.x;
		m_vtouchOriginScreen.y	= tw.y;		
	}
	//---------------------------------------------------------//
	//
	protected override void SetPosition(GameObject go, Vector3 vec){
		// Only x and y are taken from vec; the object's current local z is kept so its depth does
		// not change.
		go.transform.localPosition	= new Vector3(vec.x, vec.y, go.transform.localPosition.z);		
	}
	//---------------------------------------------------------//
	//
	protected override void PerformUPdate()
	{
		if( m_bGameOver )
		{
			return;
		}
		OnDevice();
	}
	//---------------------------------------------------------//
	//
	protected override void OnDevice ()
	{
		// With no touches at all, the joystick is reset on every frame. A lost Ended event
		// therefore cannot leave it latched.
		int count = Input.touchCount;
		if(count == 0){
            ResetJoystick();
		} else {							
			for(int i = 0; i < count; i++)
			{
				Touch touch = Input.GetTouch(i);
				if(touch.phase == TouchPhase.Began)
				{
					// Only a new touch can latch, only when no finger owns the joystick, and only
					// inside isArea. Extra fingers that go down later are ignored.
					if ( m_iLastfingerid == -1 && isArea( touch.position.x , touch.position.y) ){
						m_bLatchFinger					= true;
						UpdateDelta( touch );
						//============================
						Vector2 pos = m_colliderCamera.ScreenToWorldPoint( touch.position);
						// Moves the joystick's parent to the touch's world point, so the stick is
						// centred under the finger.
						m_OffsetTransform.position = new Vector3( pos.x, pos.y , 0.0f );

						SetSprite( true );
						
					}
					if(m_bLatchFinger && m_iLastfingerid == -1 && m_iLastfingerid != touch.fingerId){
						// The first finger that latches becomes the owner. Later Moved and Ended
						// events from other fingers are ignored.
						m_iLastfingerid		= touch.fingerId;						
						ProcessTouch( touch.position);
					}
				}
				else if(touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
				{
					if( m_iLastfingerid == touch.fingerId )
					{
						//
						UpdateDelta(touch);
						// The knob sits at its rest origin plus m_vmovingPartOffset, read after
						// UpdateDelta has handled this touch. Its current world z is kept.
						Vector3 point	= new Vector3(m_vMovingPartOrigin.x + m_vmovingPartOffset.x, m_vMovingPartOrigin.y + m_vmovingPartOffset.y, colliderObject.transform.position.z);
						//
						SetPosition( colliderObject, point);
					}					
				}
				else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{					
					if( m_iLastfingerid == touch.fingerId)
					{						
						//
						SetSprite( false );
						//
						if( m_bLatchFinger )
						{
							// A final UpdateDelta with the Ended touch runs before the reset
							// clears ownership.
							UpdateDelta(touch);
						}
						ResetJoystick();
					}
				}
			}
		}
	}

	public void SetSprite( bool isShow)
	{			
		StartCoroutine( fadeOutJoystick( isShow ) );			
	}


	bool isArea(float Xpos , float Ypos )
	{
		// In town mode, any x up to 200 px from the right edge counts. On a 1920-wide screen that
		// is x ≤ 1720, at any height.
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TOWN )
		{
			if( Xpos <= Screen.width - 200)
			{
				return true;
			}
			return false;
		}
		// Elsewhere, only the left half counts, without its top 100 px, since screen y starts at
		// the bottom. On 1920×1080 that is x ≤ 960 and y < 980.
		if( Xpos <=  ( Screen.width * 0.5f ) && Ypos < ( Screen.height - 100 ) )
		{
			return true;
		}
		return false;
	}

	//---------------------------------------------------------//	//
	protected override void OnTestForPC ()
	{
			if( Input.GetMouseButtonDown(0) )
			{
				if( isArea(Input.mousePosition.x,Input.mousePosition.y))
				{		
					// Without a collider camera the click is dropped before anything is latched.
					if( m_colliderCamera == null)
					{
						//
						return;
					}

					//
					m_bLatchFinger		= true;
					// ADD DHTouch For Mouse
					m_dhTouch.phase		= TouchPhase.Began;

					Debug.Log("m_colliderCamera:" + m_colliderCamera.name + "m_colliderCamera tag:" + m_colliderCamera.tag ); 
					
					Vector2 pos = m_colliderCamera.ScreenToWorldPoint( Input.mousePosition );
					m_OffsetTransform.position = new Vector3( pos.x , pos.y , 0.0f );
					
					SetSprite( true );
				}
				if(m_bLatchFinger && m_iLastfingerid == -1 && m_iLastfingerid != 1 ){
					// The mouse always uses finger id 1, so the held and release branches can
					// treat it like a touch.
					m_iLastfingerid		= 1;	/// 1 for mouse
					
					ProcessTouch( Input.mousePosition );

					UpdateDelta(Input.mousePosition,m_dhTouch);
				}
				
			}
			else if(Input.GetMouseButton(0)){			
				
				if(m_iLastfingerid == 1){
					// Delta is measured against the position stored on the previous held frame.
					// Those stored values are truncated to whole pixels below.
					m_vMousedeltaPosition.x		= Input.mousePosition .x-  m_vMousePosition.x ;
					m_vMousedeltaPosition.y		= Input.mousePosition .y-  m_vMousePosition.y ;
					//
					// ADD DHTouch For Mouse
					m_dhTouch.phase				= TouchPhase.Moved;
					UpdateDelta( Input.mousePosition,m_dhTouch );
					
					Vector3 point	= new Vector3(m_vMovingPartOrigin.x + m_vmovingPartOffset.x, m_vMovingPartOrigin.y + m_vmovingPartOffset.y, colliderObject.transform.position.z);
					//
					
					SetPosition( colliderObject, point);
					
					m_vMousePosition.x				= (int)Input.mousePosition.x;
					m_vMousePosition.y				= (int)Input.mousePosition.y;
				}
				
			}
			else if(Input.GetMouseButtonUp(0)){
				
				// Releasing the button hides the joystick, sends a final Ended update if it was
				// latched, then resets.
				SetSprite( false );
				
				// ADD DHTouch For Mouse
				m_dhTouch.phase					= TouchPhase.Ended;
				
				if( m_bLatchFinger )
				{
					UpdateDelta(Input.mousePosition,m_dhTouch);					
				}
				
				ResetJoystick();
			}	
	}

}
