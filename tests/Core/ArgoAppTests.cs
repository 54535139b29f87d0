/*
 * Checks that a pause and then a resume from the engine reach both ArgoApp's ApplicationPause
 * subscribers and GlobalEventManager listeners, in that order.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Events.Core;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
    public class ArgoAppTests
    {
        [Fact]
        public void PauseAndResumeReachSubscribersAndGlobalListeners()
        {
            EngineHost.Reset();
            var heard = new List<bool>();
            var raised = new List<bool>();
            GameEventCollection.EventDelegate<ArgoAppPauseEvent> listener = e => raised.Add(e.Pause);
            Singleton<ArgoApp>.Instance.ApplicationPause += heard.Add;
            GlobalEventManager.Instance.AddListener(listener);

            EngineHost.Pause(true);
            EngineHost.Pause(false);
            // The global listener is removed before asserting, so later tests' pause events don't
            // add to this list.
            GlobalEventManager.Instance.RemoveListener(listener);

            Assert.Equal(new[] { true, false }, heard);
            Assert.Equal(new[] { true, false }, raised);
        }
    }
}
