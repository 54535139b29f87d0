/*
 * Shows and hides a tail sprite by tweening its alpha and size and toggling its GameObject active.
 * Show and Hide pass the previous viewScenario to SyncScenario.Play and keep the scenario it
 * returns.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Creeps.Util
{
	public class TailWidget : MonoBehaviour
	{
		[SerializeField]
		private UISprite view;

		private SyncScenario viewScenario;

		private void Awake()
		{
		}

		public void Show(bool permanent = false, float delay = 0f)
		{
			viewScenario = SyncScenario.Play(viewScenario, () => generateShowScenario(permanent, delay));
		}

		public void Hide(bool permanent = false)
		{
			viewScenario = SyncScenario.Play(viewScenario, () => generateHideScenario(permanent));
		}

		private SyncScenario generateShowScenario(bool permanent, float delay)
		{
			// A permanent show jumps straight to alpha 0.8 and size 10 by 50, and only then
			// activates the object.
			if (permanent)
			{
				return new SyncScenario(new AlphaTween(view, 0.8f, TweenEndValueType.To), new SizeTween(view, new Vector2(10f, 50f), TweenEndValueType.To), new ActionScenarioItem(delegate
				{
					base.gameObject.SetActive(value: true);
				}));
			}
			// The sprite is reset to alpha 0 and height 20 before activation, so it becomes active
			// already invisible. After the delay, the grouped tweens raise the height from 20 to
			// 50 and the alpha to 0.8.
			return new SyncScenario(new AlphaTween(view, 0f, TweenEndValueType.To), new SizeTween(view, new Vector2(10f, 20f), TweenEndValueType.To), new ActionScenarioItem(delegate
			{
				base.gameObject.SetActive(value: true);
			}), new TimeWaiterScenarioItem(delay), new CompositeItem(new SizeTween(view, new Vector2(10f, 50f), 1f, EaseType.Linear, TweenEndValueType.To), new AlphaTween(view, 0.8f, 1f, EaseType.Linear, TweenEndValueType.To)));
		}

		private SyncScenario generateHideScenario(bool permanent)
		{
			if (permanent)
			{
				return new SyncScenario(new AlphaTween(view, 0f, TweenEndValueType.To), new SizeTween(view, new Vector2(10f, 30f), TweenEndValueType.To), new ActionScenarioItem(delegate
				{
					base.gameObject.SetActive(value: false);
				}));
			}
			// Deactivation is the last step, so the shrink to height 20 and the fade to 0 stay
			// visible. The permanent path instead snaps to height 30.
			return new SyncScenario(new CompositeItem(new SizeTween(view, new Vector2(10f, 20f), 0.3f, EaseType.Linear, TweenEndValueType.To), new AlphaTween(view, 0f, 0.3f, EaseType.Linear, TweenEndValueType.To)), new ActionScenarioItem(delegate
			{
				base.gameObject.SetActive(value: false);
			}));
		}
	}
}
