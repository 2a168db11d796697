/*
 * Copies three caller-supplied strings into the labels of the in-game shop prompt: the title, the
 * message and the confirm text.
 */
using UnityEngine;

public class DHIngameNeedShop : MonoBehaviour
{
	public UILabel m_uiTitle;

	public UILabel m_uiContent;

	public UILabel m_uiOk;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void OnShowMessage(string mTitle, string mContent, string mOk)
	{
		m_uiTitle.text = mTitle;
		m_uiContent.text = mContent;
		m_uiOk.text = mOk;
	}
}
