// Stand-in for Unity's 2D physics (UnityEngine): Rigidbody2D, circle and box colliders, ray and
// line casts, contact messages. Not the engine: shapes come from position and lossyScale
// (rotation ignored), there is no world gravity, and a new overlap is resolved by pushing the
// non-kinematic body out of the solid one.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;
		public bool isKinematic;
		public bool fixedAngle;
		internal Vector2 force;
		public void AddForce(Vector2 f) => force += f;
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Bounds bounds => new Bounds(transform.position, Half * 2);
		internal abstract Vector2 Half { get; }
		internal Rigidbody2D body => GetComponent<Rigidbody2D>();
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal float Radius => radius * Math.Max(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y));
		internal override Vector2 Half => new Vector2(Radius, Radius);
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector2 Half => new Vector2(Math.Abs(size.x * transform.lossyScale.x), Math.Abs(size.y * transform.lossyScale.y)) * 0.5f;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point, normal;
		public float distance;
		public Transform transform => collider == null ? null : collider.transform;
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	public class Collision2D
	{
		public Collider2D collider;
		public ContactPoint2D[] contacts;
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public static class Physics2D
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		// A pair in contact stays so until the two part by more than this (Unity's default contact offset).
		const float Kontakt = 0.01f;

		static IEnumerable<Collider2D> Colliders() =>
			Engine.Live().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask = DefaultRaycastLayers) =>
			Raycast(start, end - start, (end - start).magnitude, layerMask);

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			Vector2 d = direction.normalized;
			RaycastHit2D best = new RaycastHit2D { distance = Mathf.Infinity };
			foreach (Collider2D c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (Cast(c, origin, d, out float t, out Vector2 n) && t <= distance && t < best.distance)
					best = new RaycastHit2D { collider = c, point = origin + d * t, normal = n, distance = t };
			}
			return best.collider == null ? new RaycastHit2D() : best;
		}

		// Distance along the ray to the shape; a ray starting inside hits at 0.
		static bool Cast(Collider2D c, Vector2 o, Vector2 d, out float t, out Vector2 n)
		{
			Vector2 p = c.transform.position;
			t = 0; n = -d;
			if (c is CircleCollider2D circle)
			{
				float r = circle.Radius;
				Vector2 m = o - p;
				float b = m.x * d.x + m.y * d.y, q = m.sqrMagnitude - r * r;
				if (q <= 0) return true;
				float disc = b * b - q;
				if (b > 0 || disc < 0) return false;
				t = -b - (float)Math.Sqrt(disc);
				n = (o + d * t - p).normalized;
				return true;
			}
			Vector2 h = c.Half;
			float tMin = 0, tMax = float.MaxValue;
			Vector2 normal = -d;
			for (int a = 0; a < 2; a++)
			{
				float oa = a == 0 ? o.x - p.x : o.y - p.y, da = a == 0 ? d.x : d.y, ha = a == 0 ? h.x : h.y;
				if (Math.Abs(da) < 1e-9f) { if (Math.Abs(oa) > ha) return false; continue; }
				float t1 = (-ha - oa) / da, t2 = (ha - oa) / da;
				float s = -1;
				if (t1 > t2) { (t1, t2) = (t2, t1); s = 1; }
				if (t1 > tMin) { tMin = t1; normal = a == 0 ? new Vector2(s, 0) : new Vector2(0, s); }
				tMax = Math.Min(tMax, t2);
				if (tMin > tMax) return false;
			}
			t = tMin; n = normal;
			return true;
		}

		// One fixed step: moves the bodies, then sends the messages of new touches.
		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			foreach (Rigidbody2D b in Engine.Live().SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
			{
				if (!b.isKinematic)
				{
					b.velocity += b.force / b.mass * dt;
					b.transform.position += (Vector3)(b.velocity * dt);
				}
				b.force = Vector2.zero;
			}
			List<Collider2D> all = Colliders().ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					// A kinematic body here also gets OnCollisionEnter2D against a collider
					// without a body or with another kinematic body. In Unity a kinematic body
					// collides only with dynamic ones.
					if (a.body == null && b.body == null) continue;
					bool overlap = Overlap(a, b, out Vector2 n, out float depth, out Vector2 point);
					if (!overlap && !(contacts.Contains((a, b)) && depth > -Kontakt)) continue;
					now.Add((a, b));
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && overlap) { Push(a, b, n, depth); Push(b, a, -n, depth); }
					// Only the Enter messages are sent. The Stay and Exit messages for triggers
					// and collisions, which Unity sends, never are.
					if (contacts.Contains((a, b))) continue;
					if (trigger) { a.gameObject.SendMessage("OnTriggerEnter2D", b); b.gameObject.SendMessage("OnTriggerEnter2D", a); }
					else
					{
						var cp = new[] { new ContactPoint2D { point = point } };
						a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = b, contacts = cp });
						b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = a, contacts = cp });
					}
				}
			contacts.Clear();
			contacts.UnionWith(now);
		}

		// Pushes a's non-kinematic body out along n (from b toward a) and drops its velocity into b.
		static void Push(Collider2D a, Collider2D b, Vector2 n, float depth)
		{
			Rigidbody2D body = a.body;
			if (body == null || body.isKinematic) return;
			Rigidbody2D other = b.body;
			float share = other != null && !other.isKinematic ? 0.5f : 1f;
			body.transform.position += (Vector3)(n * depth * share);
			float into = body.velocity.x * n.x + body.velocity.y * n.y;
			if (into < 0) body.velocity -= n * into;
		}

		// Overlap of two shapes: n points from b toward a, depth is the penetration.
		static bool Overlap(Collider2D a, Collider2D b, out Vector2 n, out float depth, out Vector2 point)
		{
			Vector2 pa = a.transform.position, pb = b.transform.position, ha = a.Half, hb = b.Half;
			if (a is CircleCollider2D ca && b is CircleCollider2D cb)
			{
				Vector2 d = pa - pb;
				float m = d.magnitude;
				n = m > 1e-6f ? d / m : Vector2.up;
				depth = ca.Radius + cb.Radius - m;
				point = pb + n * cb.Radius;
				return depth > 0;
			}
			if (a is CircleCollider2D || b is CircleCollider2D)
			{
				bool flip = b is CircleCollider2D;
				CircleCollider2D c = (CircleCollider2D)(flip ? b : a);
				Vector2 pc = flip ? pb : pa, pbox = flip ? pa : pb, hbox = flip ? ha : hb;
				Vector2 closest = new Vector2(Mathf.Clamp(pc.x, pbox.x - hbox.x, pbox.x + hbox.x), Mathf.Clamp(pc.y, pbox.y - hbox.y, pbox.y + hbox.y));
				Vector2 d = pc - closest;
				float m = d.magnitude;
				if (m > 1e-6f) { n = d / m; depth = c.Radius - m; }
				else
				{
					Vector2 rel = pc - pbox;
					float px = hbox.x - Math.Abs(rel.x), py = hbox.y - Math.Abs(rel.y);
					n = px < py ? new Vector2(Math.Sign(rel.x) == 0 ? 1 : Math.Sign(rel.x), 0) : new Vector2(0, Math.Sign(rel.y) == 0 ? 1 : Math.Sign(rel.y));
					depth = c.Radius + Math.Min(px, py);
				}
				point = closest;
				if (flip) n = -n;
				return depth > 0;
			}
			Vector2 r = pa - pb;
			float ox = ha.x + hb.x - Math.Abs(r.x), oy = ha.y + hb.y - Math.Abs(r.y);
			point = (pa + pb) * 0.5f;
			if (ox < oy) { n = new Vector2(r.x < 0 ? -1 : 1, 0); depth = ox; }
			else { n = new Vector2(0, r.y < 0 ? -1 : 1); depth = oy; }
			return ox > 0 && oy > 0;
		}
	}
}
