/*
 * One precomputed spawn step: its cooldown, the creep move duration and whether it belongs to the
 * paywall period.
 */
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnTiming
{
	public class SpawnTimingItem
	{
		public SpawnTimingItem(float coooldawn, float duration, bool paywall)
		{
			Coooldawn = coooldawn;
			Duration = duration;
			Paywall = paywall;
		}

		public float Coooldawn { get; protected set; }
		public float Duration { get; protected set; }
		public bool Paywall { get; protected set; }
	}
}
