/*
 * Keeps a pool-manager reference, taken from the dungeon manager outside the menu scene in Start
 * and again in OnDefaultFire whenever it is null.
 */
using UnityEngine;
using DungeonDLL;


public class DHWarlockAnimFunction : MonoBehaviour {

    public Transform m_RightFinger;
	public DHPoolBase PoolManager;
	// Use this for initialization
	void Start () {
		
		if(!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
		{
			PoolManager = DHUIScene.DungeonManager.m_PoolManager;

		}
		
	}
	//일반 원딜 일때 나오는 불
	void OnDefaultFire(int iOn)
	{
		if(!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
		{
			if(null == PoolManager)PoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}
	
		
	}

}
