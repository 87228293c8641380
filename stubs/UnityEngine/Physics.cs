// Stand-in for the Unity engine (not Unity itself): box colliders, rigidbodies, triggers and raycasts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal abstract Vector3 Min { get; }
		internal abstract Vector3 Max { get; }

		// the rigidbody on its object or a parent
		internal Rigidbody Body
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() != null) return t.GetComponent<Rigidbody>();
				return null;
			}
		}
	}

	// its size is scaled by the object's localScale
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>
		/// Boxes stay axis-aligned in this stub whatever the transform's rotation; in Unity a
		/// BoxCollider turns with its object.
		/// </summary>
		Vector3 Half { get { Vector3 s = transform.localScale; return new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)) / 2; } }
		Vector3 Center { get { Vector3 s = transform.localScale; return transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z); } }
		internal override Vector3 Min { get { return Center - Half; } }
		internal override Vector3 Max { get { return Center + Half; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1;
		internal Vector3 force;

		public void AddForce(Vector3 f) { force += f; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		/// <summary>
		/// The transform moves at once in this stub; Unity's MovePosition applies the move during
		/// the next physics step.
		/// </summary>
		public void MovePosition(Vector3 p) { transform.position = p; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }

		// the rigidbody's transform, as in Unity, else the collider's own
		public Transform transform
		{
			get
			{
				if (collider == null) return null;
				Rigidbody body = collider.Body;
				return body != null ? body.transform : collider.transform;
			}
		}
	}

	public static class Physics
	{
		const float Skin = 1e-4f;
		static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Reset()
		{
			ignored.Clear();
			touching.Clear();
		}

		public static void IgnoreCollision(Collider a, Collider b, bool ignore = true)
		{
			if (ignore) ignored.Add((a, b));
			else
			{
				ignored.Remove((a, b));
				ignored.Remove((b, a));
			}
		}

		static bool Ignored(Collider a, Collider b) { return ignored.Contains((a, b)) || ignored.Contains((b, a)); }

		static List<Collider> Colliders()
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>()).Where(c => c.enabled).ToList();
		}

		static bool Overlap(Collider a, Collider b, int skipAxis)
		{
			for (int i = 0; i < 3; i++)
				if (i != skipAxis && (a.Min[i] >= b.Max[i] - Skin || a.Max[i] <= b.Min[i] + Skin)) return false;
			return true;
		}

		static bool Owns(Rigidbody body, Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
				if (t == body.transform) return true;
			return false;
		}

		// moves each body by its velocity, axis by axis, flush against the first solid in its way
		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			List<Collider> all = Colliders();
			foreach (Rigidbody body in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Rigidbody>()).ToList())
			{
				if (body.isKinematic) continue;
				body.velocity += ((body.useGravity ? gravity : Vector3.zero) + body.force / body.mass) * dt;
				body.force = Vector3.zero;
				List<Collider> own = all.Where(c => !c.isTrigger && Owns(body, c)).ToList();
				List<Collider> solids = all.Where(c => !c.isTrigger && !Owns(body, c)).ToList();
				Vector3 v = body.velocity;
				for (int axis = 0; axis < 3; axis++)
				{
					float d = v[axis] * dt;
					if (d == 0) continue;
					bool blocked = false;
					foreach (Collider mine in own)
					{
						foreach (Collider other in solids)
						{
							if (Ignored(mine, other) || !Overlap(mine, other, axis)) continue;
							if (d > 0 && mine.Max[axis] <= other.Min[axis] + Skin && mine.Max[axis] + d > other.Min[axis])
							{
								d = Mathf.Max(0, other.Min[axis] - mine.Max[axis]);
								blocked = true;
							}
							if (d < 0 && mine.Min[axis] >= other.Max[axis] - Skin && mine.Min[axis] + d < other.Max[axis])
							{
								d = Mathf.Min(0, other.Max[axis] - mine.Min[axis]);
								blocked = true;
							}
						}
					}
					if (blocked) v[axis] = 0;
					Vector3 p = body.transform.position;
					p[axis] += d;
					body.transform.position = p;
				}
				body.velocity = v;
			}
			Triggers(all);
		}

		// enter, stay and exit for pairs with a trigger and a rigidbody
		static void Triggers(List<Collider> all)
		{
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.Body, rb = b.Body;
					if ((a.isTrigger || b.isTrigger) && (ra != null || rb != null) && ra != rb && !Ignored(a, b) && Overlap(a, b, -1))
						now.Add((a, b));
				}
			}
			foreach ((Collider a, Collider b) in now)
				Send(a, b, touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach ((Collider a, Collider b) in touching)
				if (!now.Contains((a, b))) Send(a, b, "OnTriggerExit");
			touching = now;
		}

		static void Send(Collider a, Collider b, string message)
		{
			foreach ((Collider self, Collider other) in new[] { (a, b), (b, a) })
				if (self != null && self.gameObject.activeInHierarchy)
					foreach (MonoBehaviour m in self.GetComponents<MonoBehaviour>())
						Engine.Call(m, message, other);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction / direction.magnitude;
			float nearest = maxDistance;
			foreach (Collider c in Colliders())
			{
				// Triggers are never hit in this stub, whereas Unity's Raycast hits triggers by
				// default unless queries are set to ignore them.
				if (c.isTrigger) continue;
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				bool inside = true;
				for (int i = 0; i < 3; i++)
				{
					float min = c.Min[i], max = c.Max[i];
					inside &= origin[i] > min && origin[i] < max;
					if (dir[i] == 0)
					{
						if (origin[i] <= min || origin[i] >= max) exit = float.NegativeInfinity;
						continue;
					}
					float t1 = (min - origin[i]) / dir[i], t2 = (max - origin[i]) / dir[i];
					enter = Mathf.Max(enter, Mathf.Min(t1, t2));
					exit = Mathf.Min(exit, Mathf.Max(t1, t2));
				}
				float t = Mathf.Max(enter, 0);
				if (inside || exit <= t || t > nearest || (hitInfo.collider != null && t == nearest)) continue;
				nearest = t;
				hitInfo.collider = c;
				hitInfo.distance = t;
				hitInfo.point = origin + dir * t;
			}
			return hitInfo.collider != null;
		}
	}
}
