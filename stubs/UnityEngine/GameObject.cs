// Stand-in for the Unity engine's GameObject (UnityEngine): name, tag, layer, active state, components, scene
// membership, Find and SendMessage. Life cycle work is in Engine.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal readonly Transform tr;
		internal bool selfActive = true, live, deferred, assetRoot, dying;
		internal SceneData ownScene;

		/// <summary>
		/// Any string is accepted as a tag here; Unity throws when a tag is set that is not defined
		/// in the project's tag list.
		/// </summary>
		public string tag = "Untagged";
		/// <summary>
		/// Any int is kept as the layer here; Unity accepts only layers 0 to 31.
		/// </summary>
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) { this.name = name; tr = new Transform { go = this }; comps.Add(tr); Engine.Register(this); }

		public Transform transform => tr;
		public bool activeSelf => selfActive;
		public bool activeInHierarchy => selfActive && (tr.parent == null || tr.parent.gameObject.activeInHierarchy);
		internal bool IsAsset => tr.root.gameObject.assetRoot;

		public void SetActive(bool value) { if (selfActive == value) return; selfActive = value; Engine.Refresh(this); }

		public T AddComponent<T>() where T : Component => (T)Engine.AddComponent(this, typeof(T));
		public Component AddComponent(Type type) => Engine.AddComponent(this, type);

		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => comps.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponentInChildren<T>(bool includeInactive = false) => InTree(includeInactive).SelectMany(g => g.comps.OfType<T>()).FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => InTree(includeInactive).SelectMany(g => g.comps.OfType<T>()).ToArray();
		public T GetComponentInParent<T>() { for (var t = tr; t != null; t = t.parent) if (t.gameObject.activeInHierarchy) { var c = t.gameObject.GetComponent<T>(); if (c != null) return c; } return default; }
		internal IEnumerable<GameObject> InTree(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			yield return this;
			foreach (var c in tr.children.ToArray()) foreach (var g in c.gameObject.InTree(includeInactive)) yield return g;
		}


		/// <summary>Calls the named method (any access level) on every MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!activeInHierarchy) return;
			bool any = false;
			foreach (var m in comps.OfType<MonoBehaviour>().ToArray()) if (!m.destroyed) any |= Engine.Message(m, methodName, value);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		/// <summary>Active scene objects only; a name with '/' is a path from a root.</summary>
		public static GameObject Find(string name)
		{
			if (name.Contains('/'))
			{
				var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (var r in Engine.Roots()) if (r.name == parts[0]) { var t = r.tr.Find(parts[1]); if (t != null && t.gameObject.activeInHierarchy) return t.gameObject; }
				return null;
			}
			return Engine.Live().FirstOrDefault(g => g.name == name);
		}
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);
	}
}
