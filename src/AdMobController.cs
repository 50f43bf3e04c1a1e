/*
 * Wraps the Google Mobile Ads API for three formats: a banner, an interstitial and a rewarded
 * video. The constructor creates the banner and starts its load, and wires event handlers for the
 * interstitial and the rewarded video without requesting either. Each public Load method shows an
 * ad that is already loaded, or requests one and sets a by-user flag so that the loaded handler
 * shows it. Close handlers request the next ad as a silent preload. Results leave through public
 * fields (isRewardedWell, isRewardedShow, isVideShowStart, doSomethingOnCloseAds), which
 * ManagerAds.Update polls and resets.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

public class AdMobController : IAds
{
    private string BannerID = "YOUR_ADMOB_BANNER_ID";
    private string IntersticialID = "YOUR_ADMOB_INTERSTITIAL_ID";
    private string RewardVideoID = "YOUR_ADMOB_REWARDED_VIDEO_ID";
    private BannerView bannerView;
    /// <summary>
    /// Read only when RequestNewBanner builds a BannerView, so a change affects the next banner
    /// created, not the one on screen.
    /// </summary>
    public AdPosition adPosition = AdPosition.BottomLeft;
    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;
    private string TAG = "AdMobController";
    /// <summary>
    /// Set by LoadAdVideoWithPostProcess. ManagerAds.Update invokes it once isRewardedWell turns
    /// true and then nulls it, so a video closed without a reward leaves it pending until the next
    /// rewarded request overwrites it.
    /// </summary>
    public DoSomethingOnCloseAds doSomethingOnCloseAds;
    private bool interstitialBasedEventHandlersSet;
    private bool rewardBasedEventHandlersSet;
    /// <summary>
    /// True only while a user-triggered interstitial request is outstanding;
    /// HandleInterstitialLoaded shows the ad in that case and then clears the flag.
    /// </summary>
    public bool isVideoRequestByUser = false;
    public bool isRewardedRequestByUser = false;
    public bool isRewardedWell = false;
    public bool isRewardedShow = false;
    /// <summary>
    /// One-shot signal shared by both video formats: ADS_SHOWING when a show starts, ADS_CLOSED
    /// when either format closes. ManagerAds.Update mutes or unmutes audio and puts it back to
    /// NONE.
    /// </summary>
    public AdsState isVideShowStart = AdsState.NONE;

    public AdMobController()
    {
        this.interstitialBasedEventHandlersSet = false;
        this.rewardBasedEventHandlersSet = false;

        // Only the banner starts loading here; the interstitial and the rewarded video get
        // handlers only, so their first Load call triggers the first request.
        RequestNewBanner();
        InitVideo();
        InitVideoIncentived();
    }

    public void OnEnable()
    {
    }

    /// <summary>
    /// Detaches the handlers that RequestNewBanner and the two Init methods attached;
    /// rewardBasedVideo comes from RewardBasedVideoAd.Instance, so handlers left on it would keep
    /// firing into this object.
    /// </summary>
    public void OnDisable()
    {
        if (bannerView != null)
        {
            bannerView.OnAdLoaded -= this.HandleBannerLoaded;
        }

        if (interstitial != null)
        {
            interstitial.OnAdLoaded -= this.HandleInterstitialLoaded;
            interstitial.OnAdFailedToLoad -= this.HandleInterstitialFailedToLoad;
            interstitial.OnAdClosed -= this.HandleInterstitialClosed;
        }

        if (rewardBasedVideo != null)
        {
            rewardBasedVideo.OnAdLoaded -= this.HandleInterstitialIncentivizeLoaded;
            rewardBasedVideo.OnAdFailedToLoad -= this.HandleInterstitialIncentivizeFailedToLoad;
            rewardBasedVideo.OnAdClosed -= this.HandleInterstitialIncentivizeClosed;
            rewardBasedVideo.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
        }
    }

    //Banner
    public void LoadAdBanner()
    {
        // The first call creates and loads a banner, which HandleBannerLoaded may hide at once;
        // later calls reuse and show the existing view.
        if (bannerView == null)
            RequestNewBanner();
        else
            ShowAdBanner();
    }

    private void RequestNewBanner()
    {
        bannerView = new BannerView(BannerID, AdSize.Banner, this.adPosition);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Load the banner with the request.
        bannerView.LoadAd(request);

        // Subscribed after LoadAd is called, in the same synchronous call.
        bannerView.OnAdLoaded += this.HandleBannerLoaded;
    }

    private void HandleBannerLoaded(object sender, EventArgs e)
    {
        // Unsubscribes itself so only the first load of this view runs the check. A banner that
        // finishes loading while ManagerAds.mustHaveBanner is false is hidden.
        bannerView.OnAdLoaded -= this.HandleBannerLoaded;
        if (!Singleton<ManagerAds>.instance.mustHaveBanner)
            HideAdBanner();
    }

    public void ShowAdBanner()
    {
        if (bannerView != null)
            bannerView.Show();
    }

    public void HideAdBanner()
    {
        if (bannerView != null)
            bannerView.Hide();
    }

    //Ads Videos
    public void LoadAdVideo()
    {
        // For example, on the first call after startup the interstitial exists but is not loaded,
        // so the flag is set and a request made, and the loaded handler shows it. Once a close has
        // preloaded the next one, the call shows it immediately.
        if (interstitial == null || !interstitial.IsLoaded())
        {
            isVideoRequestByUser = true;
            RequestNewVideo();
        }
        else
            ShowAdVideo();
    }

    /// <summary>
    /// Relies on InitVideo having created interstitial, which the constructor does.
    /// </summary>
    private void RequestNewVideo()
    {
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }

    //Inicializado al comienzo del juego
    public void InitVideo()
    {
        interstitial = new InterstitialAd(IntersticialID);
        Logger.Log(TAG, "InitVideo step 1: ", CHANNELS.ADS);

        interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
        interstitial.OnAdClosed += this.HandleInterstitialClosed;

        Logger.Log(TAG, "InitVideo step 2: ", CHANNELS.ADS);
    }

    public void ShowAdVideo()
    {
        // Set before Show so that ManagerAds mutes audio on its next Update.
        isVideShowStart = AdsState.ADS_SHOWING;
        interstitial.Show();
    }

    private void HandleInterstitialClosed(object sender, EventArgs e)
    {
        // Requests the next interstitial right after a close. isVideoRequestByUser is false at
        // this point, so it loads as a hidden preload for the next LoadAdVideo.
        RequestNewVideo();
        isVideShowStart = AdsState.ADS_CLOSED;
    }

    private void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
    }

    /// <summary>
    /// A background preload stays hidden until the next LoadAdVideo shows it.
    /// </summary>
    private void HandleInterstitialLoaded(object sender, EventArgs e)
    {
        if (isVideoRequestByUser)
            ShowAdVideo();

        isVideoRequestByUser = false;
    }

    //Recompensas
    public void LoadAdVideoWithPostProcess(DoSomethingOnCloseAds doSomethingOnCloseAds)
    {
        // The callback is stored before either branch so that it is in place whichever path shows
        // the video. isRewardedWell is cleared so a reward flag not yet polled cannot fire this
        // new callback.
        this.doSomethingOnCloseAds = doSomethingOnCloseAds;
        isRewardedWell = false;
        if (rewardBasedVideo == null || !rewardBasedVideo.IsLoaded())
        {
            Logger.Log(TAG, "Solicitamos video reward nuevo;: " + (rewardBasedVideo == null ? "es nulo" : " no es nulo"), CHANNELS.ADS);
            isRewardedRequestByUser = true;
            RequestNewVideoReward();
        }
        else
        {
            Logger.Log(TAG, "Mostramos video reward nuevo ", CHANNELS.ADS);
            ShowAdVideoWithPostProcess();
        }
    }

    private void RequestNewVideoReward()
    {
        Logger.Log(TAG, "RequestNewVideoReward step 1: ", CHANNELS.ADS);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder()
                .Build();
        Logger.Log(TAG, "RequestNewVideoReward step 2: ", CHANNELS.ADS);
        // Load the rewarded video with the request.
        rewardBasedVideo.LoadAd(request, RewardVideoID);
        Logger.Log(TAG, "RequestNewVideoReward step 3: "+RewardVideoID, CHANNELS.ADS);
    }

    public void InitVideoIncentived()
    {
        // The rewarded ad object comes from the Instance property rather than a constructor. Its
        // unit ID is passed on each LoadAd call in RequestNewVideoReward.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        Logger.Log(TAG, "InitVideoIncentived step 1: ", CHANNELS.ADS);
        rewardBasedVideo.OnAdLoaded += this.HandleInterstitialIncentivizeLoaded;
        rewardBasedVideo.OnAdFailedToLoad += this.HandleInterstitialIncentivizeFailedToLoad;
        rewardBasedVideo.OnAdClosed += this.HandleInterstitialIncentivizeClosed;
        rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        Logger.Log(TAG, "InitVideoIncentived step 2: ", CHANNELS.ADS);
    }

    private void HandleInterstitialIncentivizeClosed(object sender, EventArgs e)
    {
        // Preloads the next rewarded video after a close; isRewardedRequestByUser is false, so it
        // will not auto-show.
        RequestNewVideoReward();
        isVideShowStart = AdsState.ADS_CLOSED;
    }

    private void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // Only raises a flag; the callback itself runs later in ManagerAds.Update. Closing before
        // the reward is granted never sets it.
        isRewardedWell = true;
    }

    private void HandleInterstitialIncentivizeFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
    }

    private void HandleInterstitialIncentivizeLoaded(object sender, EventArgs e)
    {
        // Same rule as the interstitial: a user request shows the ad on load, and a preload stays
        // hidden until LoadAdVideoWithPostProcess shows it.
        if (isRewardedRequestByUser)
            ShowAdVideoWithPostProcess();

        isRewardedRequestByUser = false;
    }

    public void ShowAdVideoWithPostProcess()
    {
        // ManagerAds.Update counts one rewarded view per show through this flag, whether or not
        // the reward is earned.
        isRewardedShow = true;
        isVideShowStart = AdsState.ADS_SHOWING;
        rewardBasedVideo.Show();
    }
}
