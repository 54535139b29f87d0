/*
 * Subscene lifecycle events: after show, after fade, and start and end of UI interaction.
 */
namespace Assets.DravonexFramework.Scripts.Core.SubsceneManager.Events
{
    public enum SubsceneLifeCycleEventType
    {
        ON_AFTER_SUBSCENE_SHOW = 0,
        ON_AFTER_SUBSCENE_FADE = 1,
        ON_UI_INTERACT_STARTED = 2,
        ON_UI_INTERACT_END = 3
    }
}
