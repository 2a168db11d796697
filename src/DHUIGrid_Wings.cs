using UnityEngine;
using DungeonDLL;

/// <summary>
/// Writes wing prices into labels: "₩" plus price for Korean, "$" plus priceAos otherwise.
/// </summary>
public class DHUIGrid_Wings : MonoBehaviour {

	public UILabel[] uiPrice;
	private int[] price = new int[4]{2900 ,2900 ,1200 ,1200 };
	private int[] OneStore_Price = new int[4]{2900,2900,1200,1200};
	
	private string[] priceIos = new string[4]{"2.8", "2.8", "1.1", "1.1"};
	private string[] priceAos = new string[4]{"2.6", "2.6", "0.99", "0.99"};
	void OnEnable() {

		DHNotificationCenter.instance.PostNotification("OnMessageToItemShop",eID.BUTTON_PRESS);
	}
	// Use this for initialization
	void Start () {
		for (int i = 0; i < price.Length; i++) {
			// Stops at the first null label out of the four.
			if(uiPrice[i] == null)
				return;
			// Example: index 2 shows "₩1200" or "$0.99".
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
