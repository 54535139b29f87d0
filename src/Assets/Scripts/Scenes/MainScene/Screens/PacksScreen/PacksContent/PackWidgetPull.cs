/*
 * Supplies PackWidget instances to PacksCarousel from a pool whose initial size, returned by
 * GetInitialPoolSize, is 15.
 */
using Assets.PriteLor.Scripts.Core.Collections;
using Assets.Scripts.Common.Skins;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.PacksScreen.PacksContent
{
	public class PackWidgetPull : ArgoPoolController<PackWidget>
	{
		public PackWidgetPull() : base(false) { }


		public override int GetInitialPoolSize()
		{
			return 15;
		}

	}
}
