/*
 * Constraint whose IsConstraints returns true when a current TimeSpan is shorter than a target;
 * both come from delegates read on each call, and logging prints them in total seconds.
 */
using System;
using DravonexFramework;
using UnityEngine;

namespace Assets.Scripts.Common.Criterions.Constraints
{
    public class MoreThanTimeSpanConstraint : IConstraint
    {
        private Func<TimeSpan> getCurrentValue;
        private Func<TimeSpan> getTargetValue;

        private bool logIsConstraints;
        private string logName;

        public MoreThanTimeSpanConstraint(
            Func<TimeSpan> getCurrentValue, Func<TimeSpan> getTargetValue,
            bool logIsConstraints = false, string logName = "")
        {
            this.getCurrentValue = getCurrentValue;
            this.getTargetValue = getTargetValue;

            this.logIsConstraints = logIsConstraints;
            this.logName = logName;
        }

        public bool IsConstraints()
        {
            // Equal spans give false; 30 s against 60 s gives true.
            var r = getCurrentValue() < getTargetValue();

            if (r && logIsConstraints)
            {
                DebugController.Log(
                    string.Format("MoreThanTimeSpanConstraint({0}): getCurrentValue({1}) < getTargetValue({2})", logName,
                        getCurrentValue().TotalSeconds, getTargetValue().TotalSeconds));
            }

            // The returned value comes from fresh calls to both delegates rather than from r, so
            // delegates with changing results may return something other than what was logged.
            return getCurrentValue() < getTargetValue();
        }
    }
}
