namespace Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents
{
    /// <summary>
    /// Raised at each phase of an external scene shown over the current one.
    /// </summary>
    public class ExternalSceneLifeCycleEvent : GlobalGameEvent
    {
        private readonly string scene;
        private readonly ExternalSceneLifeCycleEventType eventType;

        public ExternalSceneLifeCycleEvent(string scene, ExternalSceneLifeCycleEventType eventType)
        {
            this.scene = scene;
            this.eventType = eventType;
        }

        public string GetScene()
        {
            return this.scene;
        }

        public ExternalSceneLifeCycleEventType GetEventType()
        {
            return this.eventType;
        }
    }
}
