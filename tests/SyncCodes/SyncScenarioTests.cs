/*
 * Tests SyncScenario ordering with frames driven by EngineHost. Each test builds a scenario of
 * actions and timed waits, then plays, stops, pauses, replaces or interrupts it. It checks
 * completion and the log of which actions ran.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using UnityEngine;
using Xunit;

namespace Game.Tests.SyncCodes
{
    public class SyncScenarioTests
    {
        /// <summary>
        /// Records which actions ran, in order. xUnit builds a new instance per test, so each test
        /// starts with an empty log.
        /// </summary>
        private readonly List<string> log = new List<string>();

        public SyncScenarioTests()
        {
            // Runs before every test so that frame count and Time.time start from the engine's
            // reset state rather than carrying over from an earlier test.
            EngineHost.Reset();
        }

        private SyncScenario waitThenAction(float seconds)
        {
            // The first action runs inside Play without any frame, as the assertion right after
            // Play shows. The second action runs only once the wait has elapsed.
            return new SyncScenario(
                new ActionScenarioItem(() => log.Add("before")),
                new TimeWaiterScenarioItem(seconds),
                new ActionScenarioItem(() => log.Add("after")));
        }

        [Fact]
        public void WaitAndActionCompleteAfterTheWaitInOrder()
        {
            SyncScenario scenario = waitThenAction(0.5f);

            scenario.Play();
            Assert.Equal(new[] { "before" }, log);

            // Twenty-five frames fall short of 0.5 seconds. The Time.time range checked after
            // completion then pins the end of the wait near 0.5.
            EngineHost.RunFrames(25);
            Assert.False(scenario.IsComplete());

            Assert.True(EngineHost.RunUntil(scenario.IsComplete, 30));
            Assert.Equal(new[] { "before", "after" }, log);
            Assert.InRange(Time.time, 0.49f, 0.52f);
        }

        [Fact]
        public void StopEndsItAndTheLaterItemsNeverRun()
        {
            SyncScenario scenario = waitThenAction(0.5f);
            scenario.Play();
            EngineHost.RunFrames(5);

            // Stop marks the scenario complete at once. The 60 frames after it show that the
            // pending wait and the last action are dropped.
            scenario.Stop();

            Assert.True(scenario.IsComplete());
            EngineHost.RunFrames(60);
            Assert.Equal(new[] { "before" }, log);
        }

        [Fact]
        public void TimeSpentPausedDoesNotCountAndPlayResumes()
        {
            SyncScenario scenario = waitThenAction(0.5f);
            scenario.Play();
            EngineHost.RunFrames(15);

            scenario.Pause();
            EngineHost.RunFrames(60);
            Assert.True(scenario.IsPause);
            Assert.False(scenario.IsComplete());

            scenario.Play();
            // Fifteen frames ran before the pause. A further 14 frames (29 unpaused) still fall
            // short, and 3 more (32) reach the end, so the 60 paused frames added nothing to the
            // wait.
            Assert.False(EngineHost.RunUntil(scenario.IsComplete, 14));
            Assert.True(EngineHost.RunUntil(scenario.IsComplete, 3));
            Assert.Equal(new[] { "before", "after" }, log);
        }

        [Fact]
        public void PlayWithThePreviousScenarioReplacesIt()
        {
            SyncScenario first = SyncScenario.Play(null, () => waitThenAction(0.5f));
            // Passing first makes Play end it before starting the new scenario. So first never
            // logs "after", and second's lone action completes without a frame.
            SyncScenario second = SyncScenario.Play(first, () => new SyncScenario(new ActionScenarioItem(() => log.Add("second"))));

            Assert.True(first.IsComplete());
            Assert.True(second.IsComplete());
            EngineHost.RunFrames(60);
            Assert.Equal(new[] { "before", "second" }, log);
        }

        [Fact]
        public void InterruptIsRefusedByAnUninterruptibleItem()
        {
            var results = new List<bool>();
            var scenario = new SyncScenario(new[] { new TimeWaiterScenarioItem(0.2f, true) }, (s, force) => results.Add(force));
            scenario.Play();

            // The single wait item was built with true, and Interrupt leaves the scenario running
            // instead of completing it.
            scenario.Interrupt();
            Assert.False(scenario.IsComplete());

            Assert.True(EngineHost.RunUntil(scenario.IsComplete, 20));
            // The callback runs exactly once, when the wait ends by itself, and receives false as
            // its second argument.
            Assert.Equal(new[] { false }, results);
        }
    }
}
