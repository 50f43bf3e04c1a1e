using UnityEngine;

/// <summary>
/// Singleton holding the cooldown that gates interstitials: ManagerAds shows one only while
/// isAdsAvailable is true and calls Reload right after. Load replaces the chronometer with a new
/// ChronometerItemsController keyed by KEY_PLAYER_PREFS, built from
/// AdsPlayerManager.secondsBetweenAds and the first-interstitial time in the economy data, and then
/// calls its Load(false). It runs on Start and on every auto-load event.
/// </summary>
public class ManagerAdsChronometer : Singleton<ManagerAdsChronometer>, ITimeable
{
    [SerializeField]
    private ChronometerItemsController chrono;

    private string KEY_PLAYER_PREFS { get { return "garbefen.zombie.survival._ManagerAdsChronometer"; } }

    public bool isAdsAvailable { get { return chrono.data.isAvailable; } }

    void OnEnable()
    {
        AutoSaveLoadController.OnAutoLoad += Load;
        ManagerPlayerPrefs.OnStopSave += OnStopSave;
    }

    void OnDisable()
    {
        AutoSaveLoadController.OnAutoLoad -= Load;
        ManagerPlayerPrefs.OnStopSave -= OnStopSave;
    }

    void Start()
    {
        Load();
    }


    public void Reload()
    {
        chrono.Reload();
    }

    public void AddTime(double timeAmount)
    {
        chrono.AddTime(timeAmount);
    }

    /// <summary>
    /// Passes the player-prefs save-stop signal straight to the chronometer.
    /// </summary>
    void OnStopSave(bool mustStopToSave)
    {
        chrono.StopSave(mustStopToSave);
    }

    void Load()
    {
        chrono = new ChronometerItemsController(KEY_PLAYER_PREFS, Singleton<AdsPlayerManager>.instance.secondsBetweenAds, Singleton<EconomyManager>.instance.adsDAO.GetTimeFirstIntersticial());
        chrono.Load(false);
    }
}
