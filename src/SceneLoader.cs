/*
 * Loads scenes through Unity's SceneManager. A main scene load first adds a loading overlay scene
 * additively, then starts a single-mode async load of the target. It polls that load's progress
 * each frame and raises OnMainSceneLoaded when the load is done or reaches 0.9 progress. Additive
 * loads start one async operation per AditiveScene after a short delay and poll until the first of
 * them finishes. MainSceneToName and AditiveSceneToName map enum values to scene names, with an
 * error log and a placeholder name for unknown values.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneLoader : MonoBehaviour {
	#region TAG
	private static Color DEFAULT_LOG_COLOR = new Color(146f/255f, 89f/255f, 14f/255f);
	private static string TAG = "SceneLoader";

    private const string SCENE_NAME_00_RESET = "00Reset";
	/*****  MAIN SCENES *******/
	private const string SCENE_NAME_0_SPLASH = "0Splash";
	private const string SCENE_NAME_0_START_MANAGER = "0StartManager";
	private const string SCENE_NAME_1_MAIN_MENU = "1MainMenu";
	private const string SCENE_NAME_2_GAME = "2Game";
    private const string SCENE_NAME_2_GAME_TUTORIAL = "2GameTutorial";

	private const string SCENE_NAME_LOADING = "LoadingScene";
	private const string SCENE_NAME_LOADING_NOT_SAVE = "LoadingSceneNotSave";
	private const string SCENE_NAME_LOADING_RESET = "LoadingSceneReset";
	#endregion

	#region Events
	public delegate void SceneLoadedCallback(MainScene sceneLoaded);
	public static event SceneLoadedCallback OnMainSceneLoaded;
	#endregion

	#region FIELDS
	public MainScene currentMainScene { get; set; }

	/// <summary>
	/// Shared by both main-scene paths; IsLoadingMainScene treats the loader as busy while this is
	/// set and not done.
	/// </summary>
	AsyncOperation asyncOperation;
	float asyncProgress;
	#endregion

	#region UNITY FUNCTION
	private void OnEnable() {
		ManagerScenes.OnFinishedLoading += OnFinishedLoading;
	}

	private void OnDisable() {
		ManagerScenes.OnFinishedLoading -= OnFinishedLoading;
	}
	#endregion


	#region MAIN_SCENE_LOAD

	#region PUBLIC_FUNCTIONS
	public void LoadMainScene(MainScene mainScene) {
		// Ignores the request while another main scene is still loading, so currentMainScene keeps
		// the scene already being loaded.
		if (!IsLoadingMainScene()) {
			currentMainScene = mainScene;
			StartCoroutine(IELoadMainScene(mainScene));
		}
	}

	public void LoadMainSceneWithouLoadingAditive(MainScene mainScene) {
		// Skips the busy check and the overlay, and waits one second before loading.
		currentMainScene = mainScene;
		StartCoroutine(IELoadMainSceneInitApp(mainScene));
	}
	#endregion

	#region ASYNC_OPERATION_SCENES
	private IEnumerator IELoadMainScene(MainScene mainScene) {

		// RESET gets its own overlay scene; every other target uses the standard one.
		if (mainScene != MainScene.RESET) {
			// Cargamos escena aditiva de pantalla de carga de aviso
			SceneManager.LoadScene(SCENE_NAME_LOADING, LoadSceneMode.Additive);
		} else {
			// Cargamos escena aditiva de pantalla de carga de aviso
			SceneManager.LoadScene(SCENE_NAME_LOADING_RESET, LoadSceneMode.Additive);
		}

		// Cargamos escena principal
		asyncOperation = SceneManager.LoadSceneAsync(MainSceneToName(mainScene), LoadSceneMode.Single);

		yield return StartCoroutine(CheckLoadSceneProgress(mainScene));
	}


	private IEnumerator IELoadMainSceneInitApp(MainScene mainScene) {
		yield return new WaitForSeconds(1);

		// Cargamos escena principal
		asyncOperation = SceneManager.LoadSceneAsync(MainSceneToName(mainScene), LoadSceneMode.Single);

		yield return StartCoroutine(CheckLoadSceneProgress(mainScene));
	}

	private IEnumerator CheckLoadSceneProgress(MainScene mainScene) {
		asyncProgress = 0f;

		while (IsLoadingMainScene()) {

			// asyncProgress is compared before it is refreshed, so the loop ends on the frame
			// after progress reaches 0.9. The event fires either way once the loop exits.
			if (asyncProgress >= 0.9f) {
				break;
			}

			asyncProgress = asyncOperation.progress;

			yield return null;
		}

		// Raised even when the operation finished before the loop ran at all.
		if (OnMainSceneLoaded != null)
			OnMainSceneLoaded(mainScene);
	}

	private bool IsLoadingMainScene() {
		return this.asyncOperation != null && !this.asyncOperation.isDone;
	}
	#endregion

	#endregion

	#region ADITIVE_SCENE_LOAD

	#region PUBLIC_METHODS
	/// <summary>
	/// Wraps a single scene in a one-element array so both overloads share one path.
	/// </summary>
	public void LoadAdditiveScene(AditiveScene scene, bool requireAditive) {
		LoadAdditiveScene(new AditiveScene[] { scene }, requireAditive);
	}

	public void LoadAdditiveScene(AditiveScene[] scenes, bool requireAditive) {
		StartCoroutine(IELoadAditiveScene(scenes, requireAditive));
	}
	#endregion

	IEnumerator IELoadAditiveScene(AditiveScene[] scenes, bool requireAditive) {

		if (requireAditive) {
			// Cargamos escena aditiva de pantalla de carga de aviso
			SceneManager.LoadScene(SCENE_NAME_LOADING, LoadSceneMode.Additive);
		}

		// Every requested scene starts loading 0.3 seconds after the call, with or without the
		// overlay.
		yield return new WaitForSeconds(0.3f);

		foreach (AditiveScene scene in scenes) {
			// Cargamos escena o escenas aditivas
			scene.asyncOperation = SceneManager.LoadSceneAsync(scene.name, LoadSceneMode.Additive);
		}

		yield return StartCoroutine(CheckLoadSceneAdditiveProgress(scenes));
	}

	public void UnloadAdditiveScene(AditiveScene aditiveScene) {
		SceneManager.UnloadScene(aditiveScene.name);
	}

	private IEnumerator CheckLoadSceneAdditiveProgress(AditiveScene[] scenes) {

		while (IsLoadingAditiveScene(scenes)) {

			foreach (AditiveScene scene in scenes) {
				if (scene.asyncProgress >= 2f) {
					break;
				}

				scene.asyncProgress = scene.asyncOperation.progress;
			}

			yield return null;
		}
	}

	private bool IsLoadingAditiveScene(AditiveScene[] scenes) {
		bool result = false;

		foreach (AditiveScene scene in scenes) {
			// Returns false as soon as any scene has no operation or has finished, so polling
			// stops when the first scene completes, not the last. An empty array also gives false.
			result = scene.asyncOperation != null && !scene.asyncOperation.isDone;
			if (!result) {
				return false;
			}
		}
		return result;
	}
	#endregion

	#region CALLBACK_FUNCTIONS
	private void OnFinishedLoading() {
		Logger.Log(TAG, "HE TERMINADO DE CARGAR!!!!", DEFAULT_LOG_COLOR, CHANNELS.SCENES);
	}
	#endregion

	#region OPEN_LOADING_SCENE
	public void LoadLoadingScene() {
		SceneManager.LoadScene(SCENE_NAME_LOADING, LoadSceneMode.Additive);
	}

	public void UnLoadLoadingScene() {
		// Removes only the standard overlay, not the reset or not-save variants.
		SceneManager.UnloadScene(SCENE_NAME_LOADING);
	}
	#endregion

	#region SCENES_HELPER
	/// <summary>
	/// Example: MainScene.GAME maps to 2Game. An unmapped value logs an error and returns Unknown
	/// scene, which LoadSceneAsync then receives.
	/// </summary>
	public static string MainSceneToName(MainScene mainScene) {
		string result = string.Empty;

		switch (mainScene) {
		case MainScene.SPLASH:
			result = SCENE_NAME_0_SPLASH;
			break;
		case MainScene.START_MANAGER:
			result = SCENE_NAME_0_START_MANAGER;
			break;
		case MainScene.MAIN_MENU:
			result = SCENE_NAME_1_MAIN_MENU;
			break;
		case MainScene.GAME:
			result = SCENE_NAME_2_GAME;
			break;
        case MainScene.GAME_TUTORIAL:
            result = SCENE_NAME_2_GAME_TUTORIAL;
            break;
        case MainScene.RESET:
                result = SCENE_NAME_00_RESET;
            break;
		default:
			Logger.LogError(TAG, "NO CONOCEMOS EL NOMBRE DE LA ESCENA PRINCIPAL QUE TRATAS DE CARGAR");
			result = "Unknown scene";
			break;
		}

		return result;
	}

	/// <summary>
	/// LOADING_START maps to the reset overlay scene.
	/// </summary>
	public static string AditiveSceneToName(AdvScene advScene) {
		string result = string.Empty;

		switch (advScene) {
		case AdvScene.LOADING:
			result = SCENE_NAME_LOADING;
			break;
		case AdvScene.LOADING_NOT_SAVE:
			result = SCENE_NAME_LOADING_NOT_SAVE;
			break;
		case AdvScene.LOADING_START:
			result = SCENE_NAME_LOADING_RESET;
			break;
		default:
			Logger.LogError(TAG, "NO CONOCEMOS EL NOMBRE DE LA ESCENA ADITIVA QUE TRATAS DE CARGAR");
			result = "Unknown scene";
			break;
		}

		return result;
	}
	#endregion
}
