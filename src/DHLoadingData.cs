/*
 * Waits fifteen seconds after start, then posts a DATA_LOAD_FAIL message if the current player
 * slot has no stored name, and hides its own object either way.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

using DungeonDLL;

public class DHLoadingData : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StartCoroutine("OnCheckTime");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	IEnumerator OnCheckTime()
	{
		float ftime = Time.time + 15f;
		while((ftime - Time.time) > 0f)
		{
			yield return new WaitForEndOfFrame();
		}
		
		
		// The warrior slot reads "PlayerName"; any other slot reads "curPlayername_" plus its enum
		// number, e.g. value 2 reads "curPlayername_2".
		string _PlayerName = (String)(DHGlobal.g_CurrentPlayerIndex==PLAYER.WARRIOR ? TPlayerPrefs.GetString("PlayerName",string.Empty) : TPlayerPrefs.GetString("curPlayername_" + (int)DHGlobal.g_CurrentPlayerIndex,string.Empty));
		if(string.IsNullOrEmpty(_PlayerName) == true)
			DHNotificationCenter.instance.PostNotification("OnMessage","DATA_LOAD_FAIL");
		
		
		// Hiding happens whether or not a name was found, so the check runs only once per
		// activation.
		gameObject.SetActive(false);
			
		yield return new WaitForEndOfFrame(); 
	}
}
