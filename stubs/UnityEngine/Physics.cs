// Stand-in for the game engine's physics (UnityEngine): colliders as spheres, overlap and line queries, rigidbodies and contact messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public enum QueryTriggerInteraction { UseGlobal, Ignore }

	/// <summary>Every collider is treated as a sphere around its object's position.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual float reach => 0;
		internal bool live => this && enabled && gameObject.activeInHierarchy;
	}

	public sealed class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override float reach => radius;
	}

	/// <summary>A capsule of radius 0.5.</summary>
	public sealed class CapsuleCollider : Collider
	{
		internal override float reach => 0.5f;
	}

	/// <summary>A point at its object's position.</summary>
	public sealed class MeshCollider : Collider { }

	public struct RaycastHit
	{
		public Collider collider;
	}

	public sealed class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;
		public bool isKinematic;

		void Add(Vector3 force, ForceMode mode)
		{
			if (!isKinematic) velocity += mode == ForceMode.Force ? force / mass * Time.deltaTime : force / mass;
		}

		public void AddRelativeForce(float x, float y, float z, ForceMode mode = ForceMode.Force) =>
			Add(transform.rotation * new Vector3(x, y, z), mode);

		/// <summary>Pushes away from the explosion, less the farther the body is; nothing beyond the radius.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0, ForceMode mode = ForceMode.Force)
		{
			Vector3 away = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
			float distance = Vector3.Distance(transform.position, explosionPosition);
			if (distance > explosionRadius) return;
			Add(away.normalized * explosionForce * (1 - distance / explosionRadius), mode);
		}
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static IEnumerable<Collider> Colliders(int layerMask, QueryTriggerInteraction query) =>
			Host.All<Collider>().Where(c => c.live && (layerMask & (1 << c.gameObject.layer)) != 0 && !(c.isTrigger && query == QueryTriggerInteraction.Ignore));

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = ~0, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) =>
			Colliders(layerMask, queryTriggerInteraction).Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.reach).ToArray();

		/// <summary>True when a collider of the mask lies across the line; one that holds the start is not hit.</summary>
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
		{
			hitInfo = default;
			Vector3 line = end - start;
			float best = float.MaxValue;
			foreach (Collider c in Colliders(layerMask, queryTriggerInteraction))
			{
				Vector3 centre = c.transform.position;
				if (Vector3.Distance(centre, start) <= c.reach) continue;
				float t = line.sqrMagnitude < 1e-10f ? 0 : Math.Clamp(Vector3.Dot(centre - start, line) / line.sqrMagnitude, 0f, 1f);
				Vector3 closest = start + line * t;
				if (Vector3.Distance(closest, centre) <= c.reach && t < best)
				{
					best = t;
					hitInfo = new RaycastHit { collider = c };
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>Moves the bodies, then sends the contact messages of the pairs that began or ended.</summary>
		internal static void Step()
		{
			// Bodies move only by their velocity, with no gravity, drag or collision response.
			// Unity's Rigidbody falls under gravity by default.
			foreach (Rigidbody body in Host.All<Rigidbody>().Where(b => b.gameObject.activeInHierarchy && !b.isKinematic).ToList())
				body.transform.position += body.velocity * Time.deltaTime;
			List<Collider> live = Host.All<Collider>().Where(c => c.live).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
					if (live[i].gameObject != live[j].gameObject && Vector3.Distance(live[i].transform.position, live[j].transform.position) <= live[i].reach + live[j].reach)
						now.Add((live[i], live[j]));
			// Contact messages go to both objects with the other Collider as argument, and no
			// Rigidbody is needed. Unity passes a Collision to OnCollisionEnter and needs a
			// Rigidbody on one side.
			foreach (var pair in now.Where(p => !contacts.Contains(p)).ToList())
				Tell(pair, pair.Item1.isTrigger || pair.Item2.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter");
			// No OnCollisionExit, OnTriggerStay or OnCollisionStay message is ever sent, though
			// Unity sends them.
			foreach (var pair in contacts.Where(p => !now.Contains(p) && p.Item1.live && p.Item2.live).ToList())
				if (pair.Item1.isTrigger || pair.Item2.isTrigger) Tell(pair, "OnTriggerExit");
			contacts.Clear();
			contacts.UnionWith(now);
		}

		static void Tell((Collider a, Collider b) pair, string message)
		{
			foreach (MonoBehaviour m in pair.a.gameObject.components.OfType<MonoBehaviour>().ToList()) if (m) Host.Send(m, message, pair.b);
			foreach (MonoBehaviour m in pair.b.gameObject.components.OfType<MonoBehaviour>().ToList()) if (m) Host.Send(m, message, pair.a);
		}
	}
}
