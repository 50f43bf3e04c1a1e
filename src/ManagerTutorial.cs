using UnityEngine;

/// <summary>
/// The tutorials: mainTutorial, advanced from the arsenal tabs and purchases, shows its current
/// step on Start; infoDailyMission is shown by the daily mission screen until its step is closed.
/// </summary>
public class ManagerTutorial : Singleton<ManagerTutorial>
{
	public Tutorial mainTutorial = new Tutorial("MAIN");
	public Tutorial infoDailyMission = new Tutorial("INFO_DAILY_MISSION");

	void OnEnable() {
		AutoSaveLoadController.OnAutoLoad += Load;
		Load();
	}

	void OnDisable() {
		AutoSaveLoadController.OnAutoLoad -= Load;
	}

	void Start() {
		mainTutorial.LaunchStep();
	}

	void Load() {
		mainTutorial.Load();
		infoDailyMission.Load();
	}

	/// <summary>
	/// The close button of the daily mission step: it is not shown again.
	/// </summary>
	public void CloseInfoDailyMission() {
		infoDailyMission.NextStep();
	}
}
