/*
 * Fills the equipment page of the item shop with localized text. Each enable posts BUTTON_PRESS to
 * the item shop. Start takes the DHItemShopLoadText component from m_objManger and writes its
 * strings into the labels.
 */
using UnityEngine;
using DungeonDLL;

public class DHItemUIGridEquipMent : MonoBehaviour {
	public GameObject m_objManger;
	public DHItemShopLoadText m_DHItemShopLoadText;

	public UILabel m_uiPremium_wp_3ea;
	public UILabel m_uiPremium_aromor_3ea;
	public UILabel m_uiPremium_wp;
	public UILabel m_uiPremium_aromor;
	public UILabel m_uiPremium_accessory;
	public UILabel m_uiPremium_equipment;
	public UILabel m_uiSClass1;
	public UILabel m_uiSClass2;
	public UILabel m_uiSClass3;
	public UILabel m_uiSClass4;
	public UILabel m_uiSClass5;
	public UILabel m_uiSCassA_B;
	public UILabel m_uiSCClassA_B_Wing;
	public UILabel m_uiWingC_A_1ea;
	void OnEnable() {

		// OnEnable runs every time the page is shown, and on the first showing it runs before
		// Start.
		DHNotificationCenter.instance.PostNotification("OnMessageToItemShop",eID.BUTTON_PRESS);
	}
	// Use this for initialization
	void Start () {
		// Whatever is assigned to this field in the inspector is replaced by the component found
		// on m_objManger.
		m_DHItemShopLoadText = m_objManger.GetComponent<DHItemShopLoadText>();
		// The text file holds line breaks as the two characters backslash and n. Replace turns
		// them into real newlines for the label.
		m_uiPremium_wp_3ea.text = m_DHItemShopLoadText.GetList(eItemShoptxt.PREMIUM_WP_3EA).Replace ("\\n", "\n");
		m_uiPremium_aromor_3ea.text = m_DHItemShopLoadText.GetList(eItemShoptxt.PREMIUM_ARMOR_3EA).Replace ("\\n", "\n");
		m_uiPremium_wp.text = m_DHItemShopLoadText.GetList(eItemShoptxt.PREMIUM_WP).Replace ("\\n", "\n");
		m_uiPremium_aromor.text = m_DHItemShopLoadText.GetList(eItemShoptxt.PREMIUM_ARMOR).Replace ("\\n", "\n");
		m_uiPremium_accessory.text = m_DHItemShopLoadText.GetList(eItemShoptxt.PREMIUM_ACCESSORY).Replace ("\\n", "\n");
		m_uiPremium_equipment.text = m_DHItemShopLoadText.GetList(eItemShoptxt.GENERAL_EQUIPMENT).Replace ("\\n", "\n");
		m_uiSClass1.text = m_DHItemShopLoadText.GetList(eItemShoptxt.YOUCANGET_S_CLASS).Replace ("\\n", "\n");
		m_uiSClass2.text = m_DHItemShopLoadText.GetList(eItemShoptxt.YOUCANGET_S_CLASS).Replace ("\\n", "\n");
		// These three labels use the same string without Replace, so a backslash-n in it shows up
		// literally.
		m_uiSClass3.text = m_DHItemShopLoadText.GetList(eItemShoptxt.YOUCANGET_S_CLASS);
		m_uiSClass4.text = m_DHItemShopLoadText.GetList(eItemShoptxt.YOUCANGET_S_CLASS);
		m_uiSClass5.text = m_DHItemShopLoadText.GetList(eItemShoptxt.YOUCANGET_S_CLASS);
		m_uiSCassA_B.text = m_DHItemShopLoadText.GetList(eItemShoptxt.GET_A_B_GRADE);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
