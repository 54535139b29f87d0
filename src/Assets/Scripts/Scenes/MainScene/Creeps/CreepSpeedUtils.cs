/*
 * Maps each creep type to a speed tier. The coin and creep variants of one tier share a speed, so
 * CoinSlow and CreepSlow both give Slow.
 */
using Assets.Scripts.Scenes.MainScene.Creeps;

namespace Assets.Scripts.Scenes.MainScene.Creeps
{
    public class CreepSpeedUtils
    {
        public static CreepSpeed GetCreepSpeed(CreepType creepType)
        {
            if (creepType == CreepType.CoinSlow || creepType == CreepType.CreepSlow)
            {
                return CreepSpeed.Slow;
            }
            else if (creepType == CreepType.CoinNormal || creepType == CreepType.CreepNormal)
            {
                return CreepSpeed.Normal;
            }
            else if (creepType == CreepType.CoinFast || creepType == CreepType.CreepFast)
            {
                return CreepSpeed.Fast;
            }

            // Any type other than the six listed above falls through to Undefind instead of
            // throwing.
            return CreepSpeed.Undefind;
        }
    }
}
