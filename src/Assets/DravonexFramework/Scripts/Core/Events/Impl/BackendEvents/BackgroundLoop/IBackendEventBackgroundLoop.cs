/*
 * Background loop for backend events that can be started and stopped.
 */
namespace Assets.DravonexFramework.Scripts.Core.Events.Impl.BackendEvents.BackgroundLoop
{
    public interface IBackendEventBackgroundLoop
    {
        void StartLoop();
        void StopLoop();
    }
}
