/*
 * Undefined is 0, so BG01 through BG07 hold values 1 to 7.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay
{
    public enum BackgroundStyleType
    {
        Undefined = 0x0,
        BG01,
        BG02,
        BG03,
        BG04,
        BG05,
        BG06,
        BG07
    }
}
