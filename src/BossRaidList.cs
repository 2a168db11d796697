/*
 * Holds inspector-assigned UI references and values for a boss stage entry; its Start and Update
 * are empty, so it runs no logic.
 */
using UnityEngine;

public class BossRaidList : MonoBehaviour {

	public UISprite		m_sprBossStageBG;
	public UILabel		m_uilabelBossRewardLv;
	public UILabel		m_uilabelButton;
	public UILabel		m_uilabelHeroScore;
	public string		m_SceneName;
	public int			StageIndex;
	public UILabel		m_uiLabeLimiLevel;
	public GameObject	m_objLock;
	public GameObject	m_objButton;

	public UISprite 	m_bg;

	     
	void Start ()
	{
		
	}
	
	    
	void Update ()
	{
		
	}
}
