/*
 * Static wrappers that let other code reach DHGlobal's AdMob interstitial and banner handling
 * without holding the singleton; most calls forward unchanged, and the interstitial calls return
 * early when the noadsok pref is set.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class DHAdsManager : MonoBehaviour
{
	public static bool OnIsLoading()
	{
		return DHGlobal.GetInstance().OnIsLoading();
	}

	public static void DestoryAdMobBanner()
	{
		DHGlobal.GetInstance().DestoryAdMobBanner();
	}

	public static void DestoryCenterLoadAdmob()
	{
		DHGlobal.GetInstance().interstitial = null;
	}

	public static void OnCenterAdsJustLoadAdMob()
	{
		if (TPlayerPrefs.GetBool("noadsok", false))
		{
			return;
		}
		if (DHGlobal.GetInstance().interstitial == null)
		{
			DHGlobal.GetInstance().RequestInterstitial();
		}
		// A request made a moment earlier normally still reports not loaded, so the first call
		// requests again instead of showing; a later call shows the ad once loading has finished.
		if (!DHGlobal.GetInstance().interstitial.IsLoaded())
		{
			DHGlobal.GetInstance().RequestInterstitial();
		}
		else
		{
			DHGlobal.GetInstance().interstitial.Show();
		}
	}

	public static void OnRequestInterstitial()
	{
		if (TPlayerPrefs.GetBool("noadsok", false))
		{
			return;
		}
		DHGlobal.GetInstance().RequestInterstitial();
	}

	public static void OnLoadBanner()
	{
		DHGlobal.GetInstance().OnLoadBanner();
	}

	public static void OnShowAdmobBanner()
	{
		DHGlobal.GetInstance().OnShowAdmobBanner();
	}

	public static void OnDestoryCenter()
	{
		DHGlobal.GetInstance().OnDestoryCenter();
	}

	private void OnInitComplete()
	{
	}

	private void OnApplicationPause()
	{
	}
}
