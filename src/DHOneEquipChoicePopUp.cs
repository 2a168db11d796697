/*
 * Fills a random-equipment choice popup. A caller passes a part, a price, a title and an
 * explanation. These set the title and explanation labels, and the part picks one sprite name that
 * is shared by the mark and all three item slots. Each call overwrites whatever an earlier call
 * displayed, and the chosen part is kept in m_eParts.
 */
using UnityEngine;

/// <summary>
/// 1초이스 랜덤 장비   팝업에서 맡는 역활
/// </summary>
public class DHOneEquipChoicePopUp: MonoBehaviour 
{
	public GameObject AnimOffset;
	public UISprite m_sprItemMark   = null;
	public UILabel  m_TitleItemName = null;
	
	public UISprite m_sprItem1    = null;
	
	public UISprite m_sprItem2    = null;
	
	public UISprite m_sprItem3    = null;	
	
	public UISprite m_sprPrice = null;
	public UILabel  m_uiPrice = null;
	
	public UILabel m_UIExplain = null;
	
	protected eParts m_eParts;

	void Start () 
	{
	}
	
	void OnDestroy()
	{
	}
	
	void Update () 
	{
	}
	
	//*** 기본 장비판매 처리    머리  무기  
	void OnShowNormalRndList(eParts IneParts,int Price)
	{
	}
	
	//** NECKLARE   RING    목걸이      반지 이큅 바꾸기
	//*** 기본 장비판매 처리    넥크리스  링
	public void OnShowRndRing_NeckkaerList(eParts IneParts,int Price,string strTitle,string strExplain)
	{
		// The part is stored before the switch, so even a part with no matching case is recorded,
		// and its title and explanation are still shown.
		m_eParts = IneParts;
		m_TitleItemName.text = strTitle;
		
		// 설명 내용만 다르다.
		m_UIExplain.text = strExplain;
		// Only NECKLARE and RING change sprites and price here. m_sprPrice is never touched, so it
		// keeps the currency sprite from an earlier call.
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
	
	
	//** 시스템에 걸리는 장비 1초이스  새로운 장비 랜덤뽑기    가격
	public void OnShowRndOneSelectList(eParts IneParts,int Price,string strTitle,string strExplain)
	{
		m_eParts = IneParts;
		m_TitleItemName.text = strTitle;
		
		// 설명 내용만 다르다.
		m_UIExplain.text = strExplain;
		
		// HELMET, WEAPON, RING, WING and TOTAL are handled. For any other part the sprites and
		// price label keep their previous values.
		switch(IneParts)
		{
		case eParts.HELMET:
			m_sprItemMark.spriteName = "button_helmet";
			m_sprItem1.spriteName = "button_helmet";
			m_sprItem2.spriteName = "button_helmet";
			m_sprItem3.spriteName = "button_helmet";	
			// Gem-priced parts set the currency sprite to "zem" alongside the price text.
			m_sprPrice.spriteName = "zem";
			m_uiPrice.text = Price.ToString();
			break;
			
		// This case sets no currency sprite, so m_sprPrice keeps whatever the last call left
		// there.
		case eParts.WEAPON:
			m_sprItemMark.spriteName = "button_weapon";
			m_sprItem1.spriteName = "button_weapon";
			m_sprItem2.spriteName = "button_weapon";
			m_sprItem3.spriteName = "button_weapon";	
			m_uiPrice.text = Price.ToString();
			break;
			
		case eParts.RING:
			m_sprItemMark.spriteName = "button_ring";
			m_sprItem1.spriteName = "button_ring";
			m_sprItem2.spriteName = "button_ring";
			m_sprItem3.spriteName = "button_ring";	
			m_sprPrice.spriteName = "zem";
			m_uiPrice.text = Price.ToString();
			break;
			
		case eParts.WING:
			m_sprItemMark.spriteName = "button_wing";
			m_sprItem1.spriteName = "button_wing";
			m_sprItem2.spriteName = "button_wing";
			m_sprItem3.spriteName = "button_wing";	
			m_sprPrice.spriteName = "zem";
			m_uiPrice.text = Price.ToString();
			break;
			
			//** 코인뽑기 처리 
		case eParts.TOTAL:
			m_sprItemMark.spriteName = "q_mark";
			m_sprItem1.spriteName = "q_mark";
			m_sprItem2.spriteName = "q_mark";
			m_sprItem3.spriteName = "q_mark";
			m_uiPrice.text = Price.ToString();
			m_sprPrice.spriteName = "coin";
			break;
		}///switch(IneParts)
	}
}
