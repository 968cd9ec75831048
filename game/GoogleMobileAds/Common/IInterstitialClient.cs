using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interstitial client. Unlike the banner it takes no position or size, and IsLoaded lets a
    /// caller check readiness before ShowInterstitial.
    /// </summary>
    public interface IInterstitialClient
    {
        // Raised when an ad is loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Raised when an ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when the interstitial is opened.
        event EventHandler<EventArgs> OnAdOpening;

        // Raised when the interstitial is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Raised when the interstitial makes the user leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
