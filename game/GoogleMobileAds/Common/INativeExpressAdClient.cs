using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Native express ad client with the same shape as IBannerClient: a view placed by AdPosition
    /// or by x and y, then shown, hidden or destroyed.
    /// </summary>
    public interface INativeExpressAdClient
    {
        // Raised when an ad is loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Raised when an ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when the native express ad is opened.
        event EventHandler<EventArgs> OnAdOpening;

        // Raised when the native express ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Raised when the native express ad makes the user leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Explicit coordinates instead of a preset position.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        void LoadAd(AdRequest request);

        void ShowNativeExpressAdView();

        void HideNativeExpressAdView();

        void DestroyNativeExpressAdView();
    }
}
