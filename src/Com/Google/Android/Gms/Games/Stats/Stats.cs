/*
 * loadPlayerStats takes a GoogleApiClient and a bool and returns a PendingResult of
 * Stats_LoadPlayerStatsResultObject.
 */
using Com.Google.Android.Gms.Common.Api;
using GooglePlayGames.Native;

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface Stats  
    {
        PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }
}
