// Stand-in of the Unity engine: 2D colliders, rays and rigid bodies.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class PhysicsMaterial2D : Object
	{
		public float bounciness;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public PhysicsMaterial2D sharedMaterial;

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset;
		public Vector2 size = Vector2.one;

		/// <summary>
		/// The world box around the collider under the object's position, rotation and scale; an empty
		/// box while the collider is disabled or its object inactive.
		/// </summary>
		public override Bounds bounds
		{
			get {
				if (!enabled || !gameObject.activeInHierarchy) {
					return new Bounds();
				}
				Vector3 scale = transform.lossyScale;
				Quaternion rotation = transform.rotation;
				Vector3 position = transform.position;
				float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
				for (int i = 0; i < 4; i++) {
					Vector3 corner = new Vector3(offset.x + (i % 2 == 0 ? -0.5f : 0.5f) * size.x, offset.y + (i < 2 ? -0.5f : 0.5f) * size.y, 0);
					Vector3 p = position + rotation * Vector3.Scale(scale, corner);
					minX = Math.Min(minX, p.x);
					minY = Math.Min(minY, p.y);
					maxX = Math.Max(maxX, p.x);
					maxY = Math.Max(maxY, p.y);
				}
				return new Bounds(new Vector3((minX + maxX) / 2, (minY + maxY) / 2, position.z), new Vector3(maxX - minX, maxY - minY, 0));
			}
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 normal;
		public float distance;

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public class Collision2D
	{
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float gravityScale = 1;
		public float mass = 1;
		public bool isKinematic;

		/// <summary>A force applied over one fixed step.</summary>
		public void AddForce(Vector2 force)
		{
			velocity += force / mass * Time.fixedDeltaTime;
		}

		/// <summary>A turning force applied over one fixed step; angularVelocity is in degrees per second.</summary>
		public void AddTorque(float torque)
		{
			angularVelocity += torque / mass * Time.fixedDeltaTime * 57.29578f;
		}
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);

		internal static List<Collider2D> Colliders()
		{
			List<Collider2D> list = new List<Collider2D>();
			foreach (GameObject go in Engine.objects) {
				if (go.InScene && go.activeInHierarchy) {
					foreach (Component c in go.components) {
						if (c is Collider2D col && col.enabled) {
							list.Add(col);
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// The nearest collider on a layer in layerMask that the ray meets within distance; a ray that
		/// starts inside a collider hits it at distance 0.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D best = new RaycastHit2D();
			Vector2 dir = direction.normalized;
			if (dir == Vector2.zero) {
				return best;
			}
			foreach (Collider2D col in Colliders()) {
				if ((layerMask & (1 << col.gameObject.layer)) == 0) {
					continue;
				}
				Bounds b = col.bounds;
				float enter = 0, exit = float.MaxValue;
				Vector2 normal = -dir;
				bool miss = false;
				for (int axis = 0; axis < 2 && !miss; axis++) {
					float o = axis == 0 ? origin.x : origin.y;
					float d = axis == 0 ? dir.x : dir.y;
					float min = axis == 0 ? b.min.x : b.min.y;
					float max = axis == 0 ? b.max.x : b.max.y;
					if (Math.Abs(d) < 1e-9f) {
						miss = o < min || o > max;
						continue;
					}
					float t1 = (min - o) / d, t2 = (max - o) / d;
					if (t1 > t2) {
						float swap = t1; t1 = t2; t2 = swap;
					}
					if (t1 > enter) {
						enter = t1;
						normal = axis == 0 ? new Vector2(-Math.Sign(d), 0) : new Vector2(0, -Math.Sign(d));
					}
					exit = Math.Min(exit, t2);
					miss = enter > exit;
				}
				if (!miss && enter <= distance && (!best || enter < best.distance)) {
					best = new RaycastHit2D { collider = col, normal = normal, distance = enter };
				}
			}
			return best;
		}

		/// <summary>
		/// How far box can move by delta along one axis (0 = x, 1 = y) before it meets a collider that
		/// blocks; colliders it already overlaps do not block.
		/// </summary>
		internal static float Sweep(Bounds box, int axis, float delta, Func<Collider2D, bool> blocks, out Collider2D hit)
		{
			hit = null;
			const float skin = 1e-4f;
			int other = 1 - axis;
			foreach (Collider2D col in Colliders()) {
				if (delta == 0 || !blocks(col)) {
					continue;
				}
				Bounds b = col.bounds;
				if (Get(box.max, other) <= Get(b.min, other) + skin || Get(box.min, other) >= Get(b.max, other) - skin) {
					continue;
				}
				if (delta > 0 && Get(box.max, axis) <= Get(b.min, axis) + skin && Get(box.max, axis) + delta > Get(b.min, axis)) {
					delta = Math.Max(0, Get(b.min, axis) - Get(box.max, axis));
					hit = col;
				} else if (delta < 0 && Get(box.min, axis) >= Get(b.max, axis) - skin && Get(box.min, axis) + delta < Get(b.max, axis)) {
					delta = Math.Min(0, Get(b.max, axis) - Get(box.min, axis));
					hit = col;
				}
			}
			return delta;
		}

		static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : v.y; }

		/// <summary>
		/// One fixed step: each body that is not kinematic falls under gravity and stops against the
		/// solid colliders of objects that have no body, its speed into them turned back by the
		/// bounciness of the two materials.
		/// </summary>
		internal static void Step()
		{
			foreach (GameObject go in Engine.objects.ToArray()) {
				Rigidbody2D body = go.GetComponent<Rigidbody2D>();
				if (body == null || body.isKinematic || !go.InScene || !go.activeInHierarchy) {
					continue;
				}
				float dt = Time.fixedDeltaTime;
				body.velocity += gravity * body.gravityScale * dt;
				Vector3 move = body.velocity * dt;
				BoxCollider2D own = go.GetComponent<BoxCollider2D>();
				if (own != null && own.enabled) {
					Func<Collider2D, bool> blocks = c => c.gameObject != go && !c.isTrigger && c.GetComponent<Rigidbody2D>() == null;
					Bounds box = own.bounds;
					Collider2D hit;
					move.x = Sweep(box, 0, move.x, blocks, out hit);
					if (hit != null) {
						body.velocity.x = Bounce(body.velocity.x, own, hit);
					}
					box.center += new Vector3(move.x, 0, 0);
					move.y = Sweep(box, 1, move.y, blocks, out hit);
					if (hit != null) {
						body.velocity.y = Bounce(body.velocity.y, own, hit);
						// A body stopped from falling or bouncing stops turning, so it rests on top.
						body.angularVelocity = 0;
					}
				}
				go.transform.position += move;
				if (body.angularVelocity != 0) {
					go.transform.rotation = go.transform.rotation * Quaternion.Euler(0, 0, body.angularVelocity * dt);
				}
			}
		}

		static float Bounce(float speed, Collider2D a, Collider2D b)
		{
			float bounciness = Math.Max(a.sharedMaterial != null ? a.sharedMaterial.bounciness : 0, b.sharedMaterial != null ? b.sharedMaterial.bounciness : 0);
			float back = -speed * bounciness;
			// Below one unit a second a body comes to rest instead of bouncing.
			return Math.Abs(back) < 1f ? 0 : back;
		}
	}
}
