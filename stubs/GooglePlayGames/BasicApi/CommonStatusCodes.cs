// Stands in for the Google Play Games plugin's GooglePlayGames.BasicApi.CommonStatusCodes.
namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Status codes the Play Games client hands to its callbacks.
    /// </summary>
    public enum CommonStatusCodes
    {
    }
}
