using System;

/// <summary>
/// The cloud copy of the prefs: who and when saved it, the play time, the coins (to show in the
/// conflict dialogs) and every key with its value as text.
/// </summary>
[Serializable]
public class PlayerPrefStore {
	public long lastTimeSaved;
	public double playerGlobalPlayTime;
	public string id = string.Empty;
	public string deviceName = string.Empty;
	public string idGooglePlay = string.Empty;
	public int hardCurrency;
	public PlayerPrefStoreItem[] objects = new PlayerPrefStoreItem[0];
}
