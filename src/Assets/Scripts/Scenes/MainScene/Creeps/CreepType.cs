/*
 * Creeps and coins, each in normal, fast and slow variants, after Undefind at 0.
 */
namespace Assets.Scripts.Scenes.MainScene.Creeps
{
    public enum CreepType
    {
        Undefind,

        CreepNormal,
        CreepFast,
        CreepSlow,

        CoinNormal,
        CoinFast,
        CoinSlow
    }
}
