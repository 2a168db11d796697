/*
 * Test harness for the world ranking service. Two OnGUI buttons start coroutines by name: one
 * posts the current player's attack value as a score, and the other fetches the ranking list and
 * logs it. Start makes sure a unique ID exists in prefs before any request is sent.
 */
using UnityEngine;
using System.Collections;

public class NetworkRankManager : MonoBehaviour 
{

	private const string addScoreUrl = "http://ranking.example/db/AddWorldRank.php";	
	private const string ReceiveDataUrl = "http://ranking.example/db/DisplayWorldRank.php";	
	// Use this for initialization
	void Start () 
	{
		if( !TPlayerPrefs.HasKey("UniqueID") )
			DHGlobal.GetUniqueID();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	private void OnGUI() 
	{
		if( GUI.Button(new Rect(10,70,100,30),"Click ADDList"))
		{
			Debug.Log("Clicked the button with text");
			// The coroutine is started by its string name, so this text must match the method name
			// SendDate exactly.
			StartCoroutine("SendDate");
		}
		if( GUI.Button(new Rect(10,170,100,30),"Click Displayer"))
		{
			StartCoroutine("ReceiveData");
			Debug.Log("Clicked the button with text");
		}
	}
	
	IEnumerator ReceiveData()
	{
		WWW hs_get = new WWW (ReceiveDataUrl);
		yield return hs_get;
		Debug.Log("hs_get:" + hs_get);
		if(hs_get.error != null)
		{
			print ("There was an error getting the high score: " + hs_get.error);
		}
		else
		{
			print ("There was OKOKOK getting the high score: " + hs_get.text);
			// Each pass logs five fields starting at i but advances only four. For 9 fields it
			// prints indices 0–4 and 4–8, then stops at i=8 because 12 is not less than 9, which
			// keeps i+4 in bounds.
			string[] result = hs_get.text.Split(':');
			for(int i=0; i+4<result.Length; i+=4)
			{
				Debug.Log(result[i]+":"+result[i+1]+result[i+2]+result[i+3]+result[i+4]);
			}
		}
	}
	
	IEnumerator SendDate()
	{
		int score = 0;
		if(PLAYER.WARRIOR==DHGlobal.g_CurrentPlayerIndex)
		{
			// Attack is truncated to an int before UpdateAbility runs, so the value sent is the
			// one read before that update.
			score = (int)DHCharacterInfo.fAtk;
			DHCharacterInfo.UpdateAbility(DHGlobal.g_CurrentPlayerIndex, true);
		}
		else
		{
			score = (int)DHTheOtherPlayersInfo.fAtk;
			DHTheOtherPlayersInfo.UpdateAbility(DHGlobal.g_CurrentPlayerIndex, true);
		}
		string appid = DHGlobal.GetUniqueID();
		string _name = "SamplePlayerAll";
		int joincount = 1;
		
		WWWForm form = new WWWForm();
		form.AddField("appid", appid);
		form.AddField("name", _name);
		form.AddField("score", score);
		form.AddField("joincount", joincount);
		form.AddField("phonenumber", "str12345");
		form.AddField("deviceInfo", SystemInfo.deviceModel);
		
		// Post the URL to the site and create a download object to get the result.
		WWW webRequest = new WWW(addScoreUrl, form);
		yield return webRequest;
		if(webRequest.error != null)
		{
			print ("There was an error getting the high score: " + webRequest.error);
		}
		else
		{
			print ("note:"+webRequest.text);
		}
		// The request is disposed only after its error or text has been read.
		webRequest.Dispose();
	}
}
