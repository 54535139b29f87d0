/*
 * Sectors run from 0 to 7 and Undefined is -1. An unset field therefore defaults to 0, which is
 * Coins_10, not Undefined.
 */
namespace Assets.Scripts.Common.ServerVarSingletones
{
    public enum RouletteSectorIndex
    {
        Undefined = -1,

        Coins_10 = 0,

        Coins_15 = 1,

        Coins_20 = 2,

        Coins_25 = 3,

        Coins_100 = 4,

        Coins_400 = 5,

        Spins_1 = 6,

        Skin = 7
    }
}
