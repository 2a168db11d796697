using UnityEngine;

/// <summary>
/// Gem shop imp
/// </summary>

public class DHitemDiamondShop : DHItemShopBase
{
	void Start () 
	{	
	}
	
	void Update () 
	{	
	}
}
