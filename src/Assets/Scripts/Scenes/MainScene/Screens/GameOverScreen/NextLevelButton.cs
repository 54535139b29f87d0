/*
 * Pulses the next-level button. Setting Animation true plays a scenario that waits 3.3 seconds and
 * then starts the cyclical animation; setting it false plays one that stops the animation at once.
 * Both go through SyncScenario.Play with the previous scenario.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.Scripts.CommonUI.Widgets;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen {
	public class NextLevelButton : MonoBehaviour {
		[SerializeField] private CyclicalAnimation animationController;

		private SyncScenario scenario;

		public bool Animation {
			get {
				// Reads true during the delay too, not only once the animation runs.
				return this.animationController.State || !SyncScenario.IsComplete(this.scenario);
			}
			set {
				if (value) {
					this.scenario = SyncScenario.Play(this.scenario, () => {
						return new SyncScenario(
							new TimeWaiterScenarioItem(3.3f, true),
							new ActionScenarioItem(() => {
								this.animationController.State = true;
							})
						);
					});
				}
				else {
					this.scenario = SyncScenario.Play(this.scenario, () => {
						return new SyncScenario(
							new ActionScenarioItem(() => {
								this.animationController.State = false;
							})
						);
					});
				}
			}
		}
	}
}
