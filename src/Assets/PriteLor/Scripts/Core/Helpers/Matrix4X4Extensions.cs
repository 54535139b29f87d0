/*
 * Splits a transform matrix into position, rotation and scale, and copies such a matrix to or from
 * a Transform. Both directions use the Transform's local values, so the matrix describes a pose
 * relative to the parent.
 */
using UnityEngine;

namespace Assets.PriteLor.Scripts.Core.Helpers
{
	public static class Matrix4X4Extensions
	{
		/// <summary>
		/// Takes the third and second columns as the forward and up axes, and LookRotation builds
		/// the rotation from their directions.
		/// </summary>
		public static Quaternion GetRotation(this Matrix4x4 matrix)
		{
			Vector3 forward;
			forward.x = matrix.m02;
			forward.y = matrix.m12;
			forward.z = matrix.m22;
	
			Vector3 upwards;
			upwards.x = matrix.m01;
			upwards.y = matrix.m11;
			upwards.z = matrix.m21;

			return Quaternion.LookRotation(forward, upwards);
		}
		
		public static Vector3 GetPosition(this Matrix4x4 matrix)
		{
			Vector3 pos;
			pos.x = matrix.m03;
			pos.y = matrix.m13;
			pos.z = matrix.m23;
			return pos;
		}
		
		/// <summary>
		/// The scale on each axis is the length of the matching column.
		/// </summary>
		public static Vector3 GetScale(this Matrix4x4 matrix)
		{
			Vector3 scale;
			scale.x = new Vector4(matrix.m00, matrix.m10, matrix.m20, matrix.m30).magnitude;
			scale.y = new Vector4(matrix.m01,matrix.m11,matrix.m21,matrix.m31).magnitude;
			scale.z = new Vector4(matrix.m02,matrix.m12, matrix.m22, matrix.m32).magnitude;
			return scale;
		}
		
		public static void SetByMatrix(this Transform transform, Matrix4x4 matrix)
		{
			transform.localPosition = matrix.GetPosition();
			transform.localRotation = matrix.GetRotation();
			transform.localScale = matrix.GetScale();
		}
		
		/// <summary>
		/// The matrix is passed by reference, so SetTRS changes the caller's matrix.
		/// </summary>
		public static void SetByTransform(this ref Matrix4x4 matrix, Transform transform)
		{
			matrix.SetTRS(transform.localPosition, transform.localRotation, transform.localScale);
		}
	}
}
