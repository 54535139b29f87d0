using Assets.PriteLor.Scripts.Core.Structs;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns
{
    /// <summary>
    /// Shifts the whole boss by a vector of grid cells over a time in seconds. A zero vector is a
    /// plain wait.
    /// </summary>
    public class BossMoveLifeAction : BossLifeAction
    {
        public BossMoveLifeAction(Index2 moveType, float duration)
        {
            MoveVector = moveType;
            MoveDuration = duration;
        }

        public Index2 MoveVector { get; protected set; }
        public float MoveDuration { get; protected set; }
    }
}
