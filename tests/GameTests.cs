/*
 * Drives the game scene by typed input lines and checks what it shows and the state of its
 * components. Small helpers find objects by type or tag, tap a world point by projecting it to the
 * screen, and walk by dragging a touch from 160,160. Most tests begin with Game, which leaves the
 * menu, waits out the overlay and stops every spawner's coroutines. After that, enemies and
 * pickups appear only when a test calls DoSpawn, most often through Zombie, which spawns one enemy
 * and places it.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>A game from the main menu, on typed input, and the rules it rests on.</summary>
public class GameTests
{
	/// <summary>
	/// Returns the first loaded object of type T, or null when there is none, as FindObjectOfType
	/// does.
	/// </summary>
	static T One<T>() where T : Object => Object.FindObjectOfType<T>();
	static GameObject Player => GameObject.FindGameObjectWithTag("Player");
	static PlayerHealth Health => Player.GetComponent<PlayerHealth>();
	/// <summary>
	/// Indexed by gun slot: index 0 is the first gun and index 2 the throwable that wdWeapon2
	/// selects below.
	/// </summary>
	static PlayerShootController[] Shooters => One<PlayerWeaponController>().shootControllers;
	/// <summary>
	/// LINQ First throws when no spawner has the type, so a missing spawner fails the calling test
	/// here.
	/// </summary>
	static ManagerSpawnItems Spawner(SpawnItemsType type) => Object.FindObjectsOfType<ManagerSpawnItems>().First(m => m.type == type);
	/// <summary>
	/// Screen coordinates are cut to whole pixels, so a point projecting to 640.7, 360.2 is touched
	/// at 640, 360.
	/// </summary>
	static void Tap(Vector3 world) { Vector3 p = Camera.main.WorldToScreenPoint(world); Play.Input($"touch {(int)p.x} {(int)p.y}"); }
	/// <summary>
	/// Presses at 160,160, drags dy pixels, holds for the given seconds and releases at the dragged
	/// spot; a positive dy carries the player forward along z in the tests below.
	/// </summary>
	static void Walk(int dy, float seconds) { Play.Input("touch 160 160 began"); Play.Input($"touch 160 {160 + dy} moved"); Play.Input("wait " + seconds); Play.Input($"touch 160 {160 + dy} ended"); }

	/// <summary>GoToPlay from the main menu, the game started and the loading overlay gone; spawning by hand.</summary>
	static void Game()
	{
		Play.Start();
		Play.Input("tap MainMenu GoToPlay");
		Play.Input("wait 1");
		// The one-second wait lets the game scene load so its spawners exist; stopping their
		// coroutines before the remaining four seconds keeps them from placing anything the tests
		// did not ask for.
		foreach (ManagerSpawnItems m in Object.FindObjectsOfType<ManagerSpawnItems>()) m.StopAllCoroutines();
		// One second plus four matches the first test, where the overlay is still up after one
		// second and gone after five.
		Play.Input("wait 4");
	}

	/// <summary>A zombie from the enemy spawner, put at a place.</summary>
	static ZombieController Zombie(float x, float z)
	{
		ManagerSpawnItems m = Spawner(SpawnItemsType.Enemy);
		m.DoSpawn();
		// Relies on the newly spawned enemy being the spawner's last child.
		ZombieController zombie = m.GetComponentsInChildren<ZombieController>().Last();
		// y is 0, the floor height the player is expected to keep in the first test.
		zombie.transform.position = new Vector3(x, 0, z);
		return zombie;
	}

	[Fact]
	public void The_game_starts_behind_the_overlay_the_pad_walks_and_the_camera_pulls_in_at_a_wall()
	{
		Play.Start();
		Play.Input("tap MainMenu GoToPlay");
		Play.Input("wait 1");
		// After one second the overlay still shows and the first gun cannot shoot; after five it
		// is gone and shooting is on.
		Assert.Contains("wdLoading/lblLoading: LOADING", Play.Show());
		Assert.False(Shooters[0].canShoot);
		Play.Input("wait 4");
		Assert.DoesNotContain("LOADING", Play.Show());
		Assert.True(Shooters[0].canShoot);
		Assert.Contains("imageneVida [bgLife_10]", Play.Show());
		// A 100-pixel drag held for 2.2 seconds is expected to carry the player to z between 8.8
		// and 9.8 without leaving the floor.
		Walk(100, 2.2f);
		Assert.InRange(Player.transform.position.z, 8.8f, 9.8f);
		Assert.Equal(0f, Player.transform.position.y);
		Play.Input("wait 1");
		// One second later the camera is expected at a height between 1.7 and 4.
		Assert.InRange(Camera.main.transform.position.y, 1.7f, 4f);
		Play.NoExceptions();
	}

	[Fact]
	public void A_tap_fires_at_an_enemy_in_line_until_it_dies_and_reload_refills()
	{
		Game();
		// x 0.2 keeps the zombie almost straight ahead, and each tap aims one unit above its feet.
		ZombieController zombie = Zombie(0.2f, 8);
		EnemyHealth health = zombie.GetComponent<EnemyHealth>();
		Tap(zombie.transform.position + Vector3.up);
		// Two taps in the same frame fire once: 10 bullets become 9 and health drops from 60 to
		// 40, the cooldown holding the second tap.
		Tap(zombie.transform.position + Vector3.up);
		Assert.Equal(9, Shooters[0].currentBullet);
		Assert.Equal(40, health.currentHealth);
		// Half-second waits clear the cooldown, so both taps fire: 40 − 20 − 20 = 0 health, 7
		// bullets left, the zombie marked destroyed and 10 points scored.
		for (int i = 0; i < 2; i++) { Play.Input("wait 0.5"); Tap(zombie.transform.position + Vector3.up); }
		Assert.Equal(7, Shooters[0].currentBullet);
		Assert.True(zombie.isDestroy);
		Assert.Contains("lblCurrentScore: 10", Play.Show());
		Play.Input("wait 2");
		// Unity's overloaded == reports a destroyed object as null, so this checks that the zombie
		// was removed within two seconds.
		Assert.True(zombie == null);
		// Charge refills the first gun from 7 back to 10.
		Play.Input("tap btnCharge Charge");
		Assert.Contains("wdWeapon0/lblBullets: 10", Play.Show());
		Play.NoExceptions();
	}

	[Fact]
	public void A_slot_picks_a_throwable_that_bursts_on_the_enemies_around()
	{
		Game();
		// a and b stand within the burst around a; far stands 5 units to the left and is expected
		// to be untouched.
		ZombieController a = Zombie(0.5f, 7), b = Zombie(2f, 7.5f), far = Zombie(-5f, 7);
		Play.Input("tap wdWeapon2 ChangeGunClick");
		Assert.Equal(2, One<PlayerWeaponController>().currentGun);
		Assert.Contains("wdWeapon2/spSelected", Play.Show());
		Assert.DoesNotContain("wdWeapon0/spSelected", Play.Show());
		Tap(a.transform.position + Vector3.up);
		// One throw leaves 2 in gun 2.
		Assert.Equal(2, Shooters[2].currentBullet);
		Play.Input("wait 1");
		// A second later a and b have dropped from 60 to 40, far keeps 60, and no LaunchItem is
		// left in the scene.
		Assert.Equal(new[] { 40, 40, 60 }, new[] { a, b, far }.Select(z => z.GetComponent<EnemyHealth>().currentHealth));
		Assert.Empty(Object.FindObjectsOfType<LaunchItem>());
		Play.NoExceptions();
	}

	[Fact]
	public void Enemies_spawn_at_zone_points_walk_up_and_hurt_less_the_defence()
	{
		// Game is not called here, so the spawners' coroutines keep running and the enemy appears
		// by itself.
		Play.Start();
		Play.Input("tap MainMenu GoToPlay");
		Play.Input("wait 1");
		ManagerSpawnItems spawner = Spawner(SpawnItemsType.Enemy);
		Vector3[] points = spawner.spawnZones[0].spawnPoints.Select(p => p.transform.position).ToArray();
		ZombieController zombie = null;
		// Polls every 0.1 seconds, for up to 8 seconds, until the first zombie appears.
		for (int i = 0; i < 80 && zombie == null; i++) { Play.Input("wait 0.1"); zombie = One<ZombieController>(); }
		// It is expected within 0.5 units of one of the zone-0 points captured before it appeared.
		Assert.Contains(points, p => Vector3.Distance(p, zombie.transform.position) < 0.5f);
		Play.Input("wait 9");
		// After nine seconds it is expected 0.9 to 1 units from the player, who is down from 100
		// to 90 health.
		Assert.InRange(Vector3.Distance(zombie.transform.position, Player.transform.position), 0.9f, 1f);
		Assert.Equal(90f, Health.currentHealth);
		Play.NoExceptions();
	}

	[Fact]
	public void Coins_health_and_ammo_are_taken_and_go_back_to_their_pools()
	{
		Game();
		// Two goods spawns must give one coin and one health item, and one weapon spawn available
		// ammo, or First throws.
		Spawner(SpawnItemsType.Goods).DoSpawn();
		Spawner(SpawnItemsType.Goods).DoSpawn();
		Spawner(SpawnItemsType.Weapon).DoSpawn();
		GoodsController coin = Object.FindObjectsOfType<GoodsController>().First(g => g.goodType == GoodType.COIN);
		GoodsController life = Object.FindObjectsOfType<GoodsController>().First(g => g.goodType == GoodType.HEALTH);
		WeaponThrowableController ammo = Object.FindObjectsOfType<WeaponThrowableController>().First(w => w.isAvailable);
		// Health is set to 2 so that the health pickup's gain is visible: 2 + 50 = 52.
		Health.currentHealth = 2;
		int[] bullets = Shooters.Select(s => s.currentBullet).ToArray();
		foreach (SpawnObjectController pickup in new SpawnObjectController[] { coin, life, ammo })
		{
			// Putting the player on a pickup and waiting 0.1 seconds takes it, and a taken pickup
			// is parked at y −50.
			Player.transform.position = pickup.transform.position;
			Play.Input("wait 0.1");
			Assert.Equal(-50f, pickup.transform.position.y);
		}
		Assert.Contains("HUD/Coins/lblCoins: 1", Play.Show());
		Assert.Equal(52f, Health.currentHealth);
		// The ammo adds 3 bullets to the gun whose slot matches its weapon type.
		Assert.Equal(bullets[(int)ammo.weaponType] + 3, Shooters[(int)ammo.weaponType].currentBullet);
		Assert.DoesNotContain(Spawner(SpawnItemsType.Goods).spawnersAvailables.Concat(Spawner(SpawnItemsType.Weapon).spawnersAvailables), d => d.isInScene);
		Play.NoExceptions();
	}

	[Fact]
	public void The_HUD_shows_the_health_sprite_the_score_and_the_high_score()
	{
		Game();
		// With a defence of 10, 100 − (25 − 10) = 85, which is shown as bgLife_8.
		Health.TakeDamage(25);
		Play.Input("wait 0.1");
		Assert.Contains("imageneVida [bgLife_8]", Play.Show());
		// Killing one zombie outright scores 10, and the high score, starting from nothing, rises
		// to 10 with it.
		Zombie(0.2f, 6).GetComponent<EnemyHealth>().TakeDamage(100, Vector3.zero);
		Play.Input("wait 0.1");
		Assert.Contains("lblCurrentScore: 10", Play.Show());
		Assert.Contains("lblHighScore: 10", Play.Show());
		Play.NoExceptions();
	}

	[Fact]
	public void Pause_game_over_Revive_Restart_and_the_menu()
	{
		Game();
		ZombieController zombie = Zombie(0, 8);
		Health.TakeDamage(25);
		// Back pauses the game: time scale 0, the pause panel up, the HUD hidden, and the zombie
		// held still for two seconds.
		Play.Input("back");
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("pnPause/lblTitle: PAUSE", Play.Show());
		Assert.DoesNotContain("HUD", Play.Show());
		Vector3 at = zombie.transform.position;
		Play.Input("wait 2");
		Assert.Equal(at, zombie.transform.position);
		Play.Input("back");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("HUD", Play.Show());
		Assert.Contains("imageneVida [bgLife_8]", Play.Show());

		Health.TakeDamage(200);
		Play.Input("wait 0.1");
		Assert.Contains("pnGameOver/lblTitle: GAME OVER", Play.Show());
		// Revive costs 10 hard currency; with too little held the not-enough panel shows 10, and
		// after 12 are given it revives with 2 coins left and full health.
		Play.Input("tap wdGameOver Revivir");
		Assert.Contains("pnNotEnought(Clone)/lbAmount: 10", Play.Show());
		Singleton<ManagerBilling>.instance.Give(CurrencyType.HARD, 12);
		Play.Input("tap wdGameOver Revivir");
		Assert.DoesNotContain("GAME OVER", Play.Show());
		Assert.Contains("HUD/Coins/lblCoins: 2", Play.Show());
		Assert.Contains("imageneVida [bgLife_10]", Play.Show());

		Health.TakeDamage(200);
		// After a restart the first gun is back at 10, so the two centre touches below leave 8.
		Play.Input("tap wdGameOver Restart");
		Assert.DoesNotContain("GAME OVER", Play.Show());
		// 640,360 is the centre of the 1280x720 screen, inside the shoot zone.
		for (int i = 0; i < 2; i++) { Play.Input("wait 1"); Play.Input("touch 640 360"); }
		Assert.Equal(8, Shooters[0].currentBullet);
		Play.Input("tap wdGameOver BackMainMenu");
		Play.Input("wait 3");
		Assert.Contains("btnPlay/lblCaption: PLAY", Play.Show());
		Play.NoExceptions();
	}

	[Fact]
	public void A_zone_trigger_moves_spawning_to_its_points()
	{
		Game();
		// Walking to z ≈ 9 sets the private currentZoneId to 2, which is read by reflection; new
		// spawns then take points from spawnZones[1], so the id is one above the array index.
		Walk(100, 2.2f);
		ManagerSpawnItems spawner = Spawner(SpawnItemsType.Enemy);
		Assert.Equal(2, Build.Get(spawner, "currentZoneId"));
		spawner.DoSpawn();
		Vector3 at = spawner.GetComponentsInChildren<ZombieController>().Last().transform.position;
		Assert.Contains(spawner.spawnZones[1].spawnPoints, p => p.transform.position == at);
		// Walking back for six seconds returns the spawner to zone 1.
		Walk(-100, 6f);
		Assert.Equal(1, Build.Get(spawner, "currentZoneId"));
		Play.NoExceptions();
	}

	[Fact]
	public void The_shoot_zone_lies_strictly_inside_the_border_bands_and_off_the_pads()
	{
		Game();
		// 1280x720: the side bands are 128 wide and the top and bottom ones 1280 / 9 = 142.2 high.
		int bullets = 10;
		// Each pair sits one pixel on either side of a band edge: x 128 and 1152 (1280 − 128) fall
		// in the side bands while 129 and 1151 fire; y 142 and 578 (720 − 142.2 ≈ 577.8) fall in
		// while 143 and 577 fire; 200,200 lies on the pad.
		foreach (var (x, y, fires) in new[] { (128, 360, false), (129, 360, true), (1152, 360, false), (1151, 360, true),
			(640, 142, false), (640, 143, true), (640, 578, false), (640, 577, true), (200, 200, false) })
		{
			// Half a second between touches clears the cooldown, so only the touch position
			// decides whether a shot fires.
			Play.Input("wait 0.5");
			Play.Input($"touch {x} {y}");
			// The expected count drops only on a firing touch; for example, the touch at 129 takes
			// it from 10 to 9.
			Assert.Equal(fires ? --bullets : bullets, Shooters[0].currentBullet);
		}
	}

	[Fact]
	public void The_cooldown_holds_a_shot_and_stands_still_while_paused()
	{
		Game();
		PlayerShootController gun = Shooters[0];
		Play.Input("touch 640 360");
		Play.Input("wait 0.2");
		// 0.2 seconds is within the cooldown, so this touch does not fire.
		Play.Input("touch 640 360");
		Assert.Equal(9, gun.currentBullet);
		Play.Input("back");
		// At time scale 0 the cooldown does not advance over two seconds; 0.3 more seconds after
		// resuming completes it, so the cooldown is longer than 0.2 and at most 0.5 seconds.
		Play.Input("wait 2");
		Assert.False(gun.isShootAvailable);
		Play.Input("back");
		Play.Input("wait 0.3");
		Play.Input("touch 640 360");
		Assert.Equal(8, gun.currentBullet);
		// With an empty gun a touch fires nothing, yet the gun still reports that a shot is
		// available.
		gun.currentBullet = 0;
		Play.Input("wait 0.5");
		Play.Input("touch 640 360");
		Assert.Equal(0, gun.currentBullet);
		Assert.True(gun.isShootAvailable);
	}

	[Fact]
	public void Damage_less_the_defence_never_heals_and_death_comes_once()
	{
		Game();
		PlayerHealth health = Health;
		// Every enemy's damage is above the player's defence, so each hit lowers health.
		Assert.All(Singleton<ManagerEnemy>.instance.enemys, e => Assert.True(e.prefab.GetComponent<EnemyAttack>().damage > health.defense));
		int overs = 0;
		// Counts OnGameOver raises; the handler is removed in finally so that it does not outlive
		// this test.
		GameOverCallBack count = () => overs++;
		GamePlayEvents.OnGameOver += count;
		try
		{
			// Starting at 100 with a defence of 10: 25 takes health to 85; 10 and 3 change
			// nothing, so damage never heals; 95 takes it to 0 and ends the game; 50 at 0 keeps it
			// at 0 and raises no second game over.
			foreach (var (damage, left) in new[] { (25, 85f), (10, 85f), (3, 85f), (95, 0f), (50, 0f) })
			{
				health.TakeDamage(damage);
				Assert.Equal(left, health.currentHealth);
			}
			Assert.Equal(1, overs);
		}
		finally { GamePlayEvents.OnGameOver -= count; }
	}

	[Fact]
	public void The_health_sprite_is_the_health_in_tenths()
	{
		Game();
		GUIWdPlayerHealth hud = One<GUIWdPlayerHealth>();
		// The sprite index is health over maximum in tenths, rounded down and held between 0 and
		// 10: 99 gives 9, 47 gives 4, 9.5 gives 0, −15 gives 0 and 120 gives 10.
		foreach (var (health, sprite) in new[] { (100f, "bgLife_10"), (99f, "bgLife_9"), (47f, "bgLife_4"), (9.5f, "bgLife_0"), (0f, "bgLife_0"), (-15f, "bgLife_0"), (102f, "bgLife_10"), (120f, "bgLife_10") })
		{
			hud.UpdateLife(health, 100);
			Assert.Equal(sprite, hud.imageneVida.spriteName);
		}
	}

	[Fact]
	public void A_taken_pickup_frees_its_pool_place_an_enemy_none_a_restart_all()
	{
		Game();
		ManagerSpawnItems goods = Spawner(SpawnItemsType.Goods);
		// The goods pool holds fewer than three entries, so the third spawn logs this error and
		// every entry stays in the scene on a filled point.
		for (int i = 0; i < 3; i++) goods.DoSpawn();
		Assert.Contains("[Error] SpawnItem-Goods: Nos hemos quedado sin spawnersAvailables", Engine.Logged);
		Assert.All(goods.spawnersAvailables, d => Assert.True(d.isInScene && d.positionItem.isFilled));
		SpawnObjectData taken = goods.spawnersAvailables[0], kept = goods.spawnersAvailables[1];
		// Taking a pickup frees its entry and its point and moves it to resetPoint; killing an
		// enemy frees neither, so kept stays filled.
		taken.gameObject.GetComponent<SpawnObjectController>().DestroySpawnObject();
		Zombie(0, 8).GetComponent<EnemyHealth>().TakeDamage(500, Vector3.zero);
		Assert.False(taken.isInScene || taken.positionItem.isFilled);
		Assert.Equal(goods.resetPoint.position, taken.gameObject.transform.position);
		Assert.True(kept.isInScene && kept.positionItem.isFilled);
		// A game over followed by Restart frees every entry and every zone-0 point.
		Health.TakeDamage(200);
		Play.Input("tap wdGameOver Restart");
		Assert.All(goods.spawnersAvailables, d => Assert.False(d.isInScene));
		Assert.All(goods.spawnZones[0].spawnPoints, p => Assert.False(p.isFilled));
	}

	[Fact]
	public void The_score_adds_each_kill_the_high_score_only_rises_both_saved()
	{
		Play.Start();
		// Each EnemyDestroy adds its points to the current score and raises the high score only
		// when the current score passes it.
		_ManagerScore score = Singleton<ManagerScore>.instance.dataManager;
		GamePlayEvents.EnemyDestroy(10);
		GamePlayEvents.EnemyDestroy(30);
		Assert.Equal((40, 40), (score.currentScore, score.highScore));
		// Lowered to 5, the current score becomes 5 + 10 = 15, while the high score stays at 40.
		score.currentScore = 5;
		GamePlayEvents.EnemyDestroy(10);
		Assert.Equal((15, 40), (score.currentScore, score.highScore));
		// Both are zeroed, and the auto-load brings back 15 and 40, so both values were saved.
		score.currentScore = score.highScore = 0;
		AutoSaveLoadController.LaunchAutoLoad();
		Assert.Equal((15, 40), (score.currentScore, score.highScore));
	}
}
