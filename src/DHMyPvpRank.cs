/*
 * Holds the inspector-assigned labels and sprites for the player's own PVP rank display.
 */
using UnityEngine;

public class DHMyPvpRank : MonoBehaviour {

	public UILabel m_uiLv;
	public UISprite m_sprFace;
	public UISprite m_sprLevleColor;
	public UILabel m_uiWinFaile;
	public UILabel m_uiRewardInfo;
	public UILabel m_uiEnter;
	public UILabel m_uiArrow;
}
