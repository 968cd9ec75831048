// Stand-in for GoogleMobileAds.Api.InterstitialAd (Google Mobile Ads Unity plugin), a plain
// stand-in ad service: a requested ad is loaded at once (OnAdLoaded); a shown ad plays to its end
// and closes (OnAdClosed), and is then no longer loaded until requested again.
using System;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdClosed;

		private bool loaded = false;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			if (OnAdLoaded != null)
				OnAdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			if (!loaded)
				return;

			loaded = false;
			if (OnAdClosed != null)
				OnAdClosed(this, EventArgs.Empty);
		}

		public void Destroy()
		{
			loaded = false;
		}
	}
}
