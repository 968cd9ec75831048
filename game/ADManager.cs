/*
 * Loads and shows Google Mobile Ads banner, interstitial and rewarded video ads using the Android
 * unit IDs. Each Request method creates and loads an ad, and it must run before the matching Show
 * method. A Show method displays the ad only once it has loaded; otherwise it starts a new load
 * and returns false. Closing either full-screen ad requests the next one. OnClose is shared by
 * both kinds: it runs once when an interstitial closes or a rewarded video grants its reward, and
 * is then cleared.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Events;

public class ADManager : MonoBehaviour {
    private static ADManager _instance;

    public string Android_Interstitial = "ca-app-pub-0000000000000000/0000000000";
    public string Android_Rewarded = "ca-app-pub-0000000000000000/0000000001";
    public string Android_Banner;

    public string ios_Interstitial;
    public string ios_Rewarded;
    public string ios_Banner;

    InterstitialAd interstitial;
    RewardBasedVideoAd rewardBasedVideo;
    AdRequest request;

    // Reward에서 사용될 action
    UnityAction OnClose = null;

    public static ADManager Instance
    {
        get
        {
            // Unity's bool conversion treats a destroyed component as false, so a destroyed
            // instance is also replaced: first by one found in the scene, otherwise by a new
            // GameObject named ADManager.
            if (!_instance)
            {
                _instance = (ADManager)FindObjectOfType(typeof(ADManager));
                if (!_instance)
                {
                    GameObject container = new GameObject();
                    container.name = "ADManager";
                    _instance = container.AddComponent(typeof(ADManager)) as ADManager;
                }
            }
            return _instance;
        }
    }

    public void SetActionCompleteReward(UnityAction OnClose)
    {
        this.OnClose = OnClose;
    }

    public void RequestBanner()
    {
        string adUnitId = Android_Banner;

        BannerView bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    public void RequestInterstitial()
    {
        string adUnitId = Android_Interstitial;
        // A new InterstitialAd is made on every request, so its handlers are attached to that
        // fresh object each time.
        interstitial = new InterstitialAd(adUnitId);
        request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);

        interstitial.OnAdLoaded += HandleADLoaded;
        interstitial.OnAdClosed += HandleAdClosed;
        interstitial.OnAdFailedToLoad += HandleAdFailedToLoad;
    }

    public void RequestRewarded()
    {
        string adUnitId = Android_Rewarded;
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, adUnitId);

        // RewardBasedVideoAd.Instance is one shared object, so the handlers are removed before
        // they are added. Without this, every RequestRewarded call would add another subscription
        // and each event would run the handlers several times.
        rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
    }

    public bool ShowRewardedAd()
    {
        // 보상을 받는 광고가 준비되지 않았다면 바로 다음 광고를 준비하고 false를 리턴
        if (!rewardBasedVideo.IsLoaded())
        {
            RequestRewarded();
            return false;
        }

        rewardBasedVideo.Show();
        return true;
    }

    public bool ShowInterstitialAd()
    {
        // 일반 광고가 준비되지 않았다면 바로 다음 광고를 준비하고 false를 리턴
        if (!interstitial.IsLoaded())
        {
            RequestInterstitial();
            return false;
        }

        interstitial.Show();
        return true;
    }

    private void HandleAdClosed(object sender, System.EventArgs e)
    {
        // The interstitial is destroyed and a new one requested before the callback runs, so the
        // next ShowInterstitialAd can find a loaded ad.
        interstitial.Destroy();
        RequestInterstitial();

        if (OnClose != null)
            OnClose();

        OnClose = null;
    }

    private void HandleADLoaded(object sender, System.EventArgs e)
    {

    }

    private void HandleAdFailedToLoad(object sender, System.EventArgs e)
    {

    }

    private void HandleRewardBasedVideoClosed(object sender, System.EventArgs e)
    {
        RequestRewarded();
    }

    private void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // This runs on reward, not on close, so a video closed before it grants its reward leaves
        // OnClose set for a later ad.
        if (OnClose != null)
            OnClose();

        OnClose = null;
    }
}
