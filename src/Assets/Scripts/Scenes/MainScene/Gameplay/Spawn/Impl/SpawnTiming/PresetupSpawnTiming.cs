/*
 * Runs a queue of spawn periods in fixed time and precomputes the schedule of the first two. Load
 * makes the first period current and simulates it plus the next one, treated as the paywall
 * period, into SpawnTimingItem entries. Update fires the spawn callback each time the timer passes
 * the current period's cooldown and moves to the next period once the current one expires.
 */
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.TimeUtils;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnTiming.SpawnPeriods;
using Assets.Scripts.Scenes.MainScene.Levels;

using UnityEngine;

using System;
using System.Collections.Generic;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnTiming
{
	public class PresetupSpawnTiming : ISpawnTiming
	{
		private float                   spawnTimer;
		private Queue<ISpawnPeriod>     spawnPeriods = new Queue<ISpawnPeriod>();
		private ISpawnPeriod            currentSpawnPeriod;

		public PresetupSpawnTiming()
		{ ; }

		public List<SpawnTimingItem> Load(IList<ISpawnPeriod> periods)
		{
			Reset();

			spawnPeriods = new Queue<ISpawnPeriod>(periods);
			// Load needs at least two periods: Dequeue and Peek on an empty Queue throw
			// InvalidOperationException.
			currentSpawnPeriod = spawnPeriods.Dequeue();

			return simulateSpawnBlock(currentSpawnPeriod, spawnPeriods.Peek());
		}

		public void Update(Action<float> spawnCallback)
		{
			if (null == currentSpawnPeriod || currentSpawnPeriod.Expired)
			{
				// Callers must check IsExpired first; dequeuing past the last period throws.
				currentSpawnPeriod = spawnPeriods.Dequeue();
			}

			currentSpawnPeriod.Update(ArgoTime.FixedDeltaTime);

			spawnTimer += ArgoTime.FixedDeltaTime;

			if (spawnTimer > currentSpawnPeriod.Cooldown)
			{
				spawnTimer = 0f;

				spawnCallback.Invoke(currentSpawnPeriod.Duration);
			}
		}


		public void Reset()
		{
			spawnTimer = 0f;
			spawnPeriods.Clear();
			currentSpawnPeriod = null;
		}

		public bool IsExpired()
		{
			return ( null == currentSpawnPeriod || currentSpawnPeriod.Expired ) && ListHelper.IsEmpty(spawnPeriods);
		}

		/// <summary>
		/// Each step records the current cooldown and duration, then advances the period by that
		/// cooldown until it expires. Resetting afterwards matters because the same period objects
		/// are used live; without it, Update would find the first one already expired.
		/// </summary>
		private List<SpawnTimingItem> simulateSpawnBlock(ISpawnPeriod chartTiming, ISpawnPeriod paywallTiming)
		{
			List<SpawnTimingItem> spawnItems = new List<SpawnTimingItem>();

			ISpawnPeriod currentTiming = chartTiming;

				while (true)
				{
					float coolDawn = currentTiming.Cooldown;
					float duration = currentTiming.Duration;

					spawnItems.Add(new SpawnTimingItem(coolDawn, duration, false));

					currentTiming.Update(coolDawn);

					if (currentTiming.Expired)
					{
						currentTiming.Reset();
						break;
					}
				}

				currentTiming = paywallTiming;

				while (true)
				{
					float coolDawn = currentTiming.Cooldown;
					float duration = currentTiming.Duration;

					spawnItems.Add(new SpawnTimingItem(coolDawn, duration, true));

					currentTiming.Update(coolDawn);

					if (currentTiming.Expired)
					{
						currentTiming.Reset();
						break;
					}
				}

			return spawnItems;
		}
	}
}
