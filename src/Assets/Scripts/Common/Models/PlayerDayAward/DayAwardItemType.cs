/*
 * Kind of item a day award grants: coins, spins, skins or packs.
 */
namespace Assets.Scripts.Common.Models.PlayerDayAward
{
    public enum DayAwardItemType
    {
        Undefined = 0,

        Coins = 1,

        Spins = 2,

        Skins = 3,

        Packs = 4
    }
}
