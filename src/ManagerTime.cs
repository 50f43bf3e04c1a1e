using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Clock of the game: hands the real seconds of each frame to the timers (ITimeable), also the
/// time spent in the background, and raises OnNewDay when today's date differs from the last one
/// saved. The first run ever saves today and is not a new day.
/// </summary>
public class ManagerTime : Singleton<ManagerTime>
{
	public delegate void NewDayCallBack();
	public static event NewDayCallBack OnNewDay;

	private const string DATE_FORMAT = "yyyy-MM-dd";
	private string KEY_PLAYER_PREFS { get { return GameConstants.GAME.KEY_PLAYER_PREFS + "ManagerTime.lastDay"; } }

	private DateTime lastDay;
	private DateTime pauseTime;

	public bool isInternetAvailable {
		get { return Application.internetReachability != NetworkReachability.NotReachable; }
	}

	public DateTime currentDateTime {
		get { return DateTime.Now; }
	}

	void Start() {
		string saved = Singleton<ManagerPlayerPrefs>.instance.GetString(KEY_PLAYER_PREFS, string.Empty);
		if (saved.Length == 0) {
			SaveDay(DateTime.Today);
		} else {
			lastDay = DateTime.ParseExact(saved, DATE_FORMAT, CultureInfo.InvariantCulture);
		}
	}

	void Update() {
		if (DateTime.Today != lastDay) {
			SaveDay(DateTime.Today);
			if (OnNewDay != null) OnNewDay();
		}
		AddTime(Time.unscaledDeltaTime);
	}

	/// <summary>
	/// No frames run in the background, so the real time gone is handed over on coming back.
	/// </summary>
	void OnApplicationPause(bool pause) {
		if (pause) {
			pauseTime = DateTime.Now;
		} else if (pauseTime != default(DateTime)) {
			AddTime((DateTime.Now - pauseTime).TotalSeconds);
			pauseTime = default(DateTime);
		}
	}

	void SaveDay(DateTime day) {
		lastDay = day;
		Singleton<ManagerPlayerPrefs>.instance.SetString(KEY_PLAYER_PREFS, day.ToString(DATE_FORMAT, CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// The timers are singletons that may come with later scenes, so they are looked up each time.
	/// </summary>
	void AddTime(double seconds) {
		ITimeable[] timeables = { Singleton<IAPChronometer>.instance, Singleton<ManagerAdsChronometer>.instance };
		foreach (ITimeable timeable in timeables) {
			if ((MonoBehaviour)timeable != null) timeable.AddTime(seconds);
		}
	}
}
