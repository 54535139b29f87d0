/*
 * A result reports its Status through getStatus.
 */
using GooglePlayGames.Native;

namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result
    {
        Status getStatus();
    }
}
