/*
 * Keeps the ad banner hidden while this widget is active. It hides the banner on enable, and again
 * whenever a GUIWdLoadBanner raises its disable event or another GUIWdHideBanner is disabled.
 */
using UnityEngine;

public class GUIWdHideBanner : MonoBehaviour
{
    public delegate void DisableHideBannerCallBack();

    public static DisableHideBannerCallBack OnDisableHideBanner;

    void OnEnable()
    {
        OnDisableHideBanner += Refresh;
        GUIWdLoadBanner.OnDisableLoadBanner += Refresh;
        Refresh();
    }

    void OnDisable()
    {
        OnDisableHideBanner -= Refresh;
        GUIWdLoadBanner.OnDisableLoadBanner -= Refresh;
        // Unsubscribes itself first, so the event reaches only the instances still active and they
        // hide the banner again.
        if (OnDisableHideBanner != null)
            OnDisableHideBanner();
    }

    private void Refresh()
    {
        if (Singleton<ManagerAds>.instance != null)
            Singleton<ManagerAds>.instance.HideAdBanner();
    }
}
