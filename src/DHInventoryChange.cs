/*
 * Its Start, Update and OnChangeSlotToList methods all have empty bodies.
 */
using UnityEngine;

public class DHInventoryChange : MonoBehaviour {
	

	void Start ()
	{
	
	}
	
	
	void Update ()
	{
	
	}

	public void OnChangeSlotToList(eParts InParts)
	{
	}
}
