/*
 * Each time it is enabled, it posts OnMessageToItemShop with a button-press ID; its other methods
 * are empty.
 */
using UnityEngine;
using DungeonDLL;

public class DHFixsItemUIGrid : MonoBehaviour 
{
	void OnEnable()
	{
		DHNotificationCenter.instance.PostNotification("OnMessageToItemShop", eID.BUTTON_PRESS);
	}

	void Start ()
	{
	
	}
	
	void OnFixAagin ()
	{
	}
	
	void Update ()
	{
	
	}
}
