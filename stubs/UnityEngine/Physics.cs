// Stand-in for Unity's physics: world-aligned box colliders, rigidbodies moved by their velocity, trigger and collision messages, raycasts and layers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		/// <summary>
		/// Only this object's own Rigidbody counts, while Unity also takes one from a parent, so
		/// here a child collider under a moving body is treated as static.
		/// </summary>
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }

		/// <summary>The world-aligned box this collider fills.</summary>
		public Bounds bounds { get { return new Bounds(transform.TransformPoint(LocalCenter()), Abs(Vector3.Scale(transform.lossyScale, LocalSize()))); } }

		internal virtual Vector3 LocalCenter () { return Vector3.zero; }
		internal virtual Vector3 LocalSize () { return Vector3.one; }

		static Vector3 Abs (Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }

		/// <summary>
		/// The ray is tested against the world-aligned bounds, so a capsule is hit as a box,
		/// rotation is ignored, and a ray that starts inside hits at distance 0; Unity tests the
		/// real shape and misses a collider the ray starts in.
		/// </summary>
		public bool Raycast (Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			if (!enabled) return false;
			Bounds b = bounds;
			float tMin = 0f, tMax = distance;
			for (int i = 0; i < 3; i++) {
				float o = ray.origin[i], d = ray.direction[i], min = b.min[i] - 1e-4f, max = b.max[i] + 1e-4f;
				if (Math.Abs(d) < 1e-8f) {
					if (o < min || o > max) return false;
					continue;
				}
				float t1 = (min - o) / d, t2 = (max - o) / d;
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				tMin = Math.Max(tMin, t1);
				tMax = Math.Min(tMax, t2);
				if (tMin > tMax) return false;
			}
			hitInfo.collider = this;
			hitInfo.distance = tMin;
			hitInfo.point = ray.GetPoint(tMin);
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 LocalCenter () { return center; }
		internal override Vector3 LocalSize () { return size; }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		/// <summary>Axis of the height: 0 x, 1 y, 2 z.</summary>
		public int direction = 1;
		internal override Vector3 LocalCenter () { return center; }
		internal override Vector3 LocalSize ()
		{
			Vector3 s = Vector3.one * radius * 2f;
			s[direction] = Math.Max(height, radius * 2f);
			return s;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
	}

	public class Collision
	{
		public Collider collider;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public struct LayerMask
	{
		/// <summary>The project's layer names, declared by the host (index is the layer number).</summary>
		public static readonly Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 }, { "Ignore Raycast", 2 } };

		public int value;

		public static int NameToLayer (string name) { return layers.TryGetValue(name, out int l) ? l : -1; }

		public static implicit operator int (LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask (int value) { return new LayerMask { value = value }; }
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

		internal static void Reset () { touching.Clear(); ignored.Clear(); }

		/// <summary>The layer collision matrix: pairs of layers whose colliders neither collide nor trigger.</summary>
		public static void IgnoreLayerCollision (int layer1, int layer2, bool ignore = true)
		{
			if (ignore) { ignored.Add((layer1, layer2)); ignored.Add((layer2, layer1)); }
			else { ignored.Remove((layer1, layer2)); ignored.Remove((layer2, layer1)); }
		}

		static bool Collide (Collider a, Collider b) { return !ignored.Contains((a.gameObject.layer, b.gameObject.layer)); }

		static List<Collider> LiveColliders ()
		{
			var list = new List<Collider>();
			foreach (GameObject go in Engine.SceneObjects()) {
				if (!go.activeSelf) continue;
				foreach (Component c in go.components) if (c is Collider col && col.enabled && !col.destroyed) list.Add(col);
			}
			return list;
		}

		/// <summary>One fixed step: moves the rigidbodies, then sends enter and exit messages for overlaps that began or ended.</summary>
		internal static void Step (float dt)
		{
			foreach (GameObject go in Engine.SceneObjects()) {
				Rigidbody rb = go.activeSelf ? go.GetComponent<Rigidbody>() : null;
				if (rb == null || rb.isKinematic) continue;
				// Bodies move by velocity alone, with no gravity, drag or mass, whereas Unity
				// pulls a non-kinematic body down by default; two bodies with rigidbodies never
				// push each other apart.
				go.transform.position += rb.velocity * dt;
				if (rb.angularVelocity != Vector3.zero) go.transform.Rotate(rb.angularVelocity * Mathf.Rad2Deg * dt, Space.World);
			}
			List<Collider> all = LiveColliders();
			foreach (Collider a in all) {
				Rigidbody rb = a.attachedRigidbody;
				if (rb == null || rb.isKinematic || a.isTrigger) continue;
				foreach (Collider b in all) if (b.attachedRigidbody == null && !b.isTrigger && b.gameObject != a.gameObject && Collide(a, b) && Overlap(a.bounds, b.bounds)) Separate(rb, a.bounds, b.bounds);
			}
			var now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in all) {
				if (a.attachedRigidbody == null) continue;
				Bounds ab = a.bounds;
				foreach (Collider b in all) {
					if (a == b || a.gameObject == b.gameObject || !Collide(a, b)) continue;
					if (b.attachedRigidbody != null && now.Contains((b, a))) continue;
					if (Overlap(ab, b.bounds)) now.Add((a, b));
				}
			}
			foreach (var pair in now) if (!touching.Contains(pair) && !touching.Contains((pair.Item2, pair.Item1))) Send(pair.Item1, pair.Item2, true);
			foreach (var pair in touching) {
				if (now.Contains(pair) || now.Contains((pair.Item2, pair.Item1))) continue;
				if (pair.Item1 && pair.Item2 && pair.Item1.enabled && pair.Item2.enabled && pair.Item1.gameObject.activeSelf && pair.Item2.gameObject.activeSelf) Send(pair.Item1, pair.Item2, false);
			}
			touching = now;
		}

		/// <summary>A moving body stops against a static collider: pushed out along the shallower of x and y, keeping a thin contact.</summary>
		static void Separate (Rigidbody rb, Bounds a, Bounds b)
		{
			float dx = a.center.x < b.center.x ? b.min.x - a.max.x : b.max.x - a.min.x, dy = a.center.y < b.center.y ? b.min.y - a.max.y : b.max.y - a.min.y;
			int axis = Math.Abs(dx) < Math.Abs(dy) ? 0 : 1;
			float d = axis == 0 ? dx : dy;
			Vector3 push = Vector3.zero, v = rb.velocity;
			push[axis] = d - Math.Sign(d) * 1e-4f;
			rb.transform.position += push;
			if (v[axis] * d < 0f) v[axis] = 0f;
			rb.velocity = v;
		}

		static bool Overlap (Bounds a, Bounds b)
		{
			return a.min.x < b.max.x && a.max.x > b.min.x && a.min.y < b.max.y && a.max.y > b.min.y && a.min.z <= b.max.z && a.max.z >= b.min.z;
		}

		static void Send (Collider a, Collider b, bool enter)
		{
			if (a.isTrigger || b.isTrigger) {
				string m = enter ? "OnTriggerEnter" : "OnTriggerExit";
				Message(a, m, b);
				Message(b, m, a);
			} else {
				string m = enter ? "OnCollisionEnter" : "OnCollisionExit";
				Message(a, m, new Collision { collider = b });
				Message(b, m, new Collision { collider = a });
			}
		}

		static void Message (Collider target, string method, object arg)
		{
			if (!target || !target.gameObject.activeSelf) return;
			foreach (Component c in target.gameObject.components.ToArray()) {
				// Disabled behaviours get nothing here, though Unity sends collision and trigger
				// messages to disabled MonoBehaviours too.
				if (c is MonoBehaviour mb && mb.enabled && mb.awoken && !mb.destroyed) Engine.Call(mb, method, arg);
			}
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in LiveColliders()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (c.Raycast(ray, out RaycastHit h, distance) && (!found || h.distance < hitInfo.distance)) {
					hitInfo = h;
					found = true;
				}
			}
			return found;
		}
	}
}
