/*
 * Tests MoveTween on a fresh GameObject whose local position starts at (1, 2, 3). The cases cover
 * an absolute end value, an end value shifted from the start, and a tween with no duration that
 * applies its value at once. Frames come from EngineHost, which each test resets.
 */
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;
using Xunit;

namespace Game.Tests.SyncCodes
{
    public class TweenTests
    {
        private readonly GameObject target;

        public TweenTests()
        {
            EngineHost.Reset();
            target = new GameObject("target");
            target.transform.localPosition = new Vector3(1f, 2f, 3f);
        }

        [Fact]
        public void MoveEndsAtTheAbsoluteEndValue()
        {
            var tween = new MoveTween(target, new Vector3(10f, 0f, 0f), 0.5f, EaseType.QuadOut, TweenSpace.Local, TweenEndValueType.To);
            tween.Play();

            EngineHost.RunFrames(15);
            Assert.False(tween.IsComplete());
            // After 15 frames, x must lie between start 1 and end 10 with a margin at each side.
            // The margin keeps the check from depending on the exact shape of the ease curve.
            Assert.InRange(target.transform.localPosition.x, 1.5f, 9.5f);

            Assert.True(EngineHost.RunUntil(tween.IsComplete, 20));
            Assert.Equal(new Vector3(10f, 0f, 0f), target.transform.localPosition);
        }

        [Fact]
        public void MoveEndsAtTheStartShiftedByTheValue()
        {
            var tween = new MoveTween(target, new Vector3(10f, 0f, -3f), 0.5f, EaseType.Linear, TweenSpace.Local, TweenEndValueType.Shift);
            tween.Play();

            Assert.True(EngineHost.RunUntil(tween.IsComplete, 40));
            // Shift adds the value to the start position: (1 + 10, 2 + 0, 3 - 3) = (11, 2, 0).
            Assert.Equal(new Vector3(11f, 2f, 0f), target.transform.localPosition);
        }

        [Fact]
        public void WithoutADurationTheValueIsSetInsidePlay()
        {
            // The constructor without a duration is used, and the position is read right after
            // Play returns, with no frames run.
            new MoveTween(target, new Vector3(5f, 5f, 5f), TweenSpace.Local).Play();

            Assert.Equal(new Vector3(5f, 5f, 5f), target.transform.localPosition);
        }
    }
}
