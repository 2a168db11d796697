// Stand-in for the TnkAd ads plugin: there is no ad network here, so no interstitial is ever prepared or shown.
namespace TnkAd
{
	public class Plugin
	{
		private static readonly Plugin instance = new Plugin();

		public static Plugin Instance
		{
			get { return instance; }
		}

		public void prepareInterstitialAdForCPC()
		{
		}

		public void showInterstitialAd()
		{
		}
	}
}
