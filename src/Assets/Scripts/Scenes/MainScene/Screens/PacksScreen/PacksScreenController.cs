/*
 * Shows the packs screen and handles its back and select buttons. The show scenario stores the
 * context, then runs an action that actualizes the player's stock and refreshes the content,
 * followed by the base show scenario. Both buttons return to the context's back screen.
 */
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.Scripts.Common.Models.Skins;
using Assets.Scripts.Common.Skins;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.PacksScreen
{
	public class PacksScreenController : ScreenController
	{
		[SerializeField] PacksContentController packsContentController;

		#region ScreenController
		private PacksScreenContext context;
		public override ScreenType ScreenType
		{
			get { return ScreenType.Packs; }
		}

		public override object ScreenContext
		{
			get { return context; }
		}

		public override Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario GenerateShowScenario(object contextObj, bool addToStack)
		{
			// A missing or wrongly typed context falls back to the default one, which returns to
			// Levels with nothing preselected.
			context = contextObj as PacksScreenContext ?? new PacksScreenContext();
			var baseScenario = base.GenerateShowScenario(context, false);
			var scenario = new SyncScenario(new ActionScenarioItem(() =>
			{
				// Must run before Refresh, because the pack widgets read StockSkinPack to choose
				// between normal and sale content.
				Singleton<CreepPlayerManager>.Instance.CurrentPlayer.ActualizeStock();
				packsContentController.Refresh(context.SelectedPack, context.SelectedSkin);
			}),
			baseScenario);

			return scenario;
		}
		#endregion

		#region OnButtonClick
		public void OnBackButtonClick()
		{
			ScreensManager.Instance.ShowScreen(context.BackScreenType);
		}

		public void OnSelectButtonClick()
		{
			// A locked skin is not applied, but the screen still closes. Selecting an unlocked
			// skin also sets the trial count to zero.
			if (!SkinHelper.IsSkinLocked(packsContentController.SkinType))
			{
				Singleton<CreepPlayerManager>.Instance.CurrentPlayer.TrialSkinRemain = 0;
				Singleton<CreepPlayerManager>.Instance.CurrentPlayer.CurrentSkin = packsContentController.SkinType;
			}

			ScreensManager.Instance.ShowScreen(context.BackScreenType);
		}
		#endregion
	}
}
