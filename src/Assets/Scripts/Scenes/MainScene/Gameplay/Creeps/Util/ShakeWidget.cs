/*
 * Jiggles the content object horizontally by chaining short local move tweens, then returns it to
 * its local origin. The running scenario is kept in shakeScenario and replaced on each Shake or
 * StopShake call.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Creeps.Util
{
	public class ShakeWidget : MonoBehaviour
	{
		[SerializeField]
		private GameObject content;

		private SyncScenario shakeScenario;

		private void Update()
		{
			// Pressing F triggers a shake on any frame.
			if (Input.GetKeyDown(KeyCode.F))
			{
				Shake();
			}
		}

		public void Shake()
		{
			shakeScenario = shakeScenario.RunScenarioInstance(() => generateShakeScenario());
		}

		public void StopShake()
		{
			// Moves content back to local zero; this also runs as the last step of every shake.
			shakeScenario = shakeScenario.RunScenarioInstance(() => new SyncScenario(new MoveTween(content.transform, new Vector3(0f, 0f, 0f), TweenSpace.Local, TweenEndValueType.To)));
		}

		public SyncScenario GenerateShakeScenario(bool permanent)
		{
			return new SyncScenario(new ActionScenarioItem(delegate
			{
				if (shakeScenario != null)
				{
					shakeScenario.Stop();
				}
			}), generateShakeScenario());
		}

		private SyncScenario generateShakeScenario()
		{
			List<ISyncScenarioItem> list = new List<ISyncScenarioItem>();
			// Six rounds of four moves give 24 tweens, which play in order.
			for (int i = 0; i < 6; i++)
			{
				list.Add(new MoveTween(content.transform, new Vector3(0.1f, 0f, 0f), 0.03f, EaseType.Linear, TweenSpace.Local));
				list.Add(new MoveTween(content.transform, new Vector3(-0.1f, 0f, 0f), 0.03f, EaseType.Linear, TweenSpace.Local));
				list.Add(new MoveTween(content.transform, new Vector3(-0.1f, 0f, 0f), 0.03f, EaseType.Linear, TweenSpace.Local));
				list.Add(new MoveTween(content.transform, new Vector3(0.1f, 0f, 0f), 0.03f, EaseType.Linear, TweenSpace.Local));
			}
			// StopShake runs from inside this scenario and reassigns shakeScenario while this
			// scenario is finishing.
			return new SyncScenario(new SyncScenario(list), new ActionScenarioItem(StopShake));
		}
	}
}
