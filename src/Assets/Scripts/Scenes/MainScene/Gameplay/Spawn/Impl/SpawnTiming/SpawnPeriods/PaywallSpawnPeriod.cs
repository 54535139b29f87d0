/*
 * A spawn period whose cooldown and move duration stay at fixed end values the whole time. It only
 * counts elapsed time, reports expiry once periodDuration is exceeded and gives progress clamped
 * to 1.
 */
using Assets.DravonexFramework.Scripts.Core.DravonexMath.Functions;

using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnTiming.SpawnPeriods
{
	public class PaywallSpawnPeriod : ISpawnPeriod
	{
		private float periodTimer;
		private float totalDuration;
		private float periodDuration;
		private float endCooldown;
		private float endDuration;

		public PaywallSpawnPeriod(float totalDuration, float periodDuration, float endCooldown, float endDuration)
		{
			periodTimer = 0;

			this.totalDuration = totalDuration;
			this.periodDuration = periodDuration;

			this.endCooldown = endCooldown;
			this.endDuration = endDuration;
		}

		public float Cooldown
		{
			get
			{ return endCooldown; }
		}

		public float Duration
		{
			get
			{ return endDuration; }
		}

		/// <summary>
		/// Example: 1.5 s into a 3 s period gives 0.5.
		/// </summary>
		public float ExpiredFactor
		{
			get
			{
				float factor = periodTimer / periodDuration;

				return factor > 1f ? 1f : factor;
			}
		}

		public bool Expired
		{
			get
			{return periodTimer > periodDuration;}
		}

		/// <summary>
		/// The cooldown and duration stay fixed, but the status text changes on every update,
		/// showing the period length and elapsed time.
		/// </summary>
		public void Update(float deltaTime)
		{
			periodTimer += deltaTime;

			float relativeDurationFactor = periodDuration / totalDuration;
			float relativeSecondFactor = periodTimer / periodDuration;
			
			GameController.Instance.CurrentStatus.text =
				string.Format ("paywall<time={0}> {1} ", periodDuration, periodTimer.ToString("0.00"));
		}

		public void Reset()
		{
			periodTimer = 0;
		}
	}
}
