/*
 * Localizes the give-up popup when it is enabled, choosing between two inspector-filled string
 * arrays by the global language setting.
 */
using UnityEngine;

public class DHGameFailPopUp_GoOut : MonoBehaviour
{
	public string[] m_english;

	public string[] m_korean;

	public UILabel m_uiContend;

	public UILabel m_uiGiveBtn;

	private void Start()
	{
	}

	private void OnEnable()
	{
		// Korean is used only for HANGLE; any other language falls back to English. Index 0 is the
		// content and index 1 the button, so each array needs at least two entries.
		if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
		{
			m_uiContend.text = m_korean[0];
			m_uiGiveBtn.text = m_korean[1];
		}
		else
		{
			m_uiContend.text = m_english[0];
			m_uiGiveBtn.text = m_english[1];
		}
	}
}
