/*
 * Declares two payload-free global events that serve as signals.
 */
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;

namespace Assets.Scripts.Scenes.MainScene.UI.Teaching
{
    public class TeachingColliderClickEvent : GlobalGameEvent { }
    public class FingerClickEvent : GlobalGameEvent { }
}
