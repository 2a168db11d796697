/*
 * Writes item prices into the event grid's labels. For the Korean language a label shows "₩" plus
 * the integer from price; for any other language it shows "$" plus the priceAos string.
 */
using UnityEngine;
using DungeonDLL;
public class DHUIGrid_Event : MonoBehaviour {

	public UILabel[] uiPrice;
	private int[] price = new int[14]{2900 ,5500 ,11000 ,9900 ,11000 ,9900 ,55000	
		, 15000,15000 ,65000 ,65000 ,1000,5600,33000};
	private int[] OneStore_Price = new int[14]{2900, 5500, 11000, 9900, 11000, 9900, 55000, 16000, 16000, 69000, 69000, 1000, 5600, 33000};
	
	private string[] priceIos = new string[14]{"2.8", "5.3", "10.50", "9.0", "10.50", "9.0","53.0", "13.5",
		"13.5","59.0","59.0","0.99","5.49","36.29"};
	private string[] priceAos = new string[14]{"2.6", "4.95", "9.50", "8.49", "9.50", "8.49","49.5", "14.99",
		"14.99","60.0","60.0","0.99","5.49","32.99"};
	void OnEnable() {
	
		DHNotificationCenter.instance.PostNotification("OnMessageToItemShop",eID.BUTTON_PRESS);
	}
	// Use this for initialization
	void Start () {
		for (int i = 0; i < price.Length; i++) {
			// The loop runs over all 14 prices. It stops at the first null label and leaves the
			// rest unchanged.
			if(uiPrice[i] == null)
				return;
			// Example: for index 0, Korean shows "₩2900" and other languages show "$2.6".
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
