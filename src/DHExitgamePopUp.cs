using UnityEngine;

/// <summary>
/// The lobby's notice popup, which also reports the steps of quitting: it is shown with the first
/// step and each later step replaces the message (ready, saving, saved).
/// </summary>
public class DHExitgamePopUp : DHPausePopUp
{
	public void OnExitWorkingStart(string InContent)
	{
		gameObject.SetActive(true);
		m_uiContent.text = InContent;
	}

	public void OnExitWorkingMid(string InContent)
	{
		m_uiContent.text = InContent;
	}

	public void OnExitWorkingEnd(string InContent)
	{
		m_uiContent.text = InContent;
	}
}
