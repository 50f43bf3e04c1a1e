using System;

/// <summary>
/// One prefs key of a PlayerPrefStore with its value as text.
/// </summary>
[Serializable]
public class PlayerPrefStoreItem {
	public string name;
	public string value;

	public PlayerPrefStoreItem(string name, string value) {
		this.name = name;
		this.value = value;
	}
}
