using System.Reflection;
using Assets.DravonexFramework.Scripts.Core.IoC;
using Game.Tests.Monetization;
using UnityEngine;
using Xunit;

namespace Game.Tests.Game
{
    public class OverlieTests
    {
        [Fact]
        public void TheLockerBlocksInputAndTheSpinnerOutlastsOverlappingRequestsByHalfASecond()
        {
            AdsTests.Start();
            // The request counter is static; a request cut short by another test's reset stays counted.
            typeof(CreepsOverlieSingleton).GetNestedType("requestWaiter", BindingFlags.NonPublic)
                .GetField("_requestWaiterCounter", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
            var overlie = IoCContainer.GetInstance<IOverlieController>();
            var spinner = CreepsOverlieSingleton.Instance.RequestWaiter;

            overlie.LockAllColliders();
            Assert.True(overlie.IsAllCollidersLocked());
            overlie.UnlockAllColliders();
            Assert.False(overlie.IsAllCollidersLocked());

            // A request disposed at once still leaves the spinner showing 20 frames later.
            overlie.WaitingRequest().Dispose();
            EngineHost.RunFrames(20);
            Assert.True(spinner.activeSelf);

            // This second request starts while the first one's linger is still running.
            var second = overlie.WaitingRequest();
            EngineHost.RunFrames(20);
            Assert.True(spinner.activeSelf);

            // The spinner hides only after the last open request ends and its own linger, under 40
            // frames here, has passed.
            second.Dispose();
            EngineHost.RunFrames(40);
            Assert.False(spinner.activeSelf);
        }
    }
}
