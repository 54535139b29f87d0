/*
 * Checks delivery through the global event manager. A listener hears only events of its own type,
 * and only between StartListening and StopListening. Listeners loaded on a GameObject follow its
 * life under their subscription model. EngineHost.Reset gives each test a fresh engine.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Events.EventsModels;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.Scripts.Scenes.MainScene.UI.Teaching;
using UnityEngine;
using Xunit;

namespace Game.Tests.SyncCodes
{
    public class GlobalEventTests
    {
        private readonly List<string> heard = new List<string>();

        public GlobalEventTests()
        {
            EngineHost.Reset();
        }

        [Fact]
        public void AnEventReachesListenersOfItsTypeUntilTheyStop()
        {
            var listener = new GlobalGameEventListener<TeachingColliderClickEvent>(e => heard.Add("click"));
            listener.StartListening();

            GlobalEventManager.Instance.Raise(new TeachingColliderClickEvent());
            GlobalEventManager.Instance.Raise(new FingerClickEvent());
            // The FingerClickEvent has no listener, so only the one click is recorded.
            Assert.Equal(new[] { "click" }, heard);

            listener.StopListening();
            GlobalEventManager.Instance.Raise(new TeachingColliderClickEvent());
            Assert.Single(heard);
        }

        [Fact]
        public void ListenersTiedToAnObjectFollowItsLife()
        {
            var view = new GameObject("view");
            view.LoadSubscriptionModel(SubscriptionModel.AWAKE_DESTROY, new GlobalGameEventListener<FingerClickEvent>(e => heard.Add("alive")));
            view.LoadSubscriptionModel(SubscriptionModel.ENABLE_DISABLE, new GlobalGameEventListener<FingerClickEvent>(e => heard.Add("enabled")));

            GlobalEventManager.Instance.Raise(new FingerClickEvent());
            view.SetActive(false);
            GlobalEventManager.Instance.Raise(new FingerClickEvent());
            // The AWAKE_DESTROY listener keeps hearing while the object is inactive, and the
            // ENABLE_DISABLE one stops on deactivation, giving alive, enabled, then alive.
            Assert.Equal(new[] { "alive", "enabled", "alive" }, heard);

            Object.Destroy(view);
            // Object.Destroy takes effect at the end of the frame, so one frame runs before the
            // last raise, which no listener hears.
            EngineHost.RunFrame();
            GlobalEventManager.Instance.Raise(new FingerClickEvent());
            Assert.Equal(3, heard.Count);
        }
    }
}
