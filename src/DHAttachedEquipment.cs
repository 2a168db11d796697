/*
 * An empty MonoBehaviour; its Start and Update methods do nothing.
 */
using UnityEngine;

public class DHAttachedEquipment : MonoBehaviour {
	
	    
	void Start ()
	{
	
	}
	
	    
	void Update ()
	{
	
	}
}
