/*
 * Fills a three-label notice popup (title, message, OK button text) directly from the strings the
 * caller passes.
 */
using UnityEngine;

/// <summary>
/// 인벤토리에 저장하는 경고 메시지.
/// </summary>
public class DHSkillNoticePopUp : MonoBehaviour 
{
	
	public UILabel m_uiTitle;
	public UILabel m_uiMessage;
	public UILabel m_uiOK;
	
	void Start () 
	{
	}

	void Update () 
	{
	}
	
	
	
	public void OnNoticePopUp(string InuiTitle, string InuiMessage, string inuiOK)
	{			
		m_uiTitle.text = InuiTitle;
		m_uiMessage.text = InuiMessage;
		m_uiOK.text = inuiOK;
	}
}
