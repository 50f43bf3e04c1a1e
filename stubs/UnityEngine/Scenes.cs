// Stand-in for the Unity engine's SceneManager and AsyncOperation (UnityEngine.SceneManagement, UnityEngine).
// A scene is made by the builder the host registered under its name (Engine.RegisterScene). LoadScene builds at once;
// LoadSceneAsync's progress rises 0.3 a frame to 0.9 and the scene is built on the frame after that.
using System;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		internal int frame = Time.frameCount;
		internal Action run;
		internal void Done() { progress = 1f; isDone = true; }
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	internal sealed class SceneData { public string name; }

	public static class SceneManager
	{
		/// <summary>Builds the scene now; Single first destroys every object not under DontDestroyOnLoad.</summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Engine.LoadScene(sceneName, mode);

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
		{
			if (!Engine.HasScene(sceneName)) { Engine.LoadScene(sceneName, mode); return null; }
			var op = new AsyncOperation { run = () => Engine.LoadScene(sceneName, mode) };
			Engine.sceneOps.Add(op); return op;
		}

		[Obsolete]
		public static bool UnloadScene(string sceneName) => Engine.UnloadScene(sceneName);
	}
}
