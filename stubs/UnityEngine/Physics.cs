// Stand-in for the Unity engine: colliders as world-space boxes, ray and line casts against them, and
// trigger enter/stay/exit messages from their overlaps in each fixed step. No forces, no rigid bodies.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public abstract class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		internal abstract Vector3 Extents(Vector3 scale);
		internal bool Live { get { return enabled && !destroyed && !go.asset && go.activeInHierarchy; } }
		internal void Bounds(out Vector3 min, out Vector3 max) {
			Vector3 s = new Vector3(1, 1, 1);
			for (Transform t = transform; t != null; t = t.parent) s = Vector3.Scale(s, t.localScale);
			Vector3 e = Extents(new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			Vector3 c = transform.TransformPoint(center);
			min = c - e;
			max = c + e;
		}
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
		/// <summary>
		/// The rotated box is widened to the axis-aligned box around it, so a unit box turned 45
		/// degrees spans about 1.41 per axis here instead of Unity's exact shape.
		/// </summary>
		internal override Vector3 Extents(Vector3 scale) {
			Vector3 h = Vector3.Scale(size, scale) * 0.5f;
			Quaternion r = transform.rotation;
			Vector3 x = r * new Vector3(h.x, 0, 0), y = r * new Vector3(0, h.y, 0), z = r * new Vector3(0, 0, h.z);
			return new Vector3(Math.Abs(x.x) + Math.Abs(y.x) + Math.Abs(z.x), Math.Abs(x.y) + Math.Abs(y.y) + Math.Abs(z.y), Math.Abs(x.z) + Math.Abs(y.z) + Math.Abs(z.z));
		}
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
		/// <summary>
		/// The sphere acts as the cube around it, so a ray passing near that cube's corners hits
		/// here but misses in Unity.
		/// </summary>
		internal override Vector3 Extents(Vector3 scale) {
			float r = radius * Math.Max(scale.x, Math.Max(scale.y, scale.z));
			return new Vector3(r, r, r);
		}
	}

	public class CharacterController : Collider {
		public float radius = 0.5f;
		public float height = 2f;
		internal override Vector3 Extents(Vector3 scale) {
			return Vector3.Scale(new Vector3(radius, Math.Max(height * 0.5f, radius), radius), scale);
		}
		/// <summary>
		/// Moves by the full motion with no collision or sliding, unlike Unity's
		/// CharacterController.Move.
		/// </summary>
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public static class Physics {
		internal static HashSet<KeyValuePair<Collider, Collider>> pairs = new HashSet<KeyValuePair<Collider, Collider>>();
		internal static HashSet<int> ignored = new HashSet<int>();
		const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, DefaultRaycastLayers);
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			bool found = false;
			foreach (Collider c in Engine.colliders) {
				if (!c.Live || ((1 << c.gameObject.layer) & layerMask) == 0) continue;
				Vector3 min, max;
				c.Bounds(out min, out max);
				float t;
				if (Enter(origin, d, min, max, out t) && t <= maxDistance && (!found || t < hitInfo.distance)) {
					found = true;
					hitInfo = new RaycastHit { point = origin + d * t, distance = t, collider = c };
				}
			}
			return found;
		}
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) {
			return Raycast(start, end - start, out hitInfo, Vector3.Distance(start, end), layerMask);
		}

		// Where the ray enters the box; a ray that starts inside a box does not hit it, as in Unity.
		static bool Enter(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t) {
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(ds[i]) < 1e-8f) {
					if (os[i] < mins[i] || os[i] > maxs[i]) { t = 0; return false; }
					continue;
				}
				float a = (mins[i] - os[i]) / ds[i], b = (maxs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			t = near;
			return near <= far && near >= 0;
		}

		internal static void Step() {
			List<Collider> live = Engine.colliders.FindAll(c => c.Live);
			int n = live.Count;
			Vector3[] mins = new Vector3[n], maxs = new Vector3[n];
			for (int i = 0; i < n; i++) live[i].Bounds(out mins[i], out maxs[i]);
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			List<KeyValuePair<Collider, Collider>> entered = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < n; i++) {
				for (int j = i + 1; j < n; j++) {
					Collider a = live[i], b = live[j];
					// Any pair with a trigger reports, with no Rigidbody needed; Unity sends
					// trigger messages only when one side has a Rigidbody or CharacterController.
					if (!a.isTrigger && !b.isTrigger) continue;
					if (a.transform.root == b.transform.root || ignored.Contains(a.go.layer * 32 + b.go.layer)) continue;
					if (mins[i].x > maxs[j].x || mins[j].x > maxs[i].x || mins[i].y > maxs[j].y || mins[j].y > maxs[i].y
						|| mins[i].z > maxs[j].z || mins[j].z > maxs[i].z) continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(pair);
					if (!pairs.Contains(pair)) entered.Add(pair);
				}
			}
			List<KeyValuePair<Collider, Collider>> before = new List<KeyValuePair<Collider, Collider>>(pairs);
			pairs = now;
			foreach (KeyValuePair<Collider, Collider> p in entered) Both(p, "OnTriggerEnter");
			foreach (KeyValuePair<Collider, Collider> p in now) {
				if (!entered.Contains(p)) Both(p, "OnTriggerStay");
			}
			foreach (KeyValuePair<Collider, Collider> p in before) {
				if (!now.Contains(p) && p.Key.Live && p.Value.Live) Both(p, "OnTriggerExit");
			}
		}
		static void Both(KeyValuePair<Collider, Collider> p, string message) {
			if (p.Key.Live && p.Value.Live) Engine.Send(p.Key.gameObject, message, p.Value);
			if (p.Key.Live && p.Value.Live) Engine.Send(p.Value.gameObject, message, p.Key);
		}
	}
}
