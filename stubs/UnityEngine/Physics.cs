// Stand-in for the Unity engine (not Unity itself): one plain orthographic camera mapping, ray
// casts against collider boxes, and rigid bodies that keep their velocity. Collisions and
// triggers are delivered by the host.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>The first enabled camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			// Always an orthographic mapping: the orthographic flag is never read here, whereas
			// Unity projects in perspective when it is false.
			Vector3 local = new Vector3((p.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect, (p.y / Screen.height - 0.5f) * 2f * orthographicSize, p.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((local.x / (2f * orthographicSize * aspect) + 0.5f) * Screen.width, (local.y / (2f * orthographicSize) + 0.5f) * Screen.height, local.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 p)
		{
			return ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z));
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), transform.rotation * Vector3.forward);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;

		/// <summary>
		/// Every collider is tested as a box aligned with the world axes, so rotation is ignored;
		/// Unity tests the collider's rotated shape.
		/// </summary>
		internal virtual Vector3 Center { get { return transform.position; } }

		internal virtual Vector3 Size { get { return transform.lossyScale; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Vector3 Size { get { return Vector3.Scale(size, transform.lossyScale); } }
	}

	public struct RaycastHit
	{
		public Collider collider;

		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }

		/// <summary>The nearest enabled collider on an active object whose box the ray crosses.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			float best = float.PositiveInfinity;
			foreach (GameObject go in Engine.Objects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Collider c in go.GetComponents<Collider>())
				{
					if (!c.enabled) continue;
					float d;
					if (Crosses(ray, c.Center, c.Size, out d) && d <= maxDistance && d < best)
					{
						best = d;
						hit = new RaycastHit { collider = c };
					}
				}
			}
			return hit.collider != null;
		}

		/// <summary>
		/// The layer mask is ignored here, unlike Unity, which skips colliders on layers outside
		/// it.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			return Raycast(ray, out hit, maxDistance);
		}

		static bool Crosses(Ray ray, Vector3 center, Vector3 size, out float distance)
		{
			float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] c = { center.x, center.y, center.z };
			float[] h = { Math.Abs(size.x) / 2, Math.Abs(size.y) / 2, Math.Abs(size.z) / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < c[i] - h[i] || o[i] > c[i] + h[i])
					{
						distance = 0;
						return false;
					}
					continue;
				}
				float t1 = (c[i] - h[i] - o[i]) / d[i];
				float t2 = (c[i] + h[i] - o[i]) / d[i];
				tMin = Math.Max(tMin, Math.Min(t1, t2));
				tMax = Math.Min(tMax, Math.Max(t1, t2));
			}
			// A ray starting inside a box hits it at distance 0 here; Unity does not report
			// colliders that contain the ray's origin.
			distance = Math.Max(tMin, 0);
			return tMax >= Math.Max(tMin, 0);
		}

		/// <summary>Moves the bodies that are not kinematic by their velocity.</summary>
		internal static void Step(float dt)
		{
			foreach (GameObject go in Engine.Objects())
			{
				Rigidbody rb = go.activeInHierarchy ? go.GetComponent<Rigidbody>() : null;
				if (rb == null || rb.isKinematic) continue;
				if (rb.useGravity) rb.velocity += gravity * dt;
				go.transform.position += rb.velocity * dt;
			}
		}
	}

	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

		public void AddForce(Vector3 force, ForceMode mode)
		{
			// a body of mass 1
			velocity += mode == ForceMode.Impulse ? force : force * Time.fixedDeltaTime;
		}
	}

	public class Collision
	{
		public Collider collider;

		public GameObject gameObject { get { return collider.gameObject; } }

		public Transform transform { get { return collider.transform; } }
	}
}
