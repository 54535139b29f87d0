/*
 * Drives the end-of-level screen. On show it switches between win and loss content, titles the
 * level, offers a next-level button, shows stars, resets gameplay and counts the finished set. It
 * then picks one promotional subpanel and tries interstitial ads before and after the base show
 * animation. RefreshSubscreen chooses the panel: it follows the scripted offer sequence from
 * GameScenario, and otherwise falls back to getSubscreenKind and getGatchaSubscreen. Those two
 * keep candidate pools in fields, so each result depends on earlier calls. Button handlers route
 * to other screens through ScreensManager, and the navigation ones ignore clicks while Busy.
 */
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.Extensions.Dravonex.ArgoVarServer;
using Assets.Scripts.Common.Datas.ServerVars;
using Assets.Scripts.Common.Models.GameScenarios;
using Assets.Scripts.Common.Models.Skins;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.CommonImpl.AOP;
using Assets.Scripts.CommonImpl.Ads;
using Assets.Scripts.CommonUI;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents;
using Assets.Scripts.Scenes.MainScene.Screens.GameScreen;
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Common.Skins;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen {
	public class GameOverScreenController : ScreenController {

		[SerializeField] private StarsWidget starsWidget;

		[SerializeField] private UILabel gameoverCaption;
		[SerializeField] private UILabel gameoverCaptionShadow;

		[SerializeField] private WidgetsAligner buttonsAligner;
		[SerializeField] private NextLevelButton nextLevelButton;

		[SerializeField] private List<GameOverSubscreen> subscreens = new List<GameOverSubscreen>();

		[SerializeField] private List<GameObject> winContent = new List<GameObject>();
		[SerializeField] private List<GameObject> gameoverContent = new List<GameObject>();

		private GameOverScreenContext context;
		/// <summary>
		/// Pool of gatcha gateway panels still open to random choice. It starts empty, shrinks as
		/// gateways become unavailable, and is rebuilt by getGatchaSubscreen only when empty.
		/// </summary>
		private List<GameOverSubscreenType> gatchaSubscreens = new List<GameOverSubscreenType>();
		/// <summary>
		/// Pool of subscreen kinds for getSubscreenKind, kept between calls in the same way as
		/// gatchaSubscreens.
		/// </summary>
		private List<GameOverSubscreenKind> subscreensKinds = new List<GameOverSubscreenKind>();

		/// <summary>
		/// True while an ads scenario is running; the replay, next and home handlers return early
		/// then.
		/// </summary>
		public bool Busy { get { return this.adsScenario != null && !this.adsScenario.IsComplete(); } }
		/// <summary>
		/// True while the player's finished-set count, raised on each non-restore show, is below
		/// the configured ScenarioDelaySets.
		/// </summary>
		public bool OffersLock { get { return Singleton<CreepPlayerManager>.Instance.CurrentPlayer.TotalSet < ServerVarSingleton<GameConfigSingleton, Common.ServerVarSingletones.GameConfigs.GameConfig>.Instance.GameConfig.ScenarioDelaySets; } }

		public override ScreenType ScreenType { get { return ScreenType.GameOver; } }
		public override object ScreenContext { get { return this.context; } }

		private SyncScenario adsScenario = null;

		public void OnReplayButtonClick() {
			if (this.Busy) return;

			ScreensManager.Instance.ShowScreen(ScreenType.Game, new GameScreenContext(true));
		}

		public void OnNextPlayButtonClick() {
			if (this.Busy) return;

			// Advances to the next dungeon only when the selected one is behind the last reached
			// one; otherwise, or if no next position exists, the same level starts again.
			if (Singleton<CreepPlayerManager>.Instance.CurrentPlayer.SelectedDungeonPosition < Singleton<CreepPlayerManager>.Instance.CurrentPlayer.LastDungeonPosition) {
				DungeonPosition newPosition = Gameplay.Presetup.PresetupLocations.Instance.GetNextPosition(Singleton<CreepPlayerManager>.Instance.CurrentPlayer.SelectedDungeonPosition);
				if (null != newPosition) {
					Singleton<CreepPlayerManager>.Instance.CurrentPlayer.SelectedDungeonPosition = newPosition;
				}
			}
			ScreensManager.Instance.ShowScreen(ScreenType.Game, new Screens.GameScreen.GameScreenContext(true));
		}

		public void OnHomeButtonClick() {
			if (this.Busy) return;

			ScreensManager.Instance.ShowScreen(ScreenType.Levels);
		}

		public void OnSettingsButtonClick() {
			PopupScreensManager.Instance.ShowPopup(ScreenType.Settings);
		}

		public void OnPacksButtonClick() {
			ScreensManager.Instance.ShowScreen(ScreenType.Packs, new Screens.PacksScreen.PacksScreenContext(ScreenType.GameOver));
		}

		public override SyncScenario GenerateShowScenario(System.Object contextObj, bool addToStack) {
			// A null or foreign context falls back to a default one, so the code below never sees
			// null.
			this.context = contextObj as GameOverScreenContext ?? new GameOverScreenContext();

			// Restoring skips level setup, the set counter and ad attempts, refreshing only stock
			// and the subpanel before the base show.
			if (this.context.Restore) {
				return new SyncScenario(
					new ActionScenarioItem(() => {
						CreepPlayerManager.Instance.CurrentPlayer.ActualizeStock();
						this.RefreshSubscreen();
					}),
					base.GenerateShowScenario(null, false)
				);
			}


			// The setup item runs before the base show scenario, so content is in place before the
			// screen appears; the second ad position is tried only after the show completes.
			return new SyncScenario(
				new ActionScenarioItem(() => {
					if (GameController.Instance.GameBackground.BossMode) {
						GameController.Instance.GameBackground.BossMode = false;
					}

					this.actualizeContent(this.context.Win);

					// The position index is zero-based, so index 0 is captioned Level 1; the
					// caption and its shadow get the same text.
					String captionString = String.Format("Level {0}",
						Gameplay.Presetup.PresetupLocations.Instance.GetPositionIndex(Singleton<CreepPlayerManager>.Instance.CurrentPlayer.SelectedDungeonPosition) + 1);
					this.gameoverCaption.text = captionString;
					this.gameoverCaptionShadow.text = captionString;

					DungeonPosition nextPosition = Gameplay.Presetup.PresetupLocations.Instance.GetNextPosition(Singleton<CreepPlayerManager>.Instance.CurrentPlayer.SelectedDungeonPosition);
					// The next level is offered only if it exists and is not beyond the last
					// reached position.
					bool nextLevelAvalible = nextPosition != null && nextPosition <= Singleton<CreepPlayerManager>.Instance.CurrentPlayer.LastDungeonPosition;
					this.nextLevelButton.gameObject.SetActive(nextLevelAvalible);
					if (nextLevelAvalible) {
						this.nextLevelButton.Animation = true;
					}
					// Realigns the buttons after the next-level button's visibility may have
					// changed.
					this.buttonsAligner.Align();

					// A loss always shows zero stars, whatever the context holds.
					this.starsWidget.Refresh(this.context.Win ? this.context.Stars : 0);
					GameController.Instance.Reset(true);

					// Counted once per non-restore show; OffersLock compares this count with the
					// configured delay.
					Singleton<CreepPlayerManager>.Instance.CurrentPlayer.TotalSet++;
					Singleton<CreepPlayerManager>.Instance.CurrentPlayer.ActualizeStock();

					this.RefreshSubscreen();

					CreepAOP.Instance.Advice(CreepJoinPoint.TryShowAdsInterstitial, Common.Datas.ServerVars.MonetizationConfigs.Ads.InterstitialAdsShowPosition.BeforeGameplayScreenClose);
				}),
				base.GenerateShowScenario(null, false),
				new ActionScenarioItem(() => {
					CreepAOP.Instance.Advice(CreepJoinPoint.TryShowAdsInterstitial, Common.Datas.ServerVars.MonetizationConfigs.Ads.InterstitialAdsShowPosition.AfterGameoverScreenShow);
				})
			);
		}

		public override SyncScenario GenerateHideScenario(bool removeFromStack = false) {
			return new SyncScenario(
				new ActionScenarioItem(() => {
					// Stops the next-level button's delayed pulse before the screen hides.
					this.nextLevelButton.Animation = false;
				}),
				base.GenerateHideScenario(removeFromStack)
			);
		}

		/// <summary>
		/// Uses the current scripted offer, or the next one if the current one is complete; if that
		/// yields Undefined, it takes the heuristic choice. The matching subscreen is shown and
		/// every other one hidden; if none matches, all end up hidden.
		/// </summary>
		public void RefreshSubscreen() {
			GameOverSubscreenType targetScreenKind = GameOverSubscreenType.Undefined;
			GameOverSubscreen targetScreen = null;

			GameOverSubscreenType offerToBuildScreen = GameScenario.GetCurrentOffer();
			targetScreenKind = GameScenario.IsOfferComplite(offerToBuildScreen) ? GameScenario.GoToNextOffer() : offerToBuildScreen;
			if (targetScreenKind == GameOverSubscreenType.Undefined) {
				targetScreenKind = this.getHeuristicSubscreenType();
			}

			foreach (GameOverSubscreen screen in this.subscreens) {
				if (targetScreenKind == screen.SubscreenType) {
					targetScreen = screen;
				} else {
					screen.Hide();
				}
			}

			if (null != targetScreen) {
				targetScreen.Show();
			}
		}

		/// <summary>
		/// Win objects are active only on a win, and loss objects only on a loss.
		/// </summary>
		private void actualizeContent(Boolean win) {
			foreach (GameObject go in this.winContent) {
				go.SetActive(win);
			}
			foreach (GameObject go in this.gameoverContent) {
				go.SetActive(!win);
			}
		}

		/// <summary>
		/// Maps the kind to a panel type; the Gatcha kind, and any other unlisted kind, goes to
		/// getGatchaSubscreen.
		/// </summary>
		private GameOverSubscreenType getHeuristicSubscreenType() {
			switch (this.getSubscreenKind()) {
				case GameOverSubscreenKind.BuyPack: {
						return GameOverSubscreenType.BuyPack;
					}
				case GameOverSubscreenKind.TrySkin: {
						return GameOverSubscreenType.TrySkin;
					}
				default: {
						return this.getGatchaSubscreen();
					}
			}
		}

		/// <summary>
		/// Returns GatchaAvalible when coins cover a spin. Otherwise each gateway (video, rate,
		/// Facebook, Twitter, Teltetro) counts as unavailable if its condition fails or the config
		/// disables it, and unavailable ones are dropped from the pool. For example, a player who
		/// has already rated loses GatchaWithRate.
		/// </summary>
		protected GameOverSubscreenType getGatchaSubscreen() {
			var player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
			var forbidding_gateways = ServerVarSingleton<GameConfigSingleton, Common.ServerVarSingletones.GameConfigs.GameConfig>.Instance.GameConfig.DisabledGameOverSubscreenTypes;
			var judge_gatcha = Singleton<CreepPlayerManager>.Instance.CurrentPlayer.Coins >= ServerVarSingleton<GameConfigSingleton, Common.ServerVarSingletones.GameConfigs.GameConfig>.Instance.GameConfig.GatchaSpinCost;

			if (judge_gatcha) {
				return GameOverSubscreenType.GatchaAvalible;
			}

			var judge_not_ad_avalible = !AdsSelectionStrategy.Instance.IsRewardedAdsAvalible();
			var judge_not_rate = player.Rated || forbidding_gateways.Contains(GameOverSubscreenType.GatchaWithRate);
			var judge_not_facebook = player.FacebookSubscribe || forbidding_gateways.Contains(GameOverSubscreenType.GatchaWithFacebook);
			var judge_not_twitter = player.TwitterSubscribe || forbidding_gateways.Contains(GameOverSubscreenType.GatchaWithTwitter);
			var judge_not_teltetro = null == player.AvalibleTeltetroUrls || ListHelper.IsEmpty(player.AvalibleTeltetroUrls) || forbidding_gateways.Contains(GameOverSubscreenType.GatchaWithTeltetro);

			if (judge_not_ad_avalible) { this.gatchaSubscreens.Remove(GameOverSubscreenType.GatchaWithVideo); }
			if (judge_not_rate) { this.gatchaSubscreens.Remove(GameOverSubscreenType.GatchaWithRate); }
			if (judge_not_facebook) { this.gatchaSubscreens.Remove(GameOverSubscreenType.GatchaWithFacebook); }
			if (judge_not_twitter) { this.gatchaSubscreens.Remove(GameOverSubscreenType.GatchaWithTwitter); }
			if (judge_not_teltetro) { this.gatchaSubscreens.Remove(GameOverSubscreenType.GatchaWithTeltetro); }

			// Only an emptied pool is refilled with every currently available gateway, so a
			// gateway that becomes available again waits until the pool runs out.
			if (ListHelper.IsEmpty(this.gatchaSubscreens)) {
				this.gatchaSubscreens = new List<GameOverSubscreenType>();

				if (!judge_not_ad_avalible) { this.gatchaSubscreens.Add(GameOverSubscreenType.GatchaWithVideo); }
				if (!judge_not_rate) { this.gatchaSubscreens.Add(GameOverSubscreenType.GatchaWithRate); }
				if (!judge_not_facebook) { this.gatchaSubscreens.Add(GameOverSubscreenType.GatchaWithFacebook); }
				if (!judge_not_twitter) { this.gatchaSubscreens.Add(GameOverSubscreenType.GatchaWithTwitter); }
				if (!judge_not_teltetro) { this.gatchaSubscreens.Add(GameOverSubscreenType.GatchaWithTeltetro); }
			}

			// With no gateway available at all, GatchaWithVideo is returned as the fallback.
			return ListHelper.IsEmpty(this.gatchaSubscreens) ? GameOverSubscreenType.GatchaWithVideo : RandomHelper.TakeRandomElement(this.gatchaSubscreens);
		}

		/// <summary>
		/// Returns Gatcha when coins cover a spin. Otherwise BuyPack is excluded if there is no
		/// stock pack, no locked pack or the config disables it, and TrySkin is excluded if
		/// disabled; excluded kinds leave the pool.
		/// </summary>
		protected GameOverSubscreenKind getSubscreenKind() {
			var player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
			var judge_gatcha = Singleton<CreepPlayerManager>.Instance.CurrentPlayer.Coins >= ServerVarSingleton<GameConfigSingleton, Common.ServerVarSingletones.GameConfigs.GameConfig>.Instance.GameConfig.GatchaSpinCost;
			var forbidding_gateways = ServerVarSingleton<GameConfigSingleton, Common.ServerVarSingletones.GameConfigs.GameConfig>.Instance.GameConfig.DisabledGameOverSubscreenTypes;

			if (judge_gatcha) {
				return GameOverSubscreenKind.Gatcha;
			}

			var judge_not_buy_pack = Singleton<CreepPlayerManager>.Instance.CurrentPlayer.StockSkinPack == SkinPackType.Undefined || forbidding_gateways.Contains(GameOverSubscreenType.BuyPack) || ListHelper.IsEmpty(SkinHelper.GetLockedPacks());
			var judge_not_try_skin = forbidding_gateways.Contains(GameOverSubscreenType.TrySkin);
			if (judge_not_buy_pack) { this.subscreensKinds.Remove(GameOverSubscreenKind.BuyPack); }
			if (judge_not_try_skin) { this.subscreensKinds.Remove(GameOverSubscreenKind.TrySkin); }

			// A refilled pool always holds Gatcha, so the random pick below always has an element
			// to take.
			if (ListHelper.IsEmpty(this.subscreensKinds)) {
				this.subscreensKinds = new List<GameOverSubscreenKind>() { GameOverSubscreenKind.Gatcha };

				if (!judge_not_buy_pack) { this.subscreensKinds.Add(GameOverSubscreenKind.BuyPack); }
				if (!judge_not_try_skin) { this.subscreensKinds.Add(GameOverSubscreenKind.TrySkin); }
			}

			return RandomHelper.TakeRandomElement(this.subscreensKinds);
		}
	}
}
