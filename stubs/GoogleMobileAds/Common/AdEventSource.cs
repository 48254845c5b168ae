// Stand-in for the ads plug-in's ad events: what BannerView and InterstitialAd raise when their
// client reports back through IAdListener.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	public abstract class AdEventSource : IAdListener
	{
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;

		void IAdListener.FireAdLoaded ()
		{
			AdLoaded?.Invoke (this, EventArgs.Empty);
		}

		void IAdListener.FireAdFailedToLoad (string message)
		{
			AdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs { Message = message });
		}

		void IAdListener.FireAdOpened ()
		{
			AdOpened?.Invoke (this, EventArgs.Empty);
		}

		void IAdListener.FireAdClosing ()
		{
			AdClosing?.Invoke (this, EventArgs.Empty);
		}

		void IAdListener.FireAdClosed ()
		{
			AdClosed?.Invoke (this, EventArgs.Empty);
		}

		void IAdListener.FireAdLeftApplication ()
		{
			AdLeftApplication?.Invoke (this, EventArgs.Empty);
		}
	}
}
