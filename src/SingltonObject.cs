/*
 * Builds the game's persistent objects once. Start checks that every prefab field is set,
 * instantiates each prefab and keeps the copies and itself across scene loads. It then creates the
 * DHGlobal component on a child object.
 */
using UnityEngine;

public class SingltonObject : SingltonBase<SingltonObject>
{
	/// <summary>
	/// Start instantiates the prefab fields and fills in runInstance, runDirectorInstance and
	/// g_DHGlobal itself.
	/// </summary>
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
		// If any prefab is unassigned, nothing is instantiated and DHGlobal is never created.
		if (null == PEF || null == CameraEffect || null == DHHUD || null == NetWorkReview || null == GameConfig || null == CheatManager || null == QualityCheck)
		{
			return;
		}
		GameObject objPEF = Object.Instantiate(PEF);
		GameObject objCameraEffect = Object.Instantiate(CameraEffect);
		GameObject objHUD = Object.Instantiate(DHHUD);
		GameObject objCheatManager = Object.Instantiate(CheatManager);
		GameObject objNetWorkReview = Object.Instantiate(NetWorkReview);
		GameObject objGameConfig = Object.Instantiate(GameConfig);
		GameObject objQualityCheck = Object.Instantiate(QualityCheck);
		if (null == objPEF || null == objCameraEffect || null == objHUD || null == objCheatManager || null == objNetWorkReview || null == objGameConfig || null == objQualityCheck)
		{
			return;
		}
		// This object holds DHGlobal and the persistent instances, so it outlives scene loads too.
		Object.DontDestroyOnLoad(base.gameObject);
		runInstance = objPEF;
		runDirectorInstance = objCameraEffect;
		Object.DontDestroyOnLoad(objPEF);
		Object.DontDestroyOnLoad(objCameraEffect);
		Object.DontDestroyOnLoad(objHUD);
		Object.DontDestroyOnLoad(objCheatManager);
		Object.DontDestroyOnLoad(objNetWorkReview);
		Object.DontDestroyOnLoad(objGameConfig);
		Object.DontDestroyOnLoad(objQualityCheck);
		// The copies of PEF, CameraEffect and the HUD become children of this object, and
		// CameraEffect and the HUD take PEF's pose and scale. The other four copies stay at the
		// scene root.
		runInstance.transform.parent = base.transform;
		runDirectorInstance.transform.parent = base.transform;
		objCameraEffect.transform.position = objPEF.transform.position;
		objCameraEffect.transform.rotation = objPEF.transform.rotation;
		objCameraEffect.transform.localScale = objPEF.transform.localScale;
		objHUD.transform.parent = base.transform;
		objHUD.transform.position = objPEF.transform.position;
		objHUD.transform.rotation = objPEF.transform.rotation;
		objHUD.transform.localScale = objPEF.transform.localScale;
		// DHGlobal.GetInstance finds this component only when first called after this line; an
		// earlier call caches a separate object created by SingltonBase.
		g_DHGlobal = new GameObject("DHGlobal");
		g_DHGlobal.AddComponent<DHGlobal>();
		g_DHGlobal.transform.parent = base.transform;
		OnSingletonDone();
	}
}
