using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using static Build;

/// <summary>
/// The scenes SceneLoader loads, each built as the editor would have saved it: the start scene with the
/// managers and the splash, the main menu, the game, the loading screens and the reset scene.
/// </summary>
public static class Scenes
{
	public const string START = "0Splash";

	public static void Register()
	{
		Engine.RegisterScene(START, StartScene);
		Engine.RegisterScene("1MainMenu", MainMenuScene.Build);
		Engine.RegisterScene("2Game", GameScene.Build);
		Engine.RegisterScene("LoadingScene", () => LoadingScene(false));
		Engine.RegisterScene("LoadingSceneNotSave", () => LoadingScene(true));
		Engine.RegisterScene("LoadingSceneReset", () => LoadingScene(false));
		Engine.RegisterScene("00Reset", () => { });
	}

	/// <summary>Registers the scenes and loads the start scene, as launching the app does.</summary>
	public static void Launch()
	{
		Register();
		SceneManager.LoadScene(START);
	}

	/// <summary>
	/// The managers that live for the whole run, in the order their Starts must run (EconomyManager's
	/// data before those that read it, the language before the notifications that take their texts),
	/// and the splash. Managers whose OnEnable reads the economy data sit in the main menu scene.
	/// </summary>
	static void StartScene()
	{
		GameObject prefs = Go("ManagerPlayerPrefs");
		Add<ManagerPlayerPrefs>(prefs, CloudDialogs.Set);
		// CloudManager hides Singleton's Awake, so it rides on an object that survives scene loads.
		prefs.AddComponent<CloudManager>();
		Add<EconomyManager>(Go("EconomyManager"), e => Set(e, "economyJSONString", Resources.Load<TextAsset>("Economy").text));
		Add<ManagerPlayerSettings>(Go("ManagerPlayerSettings"));
		Add<ManagerLanguage>(Go("ManagerLanguage"));
		Add<GUIUtilsManager>(Go("GUIUtilsManager"));
		Audio();
		Add<BackButton>(Go("BackButton"));
		Add<ManagerBilling>(Go("ManagerBilling"));
		Add<AdsPlayerManager>(Go("AdsPlayerManager"));
		Add<ManagerAdsChronometer>(Go("ManagerAdsChronometer"));
		Add<ManagerPushNotifications>(Go("ManagerPushNotifications"));
		Add<IAPChronometer>(Go("IAPChronometer"));
		Add<ManagerBundle>(Go("ManagerBundle"));
		Add<ManagerDailyMission>(Go("ManagerDailyMission"));
		Add<ManagerCrossPromo>(Go("ManagerCrossPromo"));
		Add<ManagerSocial>(Go("ManagerSocial"));
		GameObject scenes = Go("ManagerScenes");
		scenes.AddComponent<SceneLoader>();
		Add<ManagerScenes>(scenes);

		GameObject cam = UIRoot();
		Add<GUISplashController>("Splash", cam, s =>
		{
			s.timeToWait = 1;
			s.pnSplashCompany = Add<UIPanel>("pnSplashCompany", s.gameObject);
			Label("lblCompany", s.pnSplashCompany.gameObject, "A GAME STUDIO");
			s.pnSplashGame = Add<UIPanel>("pnSplashGame", s.gameObject);
			Label("lblTitle", s.pnSplashGame.gameObject, "ZOMBIE SURVIVAL");
		});
	}

	/// <summary>The mixer, the five volume groups, the source pools and the clips (blank placeholders).</summary>
	static void Audio()
	{
		GameObject go = Go("ManagerAudio");
		Add<ManagerAudio>(go, a =>
		{
			a.masterMixer = new AudioMixer("MasterMixer");
			a.masterGroup = Group(go, AudioGroup.MASTER);
			a.musicGroup = Group(go, AudioGroup.MUSIC);
			a.fxGroup = Group(go, AudioGroup.FX);
			a.gameplayFxGroup = Group(go, AudioGroup.GAMEPLAY_FX);
			a.uiGroup = Group(go, AudioGroup.UI);
			a.masterAudioSource = Sources(go, "master", 2);
			a.musicAudioSource = Sources(go, "music", 2);
			a.fxAudioSource = Sources(go, "fx", 2);
			a.gameplayAudioSource = Sources(go, "gameplay", 3);
			a.gameplayEnemyAudioSource = Sources(go, "gameplayEnemy", 3);
			a.gameplayPickedAudioSource = Sources(go, "gameplayPicked", 2);
			a.uiAudioSource = Sources(go, "ui", 2);
			a.musicMain = new[] { Engine.Clip("musicMain", 90f) };
			a.musicGame = new[] { Engine.Clip("musicGame", 120f) };
			a.clipsController = Add<SoundsClipsController>("clipsController", go);
		});
	}

	static AudioGroupController Group(GameObject parent, AudioGroup group) =>
		Add<AudioGroupController>(group + "Group", parent, g => { g.audioGroup = group; g.volCurve = AnimationCurve.Linear(0, 0, 1, 1); });

	static AudioSource[] Sources(GameObject parent, string name, int count)
	{
		AudioSource[] sources = new AudioSource[count];
		for (int i = 0; i < count; i++) sources[i] = Go(name + "Source" + i, parent).AddComponent<AudioSource>();
		return sources;
	}

	/// <summary>The loading window added over the current scene while another loads.</summary>
	static void LoadingScene(bool notSave)
	{
		GameObject cam = UIRoot("UIRootLoading");
		Add<GUIWdLoadingScene>("wdLoading", cam, w => { w.isStarted = notSave; Label("lblLoading", w.gameObject, "Loading..."); });
	}
}
