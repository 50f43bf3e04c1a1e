using System;
using UnityEngine;

/// <summary>
/// A countdown saved under its key. AddTime returns true once, when it runs out; then it stays
/// available until Reload starts a new countdown of time. A negative time never runs out (ads
/// removed).
/// </summary>
[Serializable]
public class ChronometerItemsController
{
	public ChronometerItemsData data = new ChronometerItemsData();

	private string key;
	private float time;
	private float firstTime;
	private bool stopSave;
	// Counted in double: a float near a day's seconds drops part of each frame's time.
	private double left;

	public ChronometerItemsController(string key, float time, float firstTime) {
		this.key = key;
		this.time = time;
		this.firstTime = firstTime;
	}

	/// <summary>
	/// Restores the saved state less the real time gone since it was saved (it runs out on the next
	/// AddTime). With nothing saved it starts with firstTime, or time where firstTime is 0, or
	/// already run out when startsRunOut.
	/// </summary>
	public void Load(bool startsRunOut) {
		string saved = Singleton<ManagerPlayerPrefs>.instance.GetString(key, string.Empty);
		if (saved.Length == 0) {
			data = new ChronometerItemsData();
			if (startsRunOut) {
				data.isAvailable = true;
			} else {
				data.timeLeft = firstTime != 0 ? firstTime : time;
			}
		} else {
			data = JsonUtility.FromJson<ChronometerItemsData>(saved);
			if (!data.isAvailable) {
				double gone = (DateTime.UtcNow.Ticks - data.savedTicks) / (double)TimeSpan.TicksPerSecond;
				data.timeLeft = Mathf.Max(0, data.timeLeft - (float)Math.Max(0, gone));
			}
		}
		if (time < 0) {
			data.isAvailable = false;
		}
		left = data.timeLeft;
	}

	public bool AddTime(double seconds) {
		if (data.isAvailable || time < 0) {
			return false;
		}
		int lastSecond = (int)data.timeLeft;
		left -= seconds;
		data.timeLeft = (float)left;
		if (data.timeLeft > 0) {
			// Se guarda una vez por segundo
			if ((int)data.timeLeft != lastSecond) Save();
			return false;
		}
		data.timeLeft = 0;
		data.isAvailable = true;
		Save();
		return true;
	}

	public void Reload() {
		data.timeLeft = time;
		left = time;
		data.isAvailable = false;
		Save();
	}

	public void StopSave(bool mustStopToSave) {
		stopSave = mustStopToSave;
	}

	private void Save() {
		if (stopSave) {
			return;
		}
		data.savedTicks = DateTime.UtcNow.Ticks;
		Singleton<ManagerPlayerPrefs>.instance.SetString(key, JsonUtility.ToJson(data));
	}
}
