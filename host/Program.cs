using System;
using System.Globalization;
using System.Linq;
using System.Text;
using GoogleMobileAds.Api;
using SavedGames;
using UnityEngine;

/// <summary>
/// The start: does Unity's part. Registers the scenes, loads the start scene, runs frames at a fixed
/// step and takes the player's input as typed lines.
/// Options: --prefs FILE, --cloud DIR, --account ID, --development.
/// Input: tap OBJECT METHOD | touch X Y [began|moved|ended] | back | pause | resume | wait SECONDS | show | quit
/// </summary>
public static class Program
{
	public const float STEP = 1f / 30f;

	public static int Main(string[] args)
	{
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				case "--prefs": Engine.PrefsPath = args[++i]; break;
				case "--cloud": SavedGamesService.Folder = args[++i]; break;
				case "--account": Engine.Account = args[++i]; break;
				case "--development": Engine.DevelopmentBuild = true; break;
				default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
			}
		}
		Scenes.Launch();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string answer = Run(line);
			if (answer.Length > 0) Console.Write(answer);
		}
		if (!Engine.QuitRequested) Engine.Quit();
		return 0;
	}

	/// <summary>Runs one typed line and gives what it prints.</summary>
	public static string Run(string line)
	{
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return string.Empty;
		switch (w[0])
		{
			case "tap" when w.Length == 3:
				// Only what a player can press: an object under a UI root (UIRoot, or a Canvas such as the intro popup's).
				GameObject target = Engine.Roots().SelectMany(r => r.GetComponentsInChildren<Transform>())
					.Select(t => t.gameObject).FirstOrDefault(g => (g.name == w[1] || g.name == w[1] + "(Clone)")
						&& (g.GetComponentInParent<UIRoot>() != null || g.GetComponentInParent<Canvas>() != null));
				if (target == null) return "no active object " + w[1] + "\n";
				target.SendMessage(w[2]);
				break;
			case "touch" when w.Length >= 3:
				Vector2 p = new Vector2(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture));
				if (w.Length > 3) Engine.Touch(0, p, (TouchPhase)Enum.Parse(typeof(TouchPhase), w[3], true));
				else { Engine.Touch(0, p, TouchPhase.Began); Engine.Step(STEP); Engine.Touch(0, p, TouchPhase.Ended); }
				break;
			case "back": Engine.PressKey(KeyCode.Escape); break;
			case "pause": Engine.ApplicationPause(true); break;
			case "resume": Engine.ApplicationPause(false); break;
			case "wait" when w.Length == 2:
				Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture), STEP);
				return string.Empty;
			case "show": return Show();
			case "quit": Engine.Quit(); return string.Empty;
			default: return "unknown input: " + line + "\n";
		}
		Engine.Run(0.1f, STEP);
		return string.Empty;
	}

	/// <summary>The active UI: each active label's path and text, each active sprite's name (none under a disabled canvas), each
	/// camera drawn on part of the screen (its rect and size), the AdMob banner, the mixer levels and the music playing.</summary>
	public static string Show()
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject root in Engine.Roots())
		{
			foreach (Transform t in root.GetComponentsInChildren<Transform>())
			{
				if (t.GetComponentInParent<Canvas>() is Canvas canvas && !canvas.enabled) continue;
				UILabel label = t.GetComponent<UILabel>();
				if (label != null && label.enabled) sb.Append(Path(t)).Append(": ").Append(label.text).Append('\n');
				UISprite sprite = t.GetComponent<UISprite>();
				if (sprite != null && sprite.enabled) sb.Append(Path(t)).Append(" [").Append(sprite.spriteName).Append("]\n");
				Camera cam = t.GetComponent<Camera>();
				if (cam != null && cam.enabled && cam.rect != new Rect(0, 0, 1, 1))
					sb.Append(Path(t)).Append(FormattableString.Invariant($" (camera {cam.rect.x:0.###} {cam.rect.y:0.###} {cam.rect.width:0.###} {cam.rect.height:0.###}, size {cam.orthographicSize:0.###})\n"));
			}
		}
		if (BannerView.list.Exists(b => b.visible)) sb.Append("(AdMob banner shown)\n");
		ManagerAudio audio = Singleton<ManagerAudio>.instance;
		if (audio != null) sb.Append("(audio dB: ").Append(string.Join(", ", new[] { "MasterVol", "MusicVol", "FxVol", "GameplayFxVol", "UiVol" }
			.Select(n => n + " " + (audio.masterMixer.GetFloat(n, out float db) ? db.ToString("0.#", CultureInfo.InvariantCulture) : "-"))))
			.Append("; music: ").Append(string.Join(" ", audio.musicAudioSource.Where(s => s.isPlaying).Select(s => s.clip.name).DefaultIfEmpty("none"))).Append(")\n");
		return sb.ToString();
	}

	static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
}
