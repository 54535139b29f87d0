/*
 * An immutable message naming a scene and the phase it reached; as a GlobalGameEvent, it reaches
 * handlers registered for exactly this type through GlobalEventManager.
 */
namespace Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents
{
    /// <summary>
    /// Raised at each phase of a scene's life.
    /// </summary>
    public class SceneLifeCycleEvent : GlobalGameEvent
    {
        private readonly string scene;
        private readonly SceneLifeCycleEventType eventType;

        public SceneLifeCycleEvent(string scene, SceneLifeCycleEventType eventType)
        {
            this.scene = scene;
            this.eventType = eventType;
        }

        public string GetScene()
        {
            return this.scene;
        }

        public SceneLifeCycleEventType GetEventType()
        {
            return this.eventType;
        }
    }
}
