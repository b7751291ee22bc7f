// Stand-in for Unity's 3D physics (UnityEngine), as far as a few enemies use it: box colliders,
// Raycast, OverlapSphere and OnTriggerEnter. Not the engine: boxes are axis-aligned (rotation
// ignored); as in Unity, a ray does not hit a collider it starts inside.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public bool isTrigger;
		public Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale);
				return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
		public Transform transform => collider == null ? null : collider.transform;
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders(int mask) =>
			Engine.Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && (mask & (1 << c.gameObject.layer)) != 0).ToList();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			Vector3 d = direction.normalized;
			hitInfo = new RaycastHit { distance = Mathf.Infinity };
			foreach (Collider c in Colliders(layerMask))
			{
				Bounds b = c.bounds;
				float tMin = 0, tMax = float.MaxValue;
				Vector3 n = Vector3.zero;
				bool inside = true, miss = false;
				for (int a = 0; a < 3 && !miss; a++)
				{
					float o = a == 0 ? origin.x - b.center.x : a == 1 ? origin.y - b.center.y : origin.z - b.center.z;
					float da = a == 0 ? d.x : a == 1 ? d.y : d.z;
					float h = a == 0 ? b.extents.x : a == 1 ? b.extents.y : b.extents.z;
					if (Math.Abs(o) > h) inside = false;
					if (Math.Abs(da) < 1e-9f) { miss = Math.Abs(o) > h; continue; }
					float t1 = (-h - o) / da, t2 = (h - o) / da, s = -1;
					if (t1 > t2) { (t1, t2) = (t2, t1); s = 1; }
					if (t1 > tMin) { tMin = t1; n = Vector3.zero; if (a == 0) n.x = s; else if (a == 1) n.y = s; else n.z = s; }
					tMax = Math.Min(tMax, t2);
					miss = tMin > tMax;
				}
				if (miss || inside || tMin > maxDistance || tMin >= hitInfo.distance) continue;
				hitInfo = new RaycastHit { collider = c, point = origin + d * tMin, normal = n, distance = tMin };
			}
			if (hitInfo.collider != null) return true;
			hitInfo = new RaycastHit();
			return false;
		}

		// Colliders whose box reaches into the sphere, nearest first.
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers) =>
			Colliders(layerMask).Select(c => (c, d: Distance(c.bounds, position))).Where(x => x.d <= radius)
				.OrderBy(x => x.d).Select(x => x.c).ToArray();

		static float Distance(Bounds b, Vector3 p)
		{
			Vector3 q = new Vector3(Mathf.Clamp(p.x, b.min.x, b.max.x), Mathf.Clamp(p.y, b.min.y, b.max.y), Mathf.Clamp(p.z, b.min.z, b.max.z));
			return Vector3.Distance(p, q);
		}

		// OnTriggerEnter to both sides of a new overlap where one collider is a trigger.
		internal static void Step()
		{
			List<Collider> all = Colliders(~0);
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					// Any overlapping pair with a trigger side gets OnTriggerEnter, with no
					// Rigidbody needed on either side as Unity requires. OnTriggerStay and
					// OnTriggerExit are never sent.
					if (!(a.isTrigger || b.isTrigger)) continue;
					Bounds ba = a.bounds, bb = b.bounds;
					if (Math.Abs(ba.center.x - bb.center.x) > ba.extents.x + bb.extents.x
						|| Math.Abs(ba.center.y - bb.center.y) > ba.extents.y + bb.extents.y
						|| Math.Abs(ba.center.z - bb.center.z) > ba.extents.z + bb.extents.z) continue;
					now.Add((a, b));
					if (contacts.Contains((a, b))) continue;
					a.gameObject.SendMessage("OnTriggerEnter", b);
					b.gameObject.SendMessage("OnTriggerEnter", a);
				}
			contacts.Clear();
			contacts.UnionWith(now);
		}
	}
}
