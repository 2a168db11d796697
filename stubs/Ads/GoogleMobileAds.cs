// Stand-in for Google Mobile Ads (AdMob) Api types the game calls: there is no ad network here, so no ad ever loads
// or shows. The enums and interfaces src already holds (src/GoogleMobileAds/Api) stay there.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class InterstitialAd
	{
		public InterstitialAd(string adUnitId)
		{
		}

		// The request goes nowhere: the ad never loads.
		public void LoadAd(AdRequest request)
		{
		}

		public bool IsLoaded()
		{
			return false;
		}

		// As the SDK does when no ad is loaded, showing does nothing.
		public void Show()
		{
		}

		public void Destroy()
		{
		}
	}

	public class BannerView
	{
		public void Destroy()
		{
		}
	}

	// Only named by src's ICustomInAppPurchase.RecordResolution; the game uses none of its values.
	public enum PurchaseResolutionType
	{
	}
}
