// Stand-in for Unity's physics: box and sphere colliders (axis-aligned), Raycast and Linecast
// against enabled colliders skipping layer 2 (Ignore Raycast) as Unity's default mask does,
// Rigidbody velocity moving its object each fixed step, and trigger Enter/Stay/Exit messages
// between a trigger and a collider that has a Rigidbody. There is no gravity and no collision
// response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;

		/// <summary>
		/// Always gives the collider's own Transform. Unity gives the Transform of the attached
		/// Rigidbody when there is one.
		/// </summary>
		public Transform transform
		{
			get { return collider.transform; }
		}
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody
		{
			get { return GetComponentInParent<Rigidbody>(); }
		}

		internal bool Live
		{
			get { return enabled && !destroyed && gameObject.activeInHierarchy; }
		}

		internal abstract void Bounds(out Vector3 min, out Vector3 max);

		internal abstract bool Cast(Vector3 origin, Vector3 dir, out float distance, out Vector3 normal);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center);
			Vector3 s = transform.lossyScale;
			Vector3 half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2f;
			min = c - half;
			max = c + half;
		}

		internal override bool Cast(Vector3 origin, Vector3 dir, out float distance, out Vector3 normal)
		{
			Vector3 min, max;
			Bounds(out min, out max);
			float near = float.NegativeInfinity;
			float far = float.PositiveInfinity;
			normal = Vector3.zero;
			distance = 0f;
			float[] o = { origin.x, origin.y, origin.z };
			float[] d = { dir.x, dir.y, dir.z };
			float[] lo = { min.x, min.y, min.z };
			float[] hi = { max.x, max.y, max.z };
			Vector3[] axes = { Vector3.right, Vector3.up, Vector3.forward };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1E-09f)
				{
					if (o[i] < lo[i] || o[i] > hi[i])
						return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i];
				float t2 = (hi[i] - o[i]) / d[i];
				Vector3 n = d[i] > 0f ? -axes[i] : axes[i];
				if (t1 > t2)
				{
					float swap = t1;
					t1 = t2;
					t2 = swap;
				}
				if (t1 > near)
				{
					near = t1;
					normal = n;
				}
				far = Math.Min(far, t2);
			}
			if (near > far || near < 0f)
				return false;
			distance = near;
			return true;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		float WorldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			}
		}

		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center);
			float r = WorldRadius;
			min = c - Vector3.one * r;
			max = c + Vector3.one * r;
		}

		internal override bool Cast(Vector3 origin, Vector3 dir, out float distance, out Vector3 normal)
		{
			Vector3 c = transform.TransformPoint(center);
			float r = WorldRadius;
			Vector3 m = origin - c;
			float b = Vector3.Dot(m, dir);
			float q = m.sqrMagnitude - r * r;
			distance = 0f;
			normal = Vector3.zero;
			float disc = b * b - q;
			if (q < 0f || disc < 0f)
				return false;
			distance = -b - (float)Math.Sqrt(disc);
			if (distance < 0f)
				return false;
			normal = (origin + dir * distance - c).normalized;
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool freezeRotation;
		public bool isKinematic;
	}

	public static class Physics
	{
		const int IgnoreRaycastLayer = 2;
		internal static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		static List<Collider> Colliders()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in Engine.objects)
				foreach (Component c in go.components)
					if (c is Collider col && col.Live)
						all.Add(col);
			return all;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			bool found = false;
			foreach (Collider col in Colliders())
			{
				float distance;
				Vector3 normal;
				if (col.gameObject.layer == IgnoreRaycastLayer || !col.Cast(origin, dir, out distance, out normal) || distance > maxDistance)
					continue;
				if (!found || distance < hitInfo.distance)
				{
					found = true;
					hitInfo = new RaycastHit { point = origin + dir * distance, normal = normal, distance = distance, collider = col };
				}
			}
			return found;
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{
			return Raycast(start, end - start, out hitInfo, (end - start).magnitude);
		}

		/// <summary>One fixed step: moves rigidbodies by their velocity, then sends trigger messages.</summary>
		internal static void Step()
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body != null && !body.isKinematic && go.activeInHierarchy)
					go.transform.position += body.velocity * Time.fixedDeltaTime;
			}
			List<Collider> all = Colliders();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i];
					Collider b = all[j];
					if (!a.isTrigger && !b.isTrigger || a.attachedRigidbody == null && b.attachedRigidbody == null)
						continue;
					if (a.attachedRigidbody != null && a.attachedRigidbody == b.attachedRigidbody)
						continue;
					if (Overlap(a, b))
						now.Add(Tuple.Create(a, b));
				}
			foreach (Tuple<Collider, Collider> pair in now)
				Notify(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (Tuple<Collider, Collider> pair in touching)
				if (!now.Contains(pair) && pair.Item1.Live && pair.Item2.Live)
					Notify(pair, "OnTriggerExit");
			touching = now;
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin, amax, bmin, bmax;
			a.Bounds(out amin, out amax);
			b.Bounds(out bmin, out bmax);
			return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
		}

		static void Notify(Tuple<Collider, Collider> pair, string message)
		{
			Engine.Send(pair.Item1.gameObject, message, new object[] { pair.Item2 });
			Engine.Send(pair.Item2.gameObject, message, new object[] { pair.Item1 });
		}
	}
}
