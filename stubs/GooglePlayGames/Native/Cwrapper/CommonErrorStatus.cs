// Stands in for the Google Play Games plugin's native wrapper GooglePlayGames.Native.Cwrapper.CommonErrorStatus.
namespace GooglePlayGames.Native.Cwrapper
{
    internal static class CommonErrorStatus
    {
        /// <summary>
        /// Status of a native response: positive values succeed, the rest fail.
        /// </summary>
        internal enum ResponseStatus
        {
            ERROR_NOT_AUTHORIZED = -2,
        }
    }
}
