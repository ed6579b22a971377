// Stand-in for the Unity engine's physics and camera (not the engine): every collider is a sphere
// around its object; rays, moving bodies and collisions are worked out on those spheres, with no
// gravity or bouncing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public float radius = 0.5f;
	}

	public class CharacterController : Collider { }

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8 }

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public float mass = 1;
		public Vector3 velocity;
		public RigidbodyConstraints constraints;

		// A force in the body's own frame, applied over one 0.02 s physics step.
		public void AddRelativeForce(Vector3 force) => velocity += transform.rotation * force / mass * 0.02f;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Collider collider;
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Collider otherCollider;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
	}

	public static class LayerMask
	{
		public static int NameToLayer(string layerName) => Array.IndexOf(new[] { "Default", "TransparentFX", "Ignore Raycast" }, layerName);
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

		public static void IgnoreCollision(Collider a, Collider b)
		{
			ignored.Add((a, b));
			ignored.Add((b, a));
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit);
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) => Cast(ray.origin, ray.direction, maxDistance, null, out hit);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) => Cast(origin, direction, float.PositiveInfinity, null, out hit);

		// The nearest sphere entered along the way. A ray (mover null) skips the Ignore Raycast layer;
		// a moving collider sweeps its own radius and skips what it ignores.
		static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, Collider mover, out RaycastHit hit)
		{
			hit = new RaycastHit();
			if (direction.sqrMagnitude == 0)
				return false;
			Vector3 dir = direction.normalized;
			foreach (Collider c in Host.Live<Collider>())
			{
				if (!c.enabled || (mover == null ? c.gameObject.layer == 2 : c.gameObject == mover.gameObject || ignored.Contains((mover, c))))
					continue;
				float r = c.radius + (mover == null ? 0 : mover.radius);
				Vector3 oc = origin - c.transform.position;
				float b = Vector3.Dot(oc, dir), k = oc.sqrMagnitude - r * r, disc = b * b - k;
				if (k <= 0 || disc < 0)
					continue;
				float t = -b - MathF.Sqrt(disc);
				if (t < 0 || t > maxDistance)
					continue;
				maxDistance = t;
				hit.point = origin + dir * t;
				hit.normal = (hit.point - c.transform.position).normalized;
				hit.collider = c;
			}
			return hit.collider != null;
		}

		// One physics step: each body moves by its velocity, and the first collider it meets on the
		// way gets OnCollisionEnter with it, as the body does.
		internal static void Step()
		{
			foreach (Rigidbody body in Host.Live<Rigidbody>())
			{
				Vector3 move = body.velocity * Time.deltaTime;
				Collider own = body.GetComponent<Collider>();
				if (move.sqrMagnitude == 0)
					continue;
				if (own != null && Cast(body.transform.position, move, move.magnitude, own, out RaycastHit hit))
				{
					Collide(body.gameObject, hit.point, hit.collider);
					Collide(hit.collider.gameObject, hit.point, own);
				}
				body.transform.position += move;
			}
		}

		static void Collide(GameObject go, Vector3 point, Collider other)
		{
			Collision collision = new Collision { contacts = new[] { new ContactPoint { point = point, otherCollider = other } } };
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				b.Send("OnCollisionEnter", collision);
		}
	}

	// A plain perspective camera looking along its forward axis.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main => Host.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		float HalfHeight => MathF.Tan(fieldOfView * MathF.PI / 360);
		float Aspect => (float)Screen.width / Screen.height;

		public Ray ViewportPointToRay(Vector3 position) =>
			new Ray(transform.position, transform.rotation * new Vector3((position.x * 2 - 1) * HalfHeight * Aspect, (position.y * 2 - 1) * HalfHeight, 1));

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((p.x / p.z / (HalfHeight * Aspect) + 1) / 2 * Screen.width, (p.y / p.z / HalfHeight + 1) / 2 * Screen.height, p.z);
		}
	}
}
