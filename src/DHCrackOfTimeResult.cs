using UnityEngine;

using DungeonDLL;


public class DHCrackOfTimeResult: MonoBehaviour {
	public UILabel m_Title;
	public UILabel m_Content_BestTime;
	public UILabel m_Content_GetGold;
	public UILabel m_Content_KillCount;
	public UILabel m_GotoTown;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void OnShowCrackPopUpMsg(string InTitle, string InBestTme, string InKillCount, string InGotoTown)
	{
		m_Title.text = InTitle;
		// WARRIOR reads the keys without a suffix. Other players read keys ending in the numeric
		// player index. Missing keys show 0.
		if(DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			// The best-time label shows the stored gem total.
			m_Content_BestTime.text = "X " + TPlayerPrefs.GetInt("tt_cr_gem", 0);
			m_Content_GetGold.text = "X " + TPlayerPrefs.GetInt("tt_cr_gold", 0);
		}
		else
		{
			m_Content_BestTime.text = "X " + TPlayerPrefs.GetInt("tt_cr_gem_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
			m_Content_GetGold.text = "X " + TPlayerPrefs.GetInt("tt_cr_gold_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
		}
		m_Content_KillCount.text = InKillCount;
		m_GotoTown.text = InGotoTown;
	}
}
