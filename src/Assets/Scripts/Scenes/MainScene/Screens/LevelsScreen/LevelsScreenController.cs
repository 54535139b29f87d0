/*
 * Levels screen. On wake it builds one pooled widget per dungeon position, walking the chain from
 * (0, 0) through GetNextPosition, and stacks the widgets vertically. Each show redraws lock state
 * and stars from the player's progress and scrolls to the selected dungeon. Update plays a scroll
 * sound whenever the row under the panel offset changes, and clicking an unlocked widget selects
 * its dungeon and starts the game screen.
 */
namespace Assets.Scripts.Scenes.MainScene.Screens.LevelsScreen {
	using Assets.Scripts.CommonUI;
	using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup;
	using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
	using Assets.Scripts.Scenes.MainScene.Screens;
	using Assets.Scripts.Scenes.MainScene.Screens.GameScreen;
	using Assets.Scripts.Scenes.MainScene.Screens.PacksScreen;
	using UnityEngine;
	using Assets.Scripts.CommonImpl.Players;
	using Assets.DravonexFramework.Scripts.Core.Singletons;
	using System.Collections.Generic;
	using Assets.Extensions;

	public class LevelsScreenController : ScreenController, IDungeonWidgetListener {
		public override ScreenType ScreenType {
			get {
				return ScreenType.Levels;
			}
		}

		[SerializeField]
		private WidgetsAligner leftButtonsAligner;
		[SerializeField]
		private DungeonWidgetPull dungeonWidgetPull;
		[SerializeField]
		private UIPanel scrollPanel;
		[SerializeField]
		private GameObject testWidgets;

		/// <summary>
		/// Maps positions to widgets for scrollToPosition. Positions must be unique, since
		/// Dictionary.Add throws on a repeated key.
		/// </summary>
		Dictionary<DungeonPosition, DungeonWidget> dungeonWidgetsDic = new Dictionary<DungeonPosition, DungeonWidget>();
		private List<DungeonWidget> dungeonWidgets = new List<DungeonWidget>();
		/// <summary>
		/// Row pitch: only y is used, 190 units per widget, shared by layout, scrolling and the
		/// index read-back.
		/// </summary>
		private Vector2 slotSize = new Vector2(150, 190);

		/// <summary>
		/// Starts at -1 so the first Update while the list is active always sees a change and plays
		/// the scroll sound once.
		/// </summary>
		private int preiousSelectedItemIndex = -1;

		public void OnBackButtonClick() {
			ScreensManager.Instance.ShowScreen(ScreenType.Home, null);
		}

		public void OnPacksButtonClick() {
			ScreensManager.Instance.ShowScreen(ScreenType.Packs, new PacksScreenContext(ScreenType.Levels));
		}

		public void OnSettingButtonClick() {
			PopupScreensManager.Instance.ShowPopup(ScreenType.Settings, null);
		}

		public void OnDailyButtonClick() {
			PopupScreensManager.Instance.ShowPopup(ScreenType.Daily, null);
		}

		public void OnTestUnlockAllLevelsButtonClick() {
			// Moving the last reached position to the maximum leaves no position beyond it, so the
			// lock test in refreshDungeonWidgets finds none locked.
			Singleton<CreepPlayerManager>.Instance.CurrentPlayer.LastDungeonPosition = PresetupLocations.Instance.MaxPosition;
			refreshDungeonWidgets();
		}

		void Awake() {
			init();
			testWidgets.SetActive(false);
		}

		void Update() {
			if (dungeonWidgetPull.gameObject.activeInHierarchy) {
				int currentPositionIndex = getCurrentUIPositionIndex();
				if (preiousSelectedItemIndex != currentPositionIndex) {
					preiousSelectedItemIndex = currentPositionIndex;
					CreepsSoundProvider.PlaySound(SoundType.Scroll);
				}
			}
		}

		public void OnDungeonWidgetClick(DungeonWidget widget) {
			DungeonPosition position = widget.Position;
			// Positions after LastDungeonPosition are locked, so clicks on them do nothing.
			if (position <= Singleton<CreepPlayerManager>.Instance.CurrentPlayer.LastDungeonPosition) {
				Singleton<CreepPlayerManager>.Instance.CurrentPlayer.SelectedDungeonPosition = position;
				ScreensManager.Instance.ShowScreen(ScreenType.Game, new GameScreenContext(true));
			}
		}

		protected override void onBeforeShow(bool addToStack) {
			refreshDungeonWidgets();
			scrollToPosition(Singleton<CreepPlayerManager>.Instance.CurrentPlayer.SelectedDungeonPosition);
			leftButtonsAligner.Align();
		}

		protected override void onAfterHide(bool removeFromStack) {
		}

		private void init() {
			dungeonWidgetPull.Init();
			int idx = 0;
			DungeonPosition dungeonPosition = new DungeonPosition(0, 0);
			// The loop ends when GetNextPosition returns null. For example, the fourth widget (idx
			// 3) lands at y = -570.
			while (null != dungeonPosition) {
				PresetupDungeon dungeon = PresetupLocations.Instance.GetDungeon(dungeonPosition);
				DungeonWidget widget = dungeonWidgetPull.TakeSlot().Init(idx, dungeonPosition, dungeon, this);
				dungeonWidgets.Add(widget);
				dungeonWidgetsDic.Add(dungeonPosition, widget);

				widget.transform.localPosition = new Vector3(0, -slotSize.y*idx, 0);
				dungeonPosition = PresetupLocations.Instance.GetNextPosition(dungeonPosition);
				idx++;
			}
		}

		private void refreshDungeonWidgets() {
			for (int idx = 0; idx < dungeonWidgets.Count; idx++) {
				bool locked = dungeonWidgets[idx].Position > Singleton<CreepPlayerManager>.Instance.CurrentPlayer.LastDungeonPosition;
				int stars = Singleton<CreepPlayerManager>.Instance.CurrentPlayer.GetDungeonStars(dungeonWidgets[idx].Position);
				dungeonWidgets[idx].Redraw(locked, stars);
			}
		}

		private void scrollToPosition(DungeonPosition pos) {
			// The position is normalized first so it matches a dictionary key, and an unknown
			// position scrolls to the top row. For index 5 the panel moves to y = 950 and its clip
			// offset to -950.
			pos = PresetupLocations.Instance.NormalizePosition(pos);
			int itemIndex = dungeonWidgetsDic.ContainsKey(pos) ? dungeonWidgetsDic[pos].Index : 0;
			Vector2 targetOffset = new Vector2(0, itemIndex * slotSize.y);
			scrollPanel.transform.localPosition = targetOffset;
			scrollPanel.clipOffset = -targetOffset;
		}

		private int getCurrentUIPositionIndex() {
			// Inverse of scrollToPosition: y = 950 gives 5, and y = 400 gives 2 because the
			// division truncates.
			float targetOffsetVal = - scrollPanel.transform.localPosition.y;
			float absTargetOffsetVal = Mathf.Abs(targetOffsetVal);
			return (int)(absTargetOffsetVal/slotSize.y);
		}

	}
}
