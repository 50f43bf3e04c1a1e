// Stand-in for the Unity engine's Object (UnityEngine): Unity's null rules (a destroyed object == null and is
// false as a bool), Instantiate, Destroy, DestroyImmediate, DontDestroyOnLoad, FindObjectOfType. The work is in Engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal int id = ++nextId;
		internal bool destroyed;
		string objName = "";

		public virtual string name { get => objName; set => objName = value; }
		internal Object Copy() { var c = (Object)MemberwiseClone(); c.id = ++nextId; return c; }
		public override string ToString() => name + " (" + GetType().FullName + ")";

		static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);
		public override bool Equals(object o) => o is Object ob ? this == ob : o == null && destroyed;
		public override int GetHashCode() => id;

		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Clone(original, parent, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Engine.Clone(original, null, position, rotation);

		/// <summary>Destroyed at the end of the frame, or after t seconds of scaled time.</summary>
		public static void Destroy(Object obj, float t = 0f) { if (!ReferenceEquals(obj, null)) Engine.destroyQueue.Add((obj, t > 0f ? Time.time + t : float.NegativeInfinity)); }
		/// <summary>
		/// allowDestroyingAssets is not passed on; Unity refuses to destroy an asset unless it is
		/// true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false) => Engine.DestroyNow(obj);
		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			// Any child marks its whole root as kept; Unity accepts only root objects or their
			// components and warns otherwise.
			if (go != null) go.transform.root.gameObject.ownScene = Engine.ddol;
		}

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		public static Object FindObjectOfType(Type type) => Found(type).FirstOrDefault();
		public static Object[] FindObjectsOfType(Type type) => Found(type).ToArray();
		static IEnumerable<Object> Found(Type type)
		{
			foreach (var go in Engine.Live())
			{
				if (type.IsInstanceOfType(go)) yield return go;
				foreach (var c in go.comps) if (type.IsInstanceOfType(c) && !c.destroyed) yield return c;
			}
		}
	}
}
