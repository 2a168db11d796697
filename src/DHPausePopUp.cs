using UnityEngine;

/// <summary>
/// Message popup with a title, a message and an OK label (pause menu, notices, errors). Its open
/// animation plays each time it is shown; callers wait on m_animation.isPlaying before freezing
/// time or moving on.
/// </summary>
public class DHPausePopUp : MonoBehaviour
{
	public UILabel		m_uiTitle;
	public UILabel		m_uiContent;
	public UILabel		m_uiOK;

	public Animation	m_animation;

	void OnEnable()
	{
		if (m_animation == null)
			m_animation = GetComponent<Animation>();
		if (m_animation != null)
			m_animation.Play();
	}

	public void OnSetText(string InTitle, string InContent, string InOk)
	{
		m_uiTitle.text		= InTitle;
		m_uiContent.text	= InContent;
		m_uiOK.text			= InOk;
	}
}
