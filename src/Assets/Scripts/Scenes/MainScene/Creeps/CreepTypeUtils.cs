/*
 * Splits creep types into two groups: the three coin types count as friendly and the three creep
 * types as dangerous, so any other type is neither.
 */
namespace Assets.Scripts.Scenes.MainScene.Creeps
{
    public class CreepTypeUtils
    {
        public static bool IsFriendlyCreepType(CreepType creepType)
        {
            return creepType == CreepType.CoinNormal || creepType == CreepType.CoinFast || CreepType.CoinSlow == creepType;
        }

        public static bool IsDangerousCreepType(CreepType creepType)
        {
            return creepType == CreepType.CreepNormal || creepType == CreepType.CreepFast || CreepType.CreepSlow == creepType;
        }
    }
}
