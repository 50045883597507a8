// A stand-in for the Unity engine's physics: 2D rigidbodies that move each step, box colliders with
// trigger messages and ray casts, and the 3D box colliders that the menu camera's ray picks.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1, drag, angularDrag, gravityScale = 1;
		public void AddForce (Vector2 force) { velocity = velocity + force * (0.02f / mass); }
	}

	public class Collider2D : Behaviour
	{
		public bool enabled = true;
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds (transform.position, Vector3.zero); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 center;
		public Vector2 size = new Vector2 (1, 1);
		public override Bounds bounds { get { return Box (transform, center, size); } }

		/// <summary>A box's world bounds from its local center and size, scaled by its transform.</summary>
		internal static Bounds Box (Transform t, Vector3 center, Vector3 size)
		{
			Vector3 s = t.lossyScale;
			return new Bounds (t.position + Vector3.Scale (center, s), new Vector3 (Math.Abs (size.x * s.x), Math.Abs (size.y * s.y), Math.Abs (size.z * s.z)));
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public float distance;
	}

	public static class Physics2D
	{
		internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();

		static List<Collider2D> Colliders ()
		{
			var list = new List<Collider2D> ();
			foreach (GameObject go in Engine.SceneObjects ())
				foreach (Component c in go.components)
					if (c is Collider2D && ((Collider2D)c).enabled) list.Add ((Collider2D)c);
			return list;
		}

		static bool Overlap (Bounds a, Bounds b)
		{
			return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y;
		}

		/// <summary>One physics step: rigidbodies move, then trigger messages go out.</summary>
		internal static void Step ()
		{
			float dt = Time.deltaTime;
			foreach (GameObject go in Engine.SceneObjects ()) {
				Rigidbody2D rb = go.GetComponent<Rigidbody2D> ();
				if (rb == null) continue;
				rb.velocity = rb.velocity + new Vector2 (0, -9.81f * rb.gravityScale * dt);
				rb.velocity = rb.velocity * (1f / (1f + rb.drag * dt));
				// Bodies move with no collision response in this stub, so solid colliders never
				// stop them, unlike Unity's physics.
				go.transform.position = go.transform.position + (Vector3)(rb.velocity * dt);
			}
			List<Collider2D> all = Colliders ();
			var now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider2D a = all [i], b = all [j];
					// Here a trigger pair needs no Rigidbody2D. Unity sends trigger messages only
					// when at least one of the two objects has one.
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap (a.bounds, b.bounds)) now.Add ((a, b));
				}
			foreach (var pair in now) Message (pair, touching.Contains (pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
			foreach (var pair in touching)
				if (!now.Contains (pair)) Message (pair, "OnTriggerExit2D");
			touching = now;
		}

		static void Message ((Collider2D a, Collider2D b) pair, string message)
		{
			if (!pair.a.destroyed && !pair.b.destroyed) Engine.SendTo (pair.a.gameObject, message, pair.b);
			if (!pair.a.destroyed && !pair.b.destroyed) Engine.SendTo (pair.b.gameObject, message, pair.a);
		}

		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D best = new RaycastHit2D { distance = float.MaxValue };
			Vector2 d = direction.normalized;
			foreach (Collider2D c in Colliders ()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = c.bounds;
				float tmin = 0, tmax = distance;
				if (!Slab (origin.x, d.x, b.min.x, b.max.x, ref tmin, ref tmax) || !Slab (origin.y, d.y, b.min.y, b.max.y, ref tmin, ref tmax)) continue;
				if (tmin < best.distance) best = new RaycastHit2D { collider = c, distance = tmin, point = origin + d * tmin };
			}
			if (best.collider == null) best.distance = 0;
			return best;
		}

		static bool Slab (float o, float d, float min, float max, ref float tmin, ref float tmax)
		{
			if (d == 0) return o > min && o < max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			tmin = Math.Max (tmin, Math.Min (t1, t2));
			tmax = Math.Min (tmax, Math.Max (t1, t2));
			return tmin <= tmax;
		}
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>Hits the nearest 3D box whose x and y span holds the ray's.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			float nearest = float.MaxValue;
			foreach (GameObject go in Engine.SceneObjects ()) {
				BoxCollider box = go.GetComponent<BoxCollider> ();
				if (box == null) continue;
				Bounds b = BoxCollider2D.Box (go.transform, box.center, box.size);
				Vector3 o = ray.origin;
				if (o.x >= b.min.x && o.x <= b.max.x && o.y >= b.min.y && o.y <= b.max.y && b.center.z < nearest) {
					nearest = b.center.z;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>An orthographic camera at the origin that shows 10 units of height on the screen.</summary>
	public class Camera
	{
		public const float PixelsPerUnit = 72;
		public static readonly Camera main = new Camera ();

		public Ray ScreenPointToRay (Vector3 p)
		{
			return new Ray (new Vector3 ((p.x - Screen.width / 2) / PixelsPerUnit, (p.y - Screen.height / 2) / PixelsPerUnit, -10), new Vector3 (0, 0, 1));
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			return new Vector3 (p.x * PixelsPerUnit + Screen.width / 2, p.y * PixelsPerUnit + Screen.height / 2, 0);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed in this stub. Unity reports the real window or game view size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}
}
