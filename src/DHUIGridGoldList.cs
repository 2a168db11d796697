/*
 * Each time it is enabled, it notifies the item shop of a button press. On start, it writes four
 * gold package amounts with the localized gold word.
 */
using UnityEngine;
using DungeonDLL;

public class DHUIGridGoldList : MonoBehaviour 
{
	public GameObject m_objManger =null;
	public DHItemShopLoadText m_DHItemShopLoadText = null;
	public UILabel[]	uiGoldList;

	private int[] price  = new int[] { 5000,11000,30000,60000};

	void OnEnable()
	{
		DHNotificationCenter.instance.PostNotification("OnMessageToItemShop", eID.BUTTON_PRESS);
	}

	void Start () 
	{
		if (m_DHItemShopLoadText == null)
		{
			m_DHItemShopLoadText = m_objManger.GetComponent<DHItemShopLoadText>();
		}

		for (int i = 0; i < 4; i++)
		{
			// Index 0 shows "5000 " followed by the GOLD text. uiGoldList needs at least four
			// labels.
			uiGoldList[i].text = price[i] + " " + m_DHItemShopLoadText.GetList(eItemShoptxt.GOLD);
		}
	}

	void Update () 
	{

	}
}
