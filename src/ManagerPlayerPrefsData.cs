using System;
using System.Collections.Generic;

/// <summary>
/// What ManagerPlayerPrefs keeps about this install and its saves (JSON under its own key): the
/// install id and device, the linked Google Play account, the marks of the last save, the play time
/// and every key the game has written, so a cloud snapshot can carry them all.
/// </summary>
[Serializable]
public class ManagerPlayerPrefsData {
	public string id = string.Empty;
	public string deviceName = string.Empty;
	public string idGooglePlay = string.Empty;
	public string lastIdSaved = string.Empty;
	public long lastTimeSaved;
	public double playerGlobalPlayTime;
	public List<string> keys = new List<string>();

	/// <summary>
	/// Forgets the account, the save marks, the play time and the keys; the install keeps its id and
	/// device name.
	/// </summary>
	public void Reset() {
		idGooglePlay = string.Empty;
		lastIdSaved = string.Empty;
		lastTimeSaved = 0;
		playerGlobalPlayTime = 0;
		keys.Clear();
	}
}
