/*
 * Wraps Unity Ads for a scene. Awake initializes the Advertisement API with the serialized game ID
 * when ads are supported and not yet set up. ShowAd plays an ad in a placement, or activates a
 * fallback pop-up when none is ready. Playback results arrive in AdCallbackhandler, which
 * subclasses can override. The "OnUnityAdStart" observer is added in Start and removed in
 * OnDestroy, and it routes posts to an overridable hook.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using UnityEngine.Advertisements;

public class AdManagerBase : MonoBehaviour 
{
	[SerializeField] string gameID = "YOUR_UNITY_ADS_GAME_ID";

	protected string	Msg;
	public GameObject	objPopUp;

	//awake 를 이용해서 함수를 초기화 한다. 
	void Awake()
	{
		//Advertisement 가  instance 만 되어있을 경우 Initialize 초기화 해준다. 
		if(Advertisement.isSupported && !Advertisement.isInitialized)
		{
			// The second argument is test mode, passed as false.
			Advertisement.Initialize (gameID, false);
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		DungeonDLL.DHNotificationCenter.instance.AddObserver(this,OnUnityAdStart,"OnUnityAdStart");	
	}
	void OnDestroy()
	{
		DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this,"OnUnityAdStart");
	}

	protected virtual void OnUnityAdStart(object obj)
	{
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public virtual void ShowAd(string zone = ""){
		
		// An empty zone becomes null, so IsReady and Show fall back to the default placement.
		if(string.Equals(zone, string.Empty)){
			zone = null;
		}
		
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackhandler;
		
		if( Advertisement.IsReady(zone) )
		{
			Advertisement.Show(zone, options);
		}
		else
		{
			OnShowPopUp();
		}
	}
	
	protected virtual void AdCallbackhandler(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished: 
			{
				Debug.Log("Ad Finished. Rewarding player...");
				Msg = "Ad Finished. Rewarding player...ShowResult.Finished";
				break;
			}
		case ShowResult.Skipped: 
			{
				Debug.Log ("Ad skipped. Son, I am dissapointed in you");
				Msg = "Ad skipped. Son, I am dissapointed in you.Finished";
			}
			break;
		case ShowResult.Failed:
			{
				Debug.Log ("I swear this has never happened to me before");
				Msg = "I swear this has never happened to me before.Finished";
			}
			break;
		}
	}

	protected virtual void OnShowPopUp()
	{
		if (objPopUp != null)
		{
			objPopUp.SetActive(true);
		}
	}
	
	/// <summary>
	/// Coroutine that pauses game time while an ad shows. It saves Time.timeScale and sets it to 0,
	/// then waits one frame before polling isShowing each frame. When the ad ends it restores the
	/// saved scale.
	/// </summary>
	protected IEnumerator WaitForAd ()
	{
		float currentTimeScale = Time.timeScale;
		Time.timeScale = 0f;
		
		yield return null;
		
		while (Advertisement.isShowing)
		{
			yield return null;
		}
		Time.timeScale = currentTimeScale;
	}	
}
