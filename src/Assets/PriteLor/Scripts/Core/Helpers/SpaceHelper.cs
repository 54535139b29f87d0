/*
 * Computes Euclidean distances between points and steps values toward targets by a fixed amount
 * per axis without overshooting.
 */
using UnityEngine;

namespace Assets.PriteLor.Scripts.Core.Helpers
{
	public static class SpaceHelper
	{
		public static float GetDistance(Vector3 point1, Vector3 point2)
		{
			return Mathf.Sqrt(Mathf.Pow(point1.x - point2.x, 2) + Mathf.Pow(point1.y - point2.y, 2) + Mathf.Pow(point1.z - point2.z, 2));
		}

		public static float GetDistance(Vector2 point1, Vector2 point2)
		{
			return Mathf.Sqrt(Mathf.Pow(point1.x - point2.x, 2) + Mathf.Pow(point1.y - point2.y, 2));
		}

		public static Vector3 MoveToward(Vector3 point, Vector3 targetPoint, float delta)
		{
			// Each axis moves independently by up to delta, so from (0,0,0) toward (10,1,0) with
			// delta 2 the result is (2,1,0), not a step of length 2 along the line.
			return new Vector3(MoveToward(point.x, targetPoint.x, delta), MoveToward(point.y, targetPoint.y, delta), MoveToward(point.z, targetPoint.z, delta));
		}

		public static Vector2 MoveToward(Vector2 point, Vector2 targetPoint, float delta)
		{
			return new Vector3(MoveToward(point.x, targetPoint.x, delta), MoveToward(point.y, targetPoint.y, delta));
		}

		public static float MoveToward(float value, float targetValue, float delta)
		{
			// Equal values are returned as they are; a step that would pass the target is clamped
			// to it.
			if (value < targetValue)
			{
				value += delta;
				if (value > targetValue) value = targetValue;
			}
			else if (value > targetValue)
			{
				value -= delta;
				if (value < targetValue) value = targetValue;
			}
			return value;
		}
	}
}
