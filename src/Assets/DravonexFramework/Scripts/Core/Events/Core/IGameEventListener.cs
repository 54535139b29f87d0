/*
 * Listener whose event subscription is started and stopped explicitly.
 */
namespace Assets.DravonexFramework.Scripts.Core.Events.Core
{
    public interface IGameEventListener
    {
        void StartListening();
        void StopListening();
    }
}
