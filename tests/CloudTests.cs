/*
 * Tests sign-in and the cloud copy of the prefs: when the copy is saved, the conflict panels shown
 * for a copy from another device or account, and the gates on saving and reading. Each test starts
 * the game as a named account, or none, on a fresh install or on its own prefs file. Cloud reads
 * back what SavedGamesService holds for an account. xUnit builds a new instance for each test, so
 * the constructor and Dispose run around every test.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using SavedGames;
using UnityEngine;
using Xunit;

/// <summary>Sign-in and the cloud copy, each run a device started from the start scene.</summary>
public class CloudTests : IDisposable
{
	/// <summary>
	/// Dispose removes this file and the .old copy that one test makes; File.Delete does not throw
	/// when a file is absent.
	/// </summary>
	readonly string file = Play.PrefsFile();

	public CloudTests() => SavedGamesService.Folder = null;
	public void Dispose() { foreach (string f in new[] { file, file + ".old" }) File.Delete(f); }

	/// <summary>The game started as the account (none: sign-in fails) with the prefs of file (none: a fresh install).</summary>
	static void Run(string account, string prefs = null) => Play.Start(prefs, () => { Engine.Account = account; Engine.DevelopmentBuild = true; });

	/// <summary>
	/// Only a tap that Play.Input answers with no text passes, so any reply fails the test at once.
	/// </summary>
	static void Tap(string line) => Assert.Equal("", Play.Input("tap " + line));

	/// <summary>Through a loading screen (to the game), where the cloud copy is saved.</summary>
	static void Load() { Tap("MainMenu GoToPlay"); Play.Input("wait 2"); }

	static PlayerPrefStore Cloud(string account)
	{
		PlayerPrefStore store = null;
		// A null payload means the account has no copy, and store stays null; otherwise the JSON
		// fills a new PlayerPrefStore.
		SavedGamesService.Read(account, d => { if (d != null) JsonUtility.FromJsonOverwrite(Encoding.UTF8.GetString(d), store = new PlayerPrefStore()); });
		// One engine step lets the read's callback run before store is returned.
		Engine.Step(Program.STEP);
		return store;
	}

	static ManagerPlayerPrefs Prefs => Singleton<ManagerPlayerPrefs>.instance;

	[Fact]
	public void No_copy_the_next_loading_screen_saves_a_snapshot_of_every_key()
	{
		Run("alice");
		Assert.Equal("alice", Prefs.dataManager.idGooglePlay);
		// Signing in alone saves nothing. The loading screen writes the copy, with the coins, the
		// local id and every key in the same order.
		Assert.Null(Cloud("alice"));
		Tap("Testing GiveCoin500");
		Load();
		PlayerPrefStore copy = Cloud("alice");
		Assert.Equal(500, copy.hardCurrency);
		Assert.Equal(Prefs.dataManager.id, copy.id);
		Assert.Equal(Prefs.dataManager.keys, copy.objects.Select(o => o.name));
		Play.NoExceptions();
	}

	[Fact]
	public void Copy_of_another_device_keep_local_overwrites_the_cloud()
	{
		Run("alice");
		Tap("Testing GiveCoin500");
		Load();
		// A second start without a prefs file is another device with 0 coins facing a copy with
		// 500, so the conflict panel opens.
		Run("alice");
		string show = Play.Show();
		Assert.Contains("wdCloudConflict(Clone)/lblCloudCoins: 500", show);
		Assert.Contains("wdCloudConflict(Clone)/lblLocalCoins: 0", show);
		Tap("wdCloudConflict OnChooseLocal");
		Assert.Contains("wdOverriteData(Clone)/goLocal/lblMessage", Play.Show());
		// Keeping local and confirming overwrites the copy with 0 coins and this device's id.
		Tap("wdOverriteData OnConfirm");
		PlayerPrefStore copy = Cloud("alice");
		Assert.Equal(0, copy.hardCurrency);
		Assert.Equal(Prefs.dataManager.id, copy.id);
		Assert.DoesNotContain("wdCloudConflict", Play.Show());
		Play.NoExceptions();
	}

	[Fact]
	public void Copy_with_more_play_time_take_cloud_restores_it_through_the_reset_scene()
	{
		Run("alice", file);
		Load();
		Engine.Quit();
		// The .old file keeps the state from before the coins and the suit.
		File.Copy(file, file + ".old");
		Run("alice", file);
		// The same file finds the copy it made itself, so no conflict is shown.
		Assert.DoesNotContain("wdCloudConflict", Play.Show());
		Tap("Testing GiveCoin1000");
		Suit red = Singleton<ManagerSuit>.instance.GetSuitById(ManagerSuit.TRAJE_ROJO_GOOD_ID);
		Singleton<ManagerBilling>.instance.Buy(null, red, red.price);
		int coins = Play.Coins;
		Load();

		// From the earlier file the red suit is locked locally. Taking the cloud and confirming
		// goes through a reset, and the 4 s wait lets it end at the main menu with the cloud's
		// coins and suit.
		Run("alice", file + ".old");
		Assert.False(Singleton<ManagerSuit>.instance.GetSuitById(ManagerSuit.TRAJE_ROJO_GOOD_ID).unlock);
		Tap("wdCloudConflict OnChooseCloud");
		Assert.Contains("wdOverriteData(Clone)/lblCoins: " + coins, Play.Show());
		Tap("wdOverriteData OnConfirm");
		Play.Input("wait 4");
		Assert.Contains("Coins/lblCoins: " + coins, Play.Show());
		Assert.True(Singleton<ManagerSuit>.instance.GetSuitById(ManagerSuit.TRAJE_ROJO_GOOD_ID).unlock);
		Assert.Contains(Engine.Logged, l => l.Contains("[CONFLICT CLOUD] RESET"));
		Assert.Equal(MainScene.MAIN_MENU, Singleton<ManagerScenes>.instance.GetCurrentMainScene());
		Assert.DoesNotContain("wdCloudConflict", Play.Show());
		Play.NoExceptions();
	}

	[Fact]
	public void Save_of_another_account_keep_apart_turns_the_cloud_off_and_take_rewrites_the_prefs()
	{
		Run("alice", file);
		Tap("Testing GiveCoin500");
		Engine.Quit();
		Run("bob", file);
		string show = Play.Show();
		Assert.Contains("wdCloudConflictBetweenAccounts(Clone)/lblLocalAccount: alice", show);
		Assert.Contains("wdCloudConflictBetweenAccounts(Clone)/lblAccount: bob", show);
		// Keeping apart switches the cloud off for the second account, so the load writes no copy
		// for it.
		Tap("wdCloudConflictBetweenAccounts OnKeepApart");
		Load();
		Assert.Null(Cloud("bob"));
		Assert.DoesNotContain("wdCloudConflictBetweenAccounts", Play.Show());

		Run("bob", file);
		// Taking the account calls the reset and leaves the prefs as the second account's, with 0
		// coins.
		Tap("wdCloudConflictBetweenAccounts OnTakeAccount");
		Play.Input("wait 1");
		Assert.Contains(Engine.Logged, l => l.Contains("com.aim.reset.ResetGame.CallStatic(ResetGameApp)"));
		Assert.Equal("bob", Prefs.dataManager.idGooglePlay);
		Assert.Equal(0, Play.Coins);
		Play.NoExceptions();
	}

	[Fact]
	public void Not_signed_in_nothing_is_read_or_written()
	{
		Run("alice", file);
		Load();
		Engine.Quit();
		Run(null, file);
		Load();
		// Signed out, no line mentioning SavedGames is logged and no cloud panel appears.
		Assert.DoesNotContain(Engine.Logged, l => l.Contains("SavedGames"));
		Assert.DoesNotContain("wdCloud", Play.Show());
		Play.NoExceptions();
	}

	[Fact]
	public void Saving_and_reading_the_cloud_pass_only_their_gates()
	{
		Run("alice");
		CloudPrefsController c = Prefs.cloudController;
		// Each flag is flipped and restored before the next check, so each Gates call tests one
		// condition. No internet or an unfinished first read blocks only saving; canReadData off
		// or challenge mode blocks only reading. A pending cloud copy, a conflict-disabled cloud,
		// a stored account other than the signed-in one, or signing out blocks both.
		void Gates(bool save, bool get) { Assert.Equal(save, c.CanSaveCloud()); Assert.Equal(get, c.CanGetCloud()); }
		Gates(true, true);
		Application.internetReachability = NetworkReachability.NotReachable;
		Gates(false, true);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		c.isReadFirstTimeSucessfully = false;
		Gates(false, true);
		c.isReadFirstTimeSucessfully = true;
		c.canReadData = false;
		Gates(true, false);
		c.canReadData = true;
		c.isInChallengeMode = true;
		Gates(true, false);
		c.isInChallengeMode = false;
		c.cloudDataPrefs = new PlayerPrefStore();
		Gates(false, false);
		c.cloudDataPrefs = null;
		c.disableCloudByConflictUser = true;
		Gates(false, false);
		c.disableCloudByConflictUser = false;
		Prefs.dataManager.idGooglePlay = "bob";
		Gates(false, false);
		// A differing stored account also opens the between-accounts panel.
		Assert.Contains("wdCloudConflictBetweenAccounts(Clone)/lblLocalAccount: bob", Play.Show());
		Prefs.dataManager.idGooglePlay = "alice";
		Gates(true, true);
		Engine.SignOut();
		Gates(false, false);
		Play.NoExceptions();
	}

	[Fact]
	public void A_snapshot_round_trips_every_key()
	{
		Run("alice");
		ManagerPlayerPrefs p = Prefs;
		// The values probe the round trip: a negative int, a float with no exact binary form, a
		// bool, and a string with a comma, quotes, a newline and braces.
		p.SetInt("k.int", -7);
		p.SetFloat("k.float", 0.1f);
		p.SetBool("k.bool", true);
		p.SetString("k.text", "a, \"b\"\n{c}");
		var before = p.dataManager.keys.ToDictionary(k => k, p.GetKeyToSavePreferences);
		PlayerPrefStore store = new PlayerPrefStore();
		JsonUtility.FromJsonOverwrite(JsonUtility.ToJson(p.cloudController.GetPreferences()), store);
		// DeleteAll empties the stub's in-memory prefs, so the assertions pass only if restoring
		// from the JSON snapshot rebuilds every key and value.
		PlayerPrefs.DeleteAll();
		foreach (PlayerPrefStoreItem item in store.objects) p.SaveKeyToSavePreferences(item.name, item.value);
		Assert.Equal(before, p.dataManager.keys.ToDictionary(k => k, p.GetKeyToSavePreferences));
		Assert.Equal(-7, p.GetInt("k.int", 0));
		Assert.Equal(0.1f, p.GetFloat("k.float", 0));
		Assert.True(p.GetBool("k.bool", false));
		Assert.Equal("a, \"b\"\n{c}", p.GetString("k.text", ""));
	}
}
