// Stands in for the Google Play Games plugin's GooglePlayGames.BasicApi.Multiplayer.Invitation.
namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// An invitation to a multiplayer game; the game plays no multiplayer.
    /// </summary>
    public class Invitation
    {
    }
}
