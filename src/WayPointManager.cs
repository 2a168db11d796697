/*
 * Holds the ordered waypoint transforms of a route. The current index lives in
 * DHGlobal.g_CurrentWayPoint, which Start resets to 0 and WayPoint triggers advance. Lookups past
 * the end fall back to the last entries, and missing previous points fall back to (0, 2.5, 0). An
 * "OnArrowShow" notice is forwarded as "OnWorkingArrow".
 */
using UnityEngine;
using DungeonDLL;
public class WayPointManager : MonoBehaviour
{
	public Transform[] m_WayPoint;
	
	void OnDestroy()
	{
		Destroy();
	}

	void Destroy()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnArrowShow");
	}
	// Use this for initialization
    
	void Start()
	{
		DHGlobal.Instance.g_CurrentWayPoint = 0;
		gameObject.tag = "WayPoint";
		DHNotificationCenter.instance.AddObserver(this, OnArrowShow, "OnArrowShow");
	}
    
	
	public Transform GetCurrentPoint()
	{
		// An index past the end yields the last waypoint, so m_WayPoint must hold at least one
		// entry.
		if (m_WayPoint.Length <= DHGlobal.Instance.g_CurrentWayPoint)
		{
			return m_WayPoint[m_WayPoint.Length - 1];
		}
		return m_WayPoint[DHGlobal.Instance.g_CurrentWayPoint];
	}

	public Vector3 GetPrevPoint()
	{
		int iPrev = 0;
		if (m_WayPoint.Length <= DHGlobal.Instance.g_CurrentWayPoint)
		{
			iPrev = m_WayPoint.Length - 2;
			if (iPrev < 0)
			{
				iPrev = 0;
				return new Vector3(0, 2.5f, 0);
			}
			return m_WayPoint[iPrev].position;
		}

		// With 5 waypoints and index 3 the previous point is entry 2; with index 0 the fallback is
		// returned.
		iPrev = DHGlobal.Instance.g_CurrentWayPoint - 1;
		if (iPrev < 0)
		{
			iPrev = 0;
			return new Vector3(0, 2.5f, 0);
		}
		return m_WayPoint[iPrev].position;
	}
	public Vector3 GetPrevPointX2()
	{
		int iPrev = 0;
		if (m_WayPoint.Length <= DHGlobal.Instance.g_CurrentWayPoint)
		{
			iPrev = m_WayPoint.Length - 2;
			if (iPrev < 0)
			{
				iPrev = 0;
				return new Vector3(0, 2.5f, 0);
			}
			return m_WayPoint[iPrev].position;
		}

		// With index 3 this gives entry 1, and with index 1 it gives the fallback.
		iPrev = DHGlobal.Instance.g_CurrentWayPoint - 2;
		if (iPrev < 0)
		{
			iPrev = 0;
			return new Vector3(0, 2.5f, 0);
		}
		return m_WayPoint[iPrev].position;
	}
	void OnArrowShow(object obj)
	{
		DHNotificationCenter.instance.PostNotification("OnWorkingArrow", true);
	}	
}
