/*
 * Shrinks the attached Light's range from 5 to 0. The blend factor rises by 0.5 per second, so the
 * range reaches 0 after about two seconds and stays there for the rest of the five-second loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHLightOff : MonoBehaviour {
	
	private Light		m_Light;
	
	// Use this for initialization
	void Start () {
		m_Light = gameObject.GetComponent<Light>();
		StartCoroutine("OnLightOnff");
	}
	
	IEnumerator  OnLightOnff()
	{
		float ft = 0;
		float fTime = Time.time + 5;

		while(Time.time - fTime < 0)
		{
			ft += Time.deltaTime * 0.5f;
			m_Light.range = Mathf.Lerp(5, 0, ft);
			yield return new WaitForEndOfFrame();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
