/*
 * Hex values run from Undefined at 0 to Levels at 0xB, which is 11; Daily is 0xA, 10.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens
{
    public enum ScreenType
    {
        Undefined = 0x0,
        Home = 0x1,
        Settings = 0x2,
        Roulette = 0x3,
        Packs = 0x4,
        Game = 0x5,
        Pause = 0x6,
        Revive = 0x7,
        GameOver = 0x8,
        Gatcha = 0x9,
        Daily = 0xA,
        Levels = 0xB
    }
}
