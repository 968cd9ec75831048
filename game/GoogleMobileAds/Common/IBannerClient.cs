using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Banner client. The view is placed either by a preset AdPosition or by explicit x and y
    /// coordinates.
    /// </summary>
    public interface IBannerClient
    {
        // Raised when an ad is loaded into the banner view.
        event EventHandler<EventArgs> OnAdLoaded;

        // Raised when an ad fails to load into the banner view.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when the banner is opened.
        event EventHandler<EventArgs> OnAdOpening;

        // Raised when the banner is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Raised when the banner makes the user leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Places the banner at explicit coordinates instead of a preset position.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
