/*
 * Widget that shows how much currency a rewarded video grants, and starts that video when the user
 * chooses to watch.
 */
using UnityEngine;

public class GUIWdCoinsByVideo : MonoBehaviour {
    public UILabel lbCoins;

    void OnEnable()
    {
        lbCoins.text = Singleton<ManagerAds>.instance.priceGiveAllCurrency.amount.ToString("N0", Singleton<GUIUtilsManager>.instance.ci);
    }

    public void WatchAd()
    {
        Singleton<ManagerAds>.instance.LoadVideoReward_GiveAllCurrency();
    }
}
