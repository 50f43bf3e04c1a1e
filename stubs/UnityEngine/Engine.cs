// Engine: NOT part of Unity's API. The host side of the Unity engine stand-in: the frame loop (Step/Run), the
// MonoBehaviour life cycle, coroutines, Instantiate's cloning, scene building by registered builders, and the
// inputs the host feeds (touches, keys, app pause). Tests call Reset() between cases.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		// ---- host settings
		public static bool DevelopmentBuild;
		/// <summary>The account Social.localUser.Authenticate signs in; null/empty = sign-in fails.</summary>
		public static string Account;
		public static string PrefsPath { get => PlayerPrefs.path; set => PlayerPrefs.Open(value); }
		public static string ResourcesPath;
		public static Vector3 Acceleration;
		/// <summary>Exceptions thrown by engine-called game code (logged as Unity does, then kept here).</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();
		/// <summary>Every Debug line written (with its level prefix), newest last.</summary>
		public static readonly List<string> Logged = new List<string>();
		public static bool QuitRequested { get; private set; }
		/// <summary>Whether Debug lines are also written to the console (they are always kept in Logged).</summary>
		public static bool LogToConsole = true;

		internal sealed class Hooks { public MethodInfo awake, onEnable, start, update, lateUpdate, onDisable, onDestroy, pause, trigEnter, trigExit; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Component> tickers = new List<Component>();
		internal static readonly List<AsyncOperation> sceneOps = new List<AsyncOperation>();
		static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
		static readonly List<(Action act, int frame)> later = new List<(Action, int)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<Type, Hooks> hooksCache = new Dictionary<Type, Hooks>();
		static int seq;

		internal static readonly SceneData ddol = new SceneData { name = "DontDestroyOnLoad" };
		internal static readonly List<SceneData> scenes = new List<SceneData>();
		internal static SceneData active, building;
		static List<GameObject> buildList;

		// ---- host API
		public static void RegisterScene(string name, Action build) => builders[name] = build;
		internal static bool HasScene(string name) => builders.ContainsKey(name);

		/// <summary>A prefab: an asset GameObject tree, outside scenes, with no life cycle; Instantiate clones it.</summary>
		public static GameObject Prefab(string name) { var g = new GameObject(name) { assetRoot = true }; Refresh(g); return g; }
		public static AudioClip Clip(string name, float length) => new AudioClip(name, length);

		/// <summary>Root GameObjects of the loaded scenes and DontDestroyOnLoad (active or not), in creation order.</summary>
		public static IEnumerable<GameObject> Roots() => objects.Where(g => !g.destroyed && g.tr.parentT == null && !g.assetRoot).ToList();

		public static void Touch(int fingerId, Vector2 position, TouchPhase phase) => Input.pending[fingerId] = (position, phase);
		public static void PressKey(KeyCode key) => Input.pendingKeys.Add(key);
		public static void SignOut() => LocalUser.me.SignOut();

		public static void ApplicationPause(bool paused)
		{
			foreach (var m in behaviours.ToArray()) if (!m.destroyed && m.awoken && m.go.live) Call(m, m.hooks.pause, paused);
		}

		/// <summary>What quitting the app does: PlayerPrefs are saved; QuitRequested tells the host to stop.</summary>
		public static void Quit() { PlayerPrefs.Save(); QuitRequested = true; }

		public static void Run(float seconds, float dt = 1f / 30f) { for (double t = 0; t < seconds - 1e-5; t += dt) Step(dt); }

		/// <summary>One frame: input, Starts, Update, coroutines, LateUpdate, triggers, scene loads, end-of-frame destroys.</summary>
		public static void Step(float dt)
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = dt; Time.deltaTime = dt * Time.timeScale;
			// realtimeSinceStartup advances by each frame's dt, not by wall-clock time as it does
			// in Unity.
			Time.time += Time.deltaTime; Time.unscaledTime += dt; Time.realtimeSinceStartup += dt;
			Input.NextFrame();
			foreach (var t in tickers.ToArray()) if (!t.destroyed && t.go.live) t.Tick(dt);
			RunStarts();
			foreach (var l in later.Where(l => l.frame < Time.frameCount).ToList()) { later.Remove(l); l.act(); }
			Each(h => h.update);
			RunRoutines();
			Each(h => h.lateUpdate);
			// Trigger enter and exit messages are sent once per frame, after LateUpdate; Unity
			// sends them from its fixed-step physics, before Update.
			Triggers();
			SceneOps();
			var due = destroyQueue.Where(d => d.at <= Time.time).ToList();
			destroyQueue.RemoveAll(d => d.at <= Time.time);
			foreach (var d in due) DestroyNow(d.obj);
			Input.EndFrame();
			objects.RemoveAll(g => g.destroyed); behaviours.RemoveAll(m => m.destroyed); routines.RemoveAll(c => c.done);
		}

		/// <summary>Destroys everything (DontDestroyOnLoad objects and prefabs too) and sets every engine setting back
		/// to its default; registered scene builders stay.</summary>
		public static void Reset()
		{
			foreach (var g in objects.ToArray()) if (!g.destroyed && g.tr.parentT == null) KillGO(g);
			objects.Clear(); behaviours.Clear(); routines.Clear(); destroyQueue.Clear(); colliders.Clear();
			tickers.Clear(); sceneOps.Clear(); startQueue.Clear(); later.Clear(); touching.Clear(); scenes.Clear();
			active = building = null; buildList = null;
			Time.Reset(); Input.Reset(); PlayerPrefs.Open(null); Screen.Reset(); Application.Reset(); LocalUser.me.SignOut();
			Physics.gravity = new Vector3(0, -9.81f, 0);
			Account = null; DevelopmentBuild = false; Acceleration = Vector3.zero; QuitRequested = false;
			Exceptions.Clear(); Logged.Clear();
		}

		// ---- life cycle
		internal static void Register(GameObject g)
		{
			objects.Add(g);
			if (building != null) { g.deferred = true; g.ownScene = building; buildList.Add(g); }
			else { g.ownScene = active; g.live = true; }
		}

		internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed && (g.live || g.deferred && g.activeInHierarchy && !g.IsAsset));

		internal static Hooks HooksOf(Type t)
		{
			if (hooksCache.TryGetValue(t, out var h)) return h;
			return hooksCache[t] = new Hooks
			{
				awake = FindMethod(t, "Awake", 0), onEnable = FindMethod(t, "OnEnable", 0), start = FindMethod(t, "Start", 0),
				update = FindMethod(t, "Update", 0), lateUpdate = FindMethod(t, "LateUpdate", 0), onDisable = FindMethod(t, "OnDisable", 0),
				onDestroy = FindMethod(t, "OnDestroy", 0), pause = FindMethod(t, "OnApplicationPause", 1),
				trigEnter = FindMethod(t, "OnTriggerEnter", 1), trigExit = FindMethod(t, "OnTriggerExit", 1),
			};
		}

		/// <summary>The named method on the most derived type first (any access level); MonoBehaviour's own members are not looked at.</summary>
		internal static MethodInfo FindMethod(Type t, string name, int args)
		{
			for (var c = t; c != null && c != typeof(MonoBehaviour) && c != typeof(object); c = c.BaseType)
			{
				var ms = c.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length <= 1).ToArray();
				if (ms.Length > 0) return ms.FirstOrDefault(x => x.GetParameters().Length == args) ?? ms[0];
			}
			return null;
		}

		internal static void Call(MonoBehaviour m, MethodInfo mi, object arg = null)
		{
			if (mi == null) return;
			var ps = mi.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try
			{
				var r = mi.Invoke(m, args);
				// Any hook that returns an IEnumerator is run as a coroutine here, Update and
				// LateUpdate included, whereas Unity does not run Update or LateUpdate as
				// coroutines.
				if (r is IEnumerator e) StartRoutine(m, e);
			}
			catch (TargetInvocationException e) { Report(e.InnerException ?? e); }
		}
		internal static void Report(Exception e) { Exceptions.Add(e); Debug.LogException(e); }

		internal static bool Message(MonoBehaviour m, string name, object value)
		{
			var mi = FindMethod(m.GetType(), name, value == null ? 0 : 1);
			if (mi == null) return false;
			Call(m, mi, value); return true;
		}

		internal static Component AddComponent(GameObject g, Type type)
		{
			if (g.destroyed) return null;
			if (type == typeof(Transform)) return g.tr;
			// Only the first type of each RequireComponent attribute is added here; Unity adds
			// every type the attribute names.
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (g.GetComponent(r.m_Type0) == null) AddComponent(g, r.m_Type0);
			var c = NewComponent(g, type);
			if (c is MonoBehaviour m && g.live)
			{
				m.awoken = true; Call(m, m.hooks.awake);
				if (!m.destroyed && g.live && m.en && !m.enableCalled) Enable(m);
			}
			return c;
		}

		internal static Component NewComponent(GameObject g, Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = g; c.seq = ++seq; g.comps.Add(c);
			if (c is MonoBehaviour m) { m.hooks = HooksOf(type); behaviours.Add(m); }
			c.Added();
			return c;
		}

		/// <summary>Brings the subtree's life cycle in line with its active state (Awake/OnEnable or OnDisable).</summary>
		internal static void Refresh(GameObject g) { if (!g.destroyed) Walk(g.tr, g.IsAsset); }
		static void Walk(Transform t, bool asset)
		{
			var g = t.go;
			if (g.destroyed) return;
			if (!g.deferred)
			{
				bool now = !asset && g.activeInHierarchy;
				if (now != g.live) { g.live = now; if (now) Activate(g); else Deactivate(g); }
			}
			foreach (var c in t.children.ToArray()) if (c.parentT == t) Walk(c, asset);
		}

		static void Activate(GameObject g)
		{
			foreach (var c in g.comps.ToArray())
			{
				if (!g.live || g.destroyed) return;
				if (!(c is MonoBehaviour m) || m.destroyed) continue;
				if (!m.awoken) { m.awoken = true; Call(m, m.hooks.awake); if (m.destroyed || !g.live || g.destroyed) continue; }
				if (m.en && !m.enableCalled) Enable(m);
			}
		}

		static void Enable(MonoBehaviour m)
		{
			m.enableCalled = true; Call(m, m.hooks.onEnable);
			if (!m.started && !m.startQueued && !m.destroyed) { m.startQueued = true; startQueue.Add(m); }
		}

		static void Disable(MonoBehaviour m) { if (m.enableCalled) { m.enableCalled = false; Call(m, m.hooks.onDisable); } }

		static void Deactivate(GameObject g)
		{
			foreach (var m in g.comps.OfType<MonoBehaviour>().ToArray()) { if (!m.destroyed) Disable(m); StopRoutines(m); }
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (!(b is MonoBehaviour m) || m.destroyed || !m.awoken || !m.go.live) return;
			if (m.en && !m.enableCalled) Enable(m); else if (!m.en) Disable(m);
		}

		static void ProcessDeferred(List<GameObject> list)
		{
			foreach (var g in list)
			{
				if (g.destroyed || !g.deferred) continue;
				g.deferred = false;
				if (!g.IsAsset && g.activeInHierarchy && !g.live) { g.live = true; Activate(g); }
			}
		}

		static void RunStarts()
		{
			while (startQueue.Count > 0)
			{
				var list = startQueue.OrderBy(m => m.seq).ToList(); startQueue.Clear();
				foreach (var m in list)
				{
					m.startQueued = false;
					if (m.destroyed || m.started || !m.en || !m.go.live) continue;
					m.started = true; Call(m, m.hooks.start);
				}
			}
		}

		static void Each(Func<Hooks, MethodInfo> sel)
		{
			foreach (var m in behaviours.ToArray()) { var mi = sel(m.hooks); if (mi != null && m.started && m.en && !m.destroyed && m.go.live) Call(m, mi); }
		}

		internal static void Later(Action act) => later.Add((act, Time.frameCount));

		// ---- destruction
		internal static void DestroyNow(Object o)
		{
			if (ReferenceEquals(o, null) || o.destroyed) return;
			if (o is GameObject g) KillGO(g);
			else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			else if (o is Component c) KillComp(c);
			else o.destroyed = true;
		}

		static void KillGO(GameObject g)
		{
			if (g.dying) return;
			var all = g.InTree(true).ToList();
			foreach (var n in all) n.dying = true;
			foreach (var n in all) if (n.live) { n.live = false; Deactivate(n); }
			foreach (var n in all) foreach (var m in n.comps.OfType<MonoBehaviour>().ToArray()) if (m.awoken && !m.destroyed) Call(m, m.hooks.onDestroy);
			g.tr.parentT?.children.Remove(g.tr);
			foreach (var n in all)
			{
				n.destroyed = true;
				foreach (var c in n.comps.ToArray()) { c.destroyed = true; c.Removed(); if (c is MonoBehaviour m) StopRoutines(m); }
			}
		}

		static void KillComp(Component c)
		{
			if (c is MonoBehaviour m) { Disable(m); if (m.awoken) Call(m, m.hooks.onDestroy); StopRoutines(m); }
			c.go.comps.Remove(c); c.destroyed = true; c.Removed();
		}

		// ---- coroutines
		internal static Coroutine StartRoutine(MonoBehaviour m, IEnumerator e)
		{
			if (e == null) throw new NullReferenceException("routine is null");
			if (m.destroyed || m.go == null || !m.go.activeInHierarchy || m.go.IsAsset || m.go.dying)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + m.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = m };
			c.stack.Push(e); routines.Add(c); Advance(c);
			return c;
		}

		internal static void StopRoutines(MonoBehaviour m) { foreach (var c in routines) if (c.owner == m) c.done = true; }

		static void Advance(Coroutine c)
		{
			while (!c.done)
			{
				var top = c.stack.Peek(); bool more;
				try { more = top.MoveNext(); } catch (Exception ex) { Report(ex); Finish(c); return; }
				if (c.done) return;
				if (!more) { c.stack.Pop(); if (c.stack.Count == 0) { Finish(c); return; } continue; }
				var y = top.Current;
				if (y is IEnumerator n) { c.stack.Push(n); continue; }
				if (y is Coroutine w && w.done || y is AsyncOperation op && op.isDone) continue;
				c.wait = y; c.frame = Time.frameCount; c.until = y is WaitForSeconds s ? Time.time + s.seconds : 0f;
				return;
			}
		}

		static void Finish(Coroutine c)
		{
			c.done = true;
			foreach (var r in routines.ToArray()) if (!r.done && r.wait == c) { r.wait = null; Advance(r); }
		}

		static void RunRoutines()
		{
			foreach (var c in routines.ToArray()) if (!c.done && Ready(c)) { c.wait = null; Advance(c); }
		}

		static bool Ready(Coroutine c)
		{
			var w = c.wait;
			if (w is Coroutine co) return co.done;
			if (w is AsyncOperation op) return op.isDone;
			if (c.frame >= Time.frameCount) return false;
			return !(w is WaitForSeconds) || Time.time >= c.until;
		}

		// ---- physics triggers
		static void Triggers()
		{
			var cs = colliders.Where(c => !c.destroyed && c.enabled && c.go.live).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			var enters = new List<(Collider, Collider)>();
			for (int i = 0; i < cs.Length; i++)
				for (int j = i + 1; j < cs.Length; j++)
				{
					Collider a = cs[i], b = cs[j];
					if (!(a.isTrigger || b.isTrigger) || !(a.Body || b.Body) || a.go == b.go) continue;
					// Overlap is tested between spheres, from each collider's world center and
					// radius, whatever the collider's shape; Unity's physics tests each collider's
					// real shape.
					if (Vector3.Distance(a.WorldCenter, b.WorldCenter) > a.WorldRadius + b.WorldRadius) continue;
					var k = a.id < b.id ? (a, b) : (b, a);
					now.Add(k); if (!touching.Contains(k)) enters.Add(k);
				}
			var live = new HashSet<Collider>(cs);
			var exits = touching.Where(k => !now.Contains(k) && live.Contains(k.Item1) && live.Contains(k.Item2)).ToList();
			touching = now;
			foreach (var (a, b) in exits) { Touched(a, b, false); Touched(b, a, false); }
			foreach (var (a, b) in enters) { Touched(a, b, true); Touched(b, a, true); }
		}
		static void Touched(Collider self, Collider other, bool enter)
		{
			if (self.destroyed || other.destroyed) return;
			foreach (var m in self.go.comps.OfType<MonoBehaviour>().ToArray()) if (!m.destroyed && m.awoken) Call(m, enter ? m.hooks.trigEnter : m.hooks.trigExit, other);
		}

		// ---- scenes
		internal static bool LoadScene(string name, LoadSceneMode mode)
		{
			if (!builders.TryGetValue(name, out var build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
				return false;
			}
			if (mode == LoadSceneMode.Single)
			{
				foreach (var g in objects.ToArray()) if (!g.destroyed && g.tr.parentT == null && !g.assetRoot && g.ownScene != ddol) KillGO(g);
				scenes.Clear(); active = null;
			}
			var sc = new SceneData { name = name };
			scenes.Add(sc);
			if (active == null) active = sc;
			var prevB = building; var prevL = buildList; List<GameObject> made;
			building = sc; buildList = new List<GameObject>();
			try { build(); }
			finally { made = buildList; building = prevB; buildList = prevL; }
			ProcessDeferred(made);
			return true;
		}

		internal static bool UnloadScene(string name)
		{
			var sc = scenes.FirstOrDefault(s => s.name == name);
			if (sc == null) return false;
			foreach (var g in objects.ToArray()) if (!g.destroyed && g.tr.parentT == null && !g.assetRoot && g.ownScene == sc) KillGO(g);
			scenes.Remove(sc);
			if (active == sc) active = scenes.FirstOrDefault();
			return true;
		}

		static void SceneOps()
		{
			foreach (var op in sceneOps.ToArray())
			{
				if (op.frame >= Time.frameCount) continue;
				// Progress climbs by 0.3 a frame up to 0.9, and the scene is built on a later
				// frame, so a load lasts a fixed number of frames whatever the scene; in Unity,
				// progress follows the real loading.
				if (op.progress < 0.9f) { op.progress = Mathf.Min(0.9f, op.progress + 0.3f); continue; }
				sceneOps.Remove(op);
				op.run();
				op.Done();
			}
		}

		// ---- Instantiate
		internal static Object Clone(Object original, Transform parent, Vector3? pos, Quaternion? rot)
		{
			if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
			var src = original as GameObject ?? (original as Component)?.go;
			if (src == null) { var copy = original.Copy(); copy.name = original.name + "(Clone)"; return copy; }
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component s, Component d)>();
			var made = new List<GameObject>();
			bool temp = building == null;
			GameObject CopyGO(GameObject s, Transform p)
			{
				var d = new GameObject(p == null ? s.name + "(Clone)" : s.name);
				if (temp) { d.deferred = true; d.live = false; }
				made.Add(d);
				d.tag = s.tag; d.layer = s.layer; d.selfActive = s.selfActive;
				map[s] = d; map[s.tr] = d.tr;
				d.tr.localPosition = s.tr.localPosition; d.tr.localRotation = s.tr.localRotation; d.tr.localScale = s.tr.localScale;
				if (p != null) { d.tr.parentT = p; p.children.Add(d.tr); }
				foreach (var c in s.comps.ToArray()) if (!(c is Transform) && !c.destroyed) { var n = NewComponent(d, c.GetType()); map[c] = n; pairs.Add((c, n)); }
				foreach (var ch in s.tr.children.ToArray()) CopyGO(ch.go, d.tr);
				return d;
			}
			var root = CopyGO(src, null);
			foreach (var (s, d) in pairs)
			{
				CopyFields(s, d, StopType(s.GetType()), map);
				if (s is Behaviour b) ((Behaviour)d).en = b.en;
			}
			if (parent != null) { root.tr.parentT = parent; parent.children.Add(root.tr); }
			else { root.tr.localPosition = src.tr.position; root.tr.localRotation = src.tr.rotation; }
			if (pos.HasValue) { root.tr.position = pos.Value; root.tr.rotation = rot.Value; }
			if (temp) { foreach (var g in made) g.deferred = false; Refresh(root); }
			return original is GameObject ? root : (Object)map[original];
		}

		static Type StopType(Type t) => typeof(MonoBehaviour).IsAssignableFrom(t) ? typeof(MonoBehaviour) : typeof(Behaviour).IsAssignableFrom(t) ? typeof(Behaviour) : typeof(Component);

		static void CopyFields(object s, object d, Type stop, Dictionary<object, object> map)
		{
			foreach (var f in Ser.Fields(s.GetType(), stop, true)) f.SetValue(d, CopyValue(f.GetValue(s), map));
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out var m) ? m : o;
				case string _: return v;
				case Array a:
					var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
					return na;
				case IList l when v.GetType().IsGenericType:
					var nl = (IList)Activator.CreateInstance(v.GetType());
					foreach (var x in l) nl.Add(CopyValue(x, map));
					return nl;
			}
			var t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || t.IsValueType && t.Namespace == "UnityEngine" || !Ser.Custom(t)) return v;
			var n = Ser.New(t);
			CopyFields(v, n, typeof(object), map);
			return n;
		}
	}

	/// <summary>Unity's serialization rules, shared by Instantiate and JsonUtility.</summary>
	internal static class Ser
	{
		static readonly Dictionary<(Type, Type, bool), FieldInfo[]> cache = new Dictionary<(Type, Type, bool), FieldInfo[]>();
		static bool Plain(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string);
		internal static bool Custom(Type t) => !t.IsAbstract && !t.IsPrimitive && !t.IsEnum && t.IsDefined(typeof(SerializableAttribute), false)
			&& t.Assembly != typeof(object).Assembly && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t);
		internal static Type Elem(Type t) => t.IsArray && t.GetArrayRank() == 1 ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
		static bool Ok(Type t, bool objects)
		{
			var e = Elem(t);
			if (e != null) { if (Elem(e) != null) return false; t = e; }
			return Plain(t) || Custom(t) || objects && typeof(Object).IsAssignableFrom(t);
		}
		/// <summary>Public and [SerializeField] instance fields (not readonly, not [NonSerialized]) of serializable types, base class first, below stop.</summary>
		internal static FieldInfo[] Fields(Type type, Type stop, bool objects)
		{
			if (cache.TryGetValue((type, stop, objects), out var fs)) return fs;
			var levels = new List<Type>();
			for (var c = type; c != null && c != stop && c != typeof(object); c = c.BaseType) levels.Insert(0, c);
			fs = levels.SelectMany(c => c.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				.Where(f => !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Ok(f.FieldType, objects)).ToArray();
			return cache[(type, stop, objects)] = fs;
		}
		internal static object New(Type t)
		{
			if (t.IsValueType) return Activator.CreateInstance(t);
			try { return Activator.CreateInstance(t, true); } catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
		}
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done; internal object wait; internal int frame; internal float until;
	}
	public sealed class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
}
