using UnityEngine;

/// <summary>
/// The tutorials: mainTutorial, advanced from the arsenal tabs and purchases, shows its current
/// step on Start; infoDailyMission is shown by the daily mission screen when its tab opens.
/// </summary>
public class ManagerTutorial : Singleton<ManagerTutorial>
{
	public Tutorial mainTutorial = new Tutorial("MAIN");
	public Tutorial infoDailyMission = new Tutorial("INFO_DAILY_MISSION");

	/// <summary>
	/// The manager outlives its scene: a second one, built with a new main menu, hands its step
	/// objects to the first and shows the current step there before it goes.
	/// </summary>
	protected override void Awake() {
		ManagerTutorial first = instance;
		if (first != null && first != this) {
			first.mainTutorial.steps = mainTutorial.steps;
			first.infoDailyMission.steps = infoDailyMission.steps;
			first.mainTutorial.LaunchStep();
		}
		base.Awake();
	}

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
	/// The close button of the daily mission step (a button of the scene): it is not shown again.
	/// </summary>
	public void CloseInfoDailyMission() {
		infoDailyMission.NextStep();
	}
}
