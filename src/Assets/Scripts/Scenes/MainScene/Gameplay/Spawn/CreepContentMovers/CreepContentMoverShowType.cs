/*
 * Four members, FromTopLeft at 0 through FromRight at 3.
 */
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.CreepContentMovers
{
    public enum CreepContentMoverShowType
    {
        FromTopLeft,
        FromTopRight,
        FromLeft,
        FromRight
    }
}
