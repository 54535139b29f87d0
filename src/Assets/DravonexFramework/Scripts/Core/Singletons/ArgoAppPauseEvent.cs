using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;

namespace Assets.DravonexFramework.Scripts.Core.Singletons
{
    /// <summary>
    /// Raised by ArgoApp when the application is paused (Pause true) and when it resumes (Pause
    /// false).
    /// </summary>
    public class ArgoAppPauseEvent : GlobalGameEvent
    {
        public ArgoAppPauseEvent(bool pause)
        {
            Pause = pause;
        }

        public bool Pause { get; protected set; }
    }
}
