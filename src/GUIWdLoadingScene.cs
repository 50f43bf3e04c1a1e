/*
 * Loading overlay that starts an auto cloud save when enabled, unless isStarted is set. It also
 * hides the ad banner and holds a back-button action. When ManagerScenes reports loading finished,
 * or when the overlay is disabled, it removes that action and destroys its own object.
 */
using UnityEngine;

public class GUIWdLoadingScene : MonoBehaviour {

	#region FIELDS
	public bool isStarted = false;
	private bool isFinished = false;
	#endregion

	#region PRIVATE_METHODS
	private void OnEnable() {
		if (!isStarted) {
			AutoSaveLoadController.LaunchAutoSaveCloud();
		}

		if (ManagerScenes.instance != null) {
			ManagerScenes.OnFinishedLoading += OnFinishedLoading;
        }

        if (ManagerAds.instance != null) {
            ManagerAds.instance.HideAdBanner();
        }


		if (BackButton.instance) {
			BackButton.instance.AddAction(EmptyBackButton);
		}
    }

	private void OnDisable() {
		if (ManagerScenes.instance != null) {
			ManagerScenes.OnFinishedLoading -= OnFinishedLoading;
		}

        // Runs the cleanup even if the event never fired. isFinished keeps it to a single run.
        OnFinishedLoading();
    }
	#endregion

	#region CALLBACK_FUNCTIONS
	private void OnFinishedLoading() {
		if (isFinished) {
			return;
		}

		isFinished = true;

		if (BackButton.instance) {
			BackButton.instance.RemoveAction(EmptyBackButton);
		}

		Destroy(gameObject);
	}

	private void EmptyBackButton() {
		// Adds itself again each time it runs; only OnFinishedLoading removes it.
		BackButton.instance.AddAction(EmptyBackButton);
	}
	#endregion
}
