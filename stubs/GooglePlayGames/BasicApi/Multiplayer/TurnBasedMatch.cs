// Stands in for the Google Play Games plugin's GooglePlayGames.BasicApi.Multiplayer.TurnBasedMatch.
namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// A turn-based match; the game plays no multiplayer.
    /// </summary>
    public class TurnBasedMatch
    {
    }
}
