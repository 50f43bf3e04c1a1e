/*
 * Routes ad requests to either the AdMob controller or the custom cross-promotion controller,
 * according to an ADS_TYPE_CONTROLLER value the caller passes. The constructor builds both
 * controllers, and they receive OnEnable and OnDisable together. Hiding the banner goes to both,
 * so whichever one is visible is hidden. ManagerAds reads the AdMob controller's flags directly
 * through the public admobController field.
 */
using UnityEngine;

public class AdsController
{
    private string TAG = "AdsController";
    public IAds customAdsController;
    public AdMobController admobController;

    public AdsController(GameObject pnInterstitialPurchase, GameObject pnBanner)
    {
        admobController = new AdMobController();
        customAdsController = new CustomAdsController(pnInterstitialPurchase, pnBanner);
    }

    public void OnEnable()
    {
        admobController.OnEnable();
        customAdsController.OnEnable();
    }

    public void OnDisable()
    {
        admobController.OnDisable();
        customAdsController.OnDisable();
    }

    /// <summary>
    /// Types other than ADMOB and CUSTOM match no case and load no banner.
    /// </summary>
    public void LoadAdBanner(ADS_TYPE_CONTROLLER adsType)
    {
        switch (adsType)
        {
            case ADS_TYPE_CONTROLLER.ADMOB:
                admobController.LoadAdBanner();
                break;
            case ADS_TYPE_CONTROLLER.CUSTOM:
                customAdsController.LoadAdBanner();
                break;
        }
    }

    public void HideAdBanner()
    {
        admobController.HideAdBanner();
        customAdsController.HideAdBanner();
    }


    /// <summary>
    /// Calls the controllers' Load methods, which show a loaded ad or request one first.
    /// </summary>
    public void ShowAdVideo(ADS_TYPE_CONTROLLER adsType)
    {
        switch (adsType)
        {
            case ADS_TYPE_CONTROLLER.ADMOB:
                admobController.LoadAdVideo();
                break;
            case ADS_TYPE_CONTROLLER.CUSTOM:
                customAdsController.LoadAdVideo();
                break;
        }
    }

    /// <summary>
    /// AdMob counts rewarded views through its show flag. The custom and default paths count them
    /// here instead, so each path counts once.
    /// </summary>
    public void ShowAdVideoWithPostProcess(ADS_TYPE_CONTROLLER adsType, DoSomethingOnCloseAds doSomethingOnCloseAds)
    {
        // In the default case no ad is shown at all: the callback runs at once, so the reward is
        // granted directly and a view is counted.
        switch (adsType)
        {
            case ADS_TYPE_CONTROLLER.ADMOB:
                Logger.Log(TAG, "Showing ads with postprocess to admob ", CHANNELS.ADS);
                admobController.LoadAdVideoWithPostProcess(doSomethingOnCloseAds);
                break;
            case ADS_TYPE_CONTROLLER.CUSTOM:
                Logger.Log(TAG, "Showing ads with postprocess to custom ", CHANNELS.ADS);
                customAdsController.LoadAdVideoWithPostProcess(doSomethingOnCloseAds);
                // The custom view is counted at request time, before the user has closed the
                // panel.
                Singleton<ManagerAds>.instance.IncreaseAdRewardView();
                break;
            default:
                Logger.Log(TAG, "Showing ads with postprocess to default ", CHANNELS.ADS);
                doSomethingOnCloseAds();
                Singleton<ManagerAds>.instance.IncreaseAdRewardView();
                break;
        }
    }
}
