using UnityEngine;

/// <summary>
/// The game's log: Debug with the tag and the channel in the text. The colour only served the
/// editor console, so it is not printed.
/// </summary>
public static class Logger
{
	public static void Log(string msg) {
		Debug.Log(msg);
	}

	public static void Log(string msg, CHANNELS channel) {
		Debug.Log("[" + channel + "] " + msg);
	}

	public static void Log(string tag, string msg) {
		Debug.Log(tag + ": " + msg);
	}

	public static void Log(string tag, string msg, CHANNELS channel) {
		Debug.Log("[" + channel + "] " + tag + ": " + msg);
	}

	public static void Log(string tag, string msg, Color color, CHANNELS channel) {
		Log(tag, msg, channel);
	}

	public static void LogWarning(string tag, string msg) {
		Debug.LogWarning(tag + ": " + msg);
	}

	public static void LogError(string tag, string msg) {
		Debug.LogError(tag + ": " + msg);
	}
}
