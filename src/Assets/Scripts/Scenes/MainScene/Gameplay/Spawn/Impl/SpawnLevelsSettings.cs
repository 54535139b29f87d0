/*
 * Serializable spawn-level options; InvertorsEnable defaults to true.
 */
using System;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl


{

    [Serializable]
    public class SpawnLevelsSettings
    {
        public bool InvertorsEnable = true;
    }
}
