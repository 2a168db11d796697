using System;
using UnityEngine;

public class DHCrudeMode : MonoBehaviour
{
	public Vector3 m_vecPos;

	private void OnEnable()
	{
	}

	// Start is called before the first frame update
	private void Start()
	{
		// The portal is placed only for pet exploration and solo boss raid; in other modes the
		// object stays where it is.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			base.transform.position = this.m_vecPos;
			GameObject objPortal = UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Portal_Door_CruzeMode"), Vector3.zero, Quaternion.identity) as GameObject;
			// Parented first, then zeroed locally, so the door sits exactly at m_vecPos.
			objPortal.transform.parent = base.transform;
			objPortal.transform.localPosition = Vector3.zero;
		}
	}

	// Update is called once per frame
	private void Update()
	{
	}
}
