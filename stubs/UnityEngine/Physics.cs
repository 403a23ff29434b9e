// Stand-in for the Unity engine's physics: box colliders (3D, with triggers), 2D box and circle
// colliders (hit by touches), rays and raycasts, and 2D bodies that forces move. No rotation is taken
// into account.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public abstract class Collider : Behaviour
	{
		public bool isTrigger;

		/// <summary>How far along the ray it is hit, or null.</summary>
		internal abstract float? Hit(Ray ray);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public Bounds bounds {
			get {
				Vector3 s = transform.localScale, p = transform.position;
				return new Bounds(new Vector3(p.x + center.x * s.x, p.y + center.y * s.y, p.z + center.z * s.z),
					new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)));
			}
		}

		internal override float? Hit(Ray ray)
		{
			Bounds b = bounds;
			float near = 0, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
			for (int i = 0; i < 3; i++) {
				if (d[i] == 0) {
					if (o[i] < lo[i] || o[i] > hi[i])
						return null;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : (float?)null;
		}
	}

	/// <summary>A flat collider in the plane of its object's z.</summary>
	public abstract class Collider2D : Collider
	{
		internal override float? Hit(Ray ray)
		{
			if (ray.direction.z == 0)
				return null;
			float t = (transform.position.z - ray.origin.z) / ray.direction.z;
			Vector3 p = ray.origin + ray.direction * t;
			return t >= 0 && Inside(new Vector2(p.x - transform.position.x, p.y - transform.position.y)) ? t : (float?)null;
		}

		internal abstract bool Inside(Vector2 offset);
	}

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override bool Inside(Vector2 offset)
		{
			Vector3 s = transform.localScale;
			return Math.Abs(offset.x) <= Math.Abs(size.x * s.x) / 2 && Math.Abs(offset.y) <= Math.Abs(size.y * s.y) / 2;
		}
	}

	public sealed class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override bool Inside(Vector2 offset)
		{
			Vector3 s = transform.localScale;
			float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
			return offset.x * offset.x + offset.y * offset.y <= r * r;
		}
	}

	public sealed class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;

		/// <summary>A force for this frame's step: a body of mass 1 gains force times the step in velocity.</summary>
		public void AddForce(Vector2 force) { velocity = velocity + force * Time.deltaTime; }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled 3D collider that the ray meets.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { collider = Nearest(ray, false) };
			return hitInfo.collider;
		}

		internal static Collider Nearest(Ray ray, bool flatToo)
		{
			Collider nearest = null;
			float distance = float.MaxValue;
			foreach (Collider c in Host.Live<Collider>()) {
				float? t = flatToo || !(c is Collider2D) ? c.Hit(ray) : null;
				if (t.HasValue && t.Value < distance) {
					nearest = c;
					distance = t.Value;
				}
			}
			return nearest;
		}

		static readonly HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		/// <summary>
		/// One physics step a frame: bodies move by their velocity, and a box that starts to overlap a
		/// trigger box sends OnTriggerEnter to both objects, once.
		/// </summary>
		internal static void Step()
		{
			foreach (Rigidbody2D body in Host.Live<Rigidbody2D>())
				body.transform.position = body.transform.position + (Vector3)(body.velocity * Time.deltaTime);
			List<BoxCollider> boxes = Host.Live<BoxCollider>();
			touching.RemoveWhere(pair => !boxes.Contains(pair.Item1) || !boxes.Contains(pair.Item2) || !Overlap(pair.Item1, pair.Item2));
			foreach (BoxCollider trigger in boxes)
				foreach (BoxCollider other in boxes)
					if (trigger.isTrigger && other.gameObject != trigger.gameObject && Overlap(trigger, other) && touching.Add((trigger, other))) {
						Host.Send(trigger.gameObject, "OnTriggerEnter", other);
						Host.Send(other.gameObject, "OnTriggerEnter", trigger);
					}
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Bounds p = a.bounds, q = b.bounds;
			return p.min.x <= q.max.x && q.min.x <= p.max.x && p.min.y <= q.max.y && q.min.y <= p.max.y && p.min.z <= q.max.z && q.min.z <= p.max.z;
		}

		internal static void Clear() { touching.Clear(); }
	}
}
