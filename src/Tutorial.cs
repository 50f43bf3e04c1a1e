using System;
using UnityEngine;

/// <summary>
/// An ordered set of step objects (set in the scene, hidden at first). LaunchStep shows the
/// current step; NextStep hides it, moves on, shows the next and runs the action. A finished
/// tutorial does nothing. The current step is saved under the tutorial's id.
/// </summary>
[Serializable]
public class Tutorial
{
	public string id;
	public GameObject[] steps = new GameObject[0];
	public int currentStep;

	private string KEY_PLAYER_PREFS { get { return GameConstants.GAME.KEY_PLAYER_PREFS + "Tutorial_" + id; } }
	private bool isFinished { get { return currentStep >= steps.Length; } }

	public Tutorial(string id) {
		this.id = id;
	}

	public void LaunchStep() {
		if (!isFinished) ShowStep(true);
	}

	public void NextStep(DoTutorialActionCallBack action = null) {
		if (isFinished) {
			return;
		}
		ShowStep(false);
		currentStep++;
		Save();
		if (!isFinished) ShowStep(true);
		if (action != null) action();
	}

	public void Load() {
		currentStep = Singleton<ManagerPlayerPrefs>.instance.GetInt(KEY_PLAYER_PREFS, 0);
	}

	private void Save() {
		Singleton<ManagerPlayerPrefs>.instance.SetInt(KEY_PLAYER_PREFS, currentStep);
	}

	/// <summary>
	/// The steps belong to a scene and go with it, while the manager stays; a gone step is skipped.
	/// </summary>
	private void ShowStep(bool show) {
		GameObject step = steps[currentStep];
		if (step) step.SetActive(show);
	}
}
