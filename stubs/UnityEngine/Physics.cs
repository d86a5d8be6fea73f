// Stand-in for the Unity engine's physics (UnityEngine): axis-aligned collider boxes, the
// character controller's move, rigidbodies, triggers and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 center;
		internal virtual Vector3 Size { get { return Vector3.one; } }
		internal Vector3 Center { get { return transform.position + Vector3.Scale(center, transform.lossyScale); } }
		internal Vector3 Half
		{
			get { var s = Vector3.Scale(Size, transform.lossyScale) / 2; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); }
		}

		/// <summary>
		/// Treats both colliders as boxes aligned to the world axes and ignores rotation, whereas
		/// Unity's collider shapes turn with the transform.
		/// </summary>
		internal bool Overlaps(Collider other)
		{
			Vector3 d = Center - other.Center, h = Half + other.Half;
			const float skin = 1e-4f;
			return Math.Abs(d.x) < h.x - skin && Math.Abs(d.y) < h.y - skin && Math.Abs(d.z) < h.z - skin;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 Size { get { return size; } }
	}

	public class CharacterController : Collider
	{
		public float height = 2, radius = 0.5f;
		public bool isGrounded;
		/// <summary>
		/// Collides as a box 2 × radius wide and height tall, whereas Unity's CharacterController
		/// is a capsule.
		/// </summary>
		internal override Vector3 Size { get { return new Vector3(2 * radius, height, 2 * radius); } }

		// Moves up first when rising, else sideways first, and pushes the body back out of each
		// solid box along the axis of that pass.
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 vertical = new Vector3(0, motion.y, 0), side = new Vector3(motion.x, 0, motion.z);
			var flags = motion.y > 0 ? Pass(vertical) | Pass(side) : Pass(side) | Pass(vertical);
			isGrounded = (flags & CollisionFlags.Below) != 0;
			return flags;
		}

		CollisionFlags Pass(Vector3 motion)
		{
			if (motion.sqrMagnitude == 0) return CollisionFlags.None;
			transform.position += motion;
			var flags = CollisionFlags.None;
			foreach (var other in Physics.Colliders()) {
				if (other.gameObject == gameObject || other.isTrigger || !Overlaps(other)) continue;
				Vector3 d = Center - other.Center, h = Half + other.Half, normal;
				if (motion.y != 0) {
					normal = new Vector3(0, Math.Sign(-motion.y), 0);
					flags |= motion.y < 0 ? CollisionFlags.Below : CollisionFlags.Above;
				} else {
					normal = Math.Abs(motion.x) >= Math.Abs(motion.z) ? new Vector3(Math.Sign(-motion.x), 0, 0) : new Vector3(0, 0, Math.Sign(-motion.z));
					flags |= CollisionFlags.Sides;
				}
				var along = Vector3.Scale(normal, normal);
				transform.position += Vector3.Scale(along, Vector3.Scale(normal, h) - d);
				gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit {
					gameObject = other.gameObject, collider = other, moveDirection = motion.normalized, normal = normal
				}, SendMessageOptions.DontRequireReceiver);
			}
			return flags;
		}
	}

	public class ControllerColliderHit
	{
		public GameObject gameObject;
		public Collider collider;
		public Vector3 moveDirection;
		public Vector3 normal;
	}

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedAbove = 2 }

	public enum ForceMode { VelocityChange }

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 velocity;

		/// <summary>
		/// The mode argument is ignored and velocity always changes directly, which matches Unity
		/// only for ForceMode.VelocityChange, the one mode defined here.
		/// </summary>
		public void AddRelativeForce(Vector3 force, ForceMode mode)
		{
			velocity += transform.rotation * force;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public struct LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }

		/// <summary>
		/// An unknown name is appended and given the next index here, whereas Unity returns -1 for
		/// a layer that is not defined.
		/// </summary>
		public static int NameToLayer(string layerName)
		{
			if (!names.Contains(layerName)) names.Add(layerName);
			return names.IndexOf(layerName);
		}
	}

	public static class Physics
	{
		static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static List<Collider> Colliders() { return Engine.Live(typeof(Collider)).Cast<Collider>().ToList(); }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			var dir = direction.normalized;
			foreach (var c in Colliders()) {
				if ((layerMask & 1 << c.gameObject.layer) == 0) continue;
				float near = float.MinValue, far = float.MaxValue;
				Vector3 min = c.Center - c.Half, max = c.Center + c.Half;
				for (int i = 0; i < 3; i++) {
					float o = i == 0 ? origin.x : i == 1 ? origin.y : origin.z, d = i == 0 ? dir.x : i == 1 ? dir.y : dir.z;
					float lo = i == 0 ? min.x : i == 1 ? min.y : min.z, hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
					if (d == 0) {
						if (o < lo || o > hi) far = float.MinValue;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near >= 0 && near <= far && near <= maxDistance && near < hitInfo.distance)
					hitInfo = new RaycastHit { point = origin + dir * near, distance = near, collider = c };
			}
			return hitInfo.collider != null;
		}

		// Pushes the body out of a solid box along the axis of least overlap; it loses its velocity into that box.
		static void Stop(Rigidbody body, Collider own, Collider other)
		{
			Vector3 d = own.Center - other.Center, h = own.Half + other.Half;
			var o = new Vector3(h.x - Math.Abs(d.x), h.y - Math.Abs(d.y), h.z - Math.Abs(d.z));
			var axis = o.x <= o.y && o.x <= o.z ? new Vector3(d.x < 0 ? -1 : 1, 0, 0) : o.y <= o.z ? new Vector3(0, d.y < 0 ? -1 : 1, 0) : new Vector3(0, 0, d.z < 0 ? -1 : 1);
			body.transform.position += axis * Math.Min(o.x, Math.Min(o.y, o.z));
			var into = Vector3.Scale(body.velocity, axis);
			if (into.x + into.y + into.z < 0) body.velocity -= axis * (into.x + into.y + into.z);
		}

		internal static void Step()
		{
			var colliders = Colliders();
			foreach (Rigidbody body in Engine.Live(typeof(Rigidbody)).ToList()) {
				if (body.useGravity) body.velocity += gravity * Time.deltaTime;
				body.transform.position += body.velocity * Time.deltaTime;
				var own = body.GetComponent<Collider>();
				if (!own || own.isTrigger) continue;
				foreach (var other in colliders)
					if (other.gameObject != body.gameObject && !other.isTrigger && own.Overlaps(other)) Stop(body, own, other);
			}
			touching.RemoveWhere(p => !colliders.Contains(p.Item1) || !colliders.Contains(p.Item2) || !p.Item1.Overlaps(p.Item2));
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					// Sends OnTriggerEnter for any overlapping pair that includes a trigger, even
					// when neither object has a Rigidbody or CharacterController, and never sends
					// OnTriggerStay or OnTriggerExit. Unity needs one of the pair to have a
					// Rigidbody or CharacterController, and it sends all three messages.
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !a.Overlaps(b) || !touching.Add((a, b))) continue;
					a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
					b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
				}
		}
	}
}
