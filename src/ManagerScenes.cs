using UnityEngine;

/// <summary>
/// Scene changes over the SceneLoader of its object. On Start it opens the main menu, and again
/// once the RESET scene has loaded. OnFinishedLoading follows each main scene load.
/// </summary>
public class ManagerScenes : Singleton<ManagerScenes>
{
	public delegate void FinishedLoadingCallBack();
	public static event FinishedLoadingCallBack OnFinishedLoading;

	private SceneLoader _sceneLoader;
	private SceneLoader sceneLoader {
		get {
			if (!_sceneLoader) {
				_sceneLoader = GetComponent<SceneLoader>();
				if (!_sceneLoader) _sceneLoader = gameObject.AddComponent<SceneLoader>();
			}
			return _sceneLoader;
		}
	}

	void OnEnable() {
		SceneLoader.OnMainSceneLoaded += OnMainSceneLoaded;
	}

	void OnDisable() {
		SceneLoader.OnMainSceneLoaded -= OnMainSceneLoaded;
	}

	void Start() {
		sceneLoader.LoadMainSceneWithouLoadingAditive(MainScene.MAIN_MENU);
	}

	public void LoadMainScene(MainScene mainScene) {
		sceneLoader.LoadMainScene(mainScene);
	}

	public void LoadAditiveScene(AditiveScene scene, bool requireAditive) {
		sceneLoader.LoadAdditiveScene(scene, requireAditive);
	}

	public MainScene GetCurrentMainScene() {
		return sceneLoader.currentMainScene;
	}

	void OnMainSceneLoaded(MainScene mainScene) {
		if (OnFinishedLoading != null) OnFinishedLoading();

		// Tras el reset se vuelve a arrancar como al abrir la app
		if (mainScene == MainScene.RESET) {
			sceneLoader.LoadMainSceneWithouLoadingAditive(MainScene.MAIN_MENU);
		}
	}
}
