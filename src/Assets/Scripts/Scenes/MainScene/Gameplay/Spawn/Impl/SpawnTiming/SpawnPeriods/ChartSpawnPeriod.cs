/*
 * A spawn period whose cooldown and creep move duration change over its length following piecewise
 * factor functions. The position within the period, periodTimer / periodDuration, is fed to each
 * function, and the factor scales the distance between the start and end values. Update advances
 * the timer and shows it in the game status text; Reset rewinds it.
 */
using Assets.DravonexFramework.Scripts.Core.DravonexMath.Functions;

using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnTiming.SpawnPeriods
{
	public class ChartSpawnPeriod : ISpawnPeriod
	{
		private float periodTimer;
		private float totalDuration;
		private float periodDuration;
		private float startCooldown;
		private float deltaCooldown;
		private PiecewiseFloatFunction cooldownFactorFunc;
		private float startDuration;
		private float deltaDuration;
		private PiecewiseFloatFunction durationFactorFunc;
		
		public ChartSpawnPeriod(float totalDuration, float periodDuration, float startCooldown, float endCooldown, PiecewiseFloatFunction cooldownFactorFunc, float startDuration, float endDuration, PiecewiseFloatFunction durationFactorFunc)
		{
			periodTimer = 0;

			this.totalDuration = totalDuration;
			this.periodDuration = periodDuration;
			
			this.startCooldown = startCooldown;
			this.deltaCooldown = Mathf.Abs(endCooldown - startCooldown);
			this.cooldownFactorFunc = cooldownFactorFunc;

			this.startDuration = startDuration;
			this.deltaDuration = Mathf.Abs(endDuration - startDuration);
			this.durationFactorFunc = durationFactorFunc;
		}

		public float Cooldown
		{
			get
			{
				float cdFactor = periodTimer / periodDuration;
				float cdForceFactor = cooldownFactorFunc.GetValue(cdFactor);

				// Example: start 1.0, end 0.4 and factor 0.5 give 1.0 - 0.5 * 0.6 = 0.7. The delta
				// is an absolute value, so with a positive factor the result moves down from the
				// start value.
				return startCooldown - ( cdForceFactor * deltaCooldown );
			}
		}

		public float Duration
		{
			get
			{
				float durFactor = periodTimer / periodDuration;
				float durForceFactor = durationFactorFunc.GetValue(durFactor);

				return startDuration - ( durForceFactor * deltaDuration );
			}
		}

		public float ExpiredFactor
		{
			get
			{
				float factor = periodTimer / periodDuration;

				return factor > 1f ? 1f : factor;
			}
		}

		/// <summary>
		/// Strict comparison: the period counts as expired only once the timer passes its length,
		/// while ExpiredFactor caps at 1.
		/// </summary>
		public bool Expired
		{
			get
            {return periodTimer > periodDuration;}
		}

		public void Update(float deltaTime)
		{
			periodTimer += deltaTime;
			
			float relativeDurationFactor = periodDuration / totalDuration;
			float relativeSecondFactor = periodTimer / periodDuration;
			
			// Shows the period length and the elapsed time with two decimals.
			GameController.Instance.CurrentStatus.text = string.Format ("chart<time={0}> {1} ", periodDuration, periodTimer.ToString("0.00"));
		}

		public void Reset()
		{
			periodTimer = 0;
		}
	}
}
