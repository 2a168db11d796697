using UnityEngine;

/// <summary>
/// Base of the on-screen joysticks (BWJoystics, DHJoystic). It owns the touch state, and
/// UpdateDelta turns a touch into the stick offset and reports it through OnTouch as a DHTouch
/// (pressed flag and offset from where the finger went down; the player code uses only its
/// direction). Subclasses supply the touch handling through the virtual steps below.
/// </summary>
public class DHJoysticBase : MonoBehaviour
{
	public delegate void TouchDelegate(GameObject go, DHTouch touch);
	public TouchDelegate OnTouch;

	public Camera		m_colliderCamera;		// camera of the UI layer, for screen to world
	public GameObject	colliderObject;			// the moving part (stick knob)

	protected int		m_iLastfingerid		= -1;	// finger that owns the stick, -1 for none
	protected bool		m_bLatchFinger;
	protected DHTouch	m_dhTouch;

	protected Vector2	m_vMousePosition;
	protected Vector2	m_vMousedeltaPosition;

	protected Vector3	m_vMovingPartOrigin;	// local rest position of the knob
	protected Vector2	m_vmovingPartOffset;	// knob offset from its rest position
	protected Vector3	m_vtouchOrigin;			// world point where the finger went down
	protected Vector2	m_vtouchOriginScreen;	// screen point where the finger went down

	private void Start()
	{
		if (m_colliderCamera == null)
		{
			m_colliderCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		}
		m_iLastfingerid = -1;
		m_bLatchFinger = false;
		m_vMovingPartOrigin = colliderObject.transform.localPosition;
		InitOriginValues();
	}

	private void Update()
	{
#if UNITY_EDITOR
		OnTestForPC();
#else
		PerformUPdate();
#endif
	}

	private void OnDestroy()
	{
		OnExit();
	}

	/// <summary>
	/// Tells whether a screen point falls inside the knob's box collider.
	/// </summary>
	protected bool AABBContains(Vector2 tw)
	{
		BoxCollider box = colliderObject.GetComponent<BoxCollider>();
		if (box == null)
		{
			return false;
		}
		Vector3 point = m_colliderCamera.ScreenToWorldPoint(new Vector3(tw.x, tw.y, 0f));
		Vector3 center = colliderObject.transform.position + box.center;
		Vector3 scale = colliderObject.transform.localScale;
		float halfX = box.size.x * scale.x * 0.5f;
		float halfY = box.size.y * scale.y * 0.5f;
		return point.x >= center.x - halfX && point.x <= center.x + halfX
			&& point.y >= center.y - halfY && point.y <= center.y + halfY;
	}

	protected void UpdateDelta(Touch touch)
	{
		m_dhTouch.phase = touch.phase;
		UpdateDelta(touch.position, m_dhTouch);
	}

	/// <summary>
	/// Sets the knob offset to the finger's distance in pixels from where it went down (zero on
	/// Began) and reports it: pressed until the phase is Ended or Canceled.
	/// </summary>
	protected void UpdateDelta(Vector2 position, DHTouch touch)
	{
		m_dhTouch = touch;
		if (touch.phase == TouchPhase.Began)
		{
			m_vmovingPartOffset = new Vector2(0f, 0f);
		}
		else
		{
			m_vmovingPartOffset = new Vector2(position.x - m_vtouchOriginScreen.x, position.y - m_vtouchOriginScreen.y);
		}
		m_dhTouch.bPress = touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled;
		m_dhTouch.deltaPosition = m_vmovingPartOffset;
		if (OnTouch != null)
		{
			OnTouch(gameObject, m_dhTouch);
		}
	}

	protected virtual bool isColliding(Vector2 tw)
	{
		return false;
	}

	protected virtual void SetPosition(GameObject go, Vector3 vec)
	{
	}

	protected virtual void ResetJoystick()
	{
	}

	protected virtual void ProcessTouch(Vector2 tw)
	{
	}

	protected virtual void PerformUPdate()
	{
	}

	protected virtual void OnTestForPC()
	{
	}

	protected virtual void OnDevice()
	{
	}

	protected virtual void InitOriginValues()
	{
	}

	protected virtual void OnExit()
	{
	}
}
