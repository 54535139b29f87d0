/*
 * Checks WeekAward.Actualize, which compares the stored day with today's UTC date. It moves the
 * day counter on, keeps it, or restarts it at 1, and always stores today as the new previous day.
 * storedDaysAgo builds a reset award whose previous day is midnight UTC the given number of days
 * ago.
 */
using System;
using Assets.Scripts.CommonImpl.Players.PlayerFieldsData;
using UnityEngine;
using Xunit;

namespace Game.Tests.Persistence
{
    public class WeekAwardTests
    {
        public WeekAwardTests()
        {
            EngineHost.Reset();
        }

        private static WeekAward storedDaysAgo(int days, int daysCounter)
        {
            var weekAward = new WeekAward();
            weekAward.Reset();
            weekAward.PreviousDay = DateTime.UtcNow.Date.AddDays(-days);
            weekAward.DaysCounter = daysCounter;
            return weekAward;
        }

        [Fact]
        public void TheNextDayMovesTheCounterOnAndMakesItsAwardClaimable()
        {
            // Yesterday with counter 2, so the next consecutive day brings it to 3.
            var weekAward = storedDaysAgo(1, 2);

            weekAward.Actualize();

            Assert.Equal(3, weekAward.DaysCounter);
            // Five award slots; after the move, entries 0 and 2 are true.
            Assert.Equal(new[] { true, false, true, false, false }, weekAward.AwardsState);
            Assert.Equal(DateTime.UtcNow.Date, weekAward.PreviousDay);
        }

        /// <summary>
        /// Same day keeps 4; the next day after 5 wraps to 1; a two-day gap restarts at 1; a
        /// previous day in the future also restarts at 1.
        /// </summary>
        [Theory]
        [InlineData(0, 4, 4)]
        [InlineData(1, 5, 1)]
        [InlineData(2, 4, 1)]
        [InlineData(-1, 4, 1)]
        public void TheSameDayKeepsItAndAWrapAGapOrAClockBackStartsOver(int daysAgo, int counter, int expected)
        {
            var weekAward = storedDaysAgo(daysAgo, counter);

            weekAward.Actualize();

            Assert.Equal(expected, weekAward.DaysCounter);
            Assert.Equal(DateTime.UtcNow.Date, weekAward.PreviousDay);
        }
    }
}
