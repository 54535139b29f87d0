/*
 * Keeps running totals in the device file's statistics, counting a session on each pause and a set
 * on each game start.
 */
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.Scripts.Common.Datas.Files;

namespace Assets.Scripts.CommonImpl.AOP.Aspects.Impl {
    public class GameStatisticAspect : CreepAopAspect {
        
        public override void onApplicationPause(bool pause) {
            // Only the pause edge counts, so resuming from background adds nothing to the session
            // total.
            if (pause) {
                DeviceConfigSingleton<DeviceFileSingleton>.Instance.Statistic.TotalSessions++;
            }
        }

        public override void onGameStart() {
            DeviceConfigSingleton<DeviceFileSingleton>.Instance.Statistic.TotalSets++;
        }

    }
}
