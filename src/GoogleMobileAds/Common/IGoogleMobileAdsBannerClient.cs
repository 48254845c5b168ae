using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// A IGoogleMobileAds describes the interface between common code and
	/// platform-specific code for managing a banner ad view.
	/// </summary>
	internal interface IGoogleMobileAdsBannerClient
	{
		/// <summary>
		/// Ad unit, size and position are fixed at creation; LoadAd takes only the request.
		/// </summary>
		void CreateBannerView(string adUnitId,
		                                            AdSize adSize,
		                                            AdPosition position);

		void LoadAd(AdRequest request);

		void ShowBannerView();

		void HideBannerView();

		void DestroyBannerView();
	}
}
