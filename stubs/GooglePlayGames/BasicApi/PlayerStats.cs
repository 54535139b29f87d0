// Stands in for the Google Play Games plugin's GooglePlayGames.BasicApi.PlayerStats.
namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Statistics the service keeps about the signed-in player; nothing here reads them.
    /// </summary>
    public class PlayerStats
    {
    }
}
