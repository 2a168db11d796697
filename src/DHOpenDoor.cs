using UnityEngine;

using System;
using DungeonDLL;

public class DHOpenDoor : MonoBehaviour {
	
	public string m_open;
	public string m_close;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider col) {
		// Any tag containing "Player" matches. Needs an Animation component, and both clips
		// crossfade in 0.2 seconds.
		if(col.tag.Contains("Player"))
			GetComponent<Animation>().CrossFade(m_open,0.2f);
	}
	
	void OnTriggerExit(Collider col) {
		// Closes only when a close clip name is set.
		if(col.tag.Contains("Player") && m_close != null)
			GetComponent<Animation>().CrossFade(m_close,0.2f);
	}
}
