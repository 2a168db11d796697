using UnityEngine;

/// <summary>
/// One row of the world ranking list; DHRankUIGrid_World fills every field.
/// </summary>
public class DHWorldRankElement : MonoBehaviour
{
	public UILabel		m_uiNum;
	public UILabel		m_uiName;
	public UILabel		m_uiLv;
	public UILabel		m_uiAtk;
	public UILabel		m_uiDef;
	public UILabel		m_uiAtk_Value;
	public UILabel		m_uiDef_Value;
	public UILabel		m_uiMaxCapter;
	public UILabel		m_uiSpendTime;
	public UILabel		m_uiVisit;
	public UISprite		m_sprNationCode;

	public GameObject	m_objVisit;
}
