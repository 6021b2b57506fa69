// Stand-in for Unity's 2D physics, which can't be had here: boxes that fall, land on fixed boxes and say when they
// begin to touch. Not a physics engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1, gravityScale = 1;
		// A force is one push of a 0.02 s step.
		public void AddForce(Vector2 force) => velocity += force * (0.02f / mass);
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1), offset;
		internal Vector2 min => (Vector2)transform.position + offset - size * 0.5f;
		internal Vector2 max => (Vector2)transform.position + offset + size * 0.5f;
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public static class LayerMask {
		static readonly string[] names = { "Default", "ground", "person" };
		/// <summary>
		/// Layer numbers come from this list, so "ground" is 1 and "person" is 2; in Unity layers 1
		/// to 7 are built in and named layers get 8 or above.
		/// </summary>
		public static int NameToLayer(string name) => Array.IndexOf(names, name);
	}

	public static class Physics2D {
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
		static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		const float eps = 1e-4f;

		public static void IgnoreCollision(Collider2D a, Collider2D b) {
			ignored.Add((a, b));
			ignored.Add((b, a));
		}
		public static void IgnoreLayerCollision(int a, int b) {
			ignoredLayers.Add((a, b));
			ignoredLayers.Add((b, a));
		}
		static bool Ignored(Collider2D a, Collider2D b) =>
			ignored.Contains((a, b)) || ignoredLayers.Contains((a.gameObject.layer, b.gameObject.layer));

		/// <summary>
		/// Gives a bool and tests only box colliders, where Unity returns a RaycastHit2D and tests
		/// every 2D collider.
		/// </summary>
		public static bool Linecast(Vector2 start, Vector2 end, int layerMask) =>
			Engine.Live<BoxCollider2D>().Any(c => (layerMask >> c.gameObject.layer & 1) == 1
				&& Clip(start.x, end.x, c.min.x, c.max.x, out var x0, out var x1)
				&& Clip(start.y, end.y, c.min.y, c.max.y, out var y0, out var y1)
				&& Math.Max(x0, y0) <= Math.Min(x1, y1));

		// The part [t0, t1] of the segment from a to b that lies between min and max on one axis.
		static bool Clip(float a, float b, float min, float max, out float t0, out float t1) {
			t0 = 0;
			t1 = 1;
			if (a == b) return a >= min && a <= max;
			float u = (min - a) / (b - a), v = (max - a) / (b - a);
			t0 = Math.Max(0, Math.Min(u, v));
			t1 = Math.Min(1, Math.Max(u, v));
			return t0 <= t1;
		}

		static bool Across(BoxCollider2D a, BoxCollider2D b) => a.min.x < b.max.x - eps && b.min.x < a.max.x - eps;
		static bool Overlap(BoxCollider2D a, BoxCollider2D b) => Across(a, b) && a.min.y < b.max.y - eps && b.min.y < a.max.y - eps;

		// The body that moves a collider: on its object or a parent.
		static Rigidbody2D Body(Component c) {
			for (var t = c.transform; t; t = t.parent)
				if (t.GetComponent<Rigidbody2D>() is Rigidbody2D r) return r;
			return null;
		}

		internal static void Step(float dt) {
			var boxes = Engine.Live<BoxCollider2D>();
			var bodies = boxes.Select(Body).ToList();
			var resting = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			foreach (var rb in Engine.Live<Rigidbody2D>()) {
				rb.velocity += gravity * (rb.gravityScale * dt);
				var own = boxes.Where(b => b.gameObject == rb.gameObject && !b.isTrigger).ToList();
				var feet = own.Select(b => b.min.y).ToList();
				rb.transform.position += (Vector3)(rb.velocity * dt);
				// Coming down onto a solid box that no body moves, it stops on top.
				for (int i = 0; i < own.Count; i++)
					for (int j = 0; j < boxes.Count; j++) {
						BoxCollider2D b = own[i], c = boxes[j];
						if (bodies[j] || c.isTrigger || Ignored(b, c) || feet[i] < c.max.y - eps || b.min.y >= c.max.y || !Across(b, c)) continue;
						rb.transform.position += new Vector3(0, c.max.y - b.min.y);
						if (rb.velocity.y < 0) rb.velocity.y = 0;
						resting.Add((b, c));
					}
			}
			var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			var begun = new List<(BoxCollider2D a, BoxCollider2D b)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider2D a = boxes[i], b = boxes[j];
					if (bodies[i] == bodies[j] || Ignored(a, b) || !Overlap(a, b) && !resting.Contains((a, b)) && !resting.Contains((b, a))) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)) && !touching.Contains((b, a))) begun.Add((a, b));
				}
			touching = now;
			// Only enter messages are sent; Unity also sends stay and exit messages.
			foreach (var (a, b) in begun)
				if (a.isTrigger || b.isTrigger) {
					Engine.Send(a.gameObject, "OnTriggerEnter2D", b);
					Engine.Send(b.gameObject, "OnTriggerEnter2D", a);
				} else {
					Engine.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
					Engine.Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
				}
		}
	}
}
