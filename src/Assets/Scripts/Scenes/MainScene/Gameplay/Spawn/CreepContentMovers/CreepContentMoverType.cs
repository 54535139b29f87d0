/*
 * MoveLeft is 0, the zero default, and MoveRight 1.
 */
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.CreepContentMovers
{
    public enum CreepContentMoverType
    {
        MoveLeft,
        MoveRight
    }
}
