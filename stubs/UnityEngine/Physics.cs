// Stand-in for the Unity engine's physics (UnityEngine), kept plain: every collider is a sphere (center, radius) in
// world space. Raycast and OverlapSphere test enabled colliders of active objects; Engine sends trigger enter/exit
// between overlapping colliders when one is a trigger and one is a body (Rigidbody or CharacterController).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags] public enum CollisionFlags { Below = 4 }

	public struct LayerMask
	{
		// Layers the game uses beside Unity's built-in ones.
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Shootable", "Floor", "Player", "Enemy" };
		public static int NameToLayer(string name) { int i = string.IsNullOrEmpty(name) ? -1 : Array.IndexOf(names, name); return i; }
		public static int GetMask(params string[] layerNames) { int m = 0; foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; } return m; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		internal virtual float Radius => 0.5f;
		internal bool Body => this is CharacterController || GetComponentInParent<Rigidbody>() != null;
		internal Vector3 WorldCenter => transform.TransformPoint(center);
		internal float WorldRadius { get { var s = transform.lossyScale; return Radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
		internal override void Added() => Engine.colliders.Add(this);
		internal override void Removed() => Engine.colliders.Remove(this);
	}
	/// <summary>Moves nothing: marks its object (and the colliders under it) as a body; trigger messages need a body
	/// (or a CharacterController) on one side of the pair, as in Unity.</summary>
	public class Rigidbody : Component { }

	public class SphereCollider : Collider { public float radius = 0.5f; internal override float Radius => radius; }

	/// <summary>Move shifts the transform by the motion, but never down: it always stands on the ground (isGrounded).</summary>
	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		internal override float Radius => radius;
		public Vector3 velocity { get; private set; }
		public bool isGrounded => true;
		public CollisionFlags Move(Vector3 motion)
		{
			if (motion.y < 0f) motion.y = 0f;
			transform.position += motion;
			velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero;
			return CollisionFlags.Below;
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4, AllLayers = -1;
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		static IEnumerable<Collider> Candidates(int mask) => Engine.colliders.Where(c => !c.destroyed && c.enabled && c.go.live && (mask & (1 << c.go.layer)) != 0).ToList();

		/// <summary>Nearest sphere the ray enters within maxDistance (a ray starting inside a sphere does not hit it; triggers are hit).</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = default; float best = float.MaxValue; bool any = false;
			Vector3 o = ray.origin, d = ray.direction;
			foreach (var c in Candidates(layerMask))
			{
				Vector3 oc = o - c.WorldCenter; float r = c.WorldRadius, b = Vector3.Dot(oc, d), disc = b * b - (oc.sqrMagnitude - r * r);
				if (disc < 0f) continue;
				float t = -b - Mathf.Sqrt(disc);
				if (t < 0f || t > maxDistance || t >= best) continue;
				best = t; any = true;
				var p = o + d * t;
				hitInfo = new RaycastHit { point = p, collider = c };
			}
			return any;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
			=> Candidates(layerMask).Where(c => Vector3.Distance(c.WorldCenter, position) <= radius + c.WorldRadius).ToArray();
	}
}
