// Stand-in for the Unity engine's cameras and physics: a perspective camera that maps between the
// world and the screen, sphere colliders for ray casts and collision messages, and Rigidbody.
using System.Linq;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		float FocalLength { get { return Screen.height / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f); } }

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
		}

		/// <summary>Screen pixels of a world point; z is its distance in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float scale = FocalLength / local.z;
			return new Vector3(Screen.width / 2f + local.x * scale, Screen.height / 2f + local.y * scale, local.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			var local = new Vector3((position.x - Screen.width / 2f) / FocalLength, (position.y - Screen.height / 2f) / FocalLength, 1f);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	/// <summary>A sphere of the given radius around its object's position.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public float radius = 0.5f;
	}

	public class Rigidbody : Component { }

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>The nearest live collider the ray enters.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Object.FindObjectsOfType<Collider>().Where(k => k.enabled))
			{
				Vector3 toCentre = c.transform.position - ray.origin;
				float along = Vector3.Dot(toCentre, ray.direction);
				float missSquared = toCentre.sqrMagnitude - along * along;
				if (missSquared > c.radius * c.radius) continue;
				float distance = along - Mathf.Sqrt(c.radius * c.radius - missSquared);
				if (distance < 0f || distance >= hit.distance) continue;
				hit = new RaycastHit { collider = c, distance = distance, point = ray.origin + ray.direction * distance };
			}
			return hit.collider != null;
		}
	}
}
