using UnityEngine;

namespace Assets.PriteLor.Scripts.Core.Helpers
{
	/// <summary>
	/// Positions as the camera that draws an object's layer sees them, so an object drawn by one
	/// camera can be put over an object drawn by another.
	/// </summary>
	public static class CameraHelper
	{
		/// <summary>
		/// The object's viewport point (0..1 across the view, z its depth), or its world position
		/// when no camera draws its layer.
		/// </summary>
		public static Vector3 GetCameraRelativePositionVector(this GameObject gameObject)
		{
			Camera camera = findCameraForLayer(gameObject.layer);
			return camera != null ? camera.WorldToViewportPoint(gameObject.transform.position) : gameObject.transform.position;
		}

		/// <summary>
		/// Moves the object to a viewport point of the camera that draws its layer; the object
		/// keeps its own depth.
		/// </summary>
		public static void SetCameraRelativePositionVector(this GameObject gameObject, Vector3 position)
		{
			Camera camera = findCameraForLayer(gameObject.layer);
			Vector3 worldPosition = camera != null ? camera.ViewportToWorldPoint(position) : position;
			gameObject.transform.position = new Vector3(worldPosition.x, worldPosition.y, gameObject.transform.position.z);
		}

		private static Camera findCameraForLayer(int layer)
		{
			foreach (Camera camera in Camera.allCameras)
			{
				if ((camera.cullingMask & (1 << layer)) != 0)
					return camera;
			}
			return null;
		}
	}
}
