/*
 * Tests the arsenal screen reached from the main menu: its suit, enemy, gun and throwable tabs,
 * the coin label, and the buying rules of ManagerBilling.Buy. Most tests go through OpenArsenal,
 * then tap with Play.Input and check Play.Show lines, Play.Coins and the managers' current items.
 * The last test buys and equips items, quits, restarts on the same prefs file and deletes that
 * file in finally.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The arsenal's four tabs and the coins, from the main menu; and the buying rules under them.</summary>
public class ArsenalTests
{
	const string ARSENAL = "MainMenu/panelArsenal/";
	static ManagerBilling Billing => Singleton<ManagerBilling>.instance;
	static ManagerWeapon Weapons => Singleton<ManagerWeapon>.instance;

	/// <summary>
	/// Zero coins grants nothing. A null tab leaves the arsenal on its opening tab, the suits,
	/// which the first test relies on.
	/// </summary>
	static void OpenArsenal(string tab = null, int coins = 0)
	{
		Play.Start();
		if (coins > 0) Billing.Give(CurrencyType.HARD, coins);
		Play.Input("tap MainMenu GoToConf");
		if (tab != null) Play.Input("tap panelArsenal " + tab);
	}

	[Fact]
	public void Suits_refuse_without_coins_then_unlock_grow_their_pips_and_dress_the_player()
	{
		OpenArsenal();
		Play.Input("tap traje_rojo ShowInfo");
		// With no coins the buy is refused: the popup shows 2, the suit stays LOCKED and nothing
		// is taken.
		Play.Input("tap wdSuitInfo Buy");
		string refused = Play.Show();
		Assert.Contains("pnNotEnought(Clone)/lbAmount: 2", refused);
		Assert.Contains("gridView/traje_rojo/lbState: LOCKED", refused);
		Assert.Equal(0, Play.Coins);

		Play.Input("tap pnNotEnought Close");
		Billing.Give(CurrencyType.HARD, 10);
		// With 10 coins the same buy goes through and leaves 8, so the red suit costs 2. Bought
		// but not selected, it reads Not equipped.
		Play.Input("tap wdSuitInfo Buy");
		string bought = Play.Show();
		Assert.DoesNotContain("pnNotEnought", bought);
		Assert.Contains(ARSENAL + "Coins/lblCoins: 8", bought);
		Assert.Contains("gridView/traje_rojo/lbState: Not equipped", bought);
		Assert.Contains("wdSuitInfo/lbState: Equip", bought);
		// Level 1 of the red suit: speed 1, defence 3; the two defence pips gained grow, pip 0 is lit still.
		Assert.Contains("wdSuitInfo/spIconSpeed/pip0/spIconHover [pipLit]", bought);
		Assert.Contains("wdSuitInfo/spIconDefense/pip2/spIconHover [pipLit]", bought);
		Assert.DoesNotContain("wdSuitInfo/spIconDefense/pip3/spIconHover", bought);
		Transform defense = GameObject.Find("spIconDefense").transform;
		// Only newly gained pips animate: pip 2's TweenScale is on, while pip 0, lit before the
		// buy, keeps it off.
		Assert.True(defense.Find("pip2/spIconHover").GetComponent<TweenScale>().enabled);
		Assert.False(defense.Find("pip0/spIconHover").GetComponent<TweenScale>().enabled);

		// Selecting equips red and unequips blue; after going back and in again, the preview
		// colour is red.
		Play.Input("tap wdSuitInfo Select");
		Assert.Contains("gridView/traje_rojo/lbState: Equipped", Play.Show());
		Assert.Contains("gridView/traje_azul/lbState: Not equipped", Play.Show());
		Play.Input("back");
		Play.Input("tap MainMenu GoToConf");
		Assert.Equal(Color.red, GameObject.Find("spSuitColor").GetComponent<UISprite>().color);

		// The player is built inactive so meshs is assigned before PlayerTrajes first runs on
		// activation. The red suit then enables only the middle of the three meshes.
		GameObject player = new GameObject("Player");
		player.SetActive(false);
		SkinnedMeshRenderer[] meshs = Enumerable.Range(0, 3).Select(i => new GameObject("mesh" + i).AddComponent<SkinnedMeshRenderer>()).ToArray();
		player.AddComponent<PlayerTrajes>().meshs = meshs;
		player.SetActive(true);
		Assert.Equal(new[] { false, true, false }, meshs.Select(m => m.enabled));
		Play.NoExceptions();
	}

	[Fact]
	public void Enemies_unlock_and_the_chosen_ones_are_those_a_game_spawns()
	{
		OpenArsenal("GoToEnemys", 15);
		// EQUIP marks a chosen kind. The slow zombie starts chosen; the fast one, bought for 10 of
		// the 15 coins, reads UNEQUIP until it is selected.
		Assert.Contains("gridView/zombie_lento/lbState: EQUIP", Play.Show());
		Play.Input("tap zombie_rapido ShowInfo");
		Play.Input("tap wdEnemyInfo Buy");
		string bought = Play.Show();
		Assert.Contains("gridView/zombie_rapido/lbState: UNEQUIP", bought);
		Assert.Contains("wdEnemyInfo/lbState: Choose", bought);
		Assert.Contains("wdEnemyInfo/spIconSpeed/pip2/spIconHover [pipLit]", bought);
		Assert.Equal(5, Play.Coins);

		ManagerEnemy enemies = Singleton<ManagerEnemy>.instance;
		Play.Input("tap wdEnemyInfo Select");
		Assert.Equal(new[] { "zombie_lento", "zombie_rapido" }, enemies.getEnemysInGame().Select(p => p.name));
		Play.Input("tap zombie_lento ShowInfo");
		// Selecting a kind that is already chosen unchooses it, leaving only the fast zombie in
		// the game list.
		Play.Input("tap wdEnemyInfo Select");
		Assert.Contains("gridView/zombie_lento/lbState: UNEQUIP", Play.Show());
		GameObject only = Assert.Single(enemies.getEnemysInGame());
		Assert.NotNull(only.GetComponent<ZombieController>());
		// With no kind chosen, a game still spawns the first kind.
		Play.Input("tap zombie_rapido ShowInfo");
		Play.Input("tap wdEnemyInfo Select");
		Play.Input("back");
		Play.Input("tap MainMenu GoToPlay");
		// Fifteen seconds in the game leave time for spawns before the scene roots are searched
		// for a slow zombie clone.
		Play.Input("wait 15");
		Assert.Contains(Engine.Roots().SelectMany(r => r.GetComponentsInChildren<ZombieController>()), z => z.name == "zombie_lento(Clone)");
		Play.NoExceptions();
	}

	[Fact]
	public void Guns_unlock_upgrade_and_the_equipped_one_is_the_gun_of_the_game()
	{
		OpenArsenal("GoToWeaponGun", 20);
		Assert.Contains("gridView/arma_rayos_azules/lbState: Equipped", Play.Show());
		// The red gun is bought for 2, selected, then bought again, which upgrades it for 4. That
		// leaves 20 - 2 - 4 = 14 coins, the next upgrade is priced 6, and the gun is at level 2.
		Play.Input("tap arma_rayos_rojos ShowInfo");
		Play.Input("tap wdWeaponGunInfo Buy");
		Play.Input("tap wdWeaponGunInfo Select");
		Play.Input("tap wdWeaponGunInfo Buy");
		string shown = Play.Show();
		Assert.Equal(20 - 2 - 4, Play.Coins);
		Assert.Contains("gridView/arma_rayos_rojos/lbState: Equipped", shown);
		Assert.Contains("gridView/arma_rayos_azules/lbState: Not equipped", shown);
		Assert.Contains("wdWeaponGunInfo/wdUpgrade/lbPriceUpgrade: 6", shown);
		Assert.Contains("wdWeaponGunInfo/spIconDamage/pip2/spIconHover [pipLit]", shown);
		Assert.Equal(("arma_rayos_rojos", 2), (Weapons.currentGun.id, Weapons.currentGun.level));
		Play.NoExceptions();
	}

	[Fact]
	public void Throwables_go_to_the_slot_chosen_in_the_popup()
	{
		OpenArsenal("GoToWeaponThrowable", 10);
		Play.Input("tap arma_bola_fuego ShowInfo");
		Play.Input("tap wdWeaponThrowableInfo Buy");
		// Both slots already hold the default grenade and mine, so selecting a third throwable
		// opens the conflict popup naming the two.
		Play.Input("tap wdWeaponThrowableInfo Select");
		string popup = Play.Show();
		Assert.Contains("wdWeaponThrowableConflict/lblNameThrowable1: arma_granada", popup);
		Assert.Contains("wdWeaponThrowableConflict/lblNameThrowable2: arma_mina", popup);
		// ChangeThrowable2 puts the fire ball in place of the mine and closes the popup; the
		// grenade keeps slot 1.
		Play.Input("tap wdWeaponThrowableConflict ChangeThrowable2");
		string shown = Play.Show();
		Assert.DoesNotContain("wdWeaponThrowableConflict", shown);
		Assert.Contains("gridView/arma_bola_fuego/lbState: Equipped", shown);
		Assert.Contains("gridView/arma_mina/lbState: Not equipped", shown);
		Assert.Equal(("arma_granada", "arma_bola_fuego"), (Weapons.currentThrowable1.id, Weapons.currentThrowable2.id));

		// An equipped one opens no popup.
		Play.Input("tap wdWeaponThrowableInfo Select");
		Assert.DoesNotContain("wdWeaponThrowableConflict", Play.Show());
		Play.NoExceptions();
	}

	[Fact]
	public void The_coins_shown_follow_gifts_and_purchases()
	{
		Play.Start();
		Billing.Give(CurrencyType.HARD, 7);
		// The short wait lets the main menu's coin label catch up with the grant before it is
		// read.
		Play.Input("wait 0.1");
		Assert.Contains("MainMenu/panelMain/Coins/lblCoins: 7", Play.Show());
		Play.Input("tap MainMenu GoToConf");
		// No ShowInfo tap comes first, so Buy acts on the suit the info panel shows by default,
		// and 7 - 2 leaves 5.
		Play.Input("tap wdSuitInfo Buy");
		Assert.Contains(ARSENAL + "Coins/lblCoins: 5", Play.Show());
		Play.NoExceptions();
	}

	[Fact]
	public void Buying_unlocks_on_the_first_buy_stops_at_the_top_level_and_takes_nothing_when_short()
	{
		Play.Start();
		ManagerSuit suits = Singleton<ManagerSuit>.instance;
		ThrowableWeapon disc = Weapons.GetWeaponThrowableById("arma_disco_lanzador");
		Enemy strong = Singleton<ManagerEnemy>.instance.GetEnemyById("zombie_fuerte");
		int called = 0;

		// Short by one coin: nothing is taken, nothing given.
		Billing.Give(CurrencyType.HARD, 19);
		// Buy runs its callback only when the purchase goes through. Zombie_fuerte costs 20, so 19
		// coins leave it locked, the coins untouched and the callback uncalled.
		Billing.Buy(() => called++, strong, strong.price);
		Assert.Equal((19, false, 0), (Play.Coins, strong.unlock, called));

		// Exactly the price: the first buy unlocks (level 1 for weapons), an enemy stays unchosen.
		Billing.Give(CurrencyType.HARD, 1 + 2);
		Billing.Buy(() => called++, strong, strong.price);
		Billing.Buy(() => called++, disc, disc.price);
		Assert.Equal((0, 2), (Play.Coins, called));
		Assert.Equal((true, false), (strong.unlock, strong.selected));
		Assert.Equal((true, 1), (disc.unlock, disc.level));

		// At the top level nothing is bought and nothing taken.
		Suit blue = suits.currentSuit;
		// Buys with a null callback raise the current blue suit to its top level, which the
		// assertion below puts at 3.
		Billing.Give(CurrencyType.HARD, 100);
		while (!blue.isHigh()) Billing.Buy(null, blue, blue.price);
		int before = Play.Coins;
		// One more buy at the top takes no coins and skips the callback, so called stays 2.
		Billing.Buy(() => called++, blue, blue.price);
		Assert.Equal((before, 3, 2), (Play.Coins, blue.level, called));
		Play.NoExceptions();
	}

	[Fact]
	public void The_equipped_suit_gun_and_throwables_are_kept_by_id_across_a_restart()
	{
		string prefs = Play.PrefsFile();
		try
		{
			Play.Start(prefs);
			Billing.Give(CurrencyType.HARD, 100);
			Play.Input("tap MainMenu GoToConf");
			Play.Input("tap traje_verde ShowInfo");
			Play.Input("tap wdSuitInfo Buy");
			Play.Input("tap wdSuitInfo Select");
			Play.Input("tap panelArsenal GoToWeaponGun");
			Play.Input("tap arma_rayos_verdes ShowInfo");
			Play.Input("tap wdWeaponGunInfo Buy");
			Play.Input("tap wdWeaponGunInfo Select");
			Play.Input("tap panelArsenal GoToWeaponThrowable");
			Play.Input("tap arma_bola_hielo ShowInfo");
			Play.Input("tap wdWeaponThrowableInfo Buy");
			Play.Input("tap wdWeaponThrowableInfo Select");
			// ChangeThrowable1 swaps the grenade for the ice ball and leaves the mine in slot 2.
			// Quitting ends the run so the next start reads the same file.
			Play.Input("tap wdWeaponThrowableConflict ChangeThrowable1");
			Play.Input("quit");

			Play.Start(prefs);
			Suit suit = Singleton<ManagerSuit>.instance.currentSuit;
			Assert.Same(Singleton<ManagerSuit>.instance.GetSuitById("traje_verde"), suit);
			Assert.Equal((true, 1), (suit.unlock, suit.level));
			Assert.Same(Weapons.GetWeaponGunById("arma_rayos_verdes"), Weapons.currentGun);
			Assert.Equal(("arma_bola_hielo", "arma_mina"), (Weapons.currentThrowable1.id, Weapons.currentThrowable2.id));
			// The defaults, chosen and bought at the first start, are not bought again by a restart.
			Assert.Equal((1, 1, 1), (Weapons.GetWeaponGunById("arma_rayos_azules").level, Weapons.GetWeaponThrowableById("arma_granada").level, Weapons.currentThrowable2.level));
			Play.Input("tap MainMenu GoToConf");
			Assert.Contains("gridView/traje_verde/lbState: Equipped", Play.Show());
			// The three purchases together cost 6 of the 100 coins, hence 94.
			Assert.Contains(ARSENAL + "Coins/lblCoins: 94", Play.Show());
			Play.NoExceptions();
		}
		finally { File.Delete(prefs); }
	}}
