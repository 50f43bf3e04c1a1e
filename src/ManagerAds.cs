/*
 * Singleton that decides when ads appear and counts the rewarded videos the player has watched.
 * Game and scene events drive it: game start, reload and entering the game scene hide the banner;
 * game over and the main menu load a banner and an interstitial; a remove-ads purchase hides the
 * banner; and a new day resets the count. CanWatchVideoReward caps rewarded videos, and the count
 * is saved to player prefs on every change. Update polls the AdMob controller's flags each frame
 * to run reward callbacks, count views and mute audio.
 */
using UnityEngine;

public class ManagerAds : Singleton<ManagerAds>
{
    public delegate void WatchVideoRewardsCallBack();

    public static WatchVideoRewardsCallBack OnWatchVideoRewards;

    [Header("PREFABS CUSTOM ADS")]
    public GameObject pnInterstitialPurchase;
    public GameObject pnBanner;

    [Header("CURRENCY AL VER VIDEO")]
    public Price priceGiveAllCurrency;

    [Header("Limits Ads/Hour")]
    public GameObject pnNoAdsAvailable;
    /// <summary>
    /// Rewarded views since the last OnNewDay; persisted under playerPrefsKey.
    /// </summary>
    public int currentsAdsView = 0;
    public AdsController adsController;

    private string TAG = "ManagerAds";
    /// <summary>
    /// Read by AdMobController when a banner finishes loading; a banner that loads while this is
    /// false is hidden.
    /// </summary>
    public bool mustHaveBanner = false;
    public int LIMIT_REWARDS_ADS_AVAILABLES { get { return Singleton<AdsPlayerManager>.instance.maxVideosToView; } }

    private void OnEnable()
    {
        BillingEvents.OnRemoveAdsPurchased += OnRemoveAdsPurchased;
        SceneLoader.OnMainSceneLoaded += OnMainSceneLoaded;
        GamePlayEvents.OnGameStart += HideAdBanner;
        GamePlayEvents.OnGameReload += HideAdBanner;
        GamePlayEvents.OnGameOver += OnGameOver;
        ManagerTime.OnNewDay += OnNewDay;

        // Each enable builds a new AdsController, and with it a new AdMobController whose banner
        // request starts immediately.
        adsController = new AdsController(pnInterstitialPurchase, pnBanner);
        adsController.OnEnable();
        Load();
    }

    void OnDisable()
    {
        BillingEvents.OnRemoveAdsPurchased -= OnRemoveAdsPurchased;
        SceneLoader.OnMainSceneLoaded -= OnMainSceneLoaded;
        GamePlayEvents.OnGameStart -= HideAdBanner;
        GamePlayEvents.OnGameReload -= HideAdBanner;
        GamePlayEvents.OnGameOver -= OnGameOver;
        ManagerTime.OnNewDay -= OnNewDay;
        adsController.OnDisable();
    }

    void RemoveAdsForBuy(string id)
    {
        if (id.Equals(BillingStore.ADS_NC_ID))
            HideAdBanner();
    }

    void OnRemoveAdsPurchased()
    {
        HideAdBanner();
    }

    public void HideAdBanner()
    {
        // Clearing the flag first means an AdMob banner still loading will hide itself when it
        // arrives.
        mustHaveBanner = false;
        adsController.HideAdBanner();
    }

    public void LoadAdBanner()
    {
        ADS_TYPE_CONTROLLER type = Singleton<AdsPlayerManager>.instance.nextType(bannerType: true);
        mustHaveBanner = type == ADS_TYPE_CONTROLLER.ADMOB;
        // Both banners are hidden before the chosen one loads, so a banner from the other source
        // is not left visible.
        adsController.HideAdBanner();
        adsController.LoadAdBanner(type);
    }

    public void LoadNewAdInterstitial()
    {
        // Interstitials show only while the chronometer allows it. Reload is called right after,
        // so the next interstitial waits for the chronometer again.
        if (Singleton<ManagerAdsChronometer>.instance.isAdsAvailable)
        {
            adsController.ShowAdVideo(Singleton<AdsPlayerManager>.instance.nextType(bannerType: true));
            Singleton<ManagerAdsChronometer>.instance.Reload();
        }
    }

    public void LoadNewAdInterstitial(DoSomethingOnCloseAds doAction)
    {
        // Unlike the overload above, this one skips both the chronometer and the daily limit.
        adsController.ShowAdVideoWithPostProcess(Singleton<AdsPlayerManager>.instance.nextType(bannerType: true), doAction);
    }

    private void OnBackAds()
    {
        Singleton<ManagerScenes>.instance.LoadMainScene(MainScene.MAIN_MENU);
    }

    public void LoadVideoReward_GiveAllCurrency()
    {
        // For example, with a limit of 3 and two views so far, the video is offered; once the
        // count reaches 3, the pnNoAdsAvailable panel is added instead.
        if (CanWatchVideoReward())
        {
            Logger.Log(TAG, "Showing ads for coins ", CHANNELS.ADS);
            adsController.ShowAdVideoWithPostProcess(Singleton<AdsPlayerManager>.instance.nextType(bannerType: false), GiveAllCurrency);
        }
        else
            NGUITools.AddChild(UIRootController.currentUIRoot, pnNoAdsAvailable);
    }

    /// <summary>
    /// Runs as the post-process callback: from ManagerAds.Update for AdMob, from the panel's Close
    /// for custom ads, or at once on the default path.
    /// </summary>
    void GiveAllCurrency()
    {
        Logger.Log("GiveAllCurrency: " + priceGiveAllCurrency.amount, CHANNELS.ADS);

        Singleton<ManagerBilling>.instance.Give(priceGiveAllCurrency);

        if (OnWatchVideoRewards != null)
            OnWatchVideoRewards();
    }

    public bool CanWatchVideoReward()
    {
        Logger.Log(TAG, "CanWatchVideoReward: " + (currentsAdsView < LIMIT_REWARDS_ADS_AVAILABLES) + ", LIMIT_REWARDS_ADS_AVAILABLES: " + LIMIT_REWARDS_ADS_AVAILABLES, CHANNELS.ADS);
        // Strict comparison, so a limit of 0 never allows a rewarded video.
        return currentsAdsView < LIMIT_REWARDS_ADS_AVAILABLES;

    }

    void OnGameOver()
    {
        // The interstitial is requested before the banner.
        LoadNewAdInterstitial();
        LoadAdBanner();
    }

    void OnMainSceneLoaded(MainScene mainScene)
    {
        switch (mainScene)
        {
            case MainScene.GAME:
                HideAdBanner();
                break;
            case MainScene.MAIN_MENU:
                LoadAdBanner();
                LoadNewAdInterstitial();
                break;
        }
    }

    void OnNewDay()
    {
        // Saved immediately, so a restart later that day reads 0 rather than the old count.
        currentsAdsView = 0;
        Save();
    }

    private string playerPrefsKey
    {
        get { return "garbefen.zombie.survival._ManagerAds_key"; }
    }

    void Save()
    {
        Singleton<ManagerPlayerPrefs>.instance.SetInt(playerPrefsKey, this.currentsAdsView);
    }

    void Load()
    {
        priceGiveAllCurrency.amount = Singleton<EconomyManager>.instance.adsDAO.GetHCToWatchVideo();
        // Defaults to 0 when nothing has been saved yet.
        currentsAdsView = Singleton<ManagerPlayerPrefs>.instance.GetInt(playerPrefsKey, 0);
    }

    void Update()
    {
        // The reward callback runs here, in Update, instead of in the SDK event handler; it is
        // nulled after running, so it fires at most once per reward.
        if (adsController.admobController.isRewardedWell)
        {
            Logger.Log(TAG, "isRewardedWell", CHANNELS.ADS);
            adsController.admobController.isRewardedWell = false;

            if (adsController.admobController.doSomethingOnCloseAds != null)
            {
                Logger.Log(TAG, "isRewardedWell doSomethingOnCloseAds: " + adsController.admobController.doSomethingOnCloseAds.Method, CHANNELS.ADS);
                adsController.admobController.doSomethingOnCloseAds();
                adsController.admobController.doSomethingOnCloseAds = null;
            }
        }

        // Counted on show, independent of whether the reward was earned.
        if (adsController.admobController.isRewardedShow)
        {
            Logger.Log(TAG, "isRewardedShow", CHANNELS.ADS);
            adsController.admobController.isRewardedShow = false;
            IncreaseAdRewardView();
        }

        switch (adsController.admobController.isVideShowStart)
        {
            case AdsState.ADS_SHOWING:
                Logger.Log(TAG, "isVideShowStart: SHOWING ", CHANNELS.ADS);
                adsController.admobController.isVideShowStart = AdsState.NONE;
                Singleton<ManagerAudio>.instance.Mute();
                break;
            case AdsState.ADS_CLOSED:
                Logger.Log(TAG, "isVideShowStart: CLOSED ", CHANNELS.ADS);
                adsController.admobController.isVideShowStart = AdsState.NONE;
                Singleton<ManagerAudio>.instance.Unmute();
                break;
            // With no pending state, audio stays as the last state left it: muted from ADS_SHOWING
            // until ADS_CLOSED.
            default:
                break;
        }
    }

    public void IncreaseAdRewardView()
    {
        currentsAdsView++;
        Save();
    }
}
