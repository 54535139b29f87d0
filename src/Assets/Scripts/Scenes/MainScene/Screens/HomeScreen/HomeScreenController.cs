/*
 * Home screen controller. Its buttons open the levels, roulette and packs screens or the settings
 * and daily popups, and two test buttons request rewarded and interstitial ads from the AdsColony
 * provider and log the request. Its show scenario refreshes the test label, aligns the bottom
 * buttons and updates the weekly award before the base show. It then opens the daily popup once if
 * an award is waiting.
 */
namespace Assets.Scripts.Scenes.MainScene.Screens.HomeScreen {
	using Assets.DravonexFramework.Scripts.Core.Ads;
	using Assets.DravonexFramework.Scripts.Core.Singletons;
	using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
	using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
	using Assets.Scripts.CommonImpl.Ads;
	using Assets.Scripts.CommonImpl.Players;
	using Assets.Scripts.CommonUI;
	using UnityEngine;

	public class HomeScreenController : ScreenController {
		public override ScreenType ScreenType {
			get {
				return ScreenType.Home;
			}
		}
		[SerializeField]
		private UILabel testJsonLabel;
		[SerializeField]
		private TestStateLabel testStateLabel;
		[SerializeField]
		private UILabel rewardedState;
		[SerializeField]
		private UILabel interstisionalState;
		[SerializeField]
		private GameObject testWidgets;
		[SerializeField]
		private WidgetsAligner bottomButtonsAligner;
		private float refreshTimer = 0;

		void Awake() {
			testWidgets.SetActive(false);
		}

		public void OnPlayButtonClick() {
			ScreensManager.Instance.ShowScreen(ScreenType.Levels, null);
		}

		public void OnRouletteButtonClick() {
			ScreensManager.Instance.ShowScreen(ScreenType.Roulette, null);
		}

		public void OnSettingsButtonClick() {
			PopupScreensManager.Instance.ShowPopup(ScreenType.Settings, null);
		}

		public void OnPacksButtonClick() {
			// Passes ScreenType.Home in the packs context, the same way the levels screen passes
			// Levels.
			ScreensManager.Instance.ShowScreen(ScreenType.Packs, new PacksScreen.PacksScreenContext(ScreenType.Home));
		}

		public void OnDailyWordButtonClick() {
			PopupScreensManager.Instance.ShowPopup(ScreenType.Daily, null);
		}

		public void OnTestRewardedAdsButtonClick() {
			AdsProviderType providerType = AdsProviderType.AdsColony;
			global::DravonexFramework.DebugController.LogError("HomeScreenController.OnTestRewardedAdsButtonClick(providerType = " + providerType + ")");
			// The callback logs only on success, so a failed ad leaves no log entry here.
			Singleton<CreepAdsManager>.Instance.ShowRewardedAds(providerType, (success) => {
				if (success) {
					global::DravonexFramework.DebugController.LogError("HomeScreenController.OnTestAdsButtonClick() - result: " + success);
				}
			});
		}

		public void OnTestInterstitionalAdsButtonClick() {
			AdsProviderType providerType = AdsProviderType.AdsColony;
			global::DravonexFramework.DebugController.LogError("HomeScreenController.OnTestInterstitionalAdsButtonClick(providerType = " + providerType + ")");
			Singleton<CreepAdsManager>.Instance.ShowInterstitialAds(providerType, (success) => {});
		}
		/// <summary>
		/// Because the flag is static, every instance shares it. Once the daily popup has
		/// auto-opened it stays false for the rest of the run, which limits the automatic popup to
		/// one per run.
		/// </summary>
		public static bool dailyPopupAoutoOpen = true;
		/// <summary>
		/// The caller's addToStack is not forwarded: the base scenario always gets false. player is
		/// read once when the scenario is built, while the first step reads CurrentPlayer again
		/// when it runs.
		/// </summary>
		public override SyncScenario GenerateShowScenario(object contextObj, bool addToStack) {
			Player player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
			return new SyncScenario(
				new ActionScenarioItem(() => {
					testStateLabel.Refresh();
					bottomButtonsAligner.Align();
					Singleton<CreepPlayerManager>.Instance.CurrentPlayer.WeekAward.Actualize();
				}),
				base.GenerateShowScenario(contextObj, false),
				new ActionScenarioItem(() => {
					// All three conditions must hold: an award is available, this is not the first
					// session, and the popup has not auto-opened before.
					if (player.WeekAward.IsAwardAvailable() && !player.FirstApplicationSession && dailyPopupAoutoOpen) {
						dailyPopupAoutoOpen = false;
						PopupScreensManager.Instance.ShowPopup(ScreenType.Daily, null);
					}
				})
			);
		}

	}
}
