using System.Linq;
using UnityEngine;
using static Build;

/// <summary>
/// 2Game: an arena along z, zone 1 around the start and zone 2 thirty metres ahead, their triggers
/// between them and a wall beyond; the player with its gun, launchers and suits, the camera above it;
/// the two pads; the three spawners; the HUD, the game-over and pause panels and the loading overlay.
/// </summary>
public static class GameScene
{
	public static void Build()
	{
		GameObject cam = UIRoot();
		Popups.Billing(cam);

		GameObject spawn = Go("PlayerSpawn");
		GameObject pads = Go("TouchPads");
		JoystickController move = Pad(pads, "MovePad", 0f, 40f), rotate = Pad(pads, "RotatePad", 1f, -280f);
		GameObject player = Go("Player");
		player.tag = "Player";
		player.layer = LayerMask.NameToLayer("Player");
		player.AddComponent<Animation>();
		player.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
		PlayerController controller = Add<PlayerController>(player, c => c.resetPosition = spawn);
		Add<PlayerHealth>(player, h => { h.controller = controller; h.currentHealth = 100; });
		Add<PlayerMoveController_Mobile>(player, m => { m.moveTouchPad = move; m.rotateTouchPad = rotate; });
		PlayerShootController[] shooters = { Gun(player), Launcher(player, 1), Launcher(player, 2) };
		PlayerWeaponController weapons = Add<PlayerWeaponController>(player, w =>
		{
			w.leftTouchPad = move.GetComponent<GUITexture>();
			w.rightTouchPad = rotate.GetComponent<GUITexture>();
			w.shootControllers = shooters;
		});
		Add<PlayerTrajes>(player, t => t.meshs = new[] { "traje_azul", "traje_rojo", "traje_verde" }.Select(n => Go(n, player).AddComponent<SkinnedMeshRenderer>()).ToArray());

		// The camera rides above the gun (tpsPosition), so a tap aims the gun where it shows, and pulls in to the
		// player's eyes (fpsPosition) while a wall stands close ahead.
		GameObject tps = Place(Go("tpsPosition", player), 0.2f, 6, 0.2f), fps = Place(Go("fpsPosition", player), 0.2f, 1.7f, 0.3f);
		GameObject eye = Place(Go("MainCamera", player), 0.2f, 6, 0.2f);
		eye.tag = "MainCamera";
		eye.transform.localRotation = Quaternion.Euler(50, 0, 0);
		Camera camera = eye.AddComponent<Camera>();
		Add<CameraController>(eye, c => { c.fpsPosition = fps; c.tpsPosition = tps; c.cameraMain = camera; });
		GameObject wall = Place(Go("Wall"), 0, 3, 16);
		wall.tag = "Wall";
		wall.AddComponent<SphereCollider>().radius = 4f;

		Transform reset = Place(Go("SpawnReset"), 0, -50, 0).transform;
		Spawner(SpawnItemsType.Enemy, reset, null, 4f, 8f, new Vector2(-6, 9), new Vector2(-2, 9), new Vector2(2, 9), new Vector2(6, 9));
		Spawner(SpawnItemsType.Goods, reset, new[] { GamePrefabs.Goods(GoodType.COIN, 1), GamePrefabs.Goods(GoodType.HEALTH, 50) }, 2f, 4f,
			new Vector2(0, 2), new Vector2(0, -2), new Vector2(0, 5), new Vector2(0, -5));
		Spawner(SpawnItemsType.Weapon, reset, null, 3f, 5f, new Vector2(0, 3.5f), new Vector2(0, -3.5f), new Vector2(0, 8), new Vector2(0, -8));
		for (int i = 1; i <= 2; i++)
		{
			GameObject zone = Place(Go("SpawnZone" + i), 0, 0, 2 + 4 * i);
			Add<SpawnZoneTrigger>(zone, z => z.idZone = i);
			GamePrefabs.Trigger(zone, 1.2f);
		}

		GameObject hud = Go("HUD", cam);
		Add<GUIWdPlayerHealth>("wdPlayerHealth", hud);
		Add<GUIScoreInfo>("Score", hud);
		Add<GUICoinInfo>("Coins", hud, c => c.type = CurrencyType.HARD);
		for (int i = 0; i < 3; i++)
		{
			GUIWdWeaponController slot = Add<GUIWdWeaponController>("wdWeapon" + i, hud, w => { w.position = i; w.weaponController = weapons; });
			slot.spSelected.gameObject.SetActive(i == 0);
		}
		Add<GUIBtnChargeGun>("btnCharge", hud, b => b.weaponController = weapons);
		GUIWdGameOverController over = Add<GUIWdGameOverController>("wdGameOver", cam, g => g.objectToDisableOnLose = new[] { hud, pads });
		Label("lblTitle", over.pnGameOver, "GAME OVER");
		foreach (string b in new[] { "btnRestart", "btnRevive", "btnMenu" }) Label(b, over.pnGameOver, b.Substring(3).ToUpper());
		Label("lblTitle", over.pnPause, "PAUSE");
		Add<GUIWdLoadingManager>("wdLoadingManager", cam, l =>
		{
			l.wdLoading = Add<UIWidget>("wdLoading", l.gameObject);
			Label("lblLoading", l.wdLoading.gameObject, "LOADING");
			l.tweenFill = Add<TweenFill>(Add<UISprite>("spBar", l.wdLoading.gameObject, s => s.spriteName = "bgLoadingBar").gameObject);
		});
	}

	static GameObject Place(GameObject go, float x, float y, float z)
	{
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>A pad of 240 pixels at a bottom corner: x is its viewport anchor, inset its pixel offset from it.</summary>
	static JoystickController Pad(GameObject parent, string name, float x, float inset)
	{
		GameObject pad = Place(Go(name, parent), x, 0, 0);
		pad.AddComponent<GUITexture>().pixelInset = new Rect(inset, 40, 240, 240);
		return Add<JoystickController>(pad);
	}

	/// <summary>The gun at the player's hand, pitched so that its shot (lifted by the gun's own 0.11) flies level.</summary>
	static PlayerShootController Gun(GameObject player) => Add<PlayerShootingGun>(Place(Go("Gun", player), 0.2f, 1, 0.2f), g =>
	{
		g.transform.localRotation = Quaternion.Euler(7, 0, 0);
		g.timeBetweenBullets = 0.5f;
		g.audioSource = g.gameObject.AddComponent<AudioSource>();
		Go("gunLine", g.gameObject).AddComponent<LineRenderer>();
		Go("gunLight", g.gameObject).AddComponent<Light>();
		Go("gunParticles", g.gameObject).AddComponent<ParticleSystem>();
	});

	static PlayerShootController Launcher(GameObject player, int position) => Add<PlayerShootingLauncher>(Place(Go("Launcher" + position, player), -0.2f, 1, 0.2f), l =>
	{
		l.GunPosition = position;
		l.audioSource = l.gameObject.AddComponent<AudioSource>();
	});

	/// <summary>A ManagerSpawnItems with two zones (ids 1 and 2, zone 2 thirty metres ahead), a point at each offset (x, z) in each.</summary>
	static void Spawner(SpawnItemsType type, Transform reset, GameObject[] prefabs, float min, float max, params Vector2[] offsets)
	{
		GameObject go = Go("ManagerSpawn" + type);
		Add<ManagerSpawnItems>(go, m =>
		{
			m.type = type;
			m.resetPoint = reset;
			m.isSpawernByZone = true;
			m.prefabs = prefabs;
			m.spawnTime = min;
			m.spawnTimeMax = max;
			m.spawnZones = new[] { 1, 2 }.Select(id => new SpawnItemZone
			{
				id = id,
				spawnPoints = offsets.Select(o => Add<SpawnPositionItem>(Place(Go("Point", go), o.x, 0, 30 * (id - 1) + o.y))).ToArray(),
			}).ToArray();
		});
	}
}
