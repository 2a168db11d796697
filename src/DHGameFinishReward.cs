/*
 * Copies three caller-supplied strings into the labels of the finish-reward popup: the title, the
 * exit text and the retry text.
 */
using UnityEngine;

public class DHGameFinishReward : MonoBehaviour
{
	public UILabel m_uiTitleReward;

	public UILabel m_txtEixt;

	public UILabel m_txtOnceMore;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void OnShowPopupText(string Reward, string Inexit, string InOnceMore)
	{
		m_uiTitleReward.text = Reward;
		m_txtEixt.text = Inexit;
		m_txtOnceMore.text = InOnceMore;
	}
}
