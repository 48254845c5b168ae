// Stand-in for the ads plug-in's banner: it hands every call to its client.
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class BannerView : AdEventSource
	{
		readonly IGoogleMobileAdsBannerClient client;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			client = new LocalAdClient (this);
			client.CreateBannerView (adUnitId, adSize, position);
		}

		public void LoadAd (AdRequest request)
		{
			client.LoadAd (request);
		}

		public void Show ()
		{
			client.ShowBannerView ();
		}

		public void Hide ()
		{
			client.HideBannerView ();
		}

		public void Destroy ()
		{
			client.DestroyBannerView ();
		}
	}
}
