// Stand-in for the Unity engine's small services and drawing components (UnityEngine): Application, Screen,
// SystemInfo, Input (fed by Engine.Touch/PressKey), Debug (writes to the console), Time, Camera, and plain records for
// what only draws (Light, renderers, ParticleSystem, Animation, Animator, GUITexture, Canvas), plus the inspector attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public enum SystemLanguage { English = 10, French = 14, Spanish = 34 }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork = 2 }

	public static class Application
	{
		public const string identifier = "com.example.game";
		public static string bundleIdentifier => identifier;
		public static SystemLanguage systemLanguage { get; set; }
		public static NetworkReachability internetReachability { get; set; }
		/// <summary>
		/// Only logs the URL; Unity opens it in the device's browser or handler.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
		static Application() => Reset();
		internal static void Reset()
		{
			// Only a Spanish UI culture gives Spanish and every other culture gives English, so
			// French never comes up; Unity reports the device's own language and does not let it
			// be set.
			systemLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "es" ? SystemLanguage.Spanish : SystemLanguage.English;
			// Always starts as reachable by local network; Unity reports the device's real
			// connection.
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Width and height are fixed defaults that tests can set; Unity reports the real window
		/// size and offers no setter.
		/// </summary>
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		internal static void Reset() { width = 1280; height = 720; sleepTimeout = SleepTimeout.SystemSetting; }
	}

	public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

	public static class SystemInfo
	{
		public static string deviceName { get; set; } = "Android device";
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		internal static void Reset() { time = deltaTime = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = 0f; frameCount = 0; timeScale = 1f; }
	}

	public static class Debug
	{
		public static bool isDebugBuild => Engine.DevelopmentBuild;
		static void Write(string level, object message)
		{
			var line = "[" + level + "] " + message;
			Engine.Logged.Add(line); if (Engine.Logged.Count > 10000) Engine.Logged.RemoveRange(0, 1000);
			if (Engine.LogToConsole) Console.Out.WriteLine(line);
		}
		/// <summary>
		/// The context is ignored; in Unity it only marks the object in the Editor when the message
		/// is clicked.
		/// </summary>
		public static void Log(object message, Object context = null) => Write("Log", message);
		public static void LogWarning(object message, Object context = null) => Write("Warning", message);
		public static void LogError(object message, Object context = null) => Write("Error", message);
		public static void LogException(Exception e, Object context = null) => Write("Exception", e);
		/// <summary>
		/// Draws nothing; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color = default, float duration = 0f, bool depthTest = true) { }
	}

	// ---- Input
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { Escape = 27 }

	/// <summary>Touches and keys come from the host (Engine.Touch / Engine.PressKey) and show from the next frame.</summary>
	public static class Input
	{
		internal static readonly Dictionary<int, (Vector2 pos, TouchPhase phase)> pending = new Dictionary<int, (Vector2, TouchPhase)>();
		internal static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static List<Touch> current = new List<Touch>();

		public static Vector3 acceleration => Engine.Acceleration;
		public static int touchCount => current.Count;
		public static Touch GetTouch(int index) => current[index];
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);

		internal static void NextFrame()
		{
			var next = new List<Touch>();
			foreach (var t in current)
			{
				if (pending.Remove(t.fingerId, out var p)) next.Add(new Touch { fingerId = t.fingerId, position = p.pos, phase = p.phase });
				else if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled) { var s = t; s.phase = TouchPhase.Stationary; next.Add(s); }
			}
			foreach (var kv in pending) next.Add(new Touch { fingerId = kv.Key, position = kv.Value.pos, phase = kv.Value.phase });
			pending.Clear(); current = next;
			down.Clear(); down.UnionWith(pendingKeys); pendingKeys.Clear();
		}
		internal static void EndFrame() => down.Clear();
		internal static void Reset() { pending.Clear(); pendingKeys.Clear(); down.Clear(); current = new List<Touch>(); }
	}

	// ---- Camera and drawing records
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, orthographicSize = 5f;
		public bool orthographic;
		public Rect rect = new Rect(0, 0, 1, 1);

		/// <summary>The first enabled Camera on an active object tagged "MainCamera".</summary>
		public static Camera main => Engine.Live().Where(g => g.tag == "MainCamera").SelectMany(g => g.comps.OfType<Camera>()).FirstOrDefault(c => c.en);
		public Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
		public float aspect => pixelRect.height > 0 ? pixelRect.width / pixelRect.height : 1f;
		float Tan => Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

		public Vector3 ScreenToViewportPoint(Vector3 p) { var r = pixelRect; return new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z); }
		public Vector3 ViewportToScreenPoint(Vector3 v) { var r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			var l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			float sx = orthographic ? orthographicSize * aspect : l.z * Tan * aspect, sy = orthographic ? orthographicSize : l.z * Tan;
			return new Vector3((l.x / sx + 1f) / 2f, (l.y / sy + 1f) / 2f, l.z);
		}
		public Ray ViewportPointToRay(Vector3 v)
		{
			float nx = v.x * 2f - 1f, ny = v.y * 2f - 1f;
			if (orthographic) return new Ray(transform.position + transform.rotation * new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, 0f), transform.forward);
			return new Ray(transform.position, transform.rotation * new Vector3(nx * Tan * aspect, ny * Tan, 1f));
		}
		public Ray ScreenPointToRay(Vector3 p) => ViewportPointToRay(ScreenToViewportPoint(p));
		public Vector3 WorldToScreenPoint(Vector3 w) => ViewportToScreenPoint(WorldToViewportPoint(w));
	}

	public class Light : Behaviour { public Color color = Color.white; }
	public class Font : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; }
	}

	/// <summary>Reading material/materials makes this renderer's own copies, as Unity does.</summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = { new Material() };
		bool own;
		public Material sharedMaterial { get => sharedMaterials.Length > 0 ? sharedMaterials[0] : null; set => sharedMaterials = new[] { value }; }
		public Material material { get { Own(); return sharedMaterial; } set { sharedMaterial = value; own = true; } }
		void Own() { if (!own) sharedMaterials = sharedMaterials.Select(m => m == null ? null : new Material(m)).ToArray(); own = true; }
	}
	public class SkinnedMeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		/// <summary>
		/// SetPosition and SetColors keep nothing; Unity stores them on the line.
		/// </summary>
		public void SetPosition(int index, Vector3 position) { }
		public void SetColors(Color start, Color end) { }
	}

	public class ParticleSystem : Component
	{
		/// <summary>
		/// Play and Stop do nothing; Unity starts and stops emission.
		/// </summary>
		public void Play(bool withChildren = true) { }
		public void Stop(bool withChildren = true) { }
	}

	public enum PlayMode { StopSameLayer = 0 }

	/// <summary>Plays nothing.</summary>
	public class Animation : Behaviour
	{
		/// <summary>
		/// Always returns true; Unity returns false when the clip can't be played.
		/// </summary>
		public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer) => true;
		public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) { }
	}

	/// <summary>Triggers are recorded in order (tests read them); other parameters are not kept.</summary>
	public class Animator : Behaviour
	{
		[NonSerialized] public readonly List<string> triggers = new List<string>();
		public void SetTrigger(string name) => triggers.Add(name);
		public void SetFloat(string name, float value) { }
	}

	/// <summary>Its screen rectangle is transform.position (viewport units) times the screen, plus pixelInset.</summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Rect GetScreenRect(Camera camera = null)
		{
			var p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
		public bool HitTest(Vector3 screenPosition, Camera camera = null) => isActiveAndEnabled && GetScreenRect().Contains(screenPosition);
	}

	public class Canvas : Behaviour { }

	// ---- attributes the scripts carry
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	/// <summary>
	/// Header and Range discard their arguments; Unity keeps them in public readonly fields
	/// (header, min and max).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
