// Stand-in for the Unity engine (not the engine itself): ray picking against box colliders and the
// contacts between them, sent to the scripts as OnCollisionEnter and OnCollisionExit.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.PositiveInfinity, ~0);
		}

		/// <summary>The nearest box on the layers of layerMask that the ray enters within distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = distance };
			foreach (BoxCollider box in Active())
			{
				if ((layerMask & (1 << box.gameObject.layer)) == 0)
					continue;
				float t = Enter(ray, box.Min, box.Max);
				if (t >= 0 && t <= hitInfo.distance)
					hitInfo = new RaycastHit { transform = box.transform, distance = t };
			}
			return hitInfo.transform != null;
		}

		static float Enter(Ray ray, Vector3 min, Vector3 max)
		{
			float near = 0, far = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < lo[i] || o[i] > hi[i])
						return -1;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > near) near = t1;
				if (t2 < far) far = t2;
				if (near > far)
					return -1;
			}
			return near;
		}

		static List<BoxCollider> Active()
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
				if (box.enabled)
					boxes.Add(box);
			return boxes;
		}

		static bool Overlap(Vector3 a0, Vector3 a1, Vector3 b0, Vector3 b1)
		{
			return a0.x < b1.x && b0.x < a1.x && a0.y < b1.y && b0.y < a1.y && a0.z < b1.z && b0.z < a1.z;
		}

		static bool Listens(BoxCollider box)
		{
			foreach (Component c in box.gameObject.components)
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && (m.collisionEnter != null || m.collisionExit != null))
					return true;
			}
			return false;
		}

		/// <summary>Sends Enter for boxes that began to overlap this frame and Exit for those that stopped.</summary>
		internal static void Step()
		{
			List<BoxCollider> boxes = Active();
			Vector3[] min = boxes.ConvertAll(b => b.Min).ToArray(), max = boxes.ConvertAll(b => b.Max).ToArray();
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
			{
				if (!Listens(boxes[i]))
					continue;
				for (int j = 0; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					if (a.gameObject != b.gameObject && Overlap(min[i], max[i], min[j], max[j]))
						now.Add(a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a));
				}
			}
			HashSet<(BoxCollider, BoxCollider)> before = touching;
			touching = now;
			foreach ((BoxCollider a, BoxCollider b) in now)
				if (!before.Contains((a, b)))
					Send(a, b, true);
			foreach ((BoxCollider a, BoxCollider b) in before)
				if (!now.Contains((a, b)) && a && b && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
					Send(a, b, false);
		}

		static void Send(BoxCollider a, BoxCollider b, bool enter)
		{
			Deliver(a.gameObject, b.gameObject, enter);
			Deliver(b.gameObject, a.gameObject, enter);
		}

		static void Deliver(GameObject to, GameObject other, bool enter)
		{
			Collision c = new Collision { gameObject = other };
			foreach (Component comp in to.components.ToArray())
			{
				MonoBehaviour m = comp as MonoBehaviour;
				if (m != null && !m.destroyed)
					Engine.Call(enter ? m.collisionEnter : m.collisionExit, c);
			}
		}

		internal static void Forget() { touching.Clear(); }
	}
}
