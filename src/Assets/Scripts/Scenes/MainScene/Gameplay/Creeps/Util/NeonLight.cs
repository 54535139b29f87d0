/*
 * Fades a neon light texture in and out with sequential scenarios. While the light is lit, it
 * recolors the texture every frame from the shared GlobalCreepNeonProvider color, so all lit
 * lights stay in sync. Each public call builds a fresh scenario and stores the result of
 * RunScenarioInstance back into lightScenario. The enable flag is the state shared between the
 * scenarios and Update: scenarios switch it and Update reads it.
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
	public class NeonLight : MonoBehaviour
	{
		[SerializeField]
		private UITexture lightTexture;

		[SerializeField]
		private List<Color> lightColors;

		private SyncScenario lightScenario;

		private bool enable;

		private void Awake()
		{
			// The light starts hidden: this no-duration alpha tween to 0 is queued before any
			// Enable call.
			lightScenario = lightScenario.RunScenarioInstance(() => new SyncScenario(new AlphaTween(base.gameObject, 0f, TweenEndValueType.To)));
		}

		private void Update()
		{
			if (enable)
			{
				lightTexture.color = GlobalCreepNeonProvider.Instance.NeonColor;
			}
		}

		public void EnableLight(bool permanent = false)
		{
			lightScenario = lightScenario.RunScenarioInstance(() => generateEnableLightScenario(permanent, 0f));
		}

		public void EnableLight(bool permanent, float delay)
		{
			lightScenario = lightScenario.RunScenarioInstance(() => generateEnableLightScenario(permanent, delay));
		}

		public void DisabelLight(bool permanent = false)
		{
			lightScenario = lightScenario.RunScenarioInstance(() => generateDisabelLightScenario(permanent));
		}

		/// <summary>
		/// Builds a scenario for a caller to embed rather than running it. It first clears enable
		/// and stops whatever lightScenario is playing, then continues with the normal enable
		/// steps.
		/// </summary>
		public SyncScenario GenerateEnableLightScenario(bool permanent, float delay)
		{
			return new SyncScenario(new ActionScenarioItem(delegate
			{
				enable = false;
				if (lightScenario != null)
				{
					lightScenario.Stop();
				}
			}), generateEnableLightScenario(permanent, delay));
		}

		public SyncScenario GenerateDisabelLightScenario(bool permanent)
		{
			return new SyncScenario(new ActionScenarioItem(delegate
			{
				enable = false;
				if (lightScenario != null)
				{
					lightScenario.Stop();
				}
			}), generateDisabelLightScenario(permanent));
		}

		private SyncScenario generateEnableLightScenario(bool permanent, float delay)
		{
			// The permanent path skips both the wait and the fade up from zero, so delay is
			// ignored here.
			if (permanent)
			{
				return new SyncScenario(new ActionScenarioItem(delegate
				{
					enable = true;
				}), new ActionScenarioItem(delegate
				{
					lightTexture.color = GlobalCreepNeonProvider.Instance.NeonColor;
				}), new AlphaTween(base.gameObject, 1f, TweenEndValueType.To));
			}
			// enable is set before the wait, so Update recolors the texture even while the light
			// is still waiting. The color is applied before alpha snaps to 0, and the linear tween
			// then brings alpha back to 1.
			return new SyncScenario(new ActionScenarioItem(delegate
			{
				enable = true;
			}), new TimeWaiterScenarioItem(delay), new ActionScenarioItem(delegate
			{
				lightTexture.color = GlobalCreepNeonProvider.Instance.NeonColor;
			}), new AlphaTween(base.gameObject, 0f, TweenEndValueType.To), new AlphaTween(base.gameObject, 1f, 1f, EaseType.Linear, TweenEndValueType.To));
		}

		private SyncScenario generateDisabelLightScenario(bool permanent)
		{
			if (permanent)
			{
				// Alpha reaches 0 before enable is cleared, so the color keeps updating during the
				// fade.
				return new SyncScenario(new AlphaTween(base.gameObject, 0f, TweenEndValueType.To), new ActionScenarioItem(delegate
				{
					enable = false;
				}));
			}
			return new SyncScenario(new AlphaTween(base.gameObject, 0f, 1f, EaseType.Linear, TweenEndValueType.To), new ActionScenarioItem(delegate
			{
				enable = false;
			}));
		}
	}
}
