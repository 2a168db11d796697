/*
 * Fills the labels of the stage-fail popup from caller-supplied strings, and resets the revival
 * gem-cost label each time the popup is enabled.
 */
using UnityEngine;

public class DHGameFailPopUp : MonoBehaviour
{
	public UILabel m_uiContend;

	public UILabel m_uiGiveBtn;

	public UILabel m_uiRevivalBtn;

	public UILabel m_uirevivalneedGemCount;

	public UILabel m_uiRevival_ads;

	public UILabel m_uiTitle;

	/// <summary>
	/// The parameter order differs from the field order: title, ad text, content, give-up, then
	/// revival button.
	/// </summary>
	public void OnShowStageClearFail(string InTitle, string InReward_Ads, string InContent, string InGiveup, string Revivalbtn)
	{
		m_uiTitle.text = InTitle;
		m_uiRevival_ads.text = InReward_Ads;
		m_uiRevivalBtn.text = Revivalbtn;
		m_uiGiveBtn.text = InGiveup;
		m_uiContend.text = InContent;
	}

	private void OnEnable()
	{
		// This runs every time the popup is shown, so the cost label always shows "2".
		m_uirevivalneedGemCount.text = "2";
	}
}
