/*
 * Tracks a day counter kept in player prefs and uses it to pick an ad tier, then weights each ad
 * request between AdMob and the custom source by that tier's percentages. Load takes the tier
 * table from the economy data, reads the counter and selects the tier. Each new-day event
 * increments the counter, reselects the tier and saves.
 */
using System;
using UnityEngine;

[Serializable]
public class AdsPlayerManager : Singleton<AdsPlayerManager>
{
	public int currentDay;

	[SerializeField] private AdsPlayer currentAdsPlayer;

	[SerializeField] private AdsPlayer[] adsPlayer =
	{
		new AdsPlayer(2, 300, 20, 100, 0),
		new AdsPlayer(4, 180, 15, 90, 10),
		new AdsPlayer(10, 60, 10, 75, 25),
		new AdsPlayer(20, 30, 5, 65, 35),
		new AdsPlayer(25, 20, 5, 60, 40)
	};

	public int maxVideosToView => currentAdsPlayer.maxVideosView;
	/// <summary>
	/// Gives -1 once remove-ads is bought, in place of the tier's gap.
	/// </summary>
	public float secondsBetweenAds => Singleton<ManagerBilling>.instance.HasBuyRemoveAds ? -1 : currentAdsPlayer.secondsBetweenAds;

	/// <summary>
	/// Only banner requests become NONE after remove-ads is bought; other requests still get a
	/// source.
	/// </summary>
	public ADS_TYPE_CONTROLLER nextType(bool bannerType)
	{
		if (bannerType)
		{
			return Singleton<ManagerBilling>.instance.HasBuyRemoveAds
				? ADS_TYPE_CONTROLLER.NONE
				: this.nextType();
		}
		else
		{
			return this.nextType();
		}
	}

	private ADS_TYPE_CONTROLLER nextType()
	{
		int index = RandomCustom.RandomByFrecuency(new float[] { currentAdsPlayer.percentageOutside, currentAdsPlayer.percentageInside });

		// A zero inside percentage forces ADMOB whatever is drawn, so the default first tier (100,
		// 0) always yields ADMOB.
		return index == 0 || currentAdsPlayer.percentageInside == 0 ? ADS_TYPE_CONTROLLER.ADMOB : ADS_TYPE_CONTROLLER.CUSTOM;
	}

	private string PLAYER_PREFS_KEY => @"aom.zombie.survival._AdsPlayer_key";

	private void OnEnable()
	{
		ManagerTime.OnNewDay += this.OnNewDay;
		AutoSaveLoadController.OnAutoLoad += this.Load;
	}

	private void OnDisable()
	{
		ManagerTime.OnNewDay -= this.OnNewDay;
		AutoSaveLoadController.OnAutoLoad -= this.Load;
	}

	private void Start()
	{
		this.Load();
	}

	private void OnNewDay()
	{
		currentDay++;

		// Picks the first tier whose days exceed the day count, so tiers must stay sorted by
		// ascending days. With the default table, days 0–1 use the first tier and day 3 the
		// second; past the last tier the last one stays.
		currentAdsPlayer = Array.Find(adsPlayer, x => x.days > currentDay) ?? adsPlayer[adsPlayer.Length - 1];

		this.Save();
	}

	public void Save()
	{
		Singleton<ManagerPlayerPrefs>.instance.SetInt(PLAYER_PREFS_KEY, currentDay);

	}

	public void Load()
	{
		// Replaces the serialized default table before the tier lookup below.
		adsPlayer = Singleton<EconomyManager>.instance.adsDAO.GetAdsPlayers();

		// With no saved key the counter starts at day 0.
		currentDay = Singleton<ManagerPlayerPrefs>.instance.GetInt(PLAYER_PREFS_KEY, 0);

		currentAdsPlayer = Array.Find(adsPlayer, x => x.days > currentDay) ?? adsPlayer[adsPlayer.Length - 1];
	}
}
