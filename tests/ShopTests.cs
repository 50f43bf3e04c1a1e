/*
 * Drives the game through the Play harness to check the shop screen, bundle offers and their
 * timers, the values read from the economy file, the testing panel and the outcome of each
 * purchase. Most tests start the game, type taps, search the text from Play.Show for widget paths
 * and labels, and then read manager singletons directly. The store's answer is a static setting.
 * Tests switch it to Paid or Cancelled and put Failed back in a finally, so the next test meets a
 * failing store. Tests that need saves across restarts share a prefs file from Play.PrefsFile and
 * delete it at the end.
 */
using System;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

/// <summary>The shop, the offers, the economy data and the testing panel.</summary>
public class ShopTests
{
	/// <summary>Puts a saved timer's save back in time, as if the game had been closed until `left` seconds remain.</summary>
	static void Age(string key, float left)
	{
		// The stored key is the bundle identifier followed by the suffix passed in, so callers
		// pass only the suffix.
		key = Application.bundleIdentifier + key;
		ChronometerItemsData d = JsonUtility.FromJson<ChronometerItemsData>(PlayerPrefs.GetString(key));
		// Moving savedTicks back by timeLeft minus left is what makes the timer come up with left
		// seconds. With timeLeft 100 and left 6, the save moves back 94 s, or 940,000,000 ticks at
		// 10,000,000 ticks per second.
		d.savedTicks -= (long)((d.timeLeft - left) * TimeSpan.TicksPerSecond);
		PlayerPrefs.SetString(key, JsonUtility.ToJson(d));
	}

	/// <summary>
	/// Reads the unlock flag of the item a bundle offers from the manager for its type. Any type
	/// other than SUIT, GUN and THROWABLE is looked up as an enemy.
	/// </summary>
	static bool Unlocked(Bundle b) => b.bundleType switch
	{
		BundlePurchaseItemType.SUIT => Singleton<ManagerSuit>.instance.GetSuitById(b.idPurchaseableType).unlock,
		BundlePurchaseItemType.GUN => Singleton<ManagerWeapon>.instance.GetWeaponGunById(b.idPurchaseableType).unlock,
		BundlePurchaseItemType.THROWABLE => Singleton<ManagerWeapon>.instance.GetWeaponThrowableById(b.idPurchaseableType).unlock,
		_ => Singleton<ManagerEnemy>.instance.GetEnemyById(b.idPurchaseableType).unlock,
	};

	[Fact]
	public void Shop_rows_show_price_and_amount_and_a_paid_store_gives_the_bundle_coins_and_no_ads()
	{
		Play.Start();
		Play.Input("tap MainMenu GoToShop");
		string shop = Play.Show();
		Assert.Contains("gridView/wdPackSTARTER/lbPrice: 0.99 EUR", shop);
		Assert.Contains("gridView/wdPackMEGA/lblVirtual: 500", shop);
		Assert.Contains("gridView/wdRemoveAds/lbPrice: 4.99 EUR", shop);
		// ActiveBundle is called directly so that currentBundle holds a chosen offer before the
		// popup opens, and its item is checked to be still locked.
		Singleton<ManagerBundle>.instance.ActiveBundle();
		Bundle bundle = Singleton<ManagerBundle>.instance.currentBundle;
		Assert.False(Unlocked(bundle));
		// With a Paid answer every store purchase in the block succeeds. The finally restores
		// Failed even when an assertion throws.
		AppStore.Answer = AppStore.PurchaseResult.Paid;
		try
		{
			Play.Input("tap pnBundle ShowPopUp");
			Play.Input("tap pnBundlePopUp Buy");
			Assert.True(Unlocked(bundle));
			// Coins start at 0, so after the bundle the balance equals the bundle's price amount.
			// The MEGA pack then adds the 500 its row shows, as the next check expects.
			Assert.Equal(bundle.price.amount, Play.Coins);
			shop = Play.Show();
			Assert.Contains("pnBuyRightMarket(Clone)/lbMessage: Purchase completed", shop);
			// Once the bundle is bought, the bundle panel shows its no-offer widget instead.
			Assert.Contains("pnBundle/wdOffer/lblNoOffer", shop);
			Play.Input("tap wdPackMEGA Buy");
			Assert.Equal(bundle.price.amount + 500, Play.Coins);
			Play.Input("tap wdRemoveAds Buy");
			Play.Input("tap MainMenu GoToMain");
			Assert.DoesNotContain("(AdMob banner shown)", Play.Show());
			Play.Input("tap MainMenu GoToShop");
			Assert.Contains("gridView/wdRemoveAds/lbPrice: Purchased", Play.Show());
		}
		finally { AppStore.Answer = AppStore.PurchaseResult.Failed; }
		Play.NoExceptions();
	}

	[Fact]
	public void The_starter_offer_counts_down_goes_and_a_bundle_of_a_locked_item_follows_across_restarts()
	{
		// The prefs file keeps the saves between the restarts below and is deleted in the finally.
		string prefs = Play.PrefsFile();
		try
		{
			Play.Start(prefs);
			Play.Input("tap MainMenu GoToShop");
			Play.Input("tap pnBundle ShowPopUp");
			Play.Input("wait 60");
			string offer = Play.Show();
			Assert.Contains("pnBundle/wdBundle/lbTitle: Starter offer", offer);
			// The countdown is matched only to its tens of seconds, so any reading from 23:58:50
			// to 23:58:59 passes after the 60 s wait.
			Assert.Contains("pnBundle/wdBundle/lbCrono: 23:58:5", offer);
			Assert.Contains("pnBundlePopUp(Clone)/lbHardAmount: 50", offer);
			Assert.Contains("pnBundlePopUp(Clone)/lbCrono: 23:58:5", offer);
			Engine.Quit();
			// The game restarts on the same prefs with the starter timer aged to 6 s left. The
			// label then reads 00:00:0x, and six more seconds end the offer.
			Play.Start(prefs, () => Age("_IAPChronometer", 6));
			Play.Input("tap MainMenu GoToShop");
			Assert.Contains("pnBundle/wdBundle/lbCrono: 00:00:0", Play.Show());
			Play.Input("wait 6");
			Assert.Contains("pnBundle/wdOffer/lblNoOffer", Play.Show());
			Assert.Null(Singleton<ManagerBundle>.instance.currentBundle);
			Engine.Quit();
			// The waiting timer, aged to 1 s left, runs out after the restart and brings in a
			// limited offer for a still-locked item.
			Play.Start(prefs, () => Age("_IAPChronometer_WAITING", 1));
			Play.Input("tap MainMenu GoToShop");
			Play.Input("tap pnBundle ShowPopUp");
			Bundle bundle = Singleton<ManagerBundle>.instance.currentBundle;
			offer = Play.Show();
			Assert.Contains("pnBundle/wdBundle/lbTitle: Limited offer", offer);
			// The offer icon carries the id of the offered item.
			Assert.Contains("pnBundle/wdBundle/spIcon [" + bundle.idPurchaseableType + "]", offer);
			Assert.Contains("pnBundlePopUp(Clone)/lbBundlePrice: 4.99 EUR", offer);
			Assert.False(Unlocked(bundle));
			Play.NoExceptions();
			// A cut-off save of the offer or of an enemy loads their defaults.
			Play.Start(null, () =>
			{
				// Both saves are cut off inside a token, so neither parses.
				PlayerPrefs.SetString(Application.bundleIdentifier + "_ManagerBundle", "{\"isStarterPack\":fal");
				PlayerPrefs.SetString("garbefen.zombie.survival.Enemy_zombie_lento", "{\"unlock\":tr");
			});
			Play.Input("tap MainMenu GoToShop");
			// The starter title shows that the bundle save fell back to its starter state.
			Assert.Contains("pnBundle/wdBundle/lbTitle: Starter offer", Play.Show());
			Play.NoExceptions();
		}
		finally { File.Delete(prefs); }
	}

	[Fact]
	public void Every_DAO_hands_the_game_the_values_of_Economy_json()
	{
		Resources.Load<TextAsset>("Economy");
		// The edited Economy.json goes to a new temp directory named with a GUID. The resources
		// path points there only inside the try and is restored before the directory is removed.
		string original = Engine.ResourcesPath, dir = Path.Combine(Path.GetTempPath(), "shop-j13-" + Guid.NewGuid());
		Directory.CreateDirectory(dir);
		// Localization.txt is copied unchanged because the whole resources path moves to the new
		// directory.
		File.Copy(Path.Combine(original, "Localization.txt"), Path.Combine(dir, "Localization.txt"));
		JObject e = JObject.Parse(File.ReadAllText(Path.Combine(original, "Economy.json")));
		// Row 4 of billing_pack is the pack shown as wdPackMEGA, as the 555 check below reads.
		e["billing_pack"][4]["amount"] = 555;
		e["starter_pack"][0]["value_1"] = 55;
		// A 100 s starter timer reads 00:01:3x, that is 90 to 99 s left, once startup has taken
		// under ten seconds.
		e["starter_pack"][0]["timer"] = 100;
		// Equal minimum and maximum fix the cooldown at 30 s. Waiting 130 s then covers the rest
		// of the starter timer plus the cooldown, so a limited offer must be showing.
		e["bundle_offer_parameters"][0]["cooldown_min"] = e["bundle_offer_parameters"][0]["cooldown_max"] = 30;
		// The first four bundles all get 33, so the discount check passes whichever of them is
		// chosen.
		e["bundles"][0]["discount"] = e["bundles"][1]["discount"] = e["bundles"][2]["discount"] = e["bundles"][3]["discount"] = 33;
		e["ads"][0]["video_reward_sc"] = 6;
		e["ads_player"][0]["max_video_views"] = 21;
		e["achievement"][0]["amount_to_reach"] = 501;
		e["daily_mission"][0]["amount_to_reach"] = 11;
		e["daily_gifts"][0]["reward_amount"] = 6;
		foreach (JToken row in e["enemy"]) row["price"] = 40;
		foreach (string section in new[] { "suit", "weapon_gun", "weapon_throwable" })
			foreach (JToken row in e[section]) if ((int)row["level"] == 0) row["price"] = 41;
		File.WriteAllText(Path.Combine(dir, "Economy.json"), e.ToString());
		try
		{
			Engine.ResourcesPath = dir;
			Play.Start();
			Play.Input("tap MainMenu GoToShop");
			string shop = Play.Show();
			Assert.Contains("gridView/wdPackMEGA/lblVirtual: 555", shop);
			Assert.Contains("pnBundle/wdBundle/lbCrono: 00:01:3", shop);
			Assert.Equal(40, Singleton<ManagerEnemy>.instance.GetEnemyById("zombie_fuerte").price.amount);
			Assert.Equal(41, Singleton<ManagerSuit>.instance.GetSuitById("traje_rojo").price.amount);
			Assert.Equal(41, Singleton<ManagerWeapon>.instance.GetWeaponGunById("arma_rayos_rojos").price.amount);
			Assert.Equal(41, Singleton<ManagerWeapon>.instance.GetWeaponThrowableById("arma_bola_fuego").price.amount);
			Assert.Equal(6, Singleton<ManagerAds>.instance.priceGiveAllCurrency.amount);
			Assert.Equal(21, Singleton<AdsPlayerManager>.instance.maxVideosToView);
			Assert.Equal(501, Singleton<EconomyManager>.instance.achievementDAO.LoadByType(AchievementType.SHOOT)[0].amountToReach);
			// Build.Get fetches the manager's shootInGame field by name. Its first mission must
			// carry the 11 from daily_mission row 0.
			Assert.Equal(11, ((System.Collections.Generic.List<DailyMission>)Build.Get(Singleton<ManagerDailyMission>.instance, "shootInGame"))[0].amountToReach);
			Assert.Equal(6, Singleton<ManagerDailyGift>.instance.gifts[0].reward.amount);
			Play.Input("tap pnBundle ShowPopUp");
			// 55 comes from value_1 of starter_pack row 0.
			Assert.Contains("pnBundlePopUp(Clone)/lbHardAmount: 55", Play.Show());
			Play.Input("wait 130");
			shop = Play.Show();
			Assert.Contains("pnBundle/wdBundle/lbTitle: Limited offer", shop);
			Assert.Contains("pnBundle/wdBundle/lbDiscount: 33", shop);
			Play.NoExceptions();
		}
		finally { Engine.ResourcesPath = original; Directory.Delete(dir, true); }
	}

	[Fact]
	public void The_testing_panel_gives_coins_and_gifts_in_a_development_build_and_hides_in_a_release_build()
	{
		// The callback sets the development flag before the game starts. The second start passes
		// no callback, and the panel must then be absent.
		Play.Start(null, () => Engine.DevelopmentBuild = true);
		Play.Input("tap Testing OpenPanelTesting");
		Assert.Contains("Testing/pnTesting/btnGiveCoin500/lblCaption: +500", Play.Show());
		foreach (string m in new[] { "GiveCoin", "GiveCoin500", "GiveCoin1000", "SimulateNewDay", "EnableNextGift" })
			Play.Input("tap Testing " + m);
		// 500 plus 1000 leaves 100 for GiveCoin, so the three coin taps take the balance from 0 to
		// 1600.
		Assert.Contains("panelMain/Coins/lblCoins: 1600", Play.Show());
		// After the new day and the next-gift tap, the first two gifts are CURRENT and the third
		// is still WAITING.
		Assert.Equal(new[] { DailyRewardStatus.CURRENT, DailyRewardStatus.CURRENT, DailyRewardStatus.WAITING },
			Singleton<ManagerDailyGift>.instance.gifts.GetRange(0, 3).ConvertAll(g => g.status));
		Play.Start();
		Assert.DoesNotContain("Testing", Play.Show());
		// A tap typed at the hidden panel is refused with this exact message and gives no coins.
		Assert.Equal("no active object Testing\n", Play.Input("tap Testing GiveCoin1000"));
		Assert.Equal(0, Play.Coins);
	}

	[Fact]
	public void A_timer_fires_once_stays_run_out_until_reloaded_and_the_waiting_and_negative_ones_stay_quiet()
	{
		Play.Start(0.5f);
		// The timer lasts 2 s. 1.5 s does not reach the end, the next 1 s (2.5 s in all) fires it,
		// and the 5 s after that do not fire it again.
		ChronometerItemsController c = new ChronometerItemsController("t", 2, 0);
		c.Load(false);
		Assert.False(c.AddTime(1.5));
		Assert.True(c.AddTime(1));
		Assert.False(c.AddTime(5));
		Assert.True(c.data.isAvailable);
		// A second controller on the same key loads the run-out state and stays silent until
		// Reload. After that, 2.5 s passes the 2 s end again.
		ChronometerItemsController loaded = new ChronometerItemsController("t", 2, 0);
		loaded.Load(false);
		Assert.False(loaded.AddTime(5));
		loaded.Reload();
		Assert.True(loaded.AddTime(2.5));
		// A timer loaded as waiting, or given a negative duration, does not fire even after 10 s
		// or a million seconds.
		ChronometerItemsController waiting = new ChronometerItemsController("w", 2, 0), never = new ChronometerItemsController("n", -1, 5);
		waiting.Load(true);
		never.Load(false);
		Assert.False(waiting.AddTime(10) || never.AddTime(1e6));
	}

	[Fact]
	public void The_unpaid_or_cancelled_store_gives_nothing_for_a_pack_remove_ads_or_a_bundle()
	{
		Play.Start();
		Play.Input("tap MainMenu GoToShop");
		// Under the default Failed answer each of the four taps fails. The popup left up names the
		// starter pack, which is what the last tap on the bundle popup tried to buy.
		foreach (string buy in new[] { "wdPackULTIMATED Buy", "wdRemoveAds Buy", "pnBundle ShowPopUp", "pnBundlePopUp Buy" })
			Play.Input("tap " + buy);
		Assert.Contains("pnBuyWrongMarket(Clone)/lbItem: Starter pack", Play.Show());
		Assert.Contains("pnBuyWrongMarket(Clone)/lbMessage: Purchase failed", Play.Show());
		// A cancelled purchase must give nothing either, and Failed is restored in the finally.
		AppStore.Answer = AppStore.PurchaseResult.Cancelled;
		try { Play.Input("tap wdPackULTIMATED Buy"); }
		finally { AppStore.Answer = AppStore.PurchaseResult.Failed; }
		// Typed input reaches only what is on the screen, not the handlers a purchase calls.
		Assert.Equal("no active object ManagerBundle\n", Play.Input("tap ManagerBundle GiveCurrentBundle"));
		// Nothing was given: no coins, no remove-ads flag, and the bundle is still on offer.
		Assert.Equal(0, Play.Coins);
		Assert.False(Singleton<ManagerBilling>.instance.HasBuyRemoveAds);
		Assert.NotNull(Singleton<ManagerBundle>.instance.currentBundle);
		Assert.DoesNotContain("pnBuyRightMarket", Play.Show());
		Play.NoExceptions();
	}

	[Fact]
	public void GetBundles_and_the_billing_lists_skip_rows_with_no_value()
	{
		// The economy is built in memory from one starter row and three bundle rows, the middle
		// one with value_1 0.
		EconomyBO e = new EconomyBO
		{
			starter_pack = new[] { new BundleStarterBO { bundle_id = "s", console_id = "s_1", item_1 = "HARD", value_1 = 5, timer = 9 } },
			bundles = new[] { new BundleBO { bundle_id = "a", console_id = "c", item_1 = "HARD", value_1 = 100 },
				new BundleBO { bundle_id = "none", console_id = "c0", item_1 = "HARD", value_1 = 0 },
				new BundleBO { bundle_id = "b", console_id = "c", item_1 = "HARD", value_1 = 200 } },
		};
		BundleDAO dao = new BundleDAO(e);
		// GetBundles drops the starter row and the value 0 row. It prefixes each bundle_id to form
		// the id and uses value_1 as the price amount.
		Assert.Equal(new[] { "aom.zombie.survival.a:100", "aom.zombie.survival.b:200" }, dao.GetBundles().ConvertAll(b => b.id + ":" + b.price.amount));
		// The billing list puts the starter pack first, then the two bundles that have a value.
		Assert.Equal(new[] { "aom.zombie.survival.s", "aom.zombie.survival.a", "aom.zombie.survival.b" }, Array.ConvertAll(dao.GetBundlesToBillingManager(), b => b.id));
		// The fake list uses console ids. Bundles a and b share c, which appears once.
		Assert.Equal(new[] { "s_1", "c" }, Array.ConvertAll(dao.GetBundlesFakeToBillingManager(), b => b.id));
	}

	[Fact]
	public void ActiveBundle_with_no_locked_item_above_the_balance_offers_none()
	{
		Play.Start();
		// With 1000 hard coins given, no locked item is priced above the balance. ActiveBundle
		// then leaves currentBundle null and the starter flag off, and the shop shows neither
		// bundle widget nor popup.
		Singleton<ManagerBilling>.instance.Give(CurrencyType.HARD, 1000);
		Play.Input("tap MainMenu GoToShop");
		Singleton<ManagerBundle>.instance.ActiveBundle();
		Assert.Null(Singleton<ManagerBundle>.instance.currentBundle);
		Assert.False(Singleton<ManagerBundle>.instance.data.isStarterPack);
		Play.Input("tap pnBundle ShowPopUp");
		string shop = Play.Show();
		Assert.Contains("pnBundle/wdOffer/lblNoOffer", shop);
		Assert.DoesNotContain("wdBundle", shop);
		Assert.DoesNotContain("pnBundlePopUp", shop);
		Play.NoExceptions();
	}
}
