/*
 * Pool of dungeon widgets for the levels list. Each created slot gets a UIDragScrollView pointed
 * at scrollView, reusing one already on the object or adding one, so dragging any widget scrolls
 * the list.
 */
namespace Assets.Scripts.Scenes.MainScene.Screens.LevelsScreen {
	using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup;
	using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
	using Assets.PriteLor.Scripts.Core.Collections;
	using UnityEngine;
	using UnityEngine.UI;

	public class DungeonWidgetPull : ArgoPoolController<DungeonWidget> {
		[SerializeField]
		private LevelsScreenController levelsScreenController;
		[SerializeField]
		private UIScrollView scrollView;

		public DungeonWidgetPull() : base(false) {
		}

		/// <summary>
		/// Number of slots the pool starts with.
		/// </summary>
		public override int GetInitialPoolSize() {
			return 90;
		}

		protected override void onSlotCreate(DungeonWidget slot) {
			UIDragScrollView uiDragScrollView = slot.GetComponent<UIDragScrollView>();
			if (uiDragScrollView == null) {
				uiDragScrollView = slot.gameObject.AddComponent<UIDragScrollView>();
			}
			uiDragScrollView.scrollView = scrollView;
		}
	}
}
