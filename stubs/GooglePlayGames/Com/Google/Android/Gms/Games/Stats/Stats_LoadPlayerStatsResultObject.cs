// Stands in for the Google Play Games plugin's Android wrapper Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResultObject.
namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// The Java object behind a loaded player-stats result.
    /// </summary>
    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
