using System.Collections.Generic;
using Assets.Scripts.Scenes.MainScene.Creeps;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns
{
    /// <summary>
    /// Rows for the scripted message spawns, written top row first.
    /// </summary>
    public static class PresetupSpawnHelper
    {
        /// <summary>
        /// The first-run lesson: one row of creeps on the even lines, which the barrier covers in
        /// its starting Left state, so a single tap lets them all pass.
        /// </summary>
        public static List<List<int>> GetTeachingRows()
        {
            const int c = (int)CreepType.CreepNormal;

            return new List<List<int>>
            {
                new List<int> { c, 0, c, 0, c, 0, c, 0, c, 0 }
            };
        }
    }
}
