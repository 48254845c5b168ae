using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// An IGoogleMobileAds describes the interface between common code and
	/// platform-specific code for managing an interstitial ad.
	/// </summary>
	internal interface IGoogleMobileAdsInterstitialClient
	{
		void CreateInterstitialAd(string adUnitId);

		void LoadAd(AdRequest request);

		/// <summary>
		/// Reports whether a loaded ad is ready to show. The ad unit is fixed at creation.
		/// </summary>
		bool IsLoaded();

		void ShowInterstitial();

		void DestroyInterstitial();
	}
}
