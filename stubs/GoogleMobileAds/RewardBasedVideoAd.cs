// Stand-in for GoogleMobileAds.Api.RewardBasedVideoAd (Google Mobile Ads Unity plugin), a plain
// stand-in ad service: a requested ad is loaded at once (OnAdLoaded); a shown ad plays to its end:
// OnAdRewarded, then OnAdClosed, and it is then no longer loaded until requested again.
using System;

namespace GoogleMobileAds.Api
{
	public class RewardBasedVideoAd
	{
		private static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd();

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<Reward> OnAdRewarded;

		private bool loaded = false;

		public static RewardBasedVideoAd Instance
		{
			get { return instance; }
		}

		private RewardBasedVideoAd()
		{
		}

		public void LoadAd(AdRequest request, string adUnitId)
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

			// Used up before the events, so a request made while closing loads the next ad.
			loaded = false;

			if (OnAdRewarded != null)
				OnAdRewarded(this, new Reward());

			if (OnAdClosed != null)
				OnAdClosed(this, EventArgs.Empty);
		}
	}
}
