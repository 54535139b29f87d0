// Stands in for the Google Play Games plugin's GooglePlayGames.BasicApi.UIStatus.
namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// How a Play Games screen ended: positive values succeed, the rest fail.
    /// </summary>
    public enum UIStatus
    {
        Valid = 1,
        NotAuthorized = -2,
    }
}
