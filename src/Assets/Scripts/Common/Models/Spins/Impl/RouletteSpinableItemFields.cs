/*
 * Field keys for roulette spin items: Spins, SpendCoins and Win.
 */
namespace Assets.Scripts.Common.Models.Spins.Impl
{
    public enum RouletteSpinableItemFields
    {
        Undefined = 0,

        Spins = 1,

        SpendCoins = 2,

        Win = 3
    }
}
