/*
 * One entry in the levels list. Init binds it to a dungeon index, position, dungeon data and click
 * listener and writes its 1-based number, and Redraw switches between the locked and unlocked
 * looks. Clicks go to the listener with the widget itself, which carries the position.
 */
namespace Assets.Scripts.Scenes.MainScene.Screens.LevelsScreen {
	using Assets.DravonexFramework.Scripts.Core.Singletons;
	using Assets.Scripts.CommonImpl.Players;
	using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup;
	using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;

	public class DungeonWidget : MonoBehaviour {
		public int Index { get; protected set; }
		public DungeonPosition Position { get; protected set; }
		public bool Locked { get; protected set; }
		public PresetupDungeon Dungeon { get; protected set; }
		public int Stars { get; protected set; }
		[SerializeField]
		private UILabel indexLebel;
		[SerializeField]
		private List<GameObject> starsWidgets;

		[SerializeField]
		private GameObject activeStars;
		[SerializeField]
		private GameObject lockedStars;

		[SerializeField]
		private GameObject normalSubstrate;
		[SerializeField]
		private GameObject bossSubstrate;
		[SerializeField]
		private GameObject lockedSubstrate;

		private IDungeonWidgetListener widgetListener;

		private void OnClick() {
			widgetListener.OnDungeonWidgetClick(this);
		}

		/// <summary>
		/// Returns this so a pooled slot can be taken and initialized in one expression; index 0 is
		/// labeled "1".
		/// </summary>
		public DungeonWidget Init(int index, DungeonPosition position, PresetupDungeon dungeon, IDungeonWidgetListener listener) {
			Index = index;
			Position = position;
			Dungeon = dungeon;
			widgetListener = listener;
			indexLebel.text = string.Format("{0}", index + 1);
			return this;
		}

		/// <summary>
		/// Init must run first, because the substrate choice reads Dungeon. With 3 star widgets and
		/// stars = 2, the first two are shown. When locked, the individual stars keep their last
		/// state and only the locked group is visible.
		/// </summary>
		public void Redraw(bool locked, int stars) {
			lockedStars.SetActive(locked);
			activeStars.SetActive(!locked);
			if (!locked) {
				for (int starIdx = 0; starIdx < starsWidgets.Count; starIdx++) {
					starsWidgets[starIdx].SetActive(starIdx < stars);
				}
			}
			normalSubstrate.SetActive(!locked && PresetupDungeonStyle.BigBoss != Dungeon.DungeonStyle);
			bossSubstrate.SetActive(!locked && PresetupDungeonStyle.BigBoss == Dungeon.DungeonStyle);
			lockedSubstrate.SetActive(locked);
		}

	}
}
