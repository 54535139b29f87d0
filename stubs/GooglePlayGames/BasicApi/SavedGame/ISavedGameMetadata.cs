// Stands in for the Google Play Games plugin's GooglePlayGames.BasicApi.SavedGame.ISavedGameMetadata.
namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Metadata of a saved game in the cloud; the game keeps no saved games there.
    /// </summary>
    public interface ISavedGameMetadata
    {
    }
}
