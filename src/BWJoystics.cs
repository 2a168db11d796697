/*
 * Drives an NGUI on-screen joystick. A touch that begins inside a region chosen by game mode is
 * latched; in OnTestForPC the left mouse button acts as finger 1. The joystick base then jumps to
 * the touch point and fades in, the moving part follows the offset from UpdateDelta, and release
 * fades it out and resets it. m_iLastfingerid of -1 means no finger is held. While
 * SetGameOver(true) is in effect, each update only resets the joystick.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using DungeonDLL;

[AddComponentMenu("NGUI/Interaction/JoyStick")]

public class BWJoystics : DHJoysticBase
{
	public GameObject FxRing;			// 분홍 게이지
	bool m_bGameOver;

	/// <summary>
	/// Overwritten with the parent transform in InitOriginValues; it is moved to the touch point on
	/// press and returned to local zero on reset.
	/// </summary>
	public Transform m_OffsetTransform;
	
	public Vector2 vec2dPosition = Vector2.zero;		// 기존 파라미터

	public UISprite m_UIJoystic;		// 글로벌 오브젝트
	public eID m_eID = eID.JOYSTIC;	// UI에 등록한거 불러오기
	public eEventType m_EVentType = eEventType.JOYSTIC;	// UI에 등록한 타입 
	public float fadeOutDelay = 1.0f;
	public float fadeOutAlpha = 0.2f;
	public Camera m_Camera;
	public UIWidget[] widgetsToFade;
	
	protected override void InitOriginValues()
	{
		m_vMousedeltaPosition = new Vector2( 0.0f, 0.0f );
		m_vMousePosition = new Vector2( 0.0f, 0.0f );

		m_OffsetTransform = (transform.parent);		// 베이스가 되는 부모 오브젝트를 우선 찾자

		Color a = m_UIJoystic.color;
		m_UIJoystic.color = a;

		// Switches to m_Camera only when the current collider camera is not named UICamera and
		// m_Camera is assigned.
		if (m_colliderCamera.name.Equals("UICamera") == false && m_Camera != null)
		{
			m_colliderCamera = m_Camera;
		}
		
		SetGameOver(false);

		// OnExit removes the listener with the same m_eID and m_EVentType, so both values must
		// stay unchanged between init and exit.
		SingltonBase<PNGUIEventManager>.Instance.AddListener( m_eID, this.gameObject, m_EVentType );
	}
	
	// Cleanup EventManager
	protected override void OnExit()
	{
		SingltonBase<PNGUIEventManager>.Instance.RemoveListener( m_eID, m_EVentType );
	}
	
	/// <summary>
	/// Showing tweens alpha to 1 over 0.2 s with BounceOut at once; hiding waits for the end of the
	/// frame, then tweens to fadeOutAlpha over 0.3 s.
	/// </summary>
	IEnumerator fadeOutJoystick( bool bShow )
	{
		Color JoysticColor = this.m_UIJoystic.color;
		
		if( bShow )
		{
			JoysticColor.a = 1.0f;
			TweenColor.Begin(m_UIJoystic.gameObject, 0.2f, JoysticColor).method = UITweener.Method.BounceOut;
		}
		else
		{
			yield return new WaitForEndOfFrame();
			
			JoysticColor.a = fadeOutAlpha;
			TweenColor.Begin(m_UIJoystic.gameObject, 0.3f, JoysticColor).method = UITweener.Method.EaseOut;
		}
	}
	
		
	// Set GameOver
	public void SetGameOver( bool istrue )
	{
		m_bGameOver = istrue;
	}
	
	// Reset to Default Position
	protected override void ResetJoystick()
	{
		m_bLatchFinger = false;
		m_iLastfingerid = -1;
		vec2dPosition = Vector2.zero;
		SetPosition( colliderObject, m_vMovingPartOrigin );
		m_OffsetTransform.localPosition = Vector3.zero;
	}

	
	// Is Collide?
	protected override bool isColliding( Vector2 tw )
	{
		return AABBContains(tw);
	}

	protected override void ProcessTouch( Vector2 tw )
	{
		m_vtouchOrigin = m_colliderCamera.ScreenToWorldPoint(tw);
		m_vtouchOriginScreen.x = tw.x;
		m_vtouchOriginScreen.y = tw.y;
	}
	
	
	// Set Position and No Z-axis pos modify.
	protected override void SetPosition( GameObject go, Vector3 vec )
	{
		go.transform.localPosition = new Vector3( vec.x, vec.y, go.transform.localPosition.z );
	}
	
	// PerformUpdate( OVERRIDE )
	protected override void PerformUPdate()
	{
		// While game over, the joystick is reset every frame and touch input is not read.
		if( m_bGameOver == true )
		{
			ResetJoystick();
			return;
		}

		OnDevice();
	}


	// 안드로이드에서의 체압같은 효과 처리
	protected override void OnDevice()
	{
		int count = Input.touchCount;
		if (count == 0)		//Event가 없으면 미리 리셋 시켜주자.
		{
			ResetJoystick();
			return;
		}

		// 터치 빈 만큼 돌면서, 유효한 터치가 있나를 체크
		for(int i = 0; i < count; ++i )
		{
			Touch t = Input.GetTouch(i);
			
			if ( t.phase == TouchPhase.Began )
			{
				// A press latches only when no finger is held and it lands inside isArea. The base
				// is then placed at the touch's world position with z set to 0.
				if ( m_iLastfingerid == -1 && isArea( t.position.x, t.position.y ) == true )
				{
					m_bLatchFinger = true;
					
					
					
					UpdateDelta(t);
					Vector2 v2 = m_colliderCamera.ScreenToWorldPoint(t.position);
					
					
					m_OffsetTransform.position = new Vector3(v2.x, v2.y, 0f);
					
					SetSprite(true);					
				}
				
				// Storing the finger ID makes later Moved, Stationary and Ended phases respond
				// only to that finger.
				if ( m_bLatchFinger == true && m_iLastfingerid == -1 && m_iLastfingerid != t.fingerId )
				{
					m_iLastfingerid = t.fingerId;
					ProcessTouch(t.position);
				}
			}
			else if ( t.phase == TouchPhase.Moved || t.phase == TouchPhase.Stationary )
			{
				if ( m_iLastfingerid == t.fingerId )
				{
					UpdateDelta(t);
					
					// Move the Moving-Part of the joystic base
					Vector3 vFinal = new Vector3(m_vMovingPartOrigin.x + m_vmovingPartOffset.x, m_vMovingPartOrigin.y + m_vmovingPartOffset.y, colliderObject.transform.position.z );
					SetPosition( colliderObject, vFinal );
				}
			}
			else if ( t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled )
			{
				// The final delta is sent before the reset clears the latch and the finger ID.
				if ( m_iLastfingerid ==	t.fingerId )
				{
					SetSprite( false );		// fade out, in
					
					
					
					if ( m_bLatchFinger == true )
					{
						UpdateDelta(t);
					}
					
					ResetJoystick();
				}
			}
		}
	}
	
	// JoySitck Alpah On/Off ( fade out, in )
	public void SetSprite(bool isShow)
	{
		StartCoroutine( fadeOutJoystick(isShow) );
	}

	/// <summary>
	/// Screen y counts from the bottom. Town accepts x in (100, width/2]. Battle field accepts x up
	/// to width/2 with y above 120. Any other mode accepts x up to 0.3 of the width with y below
	/// height minus 100, so a 1280x720 screen takes x ≤ 384 and y &lt; 620. Screen.width / 2 is
	/// integer division, so a width of 1281 gives 640.
	/// </summary>
	bool isArea( float Xpos, float Ypos )
	{
		// [이슈658] "★필드던전★" 필드전에서 조이스틱 터치 범위 수정 

		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TOWN)
		{
			if (Xpos > 100 && Xpos <= Screen.width / 2)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		else if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.DF_BATTLE_FIELD )
		{// DF필드 - 조이스틱 터치구간 설정
			if (Xpos <= Screen.width / 2 && Ypos > 120)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		else if(Xpos <= Screen.width * 0.3  &&  Ypos < Screen.height - 100)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	// OVerride
	// window 기반 에디터에서 조이스틱의 동작을 테스트 하기 위한 함수
	protected override void OnTestForPC()
	{
		if( Input.GetMouseButtonDown(0) )
		{			

			if ( isArea( Input.mousePosition.x, Input.mousePosition.y ) == true )
			{
				if(m_colliderCamera == null)
				{
					return;
				}
				m_bLatchFinger = true;
				
				m_dhTouch.phase = TouchPhase.Began;
				
				Vector2 vVec2D = m_colliderCamera.ScreenToWorldPoint(Input.mousePosition);
				
				
				m_OffsetTransform.position = new Vector3(vVec2D.x, vVec2D.y, 0f);
				
				SetSprite(true);
			}
			
			
			// The mouse always uses finger ID 1, so drag and release handling match on 1.
			if ( m_bLatchFinger == true && m_iLastfingerid == -1 && m_iLastfingerid != 1 )
			{
				m_iLastfingerid = 1;
				ProcessTouch( (Vector2)Input.mousePosition);
				UpdateDelta( (Vector2)Input.mousePosition, m_dhTouch );
			}

		}
		else if( Input.GetMouseButton(0))
		{
			if ( m_iLastfingerid == 1 )
			{
				
				m_vMousedeltaPosition.x = Input.mousePosition.x - m_vMousePosition.x;
				m_vMousedeltaPosition.y = Input.mousePosition.y - m_vMousePosition.y;
			
				m_dhTouch.phase = TouchPhase.Moved;
				UpdateDelta( (Vector2)Input.mousePosition, m_dhTouch );
				
				// Move the Moving-Part of the joystic base
				Vector3 vFinal = new Vector3( m_vMovingPartOrigin.x + m_vmovingPartOffset.x, m_vMovingPartOrigin.y + m_vmovingPartOffset.y, colliderObject.transform.position.z );
				SetPosition( colliderObject, vFinal ); 
				
				
				m_vMousePosition.x = (int)Input.mousePosition.x;
				m_vMousePosition.y = (int)Input.mousePosition.y;	

			}
		}
		else if (Input.GetMouseButtonUp(0) )
		{
			// Release fades out and resets even when the press did not latch; the final delta is
			// only sent if it did.
			SetSprite(false);

			m_dhTouch.phase = TouchPhase.Ended;
			
			if ( m_bLatchFinger == true )
			{
				UpdateDelta( (Vector2)Input.mousePosition, m_dhTouch );
			}
			
			ResetJoystick();
		}	
	}	
}
