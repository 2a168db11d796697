using UnityEngine;
using DungeonDLL;
/// <summary>
/// Time-attack checkpoint: posts on every Enter and Stay, with no arrival guard.
/// </summary>
public class WayPoint_TimeAttack : WayPointBase
{
	//여기는 BM의 개념
	public bool m_bArriveReturn;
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
	}
	// =================================================
	/// <summary>
	/// 여기다 최종 선언함.
	/// </summary>
	protected override void OnTerminal()
	{
		// With m_bArriveReturn set, this point always reports index 1, and the stored
		// WayPointNumber is overwritten for good.
		if (m_bArriveReturn)
		{
			WayPointNumber = 1;
		}

		DHGlobal.Instance.g_CurrentWayPoint = WayPointNumber;
		DHNotificationCenter.instance.PostNotification("OnWorkingArrow", true);
	}
}
