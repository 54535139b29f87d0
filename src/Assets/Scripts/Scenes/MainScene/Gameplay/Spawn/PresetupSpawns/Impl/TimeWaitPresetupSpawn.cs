/*
 * Wraps a plain timer as a spawn step, so a pause of a given length can be played, paused, resumed
 * and stopped like the other spawns; it passes null for the pool and callbacks and never uses
 * them.
 */
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns.Impl
{
    using Assets.DravonexFramework.Scripts.Core.SyncCodes;
    using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
    using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;

    public class TimeWaitPresetupSpawn : PresetupSpawn
    {
        private Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario scenario;

        public TimeWaitPresetupSpawn() : base(null, 0, null, null, null, null)
        {
        }

        public void Spawn(float duration)
        {
            // SyncCode.RunScenarioInstance receives the current scenario and a factory for a
            // single timer of duration seconds. Its result becomes the scenario that the other
            // members check.
            scenario = SyncCode.RunScenarioInstance(scenario, () => new Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario(new TimeWaiterScenarioItem(duration, true)));
        }

        public override bool Playing
        {
            get
            {
                return scenario != null && !scenario.IsComplete();
            }
        }

        public override void Pause()
        {
            if (scenario != null && !scenario.IsComplete() && !scenario.IsPause)
            {
                scenario.Pause();
            }
        }

        public override void UnPause()
        {
            if (scenario != null && !scenario.IsComplete() && scenario.IsPause)
            {
                scenario.Play();
            }
        }

        public override void Stop()
        {
            // Unlike Pause and UnPause, Stop is called whenever a scenario exists, whether it is
            // complete or not.
            if (scenario != null)
            {
                scenario.Stop();
            }
        }
    }
}
