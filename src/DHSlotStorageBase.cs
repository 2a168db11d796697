/*
 * Runs slot setup on Start and slot cleanup on destroy through overridable hooks, and keeps one
 * access mode shared by all instances, which GetAcessRead tests for READ.
 */
using UnityEngine;
using DungeonDLL;

public class DHSlotStorageBase : MonoBehaviour
{
	public static eAcess m_eAcess;
	public UIAtlas iconAtlas;

	private void Start()
	{
		this.Initialize();
	}

	private void OnDestroy()
	{
		this.OnSlotClear();
	}

	private void Update()
	{
	}

	public virtual void Initialize()
	{
	}


	public virtual void OnSlotCreate()
	{
	}

	public virtual void OnSlotClear()
	{
	}


	public static void SetAcessRead(eAcess InAcess)
	{
		DHSlotStorageBase.m_eAcess = InAcess;
	}

	public static bool GetAcessRead()
	{
		return DHSlotStorageBase.m_eAcess == eAcess.READ;
	}
}
