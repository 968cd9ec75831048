// Stand-in for GoogleMobileAds.Api.BannerView (Google Mobile Ads Unity plugin), a plain stand-in
// ad service: a requested banner is loaded at once (OnAdLoaded). Nothing is shown.
using System;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		public event EventHandler<EventArgs> OnAdLoaded;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		public void LoadAd(AdRequest request)
		{
			if (OnAdLoaded != null)
				OnAdLoaded(this, EventArgs.Empty);
		}
	}
}
