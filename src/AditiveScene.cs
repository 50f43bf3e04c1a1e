using UnityEngine;

/// <summary>
/// A scene loaded on top of the main one; SceneLoader fills its operation and progress.
/// </summary>
public class AditiveScene
{
	public string name;
	public AsyncOperation asyncOperation;
	public float asyncProgress;

	public AditiveScene(AdvScene advScene) {
		name = SceneLoader.AditiveSceneToName(advScene);
	}
}
