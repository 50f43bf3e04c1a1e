/*
 * Drives the game through the Play harness and Engine to check its ads: when the banner and
 * interstitials appear, what a rewarded video pays and counts, the in-house ads, the daily tier
 * that sets the video cap and the gap between ads, and what removing ads turns off. Each test
 * begins with Play.Start. It then acts through Play.Input commands or direct calls on the
 * singletons. It reads results from Play.Show text, Play.Coins, manager fields and counts of
 * Engine.Logged lines.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

/// <summary>Ads: banner, interstitial, coins for a video, cross-promotion, tiers, and their rules.</summary>
public class AdsTests
{
	const string BANNER = "(AdMob banner shown)";
	/// <summary>
	/// The keys are read from the managers' own private properties, so seeded prefs use exactly the
	/// keys the managers read. GetUninitializedObject skips every constructor, so the getter sees
	/// all-default fields; this holds only while the key does not depend on state set at
	/// construction.
	/// </summary>
	static readonly string TIER = Key<AdsPlayerManager>("PLAYER_PREFS_KEY"), VIEWS = Key<ManagerAds>("playerPrefsKey");

	/// <summary>A manager's saved-value key, read from its own private property.</summary>
	static string Key<T>(string property) => (string)typeof(T).GetProperty(property, BindingFlags.Instance | BindingFlags.NonPublic)
		.GetValue(RuntimeHelpers.GetUninitializedObject(typeof(T)));

	static ManagerAds Ads => Singleton<ManagerAds>.instance;
	static AdsPlayerManager Tier => Singleton<AdsPlayerManager>.instance;
	/// <summary>
	/// Counts matching lines, not matches, over all of Engine.Logged, so tests compare against
	/// running totals such as 0, then 1, then 2.
	/// </summary>
	static int Logged(string text) => Engine.Logged.Count(l => l.Contains(text));

	static void WatchVideo()
	{
		// The wait lets frames pass so the video's outcome has landed before the caller asserts on
		// coins or views.
		Play.Input("tap wdCoinsByVideo WatchAd");
		Play.Input("wait 1");
	}

	[Fact]
	public void The_banner_shows_in_the_menu_hides_in_the_game_and_never_once_ads_are_removed()
	{
		Play.Start();
		Assert.Contains(BANNER, Play.Show());
		// The banner hides as soon as the game is entered; the wait that follows checks that it
		// stays hidden after loading.
		Play.Input("tap MainMenu GoToPlay");
		Assert.DoesNotContain(BANNER, Play.Show());
		Play.Input("wait 2");
		Assert.DoesNotContain(BANNER, Play.Show());
		Singleton<ManagerScenes>.instance.LoadMainScene(MainScene.MAIN_MENU);
		Play.Input("wait 2");
		Assert.Contains(BANNER, Play.Show());
		// Removing ads in the middle of a run is enough: the next menu visit shows no banner.
		new BillingRemoveAds().Give();
		Play.Input("tap MainMenu GoToMain");
		Assert.DoesNotContain(BANNER, Play.Show());
		Play.NoExceptions();

		// The removed-ads key is written before start, so the first menu must show neither banner
		// nor the in-house banner panel.
		Play.Start(null, () => PlayerPrefs.SetString("com.example.game_ManagerBilling_RemoveAds", "1"));
		string menu = Play.Show();
		Assert.Contains("btnPlay/lblCaption: PLAY", menu);
		Assert.DoesNotContain(BANNER, menu);
		Assert.DoesNotContain("pnCustomBanner", menu);
	}

	[Fact]
	public void An_interstitial_comes_after_a_game_over_and_on_returning_to_the_menu_when_the_chronometer_allows()
	{
		// The game over is raised from the main menu, without the game scene.
		Play.Start();
		// Right after start the chronometer blocks the interstitial. After Engine.Run(60f, 1f) one
		// is shown, and a game over straight after shows none, so showing one restarts the wait.
		GamePlayEvents.GameOver();
		Play.Input("wait 1");
		Assert.Equal(0, Logged("interstitial shown"));
		Engine.Run(60f, 1f);
		GamePlayEvents.GameOver();
		Play.Input("wait 1");
		Assert.Equal(1, Logged("interstitial shown"));
		GamePlayEvents.GameOver();
		Play.Input("wait 1");
		Assert.Equal(1, Logged("interstitial shown"));
		// With the wait elapsed again, the return from the game to the menu shows the second
		// interstitial.
		Engine.Run(300f, 1f);
		Play.Input("tap MainMenu GoToPlay");
		Play.Input("wait 2");
		Singleton<ManagerScenes>.instance.LoadMainScene(MainScene.MAIN_MENU);
		Play.Input("wait 2");
		Assert.Equal(2, Logged("interstitial shown"));
		Play.NoExceptions();
	}

	[Fact]
	public void Watching_a_video_gives_the_reward_once_and_counts_the_view()
	{
		Play.Start();
		Play.Input("tap MainMenu GoToWatchVideo");
		// The widget offers 5 coins; one watch must pay exactly that and count one view.
		Assert.Contains("panelWatchVideo/wdCoinsByVideo/lbCoins: 5", Play.Show());
		WatchVideo();
		Assert.Equal(5, Play.Coins);
		Assert.Equal(1, Ads.currentsAdsView);
		// Closed, the next video loads in the background and the sound stays on.
		Assert.Contains("MasterVol 0, MusicVol 0", Play.Show());
		Play.NoExceptions();
	}

	[Fact]
	public void In_house_ads_show_a_random_ad_open_its_store_reward_on_close_and_the_banner_rotates()
	{
		Play.Start(0.5f);
		// The tier is set by hand, with its values taken as given; after the 2.5 s run the
		// in-house banner must stand in place of the network banner.
		Build.Set(Tier, "currentAdsPlayer", new AdsPlayer(99, 60, 5, 0, 100));
		Engine.Run(2.5f, Program.STEP);
		string menu = Play.Show();
		Assert.Contains("pnCustomBanner(Clone)/spIcon [bgAds", menu);
		Assert.DoesNotContain(BANNER, menu);
		UISprite banner = UnityEngine.Object.FindObjectOfType<GUIWdCustomBanner>().spIcon;
		// Overwriting the sprite name makes a rotation visible, since it must come back to a bgAds
		// sprite.
		banner.spriteName = "old";
		// At time scale 0 the rotation must still happen within 15 s, so its timer does not follow
		// scaled time. The scale is restored to 1 for the steps that follow.
		Time.timeScale = 0;
		Engine.Run(15f, 1f);
		Assert.StartsWith("bgAds", banner.spriteName);
		Time.timeScale = 1;

		Play.Input("tap MainMenu GoToWatchVideo");
		WatchVideo();
		GUIWdCustomAds panel = UnityEngine.Object.FindObjectOfType<GUIWdCustomAds>();
		// The ad is drawn at random, so it is found by the icon the panel shows, and its title and
		// store link are checked against that draw.
		CustomAd ad = Singleton<ManagerCrossPromo>.instance.customAds.First(a => a.iconApp == panel.spIcon.spriteName);
		Assert.Contains("pnCustomAds(Clone)/lblTitle: " + Singleton<ManagerLanguage>.instance.GetText(ad.title), Play.Show());
		Play.Input("tap pnCustomAds Donwload");
		Assert.Equal(1, Logged("OpenURL: " + ad.playStore));
		// Opening the store pays nothing; the 5 coins come only on Close, which also removes the
		// panel.
		Assert.Equal(0, Play.Coins);
		Play.Input("tap pnCustomAds Close");
		Assert.Equal(5, Play.Coins);
		Assert.DoesNotContain("pnCustomAds", Play.Show());
		Play.NoExceptions();
	}

	[Fact]
	public void A_new_day_moves_to_the_tier_of_the_days_played_resets_the_views_and_is_kept()
	{
		string file = Play.PrefsFile();
		// Seeded as the day before, with day 3 and 5 views, the new day gives day 4, a cap of 10
		// and zero views.
		Play.Start(file, () => { Play.Yesterday(); PlayerPrefs.SetString(TIER, "3"); PlayerPrefs.SetString(VIEWS, "5"); });
		Assert.Equal(4, Tier.currentDay);
		Assert.Equal(10, Tier.maxVideosToView);
		Assert.Equal(0, Ads.currentsAdsView);
		Engine.Quit();
		// A restart on the same file keeps day 4 and cap 10, so a second start on the same day
		// does not advance the day again.
		Play.Start(file);
		Assert.Equal(4, Tier.currentDay);
		Assert.Equal(10, Tier.maxVideosToView);
		Play.NoExceptions();
		File.Delete(file);
	}

	[Fact]
	public void The_tier_is_the_first_whose_days_exceed_the_days_played_and_the_last_past_them_all()
	{
		Play.Start();
		// Each case is (stored day, video cap, seconds between ads). Days 0 and 1 share the first
		// tier, day 2 moves to the next, and day 19 gets (5, 30). Days 24 and 40 both get the last
		// tier, (5, 20).
		foreach ((int day, int cap, float seconds) in new[] { (0, 20, 300f), (1, 20, 300f), (2, 15, 180f), (19, 5, 30f), (24, 5, 20f), (40, 5, 20f) })
		{
			Singleton<ManagerPlayerPrefs>.instance.SetInt(TIER, day);
			// Load rereads the stored day, so each SetInt takes effect without a restart.
			Tier.Load();
			Assert.Equal((cap, seconds), (Tier.maxVideosToView, Tier.secondsBetweenAds));
		}
	}

	[Fact]
	public void Past_the_days_cap_the_no_ads_popup_opens_instead_of_a_video()
	{
		Play.Start();
		// From 19 views, one video pays 5 and reaches 20. The next opens the no-ads popup, pays
		// nothing and logs no second video, so 20 is the cap here.
		Ads.currentsAdsView = 19;
		Play.Input("tap MainMenu GoToWatchVideo");
		WatchVideo();
		Assert.Equal((5, 20), (Play.Coins, Ads.currentsAdsView));
		WatchVideo();
		Assert.Contains("pnNoAdsAvailable(Clone)/lblMessage", Play.Show());
		Assert.Equal((5, 20, 1), (Play.Coins, Ads.currentsAdsView, Logged("rewarded video shown")));
	}

	[Fact]
	public void Removed_ads_answer_none_for_banners_and_interstitials_but_not_for_rewarded_videos()
	{
		Play.Start();
		// Running 60 s first means the chronometer would allow an interstitial, so only the
		// removed-ads flag can be what blocks it.
		Engine.Run(60f, 1f);
		Singleton<ManagerBilling>.instance.HasBuyRemoveAds = true;
		Assert.Equal(ADS_TYPE_CONTROLLER.NONE, Tier.nextType(bannerType: true));
		// Rewarded videos still come from ADMOB after ads are removed, while the gap between ads
		// reads -1.
		Assert.Equal(ADS_TYPE_CONTROLLER.ADMOB, Tier.nextType(bannerType: false));
		Assert.Equal(-1, Tier.secondsBetweenAds);
		Ads.LoadNewAdInterstitial();
		Ads.LoadAdBanner();
		Play.Input("wait 1");
		Assert.Equal(0, Logged("interstitial shown"));
		Assert.DoesNotContain(BANNER, Play.Show());
	}

	[Fact]
	public void A_reward_is_given_once_per_video_and_each_video_counts_once()
	{
		Play.Start();
		Play.Input("tap MainMenu GoToWatchVideo");
		WatchVideo();
		// Raising the rewarded flag after the video was already paid must not pay again. The next
		// video pays and counts normally, giving 10 coins and 2 views.
		Ads.adsController.admobController.isRewardedWell = true;
		Play.Input("wait 1");
		Assert.Equal((5, 1), (Play.Coins, Ads.currentsAdsView));
		WatchVideo();
		Assert.Equal((10, 2), (Play.Coins, Ads.currentsAdsView));
	}
}
