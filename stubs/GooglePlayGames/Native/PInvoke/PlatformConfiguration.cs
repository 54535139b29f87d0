// Stands in for the Google Play Games plugin's GooglePlayGames.Native.PInvoke.PlatformConfiguration.
namespace GooglePlayGames.Native.PInvoke
{
    /// <summary>
    /// Native platform settings built from a PlayGamesClientConfiguration.
    /// </summary>
    internal class PlatformConfiguration
    {
    }
}
