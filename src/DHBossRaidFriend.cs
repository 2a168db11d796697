using UnityEngine;

/// <summary>
/// One volunteer row of the boss raid companion list: a tap picks or drops the player and tells the slot panel
/// (DHBossRaidSlot listens to "OnUpdateInfo"), which keeps at most two.
/// </summary>
public class DHBossRaidFriend : MonoBehaviour
{
	public UILabel m_uiLevel;
	public UILabel m_uiName;
	public UISprite m_sprCheck;
	public PLAYER_LIST m_Player;

	void OnClick()
	{
		m_Player.bSelected = !m_Player.bSelected;
		m_sprCheck.enabled = m_Player.bSelected;
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnUpdateInfo", m_Player);
	}
}
