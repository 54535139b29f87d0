/*
 * Checks whether a Creep is valid for this modification and applies it.
 */
using UnityEngine;
using Assets.Scripts.Scenes.MainScene.Creeps;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl
{
    public interface ISpawnModificator
    {
        bool IsValid(Creep creep);
        void Apply(Creep creep);
    }
}
