/*
 * Creeps is 0, so a default WaveKind means Creeps.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Levels
{
    public enum WaveKind
    {
        Creeps = 0x0,
        InvertorStart = 0x1,
        InvertorEnd = 0x2
    }
}
