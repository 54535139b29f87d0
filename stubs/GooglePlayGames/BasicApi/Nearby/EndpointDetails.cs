// Stands in for the Google Play Games plugin's GooglePlayGames.BasicApi.Nearby.EndpointDetails.
namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// A nearby device found by discovery; the game uses no Nearby connections.
    /// </summary>
    public struct EndpointDetails
    {
    }
}
