/*
 * Celebration popup for a newly obtained pet. Its text comes from the DHPetStoreLoadText on
 * m_objPopupManager, fetched in Start or on the first OnShowInfo.
 */
using UnityEngine;

public class DHPopUp_NewPetDone : MonoBehaviour 
{
	public  GameObject				m_objPopupManager;
	public	UILabel					m_Title;
	public  UILabel					m_Content;
	public  UISprite				m_sprPetPhoto;
	public	UILabel					m_OK;

    protected DHPetStoreLoadText InvenText;

	// Use this for initialization
	void Start () 
	{
        if (InvenText == null)
        {
            InvenText = m_objPopupManager.GetComponent<DHPetStoreLoadText>();
        }
	}
	
	

    /// <summary>
    /// Builds four stat lines under the message, and the level is always shown as 1. For example,
    /// atk 10, def 5 and hp 100 give the ATK line with 10, the DEF line with 5 and the HEALTH line
    /// with 100.
    /// </summary>
    public void OnShowInfo(string sprName, string Msg, int InAtk, int InDef, int InHp)
    {
        if (InvenText == null)
        {
            InvenText = m_objPopupManager.GetComponent<DHPetStoreLoadText>();
        }

        m_Title.text = InvenText.GetList(ePetStore.CELEBRATE);
        m_sprPetPhoto.spriteName = sprName;
        m_Content.text = Msg + "\n" + InvenText.GetList(ePetStore.LV) + "   1\n"
                                    + InvenText.GetList(ePetStore.ATK) + " " + InAtk + "\n"
                                    + InvenText.GetList(ePetStore.DEF) + "   " + InDef +"\n"
                                    + InvenText.GetList(ePetStore.HEALTH) + "   " + InHp.ToString();

        m_OK.text = InvenText.GetList(ePetStore.OK);
    }


}
