using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// Every value the game keeps goes through here. Values are stored as invariant text in PlayerPrefs
/// and their keys listed in dataManager.keys, so a cloud snapshot carries any key as text and writes
/// it back unchanged. Owns the cloud controller and the dialogs it opens.
/// </summary>
public class ManagerPlayerPrefs : Singleton<ManagerPlayerPrefs> {
	#region CALLBACKS
	public delegate void StopSaveCallBack(bool mustStopSave);
	/// <summary>
	/// True while the prefs are being replaced by another copy, false when saving resumes.
	/// </summary>
	public static event StopSaveCallBack OnStopSave;
	#endregion
	#region ATTRIBUTES
	[Header("DIALOGOS CLOUD")]
	public GameObject wdCloudConflict;
	public GameObject wdOverriteData;
	public GameObject wdLoginCanceled;
	public GameObject wdCloudConflictBetweenAccounts;
	#endregion
	#region PRIVATE ATTRIBUTES
	private string KEY_PLAYER_PREFS { get { return GameConstants.GAME.KEY_PLAYER_PREFS + "ManagerPlayerPrefs"; } }
	private ManagerPlayerPrefsData data;
	private bool isSaveStopped;
	#endregion
	#region ACCESSORS
	public CloudPrefsController cloudController { get; private set; }
	/// <summary>
	/// Loaded on first use, so managers that read prefs before this one is enabled find it ready.
	/// </summary>
	public ManagerPlayerPrefsData dataManager { get { if (data == null) Load(); return data; } }
	public bool isLocalUserLoged { get { return !string.IsNullOrEmpty(dataManager.idGooglePlay); } }
	#endregion

	#region UNITY METHODS
	void OnEnable() {
		if (cloudController == null) {
			cloudController = gameObject.AddComponent<CloudPrefsAndroidController>();
			cloudController.Init(wdCloudConflict, wdOverriteData, wdLoginCanceled, wdCloudConflictBetweenAccounts);
		}
	}
	void Update() {
		dataManager.playerGlobalPlayTime += Time.unscaledDeltaTime;
	}
	void OnApplicationPause(bool paused) {
		if (paused) {
			Save();
		}
	}
	#endregion

	#region MAIN METHODS
	public void SetString(string key, string value) {
		PlayerPrefs.SetString(key, value);
		if (!dataManager.keys.Contains(key)) {
			dataManager.keys.Add(key);
			WriteData();
		}
	}
	public void SetInt(string key, int value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }
	public void SetFloat(string key, float value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }
	public void SetBool(string key, bool value) { SetInt(key, value ? 1 : 0); }

	public string GetString(string key, string defaultValue) { return PlayerPrefs.GetString(key, defaultValue); }
	public int GetInt(string key, int defaultValue) {
		int value;
		return int.TryParse(GetString(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
	}
	public float GetFloat(string key, float defaultValue) {
		float value;
		return float.TryParse(GetString(key, null), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
	}
	public bool GetBool(string key, bool defaultValue) { return GetInt(key, defaultValue ? 1 : 0) != 0; }

	/// <summary>
	/// A key's value as the text a cloud snapshot carries.
	/// </summary>
	public string GetKeyToSavePreferences(string key) { return GetString(key, string.Empty); }
	/// <summary>
	/// Writes back a key taken from a cloud snapshot.
	/// </summary>
	public void SaveKeyToSavePreferences(string key, string value) { SetString(key, value); }

	/// <summary>
	/// Stamps and writes dataManager and flushes PlayerPrefs; does nothing while saving is stopped.
	/// </summary>
	public void Save() {
		if (isSaveStopped) {
			return;
		}
		dataManager.lastTimeSaved = DateTime.Now.ToBinary();
		WriteData();
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Writes dataManager as it is and flushes PlayerPrefs even while saving is stopped: the cloud
	/// controller calls it once it has replaced the prefs, before the game restarts.
	/// </summary>
	public void SaveOnReset() {
		WriteData();
		PlayerPrefs.Save();
	}
	public void LaunchEventStopSave(bool mustStopSave) {
		isSaveStopped = mustStopSave;
		if (OnStopSave != null)
			OnStopSave(mustStopSave);
	}
	#endregion

	#region PRIVATE METHODS
	private void Load() {
		data = new ManagerPlayerPrefsData();
		string json = PlayerPrefs.GetString(KEY_PLAYER_PREFS, string.Empty);
		if (json.Length > 0) {
			JsonUtility.FromJsonOverwrite(json, data);
		} else {
			// Primera vez en este dispositivo.
			data.id = Guid.NewGuid().ToString();
			data.deviceName = SystemInfo.deviceName;
			WriteData();
		}
	}
	private void WriteData() {
		PlayerPrefs.SetString(KEY_PLAYER_PREFS, JsonUtility.ToJson(dataManager));
	}
	#endregion
}
