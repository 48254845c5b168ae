// Stand-in for the ad network: there is none here. A load is reported loaded at once; a banner shown
// or hidden, and an interstitial shown, print a line; the player closes an interstitial at once.
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
	internal class LocalAdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		readonly IAdListener listener;
		string adUnitId;
		bool loaded;

		public LocalAdClient (IAdListener listener)
		{
			this.listener = listener;
		}

		public void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
		}

		public void CreateInterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			loaded = true;
			listener.FireAdLoaded ();
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void ShowBannerView ()
		{
			if (loaded)
				MonoBehaviour.print ("banner " + adUnitId + " shown");
		}

		public void HideBannerView ()
		{
			if (loaded)
				MonoBehaviour.print ("banner " + adUnitId + " hidden");
		}

		/// <summary>
		/// A shown ad is used up; one that is not loaded shows nothing.
		/// </summary>
		public void ShowInterstitial ()
		{
			if (!loaded)
				return;
			loaded = false;
			MonoBehaviour.print ("interstitial " + adUnitId + " shown");
			listener.FireAdOpened ();
			listener.FireAdClosing ();
			listener.FireAdClosed ();
		}

		public void DestroyBannerView ()
		{
			loaded = false;
		}

		public void DestroyInterstitial ()
		{
			loaded = false;
		}
	}
}
