/*
 * Covers main-menu sections, settings toggles, audio group levels in the mixer, clip playback on
 * pooled sources, language choice and the back button's action stack. Launch starts the game on a
 * prefs file with a given device language. Restart quits and launches again on the same file, so
 * the tests that use it see what was saved. Each test that creates a prefs file deletes it at the
 * end.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Menu sections, settings, audio levels and language, and the rules they rest on.</summary>
public class MenuTests
{
	/// <summary>Starts the game as the host does with --prefs FILE, the device in the given language.</summary>
	static void Launch(string prefs, SystemLanguage system = SystemLanguage.English) => Play.Start(prefs, () => Application.systemLanguage = system);

	static void Restart(SystemLanguage system = SystemLanguage.English)
	{
		// The path is read before quitting so that the relaunch reuses the same prefs file.
		string prefs = Engine.PrefsPath;
		Play.Input("quit");
		Launch(prefs, system);
	}

	static float Db(string exposed)
	{
		// The bool that GetFloat returns is dropped; only the level is returned.
		ManagerAudio.instance.masterMixer.GetFloat(exposed, out float db);
		return db;
	}

	[Fact]
	public void Each_section_opens_its_panel_and_back_returns_to_the_main_panel()
	{
		Play.Start();
		GUIWdMainController m = UnityEngine.Object.FindObjectOfType<GUIWdMainController>();
		// Each entry names a menu method, the panel it opens and whether BACK is shown; the
		// watch-video panel shows none.
		var sections = new (string method, GameObject panel, bool backShown)[] { ("GoToConf", m.panelArsenal, true),
			("GoToAchievment", m.panelAchievement, true), ("GoToShop", m.panelShop, true),
			("GoToWatchVideo", m.panelWatchVideo, false), ("GoToConfiguration", m.panelConfiguration, true) };
		foreach (var (method, panel, backShown) in sections)
		{
			Play.Input("tap MainMenu " + method);
			string shown = Play.Show();
			Assert.True(panel.activeSelf, method);
			// While a section is open, the play button is hidden.
			Assert.DoesNotContain("btnPlay", shown);
			Assert.Equal(backShown, shown.Contains("btnBack/lblCaption: BACK"));
			// Back closes the panel and restores the main panel with PLAY and GIFT, with the back
			// button hidden again.
			Play.Input("back");
			shown = Play.Show();
			Assert.False(panel.activeSelf, method);
			Assert.Contains("panelMain/Buttons/btnPlay/lblCaption: PLAY", shown);
			Assert.Contains("btnDailyGift/lblCaption: GIFT", shown);
			Assert.DoesNotContain("btnBack", shown);
		}
		// After going through every section the menu still reaches the game.
		Play.Input("tap MainMenu GoToPlay");
		Play.Input("wait 3");
		Assert.Equal(MainScene.GAME, ManagerScenes.instance.GetCurrentMainScene());
		Play.NoExceptions();
	}

	[Fact]
	public void Settings_toggle_redraw_pause_the_music_and_are_kept_across_a_restart()
	{
		Launch(Play.PrefsFile());
		Play.Input("tap MainMenu GoToConfiguration");
		Assert.Contains("music: musicMain", Play.Show());
		// Turning music off shows the X icon and OFF, stops the main music and greys the title;
		// turning it on again brings back the blue background and the music.
		Play.Input("tap MUSIC ChangeSetting");
		string shown = Play.Show();
		Assert.Contains("MUSIC/lblIcon: X", shown);
		Assert.Contains("MUSIC/lblState: OFF", shown);
		Assert.Contains("music: none", shown);
		GUIWdSettingController music = GameObject.Find("MUSIC").GetComponent<GUIWdSettingController>();
		Assert.Equal(GUIUtilsManager.instance.itemGrey, music.lbTitle.color);
		Play.Input("tap MUSIC ChangeSetting");
		Assert.Contains("MUSIC/lblState: ON", Play.Show());
		Assert.Contains("music: musicMain", Play.Show());
		Assert.Equal(GUIUtilsManager.instance.itemBlue, music.spBackground.color);
		// Ends with music and effects off and notifications on; notifications start off, so one
		// toggle turns them on.
		Play.Input("tap MUSIC ChangeSetting");
		Play.Input("tap EFFECTS ChangeSetting");
		Play.Input("tap NOTIFICATIONS ChangeSetting");

		Restart();
		Play.Input("tap MainMenu GoToConfiguration");
		shown = Play.Show();
		Assert.Contains("MUSIC/lblState: OFF", shown);
		Assert.Contains("EFFECTS/lblState: OFF", shown);
		Assert.Contains("NOTIFICATIONS/lblState: ON", shown);
		Assert.Contains("music: none", shown);
		File.Delete(Engine.PrefsPath);
		Play.NoExceptions();
	}

	[Fact]
	public void Group_levels_go_to_the_mixer_in_decibels_are_kept_and_applied_at_start()
	{
		Launch(Play.PrefsFile());
		ManagerAudio audio = ManagerAudio.instance;
		// Levels map linearly onto −80..0 dB, so dB = −80 × (1 − level): 0.5 gives −40, 0.25 gives
		// −60 and 1 gives 0.
		Assert.Equal(0f, Db("MusicVol"));
		audio.musicGroup.SetVol(0.5f);
		Assert.Equal(-40f, Db("MusicVol"));
		// MuteUnmute sets −80 and stores 0 for the group, and a second call restores −40; Mute
		// alone keeps the stored level, as the UI group's 1 below shows.
		audio.musicGroup.MuteUnmute();
		Assert.Equal(-80f, Db("MusicVol"));
		Assert.Equal(0f, ManagerPlayerSettings.instance.GetAudioGroupVol(audio.musicGroup));
		audio.musicGroup.MuteUnmute();
		Assert.Equal(-40f, Db("MusicVol"));
		audio.fxGroup.Mute();
		Assert.Equal(-80f, Db("FxVol"));
		// SetVol while muted leaves the mixer at −80; UnMute then applies the new 0.25 as −60.
		audio.fxGroup.SetVol(0.25f);
		Assert.Equal(-80f, Db("FxVol"));
		audio.fxGroup.UnMute();
		Assert.Equal(-60f, Db("FxVol"));
		audio.uiGroup.Mute();
		Assert.Equal(1f, ManagerPlayerSettings.instance.GetAudioGroupVol(audio.uiGroup));

		Restart();
		// After the restart the stored levels are applied at start: music −40, effects −60.
		Assert.Contains("(audio dB: MasterVol 0, MusicVol -40, FxVol -60, GameplayFxVol 0, UiVol 0;", Play.Show());
		File.Delete(Engine.PrefsPath);
		Play.NoExceptions();
	}

	[Fact]
	public void Clips_play_on_free_sources_of_their_pool_and_are_dropped_when_busy_or_effects_are_off()
	{
		Play.Start();
		ManagerAudio audio = ManagerAudio.instance;
		SoundsClipsController clips = audio.clipsController;
		clips.PlayButtonClick();
		clips.PlayButtonWrong();
		clips.PlayCashMachine();
		// The UI pool has two sources: the first two clips play on them and the cash-machine clip
		// is dropped because both are busy.
		Assert.Equal(new[] { clips.btnClick, clips.btnClickWrong }, Array.ConvertAll(audio.uiAudioSource, s => s.isPlaying ? s.clip : null));
		// Gameplay clips go to the pool of their sub-group and the master clip to the master pool,
		// while the general gameplay source stays idle.
		audio.PlayClip(clips.zombieDeathClip, AudioGroup.GAMEPLAY_FX, AudioGroup_Gameplay.GAMEPLAY_ENEMY_FX);
		audio.PlayClip(clips.coinPicked, AudioGroup.GAMEPLAY_FX, AudioGroup_Gameplay.GAMEPLAY_PICKED_FX);
		audio.PlayClip(clips.playerWin, AudioGroup.MASTER);
		Assert.Equal(clips.zombieDeathClip, audio.gameplayEnemyAudioSource[0].clip);
		Assert.Equal(clips.coinPicked, audio.gameplayPickedAudioSource[0].clip);
		Assert.Equal(clips.playerWin, audio.masterAudioSource[0].clip);
		Assert.False(audio.gameplayAudioSource[0].isPlaying);
		// By 1.1 seconds the click has ended; once effects are off a new UI clip does not play.
		Engine.Run(1.1f, Program.STEP);
		Assert.False(audio.uiAudioSource[0].isPlaying);
		ManagerPlayerSettings.instance.EffectEnable = false;
		clips.PlayButtonSucess();
		Assert.False(audio.uiAudioSource[0].isPlaying);
		Play.NoExceptions();
	}

	[Fact]
	public void Texts_come_from_the_system_language_then_the_one_chosen_and_kept()
	{
		// On a Spanish device the state label reads SÍ; NextLanguage switches to English, and that
		// choice survives a Spanish relaunch.
		Launch(Play.PrefsFile(), SystemLanguage.Spanish);
		Play.Input("tap MainMenu GoToConfiguration");
		Assert.Contains("MUSIC/lblState: SÍ", Play.Show());
		Singleton<ManagerPlayerSettings>.instance.NextLanguage();
		Play.Input("back");
		Play.Input("tap MainMenu GoToConfiguration");
		Assert.Contains("MUSIC/lblState: ON", Play.Show());

		Restart(SystemLanguage.Spanish);
		Play.Input("tap MainMenu GoToConfiguration");
		Assert.Contains("NOTIFICATIONS/lblState: OFF", Play.Show());
		File.Delete(Engine.PrefsPath);
		Play.NoExceptions();
	}

	[Fact]
	public void Language_with_nothing_kept_is_Spanish_for_a_Spanish_device_else_English_and_NextLanguage_wraps()
	{
		Play.Start();
		ManagerPlayerSettings settings = ManagerPlayerSettings.instance;
		foreach (var (system, expected) in new[] { (SystemLanguage.Spanish, Language.Spanish), (SystemLanguage.French, Language.English), (SystemLanguage.English, Language.English) })
		{
			// With nothing kept, the language follows the device on each read: Spanish only for a
			// Spanish device, otherwise English.
			Application.systemLanguage = system;
			Assert.Equal(expected, settings.language);
		}
		// After NextLanguage the choice holds whatever the device is, and a second call wraps back
		// to English.
		settings.NextLanguage();
		Application.systemLanguage = SystemLanguage.French;
		Assert.Equal(Language.Spanish, settings.language);
		Assert.Equal("Oferta limitada", ManagerLanguage.instance.GetText("offer_limited"));
		settings.NextLanguage();
		Assert.Equal(Language.English, settings.language);
		Assert.Equal("Limited offer", Localization.Get("offer_limited"));
		// An unknown key comes back unchanged.
		Assert.Equal("NO_SUCH_KEY", ManagerLanguage.instance.GetText("NO_SUCH_KEY"));
		Play.NoExceptions();
	}

	[Fact]
	public void BackButton_runs_only_the_last_action_and_skips_those_of_destroyed_objects()
	{
		Play.Start();
		string ran = "";
		AudioGroupController gone = new GameObject("gone").AddComponent<AudioGroupController>();
		BackButton.instance.AddAction(() => ran += "first ");
		BackButton.instance.AddAction(() => ran += "second ");
		// This action's object is destroyed before back, so it is skipped: the first back runs
		// only "second", and the next one runs "first".
		BackButton.instance.AddAction(gone.Init);
		UnityEngine.Object.DestroyImmediate(gone.gameObject);
		Play.Input("back");
		Assert.Equal("second ", ran);
		Play.Input("back");
		Assert.Equal("second first ", ran);
		Play.NoExceptions();
	}
}
