// Stand-in for Unity's 2D physics (Rigidbody2D, colliders, contacts, Linecast): plain boxes and
// circles at their objects' positions, gravity and forces, contact messages and a simple response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1f;
		public float mass = 1f;
		internal Vector2 force;
		internal Vector3 before;
		float angle;

		/// <summary>Applied at the next fixed step as force / mass × step.</summary>
		public void AddForce(Vector2 f) { force = force + f; }

		public float rotation { get { return angle; } }

		/// <summary>
		/// Here the angle and the transform change at once. Unity's MoveRotation applies the
		/// rotation during the next physics step.
		/// </summary>
		public void MoveRotation(float value)
		{
			angle = value;
			transform.rotation = Quaternion.Euler(0, 0, value);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		internal Rigidbody2D body { get { return GetComponent<Rigidbody2D>(); } }
		internal Vector2 center { get { return transform.position; } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		static readonly Vector2 gravity = new Vector2(0, -9.81f);
		static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

		/// <summary>A project setting: colliders on these two layers never touch.</summary>
		public static void IgnoreLayerCollision(int layer1, int layer2)
		{
			ignored.Add((layer1, layer2));
			ignored.Add((layer2, layer1));
		}

		internal static void Reset() { touching.Clear(); }

		static List<T> Active<T>() where T : Component
		{
			var found = new List<T>();
			foreach (GameObject go in Host.SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T t && (!(c is Behaviour b) || b.enabled)) found.Add(t);
			return found;
		}

		static bool Dynamic(Rigidbody2D b) { return b != null && !b.isKinematic; }

		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			foreach (Rigidbody2D b in Active<Rigidbody2D>())
			{
				b.before = b.transform.position;
				if (Dynamic(b)) b.velocity = b.velocity + (gravity * b.gravityScale + b.force * (1f / b.mass)) * dt;
				b.force = Vector2.zero;
				b.transform.position = b.transform.position + (Vector3)(b.velocity * dt);
			}
			List<Collider2D> colliders = Active<Collider2D>();
			var now = new HashSet<(Collider2D, Collider2D)>();
			var contacts = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], c = colliders[j];
					Rigidbody2D ba = a.body, bc = c.body;
					if (a.gameObject == c.gameObject || (ba == null && bc == null)) continue;
					if (ignored.Contains((a.gameObject.layer, c.gameObject.layer)) || !Overlap(a, c)) continue;
					bool trigger = a.isTrigger || c.isTrigger;
					if (!trigger && !Dynamic(ba) && !Dynamic(bc)) continue;
					now.Add((a, c));
					if (!touching.Contains((a, c))) contacts.Add((a, c));
					if (trigger) continue;
					if (Dynamic(ba) && Dynamic(bc)) { if (!touching.Contains((a, c))) Bounce(ba, bc); }
					else Rest(Dynamic(ba) ? ba : bc);
				}
			touching.Clear();
			touching.UnionWith(now);
			foreach (var (a, c) in contacts)
			{
				if (a.isTrigger || c.isTrigger)
				{
					Host.SendToObject(a.gameObject, "OnTriggerEnter2D", c);
					Host.SendToObject(c.gameObject, "OnTriggerEnter2D", a);
				}
				else
				{
					Host.SendToObject(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = c.gameObject });
					Host.SendToObject(c.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
				}
			}
		}

		/// <summary>One-dimensional elastic collision by mass, on each axis.</summary>
		static void Bounce(Rigidbody2D a, Rigidbody2D b)
		{
			float sum = a.mass + b.mass;
			Vector2 va = a.velocity, vb = b.velocity;
			a.velocity = va * ((a.mass - b.mass) / sum) + vb * (2 * b.mass / sum);
			b.velocity = vb * ((b.mass - a.mass) / sum) + va * (2 * a.mass / sum);
		}

		/// <summary>Back to where it was before the step, at rest.</summary>
		static void Rest(Rigidbody2D b)
		{
			b.transform.position = b.before;
			b.velocity = Vector2.zero;
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			if (a is CircleCollider2D ca && b is CircleCollider2D cb)
			{
				Vector2 d = ca.center - cb.center;
				float r = ca.radius + cb.radius;
				return d.x * d.x + d.y * d.y < r * r;
			}
			if (a is CircleCollider2D c1) return CircleBox(c1, (BoxCollider2D)b);
			if (b is CircleCollider2D c2) return CircleBox(c2, (BoxCollider2D)a);
			var ba = (BoxCollider2D)a;
			var bb = (BoxCollider2D)b;
			return Math.Abs(ba.center.x - bb.center.x) * 2 < ba.size.x + bb.size.x
				&& Math.Abs(ba.center.y - bb.center.y) * 2 < ba.size.y + bb.size.y;
		}

		static bool CircleBox(CircleCollider2D c, BoxCollider2D b)
		{
			float dx = Math.Max(Math.Abs(c.center.x - b.center.x) - b.size.x / 2, 0);
			float dy = Math.Max(Math.Abs(c.center.y - b.center.y) - b.size.y / 2, 0);
			return dx * dx + dy * dy < c.radius * c.radius;
		}

		/// <summary>The last made enabled collider that holds the point.</summary>
		internal static Collider2D ColliderAt(Vector2 p)
		{
			Collider2D found = null;
			foreach (Collider2D c in Active<Collider2D>())
				if (Contains(c, p)) found = c;
			return found;
		}

		static bool Contains(Collider2D c, Vector2 p)
		{
			Vector2 d = p - c.center;
			if (c is CircleCollider2D circle) return d.x * d.x + d.y * d.y <= circle.radius * circle.radius;
			var box = (BoxCollider2D)c;
			return Math.Abs(d.x) * 2 <= box.size.x && Math.Abs(d.y) * 2 <= box.size.y;
		}

		/// <summary>The collider nearest the start that the segment crosses, on a layer in the mask.</summary>
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			var hit = new RaycastHit2D();
			float best = float.MaxValue;
			foreach (Collider2D c in Active<Collider2D>())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t = Entry(c, start, end - start);
				if (t < best) { best = t; hit.collider = c; }
			}
			return hit;
		}

		/// <summary>Where along the segment (0..1) it enters the collider, or MaxValue.</summary>
		static float Entry(Collider2D c, Vector2 s, Vector2 d)
		{
			Vector2 o = s - c.center;
			if (c is CircleCollider2D circle)
			{
				float a = d.x * d.x + d.y * d.y, b = 2 * (o.x * d.x + o.y * d.y);
				float k = o.x * o.x + o.y * o.y - circle.radius * circle.radius;
				if (k <= 0) return 0;
				float disc = b * b - 4 * a * k;
				if (a == 0 || disc < 0) return float.MaxValue;
				float t = (-b - (float)Math.Sqrt(disc)) / (2 * a);
				return t >= 0 && t <= 1 ? t : float.MaxValue;
			}
			var box = (BoxCollider2D)c;
			float tmin = 0, tmax = 1;
			if (!Slab(o.x, d.x, box.size.x / 2, ref tmin, ref tmax) || !Slab(o.y, d.y, box.size.y / 2, ref tmin, ref tmax))
				return float.MaxValue;
			return tmin;
		}

		static bool Slab(float o, float d, float half, ref float tmin, ref float tmax)
		{
			if (d == 0) return Math.Abs(o) <= half;
			float t1 = (-half - o) / d, t2 = (half - o) / d;
			tmin = Math.Max(tmin, Math.Min(t1, t2));
			tmax = Math.Min(tmax, Math.Max(t1, t2));
			return tmin <= tmax;
		}
	}
}
