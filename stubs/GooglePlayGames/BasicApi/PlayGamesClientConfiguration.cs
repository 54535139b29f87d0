// Stands in for the Google Play Games plugin's GooglePlayGames.BasicApi.PlayGamesClientConfiguration.
namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Options the Play Games client is created with.
    /// </summary>
    public struct PlayGamesClientConfiguration
    {
    }
}
