// Stands in for the Google Play Games plugin's GooglePlayGames.TokenClient.
namespace GooglePlayGames
{
    /// <summary>
    /// Fetches sign-in tokens for the player; nothing here asks for one.
    /// </summary>
    internal interface TokenClient
    {
    }
}
