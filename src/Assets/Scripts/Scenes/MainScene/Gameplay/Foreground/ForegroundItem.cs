using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Foreground
{
	public class ForegroundItem : MonoBehaviour
	{
		/// <summary>
		/// Only y is used, as the local spacing between stacked tiles.
		/// </summary>
		public static Vector3 Size = new Vector3(0f, 1334f);
	}
}
