// Stand-in for the Unity engine's small services and drawing components (UnityEngine): Application, Screen,
// SystemInfo, Input (fed by Engine.Touch/PressKey), Debug (writes to the console), Time, Camera, and plain records for
// what only draws (Light, renderers, ParticleSystem, Animation, Animator, GUITexture, Canvas), plus the inspector attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish,
		French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish,
		Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese,
		ChineseSimplified, ChineseTraditional, Unknown
	}
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application
	{
		public const string identifier = "com.example.game";
		public static string bundleIdentifier => identifier;
		public static SystemLanguage systemLanguage { get; set; }
		public static NetworkReachability internetReachability { get; set; }
		public static bool isPlaying => true;
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
		public static void Quit() => Engine.Quit();
		static Application() => Reset();
		internal static void Reset()
		{
			systemLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "es" ? SystemLanguage.Spanish : SystemLanguage.English;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		internal static void Reset() { width = 1280; height = 720; sleepTimeout = SleepTimeout.SystemSetting; }
	}

	public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get; set; } = Guid.NewGuid().ToString("N");
		public static string deviceName { get; set; } = "Android device";
		public static string deviceModel { get; set; } = "Stand-in phone";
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
		public static void Log(object message, Object context = null) => Write("Log", message);
		public static void LogWarning(object message, Object context = null) => Write("Warning", message);
		public static void LogError(object message, Object context = null) => Write("Error", message);
		public static void LogException(Exception e, Object context = null) => Write("Exception", e);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color = default, float duration = 0f, bool depthTest = true) { }
	}

	// ---- Input
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId, tapCount;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Menu = 319
	}

	/// <summary>Touches and keys come from the host (Engine.Touch / Engine.PressKey) and show from the next frame.</summary>
	public static class Input
	{
		internal static readonly Dictionary<int, (Vector2 pos, TouchPhase phase)> pending = new Dictionary<int, (Vector2, TouchPhase)>();
		internal static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static List<Touch> current = new List<Touch>();

		public static Vector3 acceleration => Engine.Acceleration;
		public static int touchCount => current.Count;
		public static Touch[] touches => current.ToArray();
		public static Touch GetTouch(int index) => current[index];
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);

		internal static void NextFrame(float dt)
		{
			var next = new List<Touch>();
			foreach (var t in current)
			{
				if (pending.Remove(t.fingerId, out var p)) next.Add(new Touch { fingerId = t.fingerId, tapCount = 1, position = p.pos, deltaPosition = p.pos - t.position, deltaTime = dt, phase = p.phase });
				else if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled) { var s = t; s.phase = TouchPhase.Stationary; s.deltaPosition = Vector2.zero; s.deltaTime = dt; next.Add(s); }
			}
			foreach (var kv in pending) next.Add(new Touch { fingerId = kv.Key, tapCount = 1, position = kv.Value.pos, deltaTime = dt, phase = kv.Value.phase });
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

	public class Light : Behaviour { public Color color = Color.white; public float intensity = 1f; }
	public class Texture : Object { }
	public class Sprite : Object { }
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
		public Material[] materials { get { Own(); return sharedMaterials; } set { sharedMaterials = value; own = true; } }
		public Material material { get { Own(); return sharedMaterial; } set { sharedMaterial = value; own = true; } }
		void Own() { if (!own) sharedMaterials = sharedMaterials.Select(m => m == null ? null : new Material(m)).ToArray(); own = true; }
	}
	public class SkinnedMeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public Color startColor = Color.white, endColor = Color.white;
		public int positionCount { get => positions.Length; set => Array.Resize(ref positions, value); }
		public void SetVertexCount(int count) => positionCount = count;
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
		public Vector3 GetPosition(int index) => positions[index];
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play(bool withChildren = true) => isPlaying = true;
		public void Stop(bool withChildren = true) => isPlaying = false;
	}

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	/// <summary>Plays nothing: keeps what was asked (name, isPlaying) until Stop.</summary>
	public class Animation : Behaviour
	{
		public bool playAutomatically = true;
		[NonSerialized] public string playing;
		public bool isPlaying => playing != null;
		public bool IsPlaying(string name) => playing == name;
		public bool Play() => Play("Default");
		public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer) { playing = animation; return true; }
		public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) => playing = animation;
		public void Stop() => playing = null;
		public void Stop(string name) { if (playing == name) playing = null; }
	}

	/// <summary>Keeps the parameters it is given; triggers are recorded in order (tests read them).</summary>
	public class Animator : Behaviour
	{
		[NonSerialized] public readonly List<string> triggers = new List<string>();
		[NonSerialized] public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		[NonSerialized] public readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		[NonSerialized] public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		[NonSerialized] public string state;
		public float speed = 1f;
		public void SetTrigger(string name) => triggers.Add(name);
		public void ResetTrigger(string name) => triggers.Remove(name);
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
		public void SetFloat(string name, float value) => floats[name] = value;
		public void SetFloat(string name, float value, float dampTime, float deltaTime) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0f;
		public void SetInteger(string name, int value) => ints[name] = value;
		public int GetInteger(string name) => ints.TryGetValue(name, out var v) ? v : 0;
		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => state = stateName;
	}

	/// <summary>Its screen rectangle is transform.position (viewport units) times the screen, plus pixelInset.</summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = Color.gray;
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
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
	}
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
