/*
 * Each time it is enabled, it notifies the item shop of a button press. On start, it fills eleven
 * labels from shop text: ten consecutive entries from POP00051700, then the ten-potion entry.
 */
using UnityEngine;
using DungeonDLL;

public class DHUIGridAbilityList : MonoBehaviour 
{
	public GameObject m_objManger =null;
	public DHItemShopLoadText m_DHItemShopLoadText = null;
	public UILabel[]	uiGoldList;
	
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
		
		
		for (int i = 0; i < 10; i++)
		{
			 // Literal backslash-n sequences in the loaded text become real line breaks.
			 uiGoldList[i].text = m_DHItemShopLoadText.GetList((eItemShoptxt)(eItemShoptxt.POP00051700 + i)).Replace(@"\n","\n");
		}
		
		// Index 10 is filled separately, so uiGoldList needs at least eleven labels.
		uiGoldList[10].text = m_DHItemShopLoadText.GetList(eItemShoptxt.HEALL_POSTION_10EA).Replace(@"\n","\n");
	}
	
	void Update () 
	{
	}
}
