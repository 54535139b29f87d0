// Stands in for the Unity engine: colliders, rays and Physics; there is no physics simulation.
using System;

namespace UnityEngine
{
	public struct Ray
	{
		Vector3 m_Origin;
		Vector3 m_Direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			m_Origin = origin;
			m_Direction = direction.normalized;
		}

		public override string ToString()
		{
			return string.Format("Origin: {0}, Dir: {1}", m_Origin, m_Direction);
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
	}

	public class Collider : Component
	{
		public virtual Bounds bounds
		{
			// This stub gives a zero-size box at the object's position. Unity gives the
			// world-space box around the collider's actual shape.
			get { return new Bounds(transform.position, Vector3.zero); }
		}
	}

	public class BoxCollider : Collider
	{
		public BoxCollider()
		{
			size = Vector3.one;
		}

		public Vector3 center { get; set; }
		public Vector3 size { get; set; }

		// The world-space box around the collider's corners.
		public override Bounds bounds
		{
			get { return Colliders.WorldBounds(transform, center, size); }
		}
	}

	internal static class Colliders
	{
		public static Bounds WorldBounds(Transform t, Vector3 center, Vector3 size)
		{
			Matrix4x4 m = t.localToWorldMatrix;
			Vector3 half = size * 0.5f;
			Bounds b = new Bounds(m.MultiplyPoint3x4(center), Vector3.zero);
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = center + new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
				b.Encapsulate(m.MultiplyPoint3x4(corner));
			}
			return b;
		}
	}

	public class Physics
	{
		// No physics scene here: nothing is hit.
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
		{
			return new RaycastHit[0];
		}
	}
}
