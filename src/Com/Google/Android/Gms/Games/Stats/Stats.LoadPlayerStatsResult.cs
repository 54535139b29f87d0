/*
 * A Result that also returns PlayerStats through getPlayerStats.
 */
using Com.Google.Android.Gms.Common.Api;
using GooglePlayGames.Native;

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface Stats_LoadPlayerStatsResult : Result
    {
        PlayerStats getPlayerStats();
    }
}
