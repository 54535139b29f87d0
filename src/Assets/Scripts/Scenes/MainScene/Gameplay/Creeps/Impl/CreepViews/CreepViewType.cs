/*
 * Normal starts at 1, so the zero default matches no member.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Creeps.Impl.CreepViews
{
    public enum CreepViewType
    {
        Normal = 1,
        Char,
        Skin
    }
}
