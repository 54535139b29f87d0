/*
 * Scrolls a vertical strip of three pooled foreground tiles downward and recycles the lowest tile
 * to the top once it drops below a threshold.
 */
using Assets.Extensions.Dravonex.ArgoVarServer;
using Assets.Scripts.Common.ServerVarSingletones;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Foreground
{
	public class ForegroundController : MonoBehaviour
	{
		[SerializeField]
		private ForegroundItemPull foregroundItemPull;

		[SerializeField]
		private GameObject container;

		private List<ForegroundItem> items = new List<ForegroundItem>();

		public bool Lock
		{
			get;
			set;
		}

		private void Awake()
		{
			Init();
		}

		public void Init()
		{
			foregroundItemPull.Init();
			// Tiles are added bottom to top at local y -2668, -1334 and 0, so items[0] is the
			// lowest. Init also runs from Awake, and each call adds three more tiles.
			for (int num = 2; num >= 0; num--)
			{
				ForegroundItem foregroundItem = foregroundItemPull.TakeSlot();
				foregroundItem.transform.localPosition = new Vector3(0f, -num * ForegroundItem.Size.y);
				items.Add(foregroundItem);
			}
		}

		public void UpdateView()
		{
			container.transform.localPosition += new Vector3(0f, 0f - GameConfigSingleton.Instance.GameConfig.BgSpeed);
			ForegroundItem foregroundItem = items[0];
			// The check uses world y against -3, while tiles are spaced 1334 apart in local units.
			// At most one tile is recycled per call; for example, [-2668, -1334, 0] becomes
			// [-1334, 0, 1334].
			if (foregroundItem.transform.position.y < -3f)
			{
				foregroundItemPull.ReleaseSlot(foregroundItem);
				items.RemoveAt(0);
				ForegroundItem foregroundItem2 = items[items.Count - 1];
				ForegroundItem foregroundItem3 = foregroundItemPull.TakeSlot();
				foregroundItem3.transform.localPosition = foregroundItem2.transform.localPosition + new Vector3(0f, ForegroundItem.Size.y);
				items.Add(foregroundItem3);
			}
		}
	}
}
