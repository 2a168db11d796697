/*
 * Drops this object from its current height to y = -2 over two seconds while spinning a separate
 * animation transform around its vertical axis. Start caches the transform and launches the
 * OnFallDown coroutine, which moves both transforms once per frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;


public class DHBirdFallDown : MonoBehaviour
{
	Transform m_transform;
	Transform m_AnimTrans;

	// Use this for initialization
	void Start () 
	{
		m_transform = transform;
		
		OnBirdDieAnimatoinStart();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void OnBirdDieAnimatoinStart()
	{
		StartCoroutine("OnFallDown");
	}

	public void SetAnimTrans(Transform InAnimTrans)
	{
		m_AnimTrans = InAnimTrans;
	}

	/// <summary>
	/// ft grows by 0.5 per second, so it reaches about 1 when the two-second window ends and the
	/// height lands near -2. For example, after one second y is halfway between the start height
	/// and -2.
	/// </summary>
	IEnumerator  OnFallDown()
	{
		float  fTime = Time.time + 2;
		float ft = 0;
		float fHieght = 0;
		
		float fCurrentHieght = m_transform.position.y;

		float fRot = 0;

		while(fTime - Time.time > 0)
		{
			fHieght = Mathf.Lerp(fCurrentHieght, -2, ft += Time.deltaTime * 0.5f);
			m_transform.position = new Vector3(m_transform.position.x, fHieght, m_transform.position.z);

			// The first pass of this loop runs inside Start, so SetAnimTrans must already have
			// been called by then.
			m_AnimTrans.rotation = Quaternion.Euler(90, fRot, 0);

			fRot += 5;
			if(fRot > 360)
				fRot = 0;
			
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForEndOfFrame();
	}	
}
