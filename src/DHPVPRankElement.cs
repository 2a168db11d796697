using UnityEngine;

public class DHPVPRankElement : MonoBehaviour
{
	public UILabel		uirank;
	public UILabel		uiRankNo;
	public UILabel 		uiWinLose;
	public UILabel		uiTotalPoints;
	public UISprite 	m_sprFace;
	public UISprite 	m_ColorOfLvBG;
	
	public UILabel		uiLablName;
	public UISprite 	m_sprNation;
	
	public UISprite		m_sprShowInfo;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
