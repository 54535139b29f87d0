/*
 * Tracks a five-day award cycle. DaysCounter runs from 1 to 5, and AwardsState holds one flag per
 * day marking that day's award as available. Actualize compares today's UTC date with PreviousDay
 * to advance or restart the cycle. Reset fills the five flags, while the constructor leaves the
 * list empty.
 */
using DravonexFramework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Assets.Scripts.CommonImpl.Players.PlayerFieldsData
{
    public class WeekAward
    {
        public WeekAward()
        {
            AwardsState = new List<bool>();
            PreviousDay = DateTime.UtcNow.Date;
            DaysCounter = 1;
        }

        [JsonProperty("awardsState")]
        public List<bool> AwardsState
        {
            get;
            set;
        }

        [JsonProperty("previousDay")]
        public DateTime PreviousDay
        {
            get;
            set;
        }  
        [JsonIgnore]
        public DateTime CurrentDay
        {
            get
            {
                return DateTime.UtcNow.Date;
            }
        }

        [JsonProperty("daysCounter")]
        public int DaysCounter
        {
            get;
            set;
        }

        public void Actualize()
        {
            // A saved day later than today, such as after the device clock moved back, counts as
            // invalid and resets the cycle.
            if (!isValid())
            {
                DebugController.LogError("Error! PlayerDayAward.Actualize() - not valid state");
                Reset();
            }

            var deltaDays = CurrentDay > PreviousDay ? (CurrentDay - PreviousDay).Days : 0;
            if (deltaDays > 0)
            {
                // Consecutive days advance the counter and wrap from 5 back to 1, and a gap of two
                // or more days restarts at 1. For example, counter 5 and one day later gives 1 and
                // sets AwardsState[0] to true.
                if (deltaDays == 1)
                {
                    DaysCounter++;
                    if (DaysCounter > 5)
                        DaysCounter = 1;
                }
                else if (deltaDays > 1)
                    DaysCounter = 1;

                var currentIndex = DaysCounter - 1;
                if (!AwardsState[currentIndex])
                    AwardsState[currentIndex] = true;

                PreviousDay = CurrentDay;
            }
        }

        public void Reset()
        {
            AwardsState = new List<bool>()
            {
                true, false, false, false, false
            };
            PreviousDay = DateTime.UtcNow.Date;
            DaysCounter = 1;
        }

        public void Append()
        {
        }

        public bool IsAwardAvailable()
        {
            return AwardsState != null && AwardsState.Contains(true);
        }

        private bool isValid()
        {
            if (CurrentDay < PreviousDay)
                return false;
            return true;
        }
    }
}
