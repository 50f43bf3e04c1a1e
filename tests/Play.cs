using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the host does, on a fresh engine, and reads what it shows.</summary>
public static class Play
{
	/// <summary>A fresh engine, the host's scenes, the start scene loaded and run to the main menu.</summary>
	public static void Start(float seconds = 3f) => Start(null, null, seconds);

	/// <summary>
	/// Start with the prefs in a file (as --prefs FILE; null: in memory), kept across restarts; set runs once the
	/// engine is reset and the prefs are open, before the start scene loads (engine settings, values saved before).
	/// </summary>
	public static void Start(string prefs, Action set = null, float seconds = 3f)
	{
		Engine.Reset();
		Engine.LogToConsole = false;
		Engine.PrefsPath = prefs;
		set?.Invoke();
		Scenes.Launch();
		Engine.Run(seconds, Program.STEP);
	}

	/// <summary>A prefs file path of its own under the temp folder, not there yet.</summary>
	public static string PrefsFile() => Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");

	public static int Coins => Singleton<ManagerBilling>.instance.GetBalance(CurrencyType.HARD);

	/// <summary>Saves yesterday as the day ManagerTime last saw, so the start is a new day.</summary>
	public static void Yesterday() => PlayerPrefs.SetString(GameConstants.GAME.KEY_PLAYER_PREFS + "ManagerTime.lastDay",
		DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));

	/// <summary>Runs a typed line as the start does and gives what it printed.</summary>
	public static string Input(string line) => Program.Run(line);

	public static string Show() => Program.Show();

	public static void NoExceptions() => Assert.Empty(Engine.Exceptions.Select(e => e.ToString()));
}
