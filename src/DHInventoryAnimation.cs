/*
 * Keeps the attached Animation on an idle clip: stand_idle01 for the warrior, idle for every other
 * player, cross-faded over 0.2 seconds.
 */
using UnityEngine;

public class DHInventoryAnimation : MonoBehaviour {
	
	
	void Start ()
	{
		if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
			GetComponent<Animation> ().CrossFade ("stand_idle01", 0.2f);
		else
			GetComponent<Animation> ().CrossFade ("idle", 0.2f);
	}
	
	
	void Update ()
	{
		// Restarts the idle once playback stops, so a non-looping clip still repeats.
		if (!GetComponent<Animation> ().isPlaying) {
			if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
				GetComponent<Animation> ().CrossFade ("stand_idle01", 0.2f);
			else
				GetComponent<Animation> ().CrossFade ("idle", 0.2f);
		}
	}
}
