/*
 * Routes widget events to one delegate. AddListener attaches this manager's handlers to a
 * GameObject according to the event type and stores the object under an eID; each handler then
 * fills a preallocated DHControl and passes it to EventHander. Lookups by eID return the stored
 * object, which GetUserNamePwd uses to read login inputs. Each event kind reuses its own DHControl
 * slot, so a subscriber receives the same instance every time, with fields left over from earlier
 * events.
 */
using System.Collections.Generic;
using UnityEngine;
using DungeonDLL;
/// <summary>
/// Event payload passed to EventHander. Which fields are meaningful depends on m_EventType: a
/// button sets m_eID, m_press and m_EventState, a joystick sets m_touch, and an event message sets
/// m_eID.
/// </summary>
public class DHControl
{
    public bool m_press = false;
    public float m_fdelta = 0.0f;
    public Vector2 m_vdelta = new Vector2();
    public string m_text = null;
    public eID m_eID;
    public DHTouch m_touch;
    public eEventType m_EventType;
    public eEventState m_EventState;
}

public class PNGUIEventManager : SingltonBase<PNGUIEventManager> {

    public delegate void EventHanderdelegate(DHControl e);
    public EventHanderdelegate EventHander;
    /// <summary>
    /// Five reusable payloads; index 1 is used for button presses, 2 for joystick touches and 4 for
    /// event messages.
    /// </summary>
    DHControl[] eventParameter;

    /// <summary>
    /// Maps each eID to the one GameObject registered for it; the first registration for a key is
    /// kept.
    /// </summary>
    readonly Dictionary<eID, GameObject> _EventLists = new Dictionary<eID, GameObject>();



    public PNGUIEventManager()
    {
        if (eventParameter == null)
        {
            eventParameter = new DHControl[5];
            for (int i = 0; i < 5; i++)
            {
                eventParameter[i] = new DHControl();
            }
        }
    }

    /// <summary>
    /// Returns false for a null object or eID.NONE. The handler is attached before the key check,
    /// so a second call with the same eID still attaches it, but returns false and keeps the first
    /// object. An unknown event type is logged, and the object is still stored.
    /// </summary>
    public bool AddListener(eID eventType, GameObject EvetnObject, eEventType IneEventType)
    {
        if (EvetnObject == null || eventType == eID.NONE)
        {
            Debug.Log("Event Manager: 실패");
   
            return false;
        }

        switch (IneEventType)
        {
            case eEventType.BUTTON:
                PNGUIEventListener.Get(EvetnObject).onPress += onPress;
                break;
            case eEventType.SCROLL_BAR:
                PNGUIEventListener.Get(EvetnObject).onScroll += onScroll;
                break;
            case eEventType.JOYSTIC:
                // Joystick objects must carry a BWJoystics component.
                EvetnObject.GetComponent<BWJoystics>().OnTouch += onTouch;// 이벤트 함수를 등록
			    break;
			case eEventType.EVENT_MESSAGE:
				PNGUIEventListener.Get(EvetnObject).onEventMessage += onEventMessage;
			    break;
            default:
			    Debug.Log("================================errror=============="+ IneEventType);
			    break;
        }

        if (_EventLists.ContainsKey(eventType))
            return false;

        _EventLists.Add(eventType, EvetnObject);
        return true;
    }

    public GameObject GetEventObject(eID IneID)
    {
        if (!_EventLists.ContainsKey(IneID))
        {
            Debug.LogError("리스트에 없다" + IneID);
            return null;
        }
        return _EventLists[IneID];
        
    }

    /// <summary>
    /// Detaches the handler for IneEventType from the stored object and removes the key; returns
    /// false when the eID was never registered. The caller must pass the same event type that was
    /// used in AddListener, because only that handler is removed.
    /// </summary>
    public bool RemoveListener(eID eventType, eEventType IneEventType)
    {
        if (!_EventLists.ContainsKey(eventType))
            return false;
        GameObject eventListener = _EventLists[eventType];

        switch (IneEventType)
        {
            case eEventType.BUTTON:
			    PNGUIEventListener.Get(eventListener).onPress -= onPress;
			    break;
            case eEventType.SCROLL_BAR:
                PNGUIEventListener.Get(eventListener).onScroll -= onScroll;
                break;
            case eEventType.JOYSTIC:
                eventListener.GetComponent<BWJoystics>().OnTouch -= onTouch;
                break;
			case eEventType.EVENT_MESSAGE:
				PNGUIEventListener.Get(eventListener).onEventMessage -= onEventMessage;
			    break;
            default:
			    Debug.Log("================================errror==============");
			    break;
        }


        if (!_EventLists.ContainsValue(eventListener))
        {
            Debug.LogWarning("리스트에 없음 FZEventManager/RemoveListerner  VALUE  에서 발생");
            return false;
        }
        _EventLists.Remove(eventType);

        
        return true;
    }

    /// <summary>
    /// Reads the eID from the pressed object's DHUIButtonMessage, so the object must have that
    /// component.
    /// </summary>
    eID NewParame(GameObject obj, int Arr)
    {
        DHUIButtonMessage btn = obj.GetComponent<DHUIButtonMessage>();
        return btn.m_eID;
    }

    public virtual void onEventMessage(GameObject obj,eID InEID)
    {
		eventParameter[4].m_eID = InEID;
		eventParameter[4].m_EventType = eEventType.EVENT_MESSAGE;
		MessageHander(eventParameter[4]);
    }

    /// <summary>
    /// Stores in slot 1 which button changed and whether it went down (PRESS) or up (RELEASE), then
    /// forwards it.
    /// </summary>
    public virtual void onPress(GameObject obj, bool isPressed)
    {
        eventParameter[1].m_eID = NewParame(obj,1);
        eventParameter[1].m_press = isPressed;
        eventParameter[1].m_EventType = eEventType.BUTTON;
        if(isPressed)
            eventParameter[1].m_EventState = eEventState.PRESS;
        else
            eventParameter[1].m_EventState = eEventState.RELEASE;
       
        MessageHander(eventParameter[1]);
    }

    public virtual void onScroll(GameObject obj, float delta)
    {

    }

    /// <summary>
    /// Only m_touch and m_EventType are set; m_eID in slot 2 keeps whatever value it already has.
    /// </summary>
    public virtual void onTouch(GameObject obj, DHTouch touch)
    {
        eventParameter[2].m_touch = touch;
        eventParameter[2].m_EventType = eEventType.JOYSTIC;

        MessageHander(eventParameter[2]);
    }

    /// <summary>
    /// EventHander must have a subscriber before any event arrives; if it has none, the invocation
    /// throws.
    /// </summary>
    public void MessageHander(DHControl e)
    {
        this.EventHander(e);
    }


	/// <summary>
	/// Reads the first two message objects of the registered button as UIInput fields and joins
	/// their values with a comma, so "abc" and "123" give "abc,123". A non-empty array must hold at
	/// least two objects; an empty one gives null.
	/// </summary>
	public string GetUserNamePwd(eID IneID)
	{
        Debug.Log("m_objMessage.Length:");
        GameObject[] arrObj = GetEventObject(IneID).GetComponent<DHUIButtonMessage>().m_objMessage;
        if (arrObj.Length > 0)
        {
            var username = arrObj[0].GetComponent<UIInput>().value;
            var pwd = arrObj[1].GetComponent<UIInput>().value;

            var arrTemp = username + "," + pwd;
            return arrTemp;
        }
 
		return null;
	}

	/// <summary>
	/// Only LOGIN produces a string; every other eID returns null.
	/// </summary>
	public string GetStringList(eID IneID)
	{
		switch (IneID)
		{
			case eID.LOGIN:
				return GetUserNamePwd(IneID);
		}

		return null;
	}

    /// <summary>
    /// Clears only the eID map; handlers already attached to objects stay attached.
    /// </summary>
    public void RemoveAll()
    {
        Debug.LogWarning("EventList Scene 전환에 의한 모두 지우기");
        _EventLists.Clear();
    }
}
