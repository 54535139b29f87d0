/*
 * Returns a spawn line index from a BarierState and either a CreepInteractType or a UserAction
 * with CreepType, given locked and priority index collections; indexes are released singly or all
 * together.
 */
using System.Collections.Generic;
using Assets.Scripts.Scenes.MainScene.Creeps;
using Assets.Scripts.Scenes.MainScene.Levels;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl
{
    public interface ISpawnLines
    {
        int TakeLineIndex(BarierState barierState, CreepInteractType creepInteractType, ICollection<int> lockedLines, ICollection<int> priorityLines);
        int TakeLineIndex(BarierState barierState, UserAction userAction, CreepType creepType, ICollection<int> lockedLines, ICollection<int> priorityLines);
        void ReleaseLineIndex(int index);
        void ReleaseAllLineIndexes();
    }
}
