// Stand-in for the Unity engine: cameras, rays against box colliders, colliders, rigidbodies and collisions. Nothing is simulated: the host moves objects and reports contacts.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// The camera on the active object tagged "MainCamera".
		public static Camera main { get { return allCameras.FirstOrDefault(c => c.tag == "MainCamera"); } }
		public static Camera[] allCameras
		{
			get { return GameObject.all.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).Where(c => c != null && c.enabled).ToArray(); }
		}

		// A plain orthographic view: screen point (x, y) looks along +z from the camera's position moved by (x, y).
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position + new Vector3(position.x, position.y, 0), new Vector3(0, 0, 1));
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest enabled BoxCollider of an active object that the ray crosses.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (GameObject g in GameObject.all.Where(g => g.activeInHierarchy))
			{
				BoxCollider box = g.GetComponent<BoxCollider>();
				if (box == null || !box.enabled)
					continue;
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					float o = ray.origin[i], d = ray.direction[i], lo = g.transform.position[i] - box.size[i] / 2, hi = lo + box.size[i];
					if (d == 0)
					{
						if (o < lo || o > hi)
							far = -1;
					}
					else
					{
						near = Math.Max(near, Math.Min((lo - o) / d, (hi - o) / d));
						far = Math.Min(far, Math.Max((lo - o) / d, (hi - o) / d));
					}
				}
				if (near <= far && near < best)
				{
					best = near;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	// No physics: rpm is whatever the host sets.
	public class WheelCollider : Collider
	{
		public float steerAngle, motorTorque, brakeTorque, rpm;
	}

	public class CharacterController : Collider
	{
		// Moves by the speed's x and z over the frame.
		public bool SimpleMove(Vector3 speed)
		{
			transform.position = transform.position + new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass;
		public float mass = 1;
		public bool isKinematic;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Collider thisCollider, otherCollider;
	}
}
