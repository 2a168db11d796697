/*
 * Base component holding the inspector-assigned labels and sprites for one rank list row;
 * subclasses reuse these fields unchanged.
 */
using UnityEngine;

public class DHRankListBase : MonoBehaviour {

	public UILabel		uirank;
	
	public UILabel uilabelNo;
	public UILabel uilabechp;
	public UILabel uiLabelName;
	public UILabel uiKillCount;
	public UILabel uiPlayTime;
	public UILabel uiUpdateDate;	
	public UISprite m_ColorOfLvBG;
	
	public UISprite m_sprFace;
	public UISprite m_sprShowInfo;
	public UISprite m_sprNation;
}
