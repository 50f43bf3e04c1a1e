/*
 * Panel for one cross-promotion interstitial. Refresh fills it with a random CustomAd and keeps
 * the close callback. Close runs that callback and destroys the panel, and Donwload fires the
 * popup event and opens the ad's store link. CustomAdsController creates the panel and reactivates
 * it through ShowIntersticial.
 */
using UnityEngine;

public class GUIWdCustomAds : MonoBehaviour {
    public UILabel lblTitle;
    public UISprite spIcon;
    public UISprite spIconStore;
    private DoSomethingOnCloseAds doSomethingOnCloseAds;
    private CustomAd customAd;

    public void Refresh(DoSomethingOnCloseAds doSomethingOnCloseAds)
    {
        customAd = Singleton<ManagerCrossPromo>.instance.GetRandomAd();
        this.doSomethingOnCloseAds = doSomethingOnCloseAds;
        lblTitle.text = Singleton<ManagerLanguage>.instance.GetText(customAd.title);
        spIcon.spriteName = customAd.iconApp;
        spIconStore.spriteName = "IconPlayStore";
    }

    public void Close()
    {
        // The callback is null for plain interstitials, which CustomAdsController refreshes with
        // null.
        if (doSomethingOnCloseAds != null)
            doSomethingOnCloseAds();

        Destroy(gameObject);
    }

    public void Donwload()
    {
        CustomAdsController.LaunchPopUpEvent();
        Application.OpenURL(customAd.playStore);
    }

    public void HideIntersticial()
    {
        gameObject.SetActive(false);
    }

    public void ShowIntersticial()
    {
        gameObject.SetActive(true);
    }
}
