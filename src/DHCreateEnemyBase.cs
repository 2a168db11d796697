/*
 * Base for enemy spawners. Start calls the overridable Initialize, and subclasses supply OnCreate
 * as a coroutine and OnEnterPlayer for collider contact.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHCreateEnemyBase : MonoBehaviour 
{
	public delegate void eIDDelegate(GameObject go, eID IneID);
	public eIDDelegate OnEventSound;
	
	public  float fDelayTime                 = 1.0f;
	public  int MaxCount                     = 1;
	
	public  bool isCheckChangeSoundArea      = false;
	public  bool m_bCheckClose               = false;
	
	protected bool m_bClose                  = false;	
	protected DHPoolBase m_DHDungeonPoolManager = null;
	protected Transform m_Player         = null;
	
	protected bool m_bOnceWorking             = false;
	void Start()
	{
		Initialize();
	}
	void Update()
	{
	}
	
	
	
	public virtual void Initialize() {}
	/// <summary>
	/// Fetches the pool manager from DHUIScene.DungeonManager on the first call and caches it.
	/// Later calls return the cached reference, so a pool swapped in afterward is not seen.
	/// </summary>
	protected virtual DHPoolBase DHPoolBase()
	{
		if(m_DHDungeonPoolManager == null)
		{
			return m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}
		else
		{
			return m_DHDungeonPoolManager;
		}
	}
	protected virtual IEnumerator OnCreate( Transform InPlayer )
	{
			yield return null;
	}
	protected virtual void OnEnterPlayer(Collider col) {}
}
