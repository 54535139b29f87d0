// Stands in for the Google Play Games plugin's GooglePlayGames.BasicApi.Events.IEvent.
namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// A Play Games event as fetched from the service.
    /// </summary>
    public interface IEvent
    {
    }
}
