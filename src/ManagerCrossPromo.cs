/*
 * Holds the fixed list of apps that the custom ads promote, and the banner refresh interval.
 * GUIWdCustomAds and GUIWdCustomBanner call GetRandomAd every time they refresh.
 */
using UnityEngine;

public class ManagerCrossPromo : Singleton<ManagerCrossPromo>
{
    /// <summary>
    /// Seconds between banner refreshes; GUIWdCustomBanner copies it on enable, so a change takes
    /// effect only on the banner's next enable.
    /// </summary>
    public float TIME_BETWEEN_REFRESH_BANNER = 15;

    public CustomAd[] customAds = new CustomAd[]
    {
        new CustomAd("WaterRingToss", "IconAros", "bgAdsWaterRingToss", "https://play.google.com/store/apps/details?id=org.garbefen.waterringtoss", "https://itunes.apple.com/us/app/water-ring-toss/id1037517516?l=es&ls=1&mt=8"),
        new CustomAd("TicTacToe", "IconTicTacToe", "bgAdsTicTacToe", "https://play.google.com/store/apps/details?id=org.garbefen.tictactoecartoons", string.Empty),
        new CustomAd("Memorama", "IconMemorama", "bgAdsMemorama", "https://play.google.com/store/apps/details?id=garbefen.memoramacartoons", "https://itunes.apple.com/us/app/memorama-cartoon/id1025524690?l=es&ls=1&mt=8"),
        new CustomAd("CatRun", "IconCatRun", "bgAdsCatRun", "https://play.google.com/store/apps/details?id=garbefen.cat.run", string.Empty),
        new CustomAd("SpaceInvaders", "IconSpaceInvaders", "bgAdsSpaceInvaders", "https://play.google.com/store/apps/details?id=org.garbefen.spaceinvaders.shootthesphere", string.Empty)
    };

    public CustomAd GetRandomAd()
    {
        // The int overload of Random.Range excludes its maximum, so with five entries the index is
        // 0 to 4, each equally likely; an empty array would throw.
        return customAds[Random.Range(0, customAds.Length)];
    }
}
