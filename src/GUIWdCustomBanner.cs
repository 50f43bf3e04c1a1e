/*
 * Cross-promotion banner that switches to a random ad's banner sprite on enable, and again every
 * TIME_BETWEEN_REFRESH_BANNER seconds while active. HideBanner deactivates the object, which in
 * Unity runs OnDisable and stops the refresh coroutine. ShowBanner reruns OnEnable, which
 * refreshes at once and restarts the timer.
 */
using System.Collections;
using UnityEngine;

public class GUIWdCustomBanner : MonoBehaviour
{
    public UISprite spIcon;
    private CustomAd customAd;
    private bool isEnable = true;
    /// <summary>
    /// The initial 15 is overwritten from ManagerCrossPromo on every enable.
    /// </summary>
    private float time = 15;

    void OnEnable()
    {
        isEnable = true;
        Refresh();
        time = Singleton<ManagerCrossPromo>.instance.TIME_BETWEEN_REFRESH_BANNER;
        StartCoroutine(TimeToReload());
    }

    void OnDisable()
    {
        isEnable = false;
        StopAllCoroutines();
    }

    private void Refresh()
    {
        customAd = Singleton<ManagerCrossPromo>.instance.GetRandomAd();
        spIcon.spriteName = customAd.banner;
    }

    public void Donwload()
    {
        CustomAdsController.LaunchBannerEvent();
        Application.OpenURL(customAd.playStore);
    }

    public void DestroyBanner()
    {
        Destroy(gameObject);
    }

    public void HideBanner()
    {
        gameObject.SetActive(false);
    }

    public void ShowBanner()
    {
        gameObject.SetActive(true);
    }

    IEnumerator TimeToReload()
    {
        while (isEnable)
        {
            // The loop condition is checked only after each wait; on disable, StopAllCoroutines
            // ends the loop before it gets there.
            yield return CoroutineUtil.WaitForUnscaledSeconds(time);
            Refresh();
        }
    }
}
