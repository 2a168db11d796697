/*
 * Each time the object is enabled, hides the input and button, then asks the server at the
 * CHECK_REFUND_OPEN URL whether to show them. The first number in the reply is stored in iType. A
 * positive value shows both controls and keeps the object active. A request error, or a value of
 * zero or less, deactivates the whole object. Update then keeps both controls' visibility in step
 * with iType every frame.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class DHMasterCheck : MonoBehaviour
{
	public GameObject 	m_Input;
	public GameObject 	m_Button;
	
	/// <summary>
	/// Stays 0 until a reply is parsed, so Update keeps both controls hidden until then.
	/// </summary>
	int iType = 0;
	void Start ()
	{
		
	}
	
	
    void Update()
	{
		if(iType > 0)
		{
			m_Input.SetActive(true);
			m_Button.SetActive(true);
		}
		else
		{
			m_Input.SetActive(false);
			m_Button.SetActive(false);
		}
	}

	void OnEnable(){
		m_Input.SetActive(false);
		m_Button.SetActive(false);

		StartCoroutine("OnCheckMasterkey");
	}

	IEnumerator OnCheckMasterkey()
	{
		m_Input.SetActive(false);
		m_Button.SetActive(false);
		yield return new WaitForEndOfFrame();

        WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.CHECK_REFUND_OPEN));

        yield return webRequest;

		if(webRequest.error != null)
		{
			Debug.Log("Add Rank Error: " + webRequest.error );
            gameObject.SetActive(false);
		}
		else
		{
			Debug.Log("Success:" + webRequest.text );
			
			// For a reply such as "1&a=b" the split gives "1", "a" and "b", and only the first
			// token is read; int.Parse throws if that token is not a number.
			string [] keyAndValue = webRequest.text.Split('&','=');
			
			iType = int.Parse(keyAndValue[0]);
			
			if(iType > 0)
			{
				m_Input.SetActive(true);
				m_Button.SetActive(true);
				this.gameObject.SetActive(true);
			}
			else
			{
				this.gameObject.SetActive(false);
			}
		}
		
		webRequest.Dispose();
	}
}
