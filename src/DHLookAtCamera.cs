/*
 * Every half second, turns this object to face the main camera's position flattened to y = 0. The
 * loop runs until OnDestroy clears m_bPortalWorking.
 */
using UnityEngine;
using System.Collections;

public class DHLookAtCamera : MonoBehaviour {

	private Transform mTrans = null;
	private Transform target;
	public float speed = 8.0f;
	// Use this for initialization
	void Start()
	{
		mTrans = this.transform;

		// The main camera is read once here; a later change of main camera is not followed.
		target = Camera.main.transform;

		StartCoroutine("OnRotateToCamera");
	}

	bool m_bPortalWorking = true;
	
	IEnumerator OnRotateToCamera()
	{
		m_bPortalWorking = true;
		while(m_bPortalWorking)
		{
			Vector3 lookAtPosition = target.transform.position;
			// Zeroing y aims at the ground point under the camera, so the object tilts only when
			// it is not itself at height 0.
			lookAtPosition.y = 0;
			mTrans.LookAt(lookAtPosition);
			yield return new WaitForSeconds(0.5f);
		}
	}

	void OnDestroy()
	{
		m_bPortalWorking = false;
	}

	
	// Update is called once per frame
	void LateUpdate()
	{

	}
}
