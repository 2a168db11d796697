using UnityEngine;

using DungeonDLL;

public class DHEmissionRate : MonoBehaviour 
{
	public float  delay = 0.5f;
	// Use this for initialization
	void Start () 
	{
		// Invoked by name after delay seconds. The string must match the method name.
		Invoke("OnEmittionRatezero", delay);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void OnEmittionRatezero()
	{
	}
}
