/*
 * Shows in-game cross-promotion panels in place of network ads: a banner and an interstitial built
 * from prefabs under the current UI root. Each panel is instantiated on first use and kept in a
 * field, and later calls reactivate it through its GUIWdCustomBanner or GUIWdCustomAds component.
 * The rewarded path is the interstitial path plus a callback that the panel runs when it closes.
 * Static events let other code react when the user taps through a banner or a popup.
 */
using System;
using UnityEngine;

/// <summary>
/// Data for one promoted app. title is a language key passed to ManagerLanguage.GetText, iconApp
/// and banner are sprite names, and playStore is the link opened on tap.
/// </summary>
[Serializable]
public class CustomAd
{
    public string title;
    public string iconApp;
    public string banner;
    public string playStore;
    public string appStore;

    public CustomAd(string title, string iconApp, string banner, string playStore, string appStore)
    {
        this.title = title;
        this.iconApp = iconApp;
        this.banner = banner;
        this.playStore = playStore;
        this.appStore = appStore;
    }
}

public delegate void OnCustomAdsBannerCallBack();
public delegate void OnCustomAdsPopUpCallBack();

public class CustomAdsController : IAds
{
    /// <summary>
    /// Static delegates fired by the widgets through LaunchBannerEvent and LaunchPopUpEvent; both
    /// are null-checked, so firing with no subscriber does nothing.
    /// </summary>
    public static OnCustomAdsBannerCallBack OnCustomAdsBanner;
    public static OnCustomAdsPopUpCallBack OnCustomAdsPopUp;

    private DoSomethingOnCloseAds doSomethingOnCloseAds;
    private GameObject pnInterstitialPurchase;
    private GameObject pnBanner;
    private GameObject currentBannerInScene;
    private GameObject currentAdsInScene;

    public CustomAdsController(GameObject pnInterstitialPurchase, GameObject pnBanner)
    {
        this.pnInterstitialPurchase = pnInterstitialPurchase;
        this.pnBanner = pnBanner;
    }

    public static void LaunchBannerEvent()
    {
        if (OnCustomAdsBanner != null)
            OnCustomAdsBanner();
    }

    public static void LaunchPopUpEvent()
    {
        if (OnCustomAdsPopUp != null)
            OnCustomAdsPopUp();
    }

    public void OnEnable()
    {
    }

    public void OnDisable()
    {
    }

    //Banner
    public void LoadAdBanner()
    {
        ShowAdBanner();
    }

    public void ShowAdBanner()
    {
        // A destroyed Unity object compares equal to null, so after
        // GUIWdCustomBanner.DestroyBanner the next show instantiates a new banner.
        if (currentBannerInScene == null)
            currentBannerInScene = NGUITools.AddChild(UIRootController.currentUIRoot, pnBanner);
        else
            currentBannerInScene.GetComponent<GUIWdCustomBanner>().ShowBanner();
    }

    public void HideAdBanner()
    {
        if (currentBannerInScene != null)
            currentBannerInScene.GetComponent<GUIWdCustomBanner>().HideBanner();
    }

    //Ads Videos
    public void LoadAdVideo()
    {
        ShowAdVideo();
    }

    public void ShowAdVideo()
    {
        // GUIWdCustomAds.Close destroys the panel, so each show after a close instantiates a fresh
        // prefab copy; only a panel hidden with HideIntersticial is reactivated.
        if (currentAdsInScene == null)
            currentAdsInScene = NGUITools.AddChild(UIRootController.currentUIRoot, pnInterstitialPurchase);
        else
            currentAdsInScene.GetComponent<GUIWdCustomAds>().ShowIntersticial();

        // Passing null picks a new random ad and clears any callback left by a rewarded show, so
        // closing a plain interstitial grants nothing.
        currentAdsInScene.GetComponent<GUIWdCustomAds>().Refresh(null);
    }

    //Recompensas
    public void LoadAdVideoWithPostProcess(DoSomethingOnCloseAds doSomethingOnCloseAds)
    {
        // The callback is stored, then handed to the panel in Refresh; the panel runs it when the
        // user closes it.
        this.doSomethingOnCloseAds = doSomethingOnCloseAds;
        ShowAdVideoWithPostProcess();
    }

    public void ShowAdVideoWithPostProcess()
    {
        if (currentAdsInScene == null)
            currentAdsInScene = NGUITools.AddChild(UIRootController.currentUIRoot, pnInterstitialPurchase);
        else
            currentAdsInScene.GetComponent<GUIWdCustomAds>().ShowIntersticial();

        currentAdsInScene.GetComponent<GUIWdCustomAds>().Refresh(doSomethingOnCloseAds);
    }

}
