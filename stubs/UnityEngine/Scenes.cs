// Stand-in for the Unity engine's SceneManager, Scene and AsyncOperation (UnityEngine.SceneManagement, UnityEngine).
// A scene is made by the builder the host registered under its name (Engine.RegisterScene). LoadScene builds at once;
// LoadSceneAsync's progress rises 0.3 a frame to 0.9 and the scene is built on the frame after that.
using System;
using UnityEngine.SceneManagement;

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

	internal sealed class SceneData { public string name; public bool loaded; }

	public struct Scene
	{
		internal readonly SceneData d;
		internal Scene(SceneData d) { this.d = d; }
		public string name => d?.name;
		public bool isLoaded => d != null && d.loaded;
		public int buildIndex => -1;
		public bool IsValid() => d != null;
		public static bool operator ==(Scene a, Scene b) => a.d == b.d;
		public static bool operator !=(Scene a, Scene b) => a.d != b.d;
		public override bool Equals(object o) => o is Scene s && s.d == d;
		public override int GetHashCode() => d?.GetHashCode() ?? 0;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() => new Scene(Engine.active);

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
