/*
 * None is 0 and the zero default; Undefined is 777, not 0.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Levels
{
    public enum UserAction
    {
        Undefined = 777,
        None = 0,
        Tap = 1
    }
}
