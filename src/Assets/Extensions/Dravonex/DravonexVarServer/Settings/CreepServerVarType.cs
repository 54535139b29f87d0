/*
 * Which configuration a server variable carries: levels, game, monetization or analytics.
 */
namespace Assets.Extensions.Dravonex.DravonexVarServer.Settings
{
    public enum CreepServerVarType
    {
        Undefined = 0,

        LevelsConfig = 1,

        GameConfig = 2,

        MonetizationConfig = 3,

        AnalyticsConfig = 4
    }
}
