// Stand-in for the RevMob ads SDK (global namespace, as the plugin is): there is no ad network here. The SDK starts
// and hands out its ad objects, but no ad ever loads, so showing one displays nothing.
using System.Collections.Generic;

public class RevMob
{
	public enum Position
	{
		TOP
	}

	public static RevMob Start(Dictionary<string, string> appIds, string gameObjectName)
	{
		return new RevMob();
	}

	public RevMobFullscreen CreateFullscreen()
	{
		return new RevMobFullscreen();
	}

	public RevMobFullscreen CreateVideo()
	{
		return new RevMobFullscreen();
	}

	public RevMobFullscreen CreateRewardedVideo()
	{
		return new RevMobFullscreen();
	}

	public RevMobBanner CreateBanner(Position position, int x, int y, int w, int h)
	{
		return new RevMobBanner();
	}
}

public class RevMobFullscreen
{
	// No ad was loaded: nothing is shown.
	public void Show()
	{
	}

	public void ShowVideo()
	{
	}

	public void ShowRewardedVideo()
	{
	}
}

public class RevMobBanner
{
	// No ad was loaded: nothing is shown or hidden.
	public void Show()
	{
	}

	public void Hide()
	{
	}
}
