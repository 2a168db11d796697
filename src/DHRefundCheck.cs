/*
 * Drives a gem refund panel. On enable it hides the controls and asks the server whether refund is
 * open, showing them only on a positive reply. Up and down events move the amount to send in steps
 * of 100 between 0 and the gem count read at enable. The OK event checks that the typed amount is
 * all digits and no more than the stored gems, then IEReFund posts it. On a positive server signal
 * the amount is taken from both the encrypted gem count and "checkgem", and the result is saved.
 * Listeners are added in Start and removed in OnDestroy; every status text comes from
 * m_LoadTextBase.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using DungeonDLL;

public class DHRefundCheck : MonoBehaviour
{
	public GameObject 	m_Button;
	public GameObject	uiobjIInput;
	public UILabel 		m_uiBorardGemeValue;
	public UILabel		m_uiStateMsg;
	public UILabel 		m_uiCurrentGem;
	public GameObject 	m_objManager;

	/// <summary>
	/// Found on m_objManager in Start; supplies the status texts looked up by eTownTxt keys.
	/// </summary>
	DHLoadTextBase		m_LoadTextBase;
	/// <summary>
	/// Gem count read when the panel is enabled; it caps the amount set by OnGemUp.
	/// </summary>
	protected int m_gemvalue;
	/// <summary>
	/// Amount selected for refund, reset to 0 on enable and after a successful refund.
	/// </summary>
	protected int m_gemSendMount;
	
	#region EventListener, Notification____________________________________
	void OnDestroy()
	{
		LVEventListener.RemoveListener("OnGemUp",this);
		LVEventListener.RemoveListener("OnGemDown",this);
		LVEventListener.RemoveListener("OnRefundOK",this);
	}
	#endregion EventListener, Notification___________________________________

	void Start()
	{
		LVEventListener.AddListener("OnGemUp",this);
		LVEventListener.AddListener("OnGemDown",this);
		LVEventListener.AddListener("OnRefundOK",this);
		// Start runs after the first OnEnable, so m_LoadTextBase is only set up once Start has
		// run.
		m_LoadTextBase = (DHLoadTextBase)m_objManager.GetComponent<DHLoadTextBase>();
	}

	void OnEnable()
	{
		m_uiStateMsg.enabled = false;
		m_gemvalue = TPlayerPrefs.GetEncryptGem();
		m_gemSendMount = 0;
		m_uiBorardGemeValue.text = m_gemvalue.ToString();
		m_uiCurrentGem.text = "0";
		m_uiBorardGemeValue.gameObject.SetActive(false);
		uiobjIInput.SetActive(false);
		m_Button.SetActive(false);

		StartCoroutine("OnCheckMasterkey");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	#region RefundCheck_________________________________________________

	/// <summary>
	/// Adds 100 and clamps to m_gemvalue: with 250 gems, 200 becomes 300 and is cut back to 250.
	/// </summary>
	void OnGemUp()
	{

		m_gemSendMount += 100;
		if(m_gemSendMount > m_gemvalue)
			m_gemSendMount = m_gemvalue;
		
		DHNotificationCenter.instance.PostNotification("OnMessageToUIManager",(object)eID.BUTTON_PRESS);
		
		m_uiCurrentGem.text = m_gemSendMount.ToString();
	}

	void OnGemDown()
	{
		
		// Subtracts 100 and clamps at 0: 50 becomes -50 and is set to 0.
		m_gemSendMount -= 100;
		if(m_gemSendMount <= 0)
			m_gemSendMount = 0;
		
		DHNotificationCenter.instance.PostNotification("OnMessageToUIManager",(object)eID.BUTTON_PRESS);
		
		m_uiCurrentGem.text = m_gemSendMount.ToString();
	}

	void OnRefundOK()
	{
		bool m_thisisNumber;
		
		// The label text is checked instead of m_gemSendMount, so the value actually shown or
		// typed is what gets validated.
		m_thisisNumber = m_bChekcAlpabet(m_uiCurrentGem.text);
		Debug.Log("m_thisisNumber:" + m_thisisNumber);
		
		if(m_thisisNumber)
		{
			int OldValue= TPlayerPrefs.GetEncryptGem();
			int Temp = Int32.Parse(m_uiCurrentGem.text);
			// The limit is the gem count read again now, not the value cached at enable.
			if(Temp > OldValue)
			{
				m_uiStateMsg.enabled = true;
				Debug.Log(" m_uiStateMsg.enabled:" + m_uiStateMsg.enabled);
				m_uiStateMsg.text = m_LoadTextBase.GetList((eTownTxt)eTownTxt.INVALID_INPUT );
				DHNotificationCenter.instance.PostNotification("OnMessageToUIManager",(object)eID.BUTTON_PRESS);
			}
			else
			{
				StartCoroutine("IEReFund",Temp);
			}
		}
		else
		{
			m_uiStateMsg.enabled = true;
			m_uiStateMsg.text = m_LoadTextBase.GetList((eTownTxt)eTownTxt.INVALID_INPUT );
			DHNotificationCenter.instance.PostNotification("OnMessageToUIManager",(object)eID.BUTTON_PRESS);
		}
	}
	#endregion RefundCheck___________________________________________
	
	/// <summary>
	/// Returns true only for a non-empty string in which every character is a digit; "12a" fails at
	/// index 2 and "" fails at once.
	/// </summary>
	bool m_bChekcAlpabet(string argStr)
	{
		if(string.IsNullOrEmpty(argStr))
			return false;
		char[] _tmpCharArr = argStr.ToCharArray();
		for(int i=0; i< _tmpCharArr.Length; i++)
		{
			Debug.Log("_tmpCharArr[" +i + "]:" + _tmpCharArr[i]);
			if(char.IsDigit(_tmpCharArr[i]) == false)
				return false;
		}	
		return true;
	}

	#region RefundProcessor_________________________________________
	//Refund
	IEnumerator IEReFund(int iRefundMount)
	{

		WWWForm form = new WWWForm();
		yield return new WaitForEndOfFrame();
		
		m_uiStateMsg.enabled = true;
		// A zero amount sends nothing and shows the invalid input text.
		if(iRefundMount > 0)
		{
			string _PlayerName =  (String)((int)DHGlobal.g_CurrentPlayerIndex==0 ? TPlayerPrefs.GetString("PlayerName",string.Empty) : TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex,string.Empty));
			String device = SystemInfo.deviceModel;
			int imem_id = TPlayerPrefs.GetInt("mem_id", 0);

			form.AddField("name",_PlayerName);
			form.AddField("refund_gem",iRefundMount);
			form.AddField("member_id",imem_id);
			form.AddField("devide_id",device);

			WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.CHECK_REFUND_GEM),form);
			
			// The request gets at most 3 seconds, and the connecting text is shown on each frame
			// while it waits.
			float fTime = Time.time + 3f;
			while(!webRequest.isDone && (fTime - Time.time) > 0f)
			{
				m_uiStateMsg.text = m_LoadTextBase.GetList((eTownTxt)eTownTxt.CONNECT_SERVER );
				yield return null;
			}
			
			if (webRequest.error == null && !string.IsNullOrEmpty(webRequest.text))
			{
				int Signal = Int32.Parse(webRequest.text);
				
				// The reply must be an integer; any value above 0 counts as accepted and anything
				// else shows the refund failure text.
				if(Signal > 0)   
				{
					int amount_gem = TPlayerPrefs.GetEncryptGem();
					amount_gem -= iRefundMount;
					
					TPlayerPrefs.SetEncryptGem(amount_gem);

					int m_checkgem = TPlayerPrefs.GetInt("checkgem",0);
					// "checkgem" is lowered by the same amount as the encrypted count: 1000 minus
					// a 300 refund stores 700.
					int check_AddTotal = m_checkgem - iRefundMount;
					TPlayerPrefs.SetInt("checkgem",check_AddTotal);

					TPlayerPrefs.Save();
					
					m_uiBorardGemeValue.text = amount_gem.ToString();
					m_gemSendMount = 0;
					m_uiCurrentGem.text = "0";

					DHNotificationCenter.instance.PostNotification("OnMessageToUIManager",(object)eID.COUPONE_SUCCESS_RECEIVE);
					m_uiStateMsg.text = m_LoadTextBase.GetList((eTownTxt)eTownTxt.SUCCEESS_SEND_GEM );
				}
				else
				{
					m_uiStateMsg.text = m_LoadTextBase.GetList((eTownTxt)eTownTxt.REFUND_FAIL );
				}

				DHNotificationCenter.instance.PostNotification("OnMessageToUIManager",(object)eID.BUTTON_PRESS);
			}
			else
			{
				m_uiStateMsg.text = m_LoadTextBase.GetList((eTownTxt)eTownTxt.CONNECT_ERROR );
			}
			
			yield return new WaitForEndOfFrame(); 
			// This call runs for every positive amount, whether the server accepted the refund,
			// refused it or could not be reached.
			StartCoroutine(SingltonBase<DHGlobal>.Instance.IEAddGemToTotalGem((int)gemGetType.CHECK_REFUND,iRefundMount));
			webRequest.Dispose();
		}
		else
		{
			m_uiStateMsg.text = m_LoadTextBase.GetList((eTownTxt)eTownTxt.INVALID_INPUT );
			DHNotificationCenter.instance.PostNotification("OnMessageToUIManager",(object)eID.BUTTON_PRESS);
		}
	}
	#endregion RefundRpocessor___________________________________
	
	#region MainProcessor
	/// <summary>
	/// Keeps the refund controls hidden until the server reply shows that refund is open.
	/// </summary>
	IEnumerator OnCheckMasterkey()
	{
		m_uiBorardGemeValue.gameObject.SetActive(false);
		uiobjIInput.SetActive(false);
		m_Button.SetActive(false);
		
		int iType = 0;
		yield return new WaitForEndOfFrame();
		WWWForm form = new WWWForm();
		
		string name = (String)((int)DHGlobal.g_CurrentPlayerIndex==0 ? TPlayerPrefs.GetString("PlayerName",string.Empty) : TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex,string.Empty));
		int imem_id = TPlayerPrefs.GetInt("mem_id", 0);

		form.AddField("name",name);
		form.AddField("member_id",imem_id);
		

		WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.CHECK_REFUND_OPEN), form);
		
		// Yielding the request itself waits for it to finish, with no time limit, unlike the timed
		// loops above.
		yield return webRequest;
		
		if (webRequest.error != null)  
		{
			Debug.Log("Add Rank Error: " + webRequest.error);
			// A request error hides the whole panel.
			gameObject.SetActive(false);
		}
		else
		{
			Debug.Log("Success:" + webRequest.text);
			
			string[] keyAndValue = webRequest.text.Split( new char[] {'&', '='});
			// The first token must be an integer: a reply of "1&..." shows the controls, and 0 or
			// less keeps them hidden.
			iType = Int32.Parse(  keyAndValue[0] );
			if(iType > 0)
			{
				m_uiBorardGemeValue.gameObject.SetActive(true);
				uiobjIInput.SetActive(true);
				m_Button.SetActive(true);
			}
			else
			{
				m_uiBorardGemeValue.gameObject.SetActive(false);
				uiobjIInput.SetActive(false);
				m_Button.SetActive(false);
			}
		}
		webRequest.Dispose();
	}
	#endregion MainProcessor
	
}
