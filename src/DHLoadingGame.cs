/*
 * Awake instantiates the network-check UI prefab and records it in SceenPrefabs. OnDestroy calls
 * DHGlobal's OnDestoryCenter, destroys every recorded instance that still exists, and drops the
 * list.
 */
using UnityEngine;
using System.Collections.Generic;
using DungeonDLL;


public class DHLoadingGame : MonoBehaviour
{
	public List<GameObject> SceenPrefabs;

	public eSCENE_NAME m_eSceneName;
	
	void OnEnable()
	{
	}
	
	void Start()
	{

	}

	void Awake()
	{
		// The list is created here because LoadSceneAsset adds to it right away. Any list assigned
		// in the inspector is replaced.
		SceenPrefabs = new List<GameObject>();
		LoadSceneAsset();
	}


	
	// Update is called once per frame
	void Update()
	{
	}

	void ShowInterstitial()
	{
	}
	
	void OnDestroy()
	{
		SingltonBase<DHGlobal>.Instance.OnDestoryCenter();


		for (int i = 0; i < SceenPrefabs.Count; i++ )
		{
			// Entries that are null or already destroyed are skipped; the others are destroyed and
			// cleared.
			if (SceenPrefabs[i] != null )
			{
				Destroy( SceenPrefabs[i] );
				SceenPrefabs[i] = null;
			}
		}

		SceenPrefabs = null;


	}
	
	void LoadSceneAsset()
	{
		GameObject obj = (GameObject)Instantiate(PNGResourceLoader.GetPrefabAsset("UIRoot_2d_NetWorkCheck_ON"));
		SceenPrefabs.Add(obj);
	}
}
