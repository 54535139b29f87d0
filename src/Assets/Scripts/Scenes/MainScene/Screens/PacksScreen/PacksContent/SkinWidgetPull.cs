/*
 * Supplies SkinWidget instances to SkinsCarousel from a pool whose initial size, returned by
 * GetInitialPoolSize, is 5.
 */
using Assets.PriteLor.Scripts.Core.Collections;
using Assets.Scripts.Common.Skins;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.PacksScreen.PacksContent
{
	public class SkinWidgetPull : ArgoPoolController<SkinWidget>
	{
		public SkinWidgetPull() : base(false){ }

		public override int GetInitialPoolSize()
		{
			return 5;
		}

	}
}
