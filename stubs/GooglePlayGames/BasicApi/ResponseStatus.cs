// Stands in for the Google Play Games plugin's GooglePlayGames.BasicApi.ResponseStatus.
namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Outcome of a Play Games request: positive values succeed, the rest fail.
    /// </summary>
    public enum ResponseStatus
    {
    }
}
