using UnityEngine;

/// <summary>
/// Base for checkpoint triggers; subclasses override the trigger callbacks and OnTerminal.
/// </summary>
public class WayPointBase : MonoBehaviour
{
	/// <summary>
	/// Set by subclasses to mark that the player has already arrived at this point.
	/// </summary>
	public bool m_bArrive;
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
	protected virtual void OnTriggerEnter(Collider other)
	{
	}

	/// <summary>
	/// 범위에 있음.
	/// </summary>
	/// <param name="other"></param>
	protected virtual void OnTriggerStay(Collider other)
	{
	}

	/// <summary>
	/// 범위에서 나감.
	/// </summary>
	/// <param name="other"></param>
	protected virtual void OnTriggerExit(Collider other)
	{
	}
	// =================================================
	/// <summary>
	/// 여기다 최종 선언함.
	/// </summary>
	protected virtual void OnTerminal()
	{
	}
}
