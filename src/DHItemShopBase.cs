using UnityEngine;

/// <summary>
/// Base of the shop list entries (gold and gem shop): title, price, explanation, picture and the
/// button object that carries the LVUIEventListener.
/// </summary>
public class DHItemShopBase : MonoBehaviour
{
	public UILabel		uilabel_Title;
	public UILabel		uilabel_Price;
	public UILabel		uiExplain;
	public UISprite		sprMain;
	public GameObject	m_Listener;
}
