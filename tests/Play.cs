using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the host does, on a fresh engine, and reads what it shows.</summary>
public static class Play
{
	/// <summary>A fresh engine, the host's scenes, the start scene loaded and run to the main menu.</summary>
	public static void Start(float seconds = 3f)
	{
		Engine.Reset();
		Engine.LogToConsole = false;
		Scenes.Launch();
		Engine.Run(seconds, Program.STEP);
	}

	/// <summary>Runs a typed line as the start does and gives what it printed.</summary>
	public static string Input(string line) => Program.Run(line);

	public static string Show() => Program.Show();

	public static void NoExceptions() => Assert.Empty(Engine.Exceptions.Select(e => e.ToString()));
}
