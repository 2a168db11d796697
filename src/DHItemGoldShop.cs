/*
 * Adds two UILabel fields and a private GameObject to DHItemShopBase.
 */
using UnityEngine;

public class DHItemGoldShop : DHItemShopBase
{
	/// <summary>
	/// Public fields like this are serialized, so Unity's Inspector can assign them.
	/// </summary>
	public UILabel m_GreenStones;
    public UILabel m_SouldStones;
	private GameObject m_fxSmoke;

	void Start() {}
}
