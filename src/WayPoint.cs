using UnityEngine;
using DungeonDLL;
/// <summary>
/// Checkpoint trigger: while the player is inside, sets the current waypoint index for the guide
/// arrow.
/// </summary>
public class WayPoint : WayPointBase
{
	//여기는 BM의 개념
	public int WayPointNumber;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// 범위에 들어갔음.
	/// </summary>
	/// <param name="other"></param>
	protected override void OnTriggerEnter(Collider other)
	{
		//여기는 BM에 나오는 체크포인트 통과코드!!!
		m_bArrive = false;
		if (other.tag == "Player")
		{
			OnTerminal();
		}
	}
	
	/// <summary>
	/// 범위에 있음.
	/// </summary>
	/// <param name="other"></param>
	protected override void OnTriggerStay(Collider other)
	{
		if (other.tag == "Player")
		{
			OnTerminal();
		}
	}

	/// <summary>
	/// 범위에서 나감.
	/// </summary>
	/// <param name="other"></param>
	protected override void OnTriggerExit(Collider other)
	{
		m_bArrive = false;
	}
	// =================================================
	/// <summary>
	/// 여기다 최종 선언함.
	/// </summary>
	protected override void OnTerminal()
	{
		// 이미 도착했으면 하지 마라.
		if (m_bArrive)
		{
			return;
		}
		// 여기다 해야 할일 해라.
		// 도착했음.

		DHGlobal.Instance.g_CurrentWayPoint = WayPointNumber;
		DHNotificationCenter.instance.PostNotification("OnWorkingArrow", true);
	}
}
