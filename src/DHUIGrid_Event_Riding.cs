/*
 * Writes riding-event prices into labels. For Korean the label takes "₩" plus the price string;
 * otherwise it takes "$" plus the priceAos string. Both can carry NGUI colour tags.
 */
using UnityEngine;
using DungeonDLL;

public class DHUIGrid_EVent_Riding : MonoBehaviour {

	public UILabel[] uiPrice;
	/// <summary>
	/// [dddd00] and [333333] are NGUI colour codes. They give a highlighted sale price followed by
	/// a grey price in brackets.
	/// </summary>
	private string[] price = new string[7]{"3000" ,"3000" ," [dddd00]6500 ([333333]12500)" ,
		" [dddd00]6500 ([333333]12500)" ,"[dddd00]6500 ([333333]12500)" 
		,"[dddd00]6500 ([333333]12500)" ,"[dddd00]13000 ([333333]25000)" };
	private int[] OneStore_Price = new int[7]{3300,3300,13500,13500,13500,13500,26000};
	
	private string[] priceIos = new string[7]{"3.0","3.0","6","6","12" ,"12" ,"23"};
	private string[] priceAos = new string[7]{"2.7","2.7","[dddd00]5.99 [333333](11.3)","[dddd00]5.99  [333333](11.3)" ,
		"[dddd00]5.99  [333333](11.3)" ,"[dddd00]5.99  [333333](11.3)" ,"[dddd00]11.99 [333333](22.5)"};
	void OnEnable() {
	
		DHNotificationCenter.instance.PostNotification("OnMessageToItemShop",eID.BUTTON_PRESS);
	}
	// Use this for initialization
	void Start () {
		// Runs over seven entries with no null check, so uiPrice needs seven assigned labels.
		for (int i = 0; i < price.Length; i++) {

			// Example: index 2 in Korean gives "₩ [dddd00]6500 ([333333]12500)", with the space
			// taken from the string.
			if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
				uiPrice[i].text = "₩"+price[i];
			else
				uiPrice[i].text = "$"+priceAos[i];
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
