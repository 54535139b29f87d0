/*
 * Kind of roulette prize: coins, spins or skins, with Undefined at zero.
 */
namespace Assets.Scripts.Common.Roulette
{
    public enum RouletteItemType
    {
        Undefined = 0,

        Coins = 1,

        Spins = 2,

        Skins = 3
    }
}
