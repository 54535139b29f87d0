/*
 * onResult receives a value whose type R must implement Result.
 */
using GooglePlayGames.Native;

namespace Com.Google.Android.Gms.Common.Api
{
    public interface ResultCallback<R> where R : Result
    {
        void onResult(R arg_Result_1);
    }
}
