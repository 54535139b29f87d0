/*
 * Pools ForegroundItem tiles and reports an initial size of two, while ForegroundController takes
 * three in Init.
 */
using Assets.PriteLor.Scripts.Core.Collections;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Foreground
{
	public class ForegroundItemPull : ArgoPoolController<ForegroundItem>
	{
		public ForegroundItemPull()
			: base(false)
		{
		}

		public override int GetInitialPoolSize()
		{
			return 2;
		}
	}
}
