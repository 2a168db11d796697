/*
 * Fills a popup's sprites and labels for one equipment part. The ring/necklace entry point sets
 * the four item sprites and the price. The helmet/weapon entry point also sets the title,
 * explanation and buy labels. Both store the part first.
 */
using UnityEngine;
using System;

public class DHEquipChoicePopup : MonoBehaviour 
{
	public GameObject OffSetAnim;

	public UISprite m_sprItemMark;
	public UILabel m_TitleItemName;
	public UISprite m_sprItem1;
	public UISprite m_sprItem2;
	public UISprite m_sprItem3;
	public UISprite m_sprPrice;
	public UILabel m_uiPrice;	
	public UILabel m_UIExplain;
	public UILabel m_uibuytext;

	/// <summary>
	/// Set before each switch, so it changes even when the part matches no case.
	/// </summary>
	protected eParts m_eParts;
	// Use this for initialization
	void Start() 
	{
	}
	
	void OnDestroy()
	{
		
	}
	// Update is called once per frame
	void Update() 
	{
	}

	private void OnShowNormalRndList(eParts IneParts, int Price)
	{
    }

	public void OnShowRndRing_NeckkaerList(eParts IneParts, int Price)
	{
		m_eParts = IneParts;
		// A part other than NECKLACE or RING leaves the sprites and price label as they were.
		switch(IneParts)
		{
		case eParts.NECKLARE:
			m_sprItemMark.spriteName = "button_neck";
			m_sprItem1.spriteName = "button_neck";
			m_sprItem2.spriteName = "button_neck";
			m_sprItem3.spriteName = "button_neck";
			m_uiPrice.text = Price.ToString();
			break;
		case eParts.RING:
			m_sprItemMark.spriteName = "button_ring";
			m_sprItem1.spriteName = "button_ring";
			m_sprItem2.spriteName = "button_ring";
			m_sprItem3.spriteName = "button_ring";
			m_uiPrice.text = Price.ToString();
			break;
		}
	}
	
	public void OnShowRndBosList(eParts IneParts, int Price, string strTitle, string strExplain, string strBuy)
	{
		m_eParts = IneParts;
		
		m_TitleItemName.text = strTitle.Replace("\\n","\n");
		m_UIExplain.text = strExplain.Replace("\\n","\n");
		m_uibuytext.text = strBuy;

		// Unlike the labels above, the sprites and price change only for HELMET or WEAPON.
		switch(IneParts)
		{
		case eParts.HELMET:
			m_sprItemMark.spriteName = "button_helmet";
			m_sprItem1.spriteName = "button_helmet";
			m_sprItem2.spriteName = "button_helmet";
			m_sprItem3.spriteName = "button_helmet";
			m_uiPrice.text = Price.ToString();
			break;
		case eParts.WEAPON:
			m_sprItemMark.spriteName = "button_weapon";
			m_sprItem1.spriteName = "button_weapon";
			m_sprItem2.spriteName = "button_weapon";
			m_sprItem3.spriteName = "button_weapon";
			m_uiPrice.text = Price.ToString();
			break;
		}
	}
}
