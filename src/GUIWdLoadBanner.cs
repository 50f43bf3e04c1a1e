using UnityEngine;

/// <summary>
/// Asks for the banner while this widget is active and again whenever one of these widgets, or a
/// GUIWdHideBanner, is disabled. The twin of GUIWdHideBanner.
/// </summary>
public class GUIWdLoadBanner : MonoBehaviour
{
    public delegate void DisableLoadBannerCallBack();

    public static DisableLoadBannerCallBack OnDisableLoadBanner;

    void OnEnable()
    {
        OnDisableLoadBanner += Refresh;
        GUIWdHideBanner.OnDisableHideBanner += Refresh;
        Refresh();
    }

    void OnDisable()
    {
        OnDisableLoadBanner -= Refresh;
        GUIWdHideBanner.OnDisableHideBanner -= Refresh;
        if (OnDisableLoadBanner != null)
            OnDisableLoadBanner();
    }

    private void Refresh()
    {
        if (Singleton<ManagerAds>.instance != null)
            Singleton<ManagerAds>.instance.LoadAdBanner();
    }
}
