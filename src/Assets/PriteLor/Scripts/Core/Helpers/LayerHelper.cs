/*
 * Assigns one layer to a transform and to all of its descendants by recursing over the child
 * transforms.
 */
using UnityEngine;

namespace Assets.PriteLor.Scripts.Core.Helpers
{
	public static class LayerHelper
	{
		public static void SetLayer(this Transform trans, int layer)
		{
			trans.gameObject.layer = layer;

			foreach (Transform child in trans)
				SetLayer(child, layer);
		}

		private static void SetLayer(this GameObject gameObject, int layer)
		{
			gameObject.layer = layer;
			
			foreach (Transform child in gameObject.transform)
				SetLayer(child.gameObject, layer);
		}
	}
}
