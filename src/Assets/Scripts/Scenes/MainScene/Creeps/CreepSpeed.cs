/*
 * Creep speed: Slow, Normal or Fast; Undefind is implicitly 0, the default.
 */
namespace Assets.Scripts.Scenes.MainScene.Creeps
{
    public enum CreepSpeed
    {
        Undefind,

        Slow,
        Normal,
        Fast
    }
}
