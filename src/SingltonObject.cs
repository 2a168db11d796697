using UnityEngine;

public class SingltonObject : SingltonBase<SingltonObject>
{
	public GameObject PEF;

	public GameObject CameraEffect;

	public GameObject CheatManager;

	public GameObject DHHUD;

	public GameObject NetWorkReview;

	public GameObject GameConfig;

	public GameObject runInstance;

	public GameObject runDirectorInstance;

	public GameObject g_DHGlobal;

	public GameObject QualityCheck;

	private void OnSingletonDone()
	{
	}

	private void Start()
	{
		// All prefab slots except runInstance, runDirectorInstance and g_DHGlobal must be assigned
		// in the inspector; if any is missing nothing is spawned and DHGlobal is never created
		// here.
		if (null == PEF || null == CameraEffect || null == DHHUD || null == NetWorkReview || null == GameConfig || null == CheatManager || null == QualityCheck)
		{
			return;
		}
		// Instances are created before any is marked persistent so that a failed instantiate
		// leaves nothing surviving scene loads.
		GameObject gameObject = Object.Instantiate(PEF);
		GameObject gameObject2 = Object.Instantiate(CameraEffect);
		GameObject gameObject3 = Object.Instantiate(DHHUD);
		GameObject gameObject4 = Object.Instantiate(CheatManager);
		GameObject o = Object.Instantiate(NetWorkReview);
		GameObject o2 = Object.Instantiate(GameConfig);
		GameObject gameObject5 = Object.Instantiate(QualityCheck);
		if (null == gameObject || null == gameObject2 || null == gameObject3 || null == gameObject4 || null == o || null == o2 || null == gameObject5)
		{
			return;
		}
		// This object holds DHGlobal and the persistent instances, so it outlives scene loads too.
		Object.DontDestroyOnLoad(base.gameObject);
		runInstance = gameObject;
		runDirectorInstance = gameObject2;
		// Every spawned object outlives scene changes, so Start must run once per session or
		// duplicates will pile up.
		Object.DontDestroyOnLoad(gameObject);
		Object.DontDestroyOnLoad(gameObject2);
		Object.DontDestroyOnLoad(gameObject3);
		Object.DontDestroyOnLoad(gameObject4);
		Object.DontDestroyOnLoad(o);
		Object.DontDestroyOnLoad(o2);
		Object.DontDestroyOnLoad(gameObject5);
		runInstance.transform.parent = base.transform;
		runDirectorInstance.transform.parent = base.transform;
		// The camera effect and HUD copy the PEF instance's position, rotation and scale after it
		// is parented to this object.
		gameObject2.transform.position = gameObject.transform.position;
		gameObject2.transform.rotation = gameObject.transform.rotation;
		gameObject2.transform.localScale = gameObject.transform.localScale;
		gameObject3.transform.parent = base.transform;
		gameObject3.transform.position = gameObject.transform.position;
		gameObject3.transform.rotation = gameObject.transform.rotation;
		gameObject3.transform.localScale = gameObject.transform.localScale;
		// DHGlobal is created last, after the other global objects exist, and parented here so it
		// shares this object's lifetime.
		g_DHGlobal = new GameObject("DHGlobal");
		g_DHGlobal.AddComponent<DHGlobal>();
		g_DHGlobal.transform.parent = base.transform;
		OnSingletonDone();
	}
}
