/*
 * Shifts every vertex of a mesh so that a chosen point of its axis-aligned bounding box lands on
 * the local origin; that point is given per axis as a fraction of the box size.
 */
using UnityEngine;

namespace Assets.PriteLor.Scripts.Core.Helpers
{
	public static class MeshHelper
	{
		public static void SetCenter(this Mesh mesh, Vector3 center)
		{
			var verts = (Vector3[])mesh.vertices.Clone();
			if (verts.Length == 0) return;

			Vector3 maxV = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			Vector3 minV = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);

			foreach (Vector3 v in verts)
			{
				if (v.x > maxV.x) maxV.x = v.x;
				if (v.x < minV.x) minV.x = v.x;
				if (v.y > maxV.y) maxV.y = v.y;
				if (v.y < minV.y) minV.y = v.y;
				if (v.z > maxV.z) maxV.z = v.z;
				if (v.z < minV.z) minV.z = v.z;
			}

			// Example: x spans 2 to 6 and center.x is 0.5, so meshCenter.x is 4 and the vertices
			// end at -2 to 2.
			Vector3 meshCenter = minV + Vector3.Scale(maxV - minV, center);

			for (var i = 0; i < verts.Length; i++)
			{
				verts[i] -= meshCenter;
			}

			mesh.vertices = verts;
		}
	}
}
