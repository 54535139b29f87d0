/*
 * Undefined is 0, BigBoss 1 and SmallBoss 2, written in hex.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup
{
    public enum PresetupDungeonStyle
    {
        Undefined = 0x0,
        BigBoss = 0x1,
        SmallBoss = 0x2
    }
}
