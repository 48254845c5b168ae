// Stand-in for the ads plug-in's interstitial: it hands every call to its client.
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd : AdEventSource
	{
		readonly IGoogleMobileAdsInterstitialClient client;

		public InterstitialAd (string adUnitId)
		{
			client = new LocalAdClient (this);
			client.CreateInterstitialAd (adUnitId);
		}

		public void LoadAd (AdRequest request)
		{
			client.LoadAd (request);
		}

		public bool IsLoaded ()
		{
			return client.IsLoaded ();
		}

		public void Show ()
		{
			client.ShowInterstitial ();
		}

		public void Destroy ()
		{
			client.DestroyInterstitial ();
		}
	}
}
