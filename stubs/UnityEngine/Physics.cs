// Stand-in for the Unity engine (not the engine itself): camera, colliders, ray casts and rigid bodies.
// Bodies only keep their velocities: nothing here moves them or solves collisions.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Component
	{
		public static Camera main => Host.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);

		/// <summary>The ray from the point on the camera's plane straight ahead: one world unit a screen pixel.</summary>
		public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position + new Vector3(position.x, position.y, 0), Vector3.forward);
	}

	public class Collider : Component
	{
		internal virtual bool Hit(Vector3 origin, Vector3 direction, out float distance)
		{
			distance = 0;
			return false;
		}
	}

	/// <summary>An axis-aligned box about the object.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override bool Hit(Vector3 origin, Vector3 direction, out float distance)
		{
			Vector3 middle = transform.position + center;
			float near = 0, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float low = middle[i] - size[i] / 2, high = middle[i] + size[i] / 2;
				if (direction[i] == 0)
				{
					if (origin[i] < low || origin[i] > high) far = -1;
					continue;
				}
				float t1 = (low - origin[i]) / direction[i], t2 = (high - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			// A ray that starts inside a box does not meet it, as with the engine.
			bool inside = Enumerable.Range(0, 3).All(i => Math.Abs(origin[i] - middle[i]) < size[i] / 2);
			return near <= far && !inside;
		}
	}

	public class Collision { }

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

		/// <summary>The nearest active collider that the ray meets within the distance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			direction = direction.normalized;
			hitInfo = new RaycastHit();
			foreach (Collider c in Host.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()))
				if (c.Hit(origin, direction, out float distance) && distance <= maxDistance && (!hitInfo.collider || distance < hitInfo.distance))
					hitInfo = new RaycastHit { point = origin + direction * distance, distance = distance, collider = c };
			return hitInfo.collider;
		}
	}

	public struct WheelHit
	{
		public Vector3 point;
	}

	/// <summary>The host sets rpm as the engine's physics would; the wheel is grounded on a collider straight below it.</summary>
	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, rpm;
		public float radius = 0.5f;
		public float suspensionDistance = 0.1f;
		public Vector3 center;

		public bool isGrounded => GetGroundHit(out WheelHit hit);

		public bool GetGroundHit(out WheelHit hit)
		{
			bool grounded = Physics.Raycast(transform.TransformPoint(center), -transform.up, out RaycastHit ground, suspensionDistance + radius);
			hit = new WheelHit { point = ground.point };
			return grounded;
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity, angularVelocity, centerOfMass;

		public void AddForce(Vector3 force) { velocity += force / mass * Host.FrameTime; }

		public void AddRelativeTorque(Vector3 torque) { angularVelocity += transform.rotation * torque / mass * Host.FrameTime; }

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 away = transform.position - explosionPosition;
			if (away.magnitude < explosionRadius)
				velocity += away.normalized * explosionForce * (1 - away.magnitude / explosionRadius) / mass;
		}
	}
}
