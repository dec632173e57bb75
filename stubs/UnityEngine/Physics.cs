// Stand-in for the Unity engine: Physics (gravity, raycasts, the fixed step), LayerMask, Rigidbody and the
// box and sphere colliders. Plain: a body moves by its velocity and gravity at the fixed step; when two
// colliders start to overlap, OnTriggerEnter / OnCollisionEnter is sent to both, and nothing bounces.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force = 0,
		Impulse = 1,
		VelocityChange = 2,
		Acceleration = 5
	}

	public enum RigidbodyInterpolation
	{
		None,
		Interpolate,
		Extrapolate
	}

	public struct LayerMask
	{
		private static readonly string[] names =
		{
			"Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "", "", "", "", "", "", "", "",
			"", "", "", "", "", "", "", "", "", "", "", "", "", "", "", ""
		};

		private int mask;

		public int value
		{
			get { return mask; }
			set { mask = value; }
		}

		public static implicit operator int(LayerMask layerMask) { return layerMask.mask; }

		public static implicit operator LayerMask(int intVal)
		{
			LayerMask m;
			m.mask = intVal;
			return m;
		}

		public static int NameToLayer(string layerName)
		{
			return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(names, layerName);
		}

		// The player names the project's own layers with this (the project's layer table).
		public static void SetLayerName(int layer, string layerName)
		{
			names[layer] = layerName;
		}
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

		// Collider pairs that overlapped at the last step.
		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo,
			float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
		}

		// The nearest enabled collider on the mask; one that the ray starts inside is not hit.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity,
			int layerMask = DefaultRaycastLayers)
		{
			hitInfo = default(RaycastHit);
			if (ray.direction == Vector3.zero) return false;
			bool found = false;
			foreach (Collider c in Engine.Live<Collider>())
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float d;
				Vector3 n;
				if (!c.Intersect(ray, out d, out n) || d > maxDistance || (found && d >= hitInfo.hitDistance)) continue;
				found = true;
				hitInfo.hitPoint = ray.GetPoint(d);
				hitInfo.hitNormal = n;
				hitInfo.hitDistance = d;
				hitInfo.hitCollider = c;
			}
			return found;
		}

		// One fixed step: move the bodies, then tell the colliders that started to overlap.
		internal static void Simulate(float dt)
		{
			foreach (Rigidbody body in Engine.Live<Rigidbody>()) body.Step(dt);
			List<Collider> colliders = Engine.Live<Collider>().FindAll(c => c.enabled);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider, Vector3)> started = new List<(Collider, Collider, Vector3)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (ra == rb) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && !(ra != null && !ra.isKinematic) && !(rb != null && !rb.isKinematic)) continue;
					Vector3 point;
					if (!Overlap(a, b, out point)) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b))) started.Add((a, b, point));
				}
			}
			touching = now;
			// Only the enter messages are sent: this stub never sends OnTriggerStay,
			// OnTriggerExit, OnCollisionStay or OnCollisionExit, all of which Unity also sends.
			foreach ((Collider a, Collider b, Vector3 point) in started)
			{
				if (a.isTrigger || b.isTrigger)
				{
					a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
					b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					Vector3 va = Velocity(a), vb = Velocity(b);
					a.gameObject.SendMessage("OnCollisionEnter", new Collision(b, point, vb - va), SendMessageOptions.DontRequireReceiver);
					b.gameObject.SendMessage("OnCollisionEnter", new Collision(a, point, va - vb), SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		private static Vector3 Velocity(Collider c)
		{
			Rigidbody body = c.attachedRigidbody;
			return body != null ? body.velocity : Vector3.zero;
		}

		// Sphere against anything: the other's closest point to the sphere's centre. Box against box:
		// separating axes; the contact is then midway between each box's closest point to the other.
		private static bool Overlap(Collider a, Collider b, out Vector3 point)
		{
			SphereCollider sphere = a as SphereCollider ?? b as SphereCollider;
			if (sphere != null)
			{
				Collider other = sphere == a ? b : a;
				Vector3 c = sphere.WorldCenter;
				point = other.Closest(c);
				float r = sphere.WorldRadius;
				return (point - c).sqrMagnitude <= r * r;
			}
			BoxCollider ba = (BoxCollider)a, bb = (BoxCollider)b;
			point = (ba.Closest(bb.WorldCenter) + bb.Closest(ba.WorldCenter)) * 0.5f;
			Vector3[] ua = Axes(ba), ub = Axes(bb);
			Vector3 ha = ba.WorldHalf, hb = bb.WorldHalf, t = bb.WorldCenter - ba.WorldCenter;
			List<Vector3> axes = new List<Vector3>(ua);
			axes.AddRange(ub);
			foreach (Vector3 i in ua)
				foreach (Vector3 j in ub) axes.Add(Vector3.Cross(i, j));
			foreach (Vector3 axis in axes)
			{
				if (axis.sqrMagnitude < 1E-08f) continue;
				if (Math.Abs(Vector3.Dot(t, axis)) > Reach(ua, ha, axis) + Reach(ub, hb, axis)) return false;
			}
			return true;
		}

		private static Vector3[] Axes(BoxCollider box)
		{
			Quaternion r = box.transform.rotation;
			return new[] { r * Vector3.right, r * Vector3.up, r * Vector3.forward };
		}

		private static float Reach(Vector3[] u, Vector3 h, Vector3 axis)
		{
			return h.x * Math.Abs(Vector3.Dot(u[0], axis)) + h.y * Math.Abs(Vector3.Dot(u[1], axis)) + h.z * Math.Abs(Vector3.Dot(u[2], axis));
		}
	}

	public class Rigidbody : Component
	{
		private Vector3 linearVelocity;
		private Vector3 spin;
		private bool sleeping;

		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public float maxAngularVelocity { get; set; } = 7f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		/// <summary>
		/// Stored but never read by Step, whereas Unity uses it to smooth the drawn transform
		/// between physics steps.
		/// </summary>
		public RigidbodyInterpolation interpolation { get; set; }

		// Setting a velocity other than zero wakes the body.
		public Vector3 velocity
		{
			get { return linearVelocity; }
			set
			{
				linearVelocity = value;
				if (value != Vector3.zero) sleeping = false;
			}
		}

		public Vector3 angularVelocity
		{
			get { return spin; }
			set
			{
				spin = value;
				if (value != Vector3.zero) sleeping = false;
			}
		}

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			// The velocity changes at once, whereas Unity accumulates the force and applies it
			// during the next physics step, so reading velocity right after AddForce gives a
			// different value here.
			if (!isKinematic) velocity = linearVelocity + Change(force, mode);
		}

		public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force)
		{
			AddForce(new Vector3(x, y, z), mode);
		}

		// The inertia is taken as the mass.
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			if (!isKinematic) angularVelocity = spin + Change(torque, mode);
		}

		private Vector3 Change(Vector3 force, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: return force * Time.fixedDeltaTime / mass;
				case ForceMode.Acceleration: return force * Time.fixedDeltaTime;
				case ForceMode.Impulse: return force / mass;
				default: return force;
			}
		}

		public void Sleep()
		{
			sleeping = true;
			linearVelocity = spin = Vector3.zero;
		}

		public void WakeUp()
		{
			sleeping = false;
		}

		internal void Step(float dt)
		{
			if (isKinematic || sleeping) return;
			if (useGravity) linearVelocity += Physics.gravity * dt;
			linearVelocity *= Mathf.Clamp01(1f - drag * dt);
			transform.position += linearVelocity * dt;
			if (spin.magnitude > maxAngularVelocity) spin = spin.normalized * maxAngularVelocity;
			float w = spin.magnitude;
			if (w > 0f) transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, spin) * transform.rotation;
		}
	}

	public abstract class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		// The Rigidbody on this object or the nearest parent.
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody body = t.GetComponent<Rigidbody>();
					if (body != null) return body;
				}
				return null;
			}
		}

		public abstract Bounds bounds { get; }
		internal abstract Vector3 WorldCenter { get; }
		internal abstract Vector3 Closest(Vector3 point);
		internal abstract bool Intersect(Ray ray, out float distance, out Vector3 normal);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public Vector3 size { get; set; } = Vector3.one;

		internal override Vector3 WorldCenter { get { return transform.TransformPoint(center); } }

		internal Vector3 WorldHalf
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale) * 0.5f;
				return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			}
		}

		public override Bounds bounds
		{
			get { return Bounds.Around(WorldCenter, transform.rotation, WorldHalf); }
		}

		internal override Vector3 Closest(Vector3 point)
		{
			Quaternion r = transform.rotation;
			Vector3 c = WorldCenter, h = WorldHalf;
			Vector3 l = Quaternion.Inverse(r) * (point - c);
			l = new Vector3(Mathf.Clamp(l.x, -h.x, h.x), Mathf.Clamp(l.y, -h.y, h.y), Mathf.Clamp(l.z, -h.z, h.z));
			return c + r * l;
		}

		// Slabs in the box's own axes.
		internal override bool Intersect(Ray ray, out float distance, out Vector3 normal)
		{
			Quaternion inverse = Quaternion.Inverse(transform.rotation);
			Vector3 o = inverse * (ray.origin - WorldCenter), d = inverse * ray.direction, h = WorldHalf;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			Vector3 n = Vector3.zero;
			distance = 0f;
			normal = Vector3.zero;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1E-09f)
				{
					if (Math.Abs(o[i]) > h[i]) return false;
					continue;
				}
				float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
				if (Math.Min(t1, t2) > near)
				{
					near = Math.Min(t1, t2);
					n = Vector3.zero;
					n[i] = -Math.Sign(d[i]);
				}
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || near < 0f) return false;
			distance = near;
			normal = transform.rotation * n;
			return true;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public float radius { get; set; } = 0.5f;

		internal override Vector3 WorldCenter { get { return transform.TransformPoint(center); } }

		internal float WorldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			}
		}

		public override Bounds bounds
		{
			get { return new Bounds(WorldCenter, Vector3.one * (WorldRadius * 2f)); }
		}

		internal override Vector3 Closest(Vector3 point)
		{
			Vector3 c = WorldCenter, d = point - c;
			float r = WorldRadius;
			return d.sqrMagnitude <= r * r ? point : c + d.normalized * r;
		}

		internal override bool Intersect(Ray ray, out float distance, out Vector3 normal)
		{
			Vector3 c = WorldCenter, oc = ray.origin - c;
			float r = WorldRadius;
			float b = Vector3.Dot(oc, ray.direction), cc = oc.sqrMagnitude - r * r, disc = b * b - cc;
			distance = -b - Mathf.Sqrt(Math.Max(disc, 0f));
			normal = Vector3.zero;
			if (cc <= 0f || disc < 0f || distance < 0f) return false;
			normal = (ray.GetPoint(distance) - c).normalized;
			return true;
		}
	}

	public class Collision
	{
		private readonly Collider other;
		private readonly ContactPoint[] contactPoints;
		private readonly Vector3 relative;

		internal Collision(Collider other, Vector3 point, Vector3 relativeVelocity)
		{
			this.other = other;
			// Only one contact point is made, and it has no normal, whereas Unity's ContactPoint
			// also carries a normal and the two colliders involved.
			contactPoints = new[] { new ContactPoint { contactPoint = point } };
			relative = relativeVelocity;
		}

		public Collider collider { get { return other; } }
		public GameObject gameObject { get { return other.gameObject; } }
		public Transform transform { get { return other.transform; } }
		public ContactPoint[] contacts { get { return contactPoints; } }
		public Vector3 relativeVelocity { get { return relative; } }
	}

	public struct ContactPoint
	{
		internal Vector3 contactPoint;

		public Vector3 point { get { return contactPoint; } }
	}
}
