/*
 * Spawn timing for the bonus game with no preset schedule and no end: it fires the spawn callback
 * each time the 0.05 second cooldown runs out in fixed time, always with a 0.8 second move
 * duration.
 */
using Assets.DravonexFramework.Scripts.Core.TimeUtils;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnTiming.SpawnPeriods;

using System;
using System.Collections.Generic;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnTiming
{
	public class BonusSpawnTiming : ISpawnTiming
	{
		private float sessionTimer;
		private float spawnTimer;
		private float spawnCooldown = 0.05f;
		private float movingDuration = 0.8f;
		
		public BonusSpawnTiming ()
		{ ; }

		public List<SpawnTimingItem> Load(IList<ISpawnPeriod> periods)
		{
			return new List<SpawnTimingItem> ();
		}

		public void Update(Action<float> spawnCallback)
		{
			sessionTimer += ArgoTime.FixedDeltaTime;

			spawnTimer -= ArgoTime.FixedDeltaTime;

			// After Reset the timer is 0, so the first Update already drops below zero and spawns
			// at once.
			if (spawnTimer < 0f)
			{
				spawnTimer = spawnCooldown;

				spawnCallback.Invoke (movingDuration);
			}
		}

		public bool IsExpired()
		{
			return false;
		}

		public void Reset()
		{
			spawnTimer = 0f;
			sessionTimer = 0f;
		}
	}
}
