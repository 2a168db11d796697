using UnityEngine;

/// <summary>
/// Per-object relay of NGUI input messages to delegates, the way PNGUIEventManager subscribes to
/// a button (OnPress), a scroll bar (OnScroll) or a message source (OnEventMessage).
/// </summary>
public class PNGUIEventListener : MonoBehaviour
{
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void FloatDelegate(GameObject go, float delta);
	public delegate void EventMessageDelegate(GameObject go, eID InEID);

	public BoolDelegate			onPress;
	public FloatDelegate		onScroll;
	public EventMessageDelegate	onEventMessage;

	void OnPress(bool isPressed)
	{
		if (onPress != null)
		{
			onPress(gameObject, isPressed);
		}
	}

	void OnScroll(float delta)
	{
		if (onScroll != null)
		{
			onScroll(gameObject, delta);
		}
	}

	void OnEventMessage(eID InEID)
	{
		if (onEventMessage != null)
		{
			onEventMessage(gameObject, InEID);
		}
	}

	/// <summary>
	/// Returns the object's listener, adding one the first time.
	/// </summary>
	public static PNGUIEventListener Get(GameObject go)
	{
		PNGUIEventListener listener = go.GetComponent<PNGUIEventListener>();
		if (listener == null)
		{
			listener = go.AddComponent<PNGUIEventListener>();
		}
		return listener;
	}
}
