/*
 * Constraint whose IsConstraints returns true when a current integer is below a target; both
 * values come from delegates read on each call, so results follow live state.
 */
using System;
using DravonexFramework;
using UnityEngine;

namespace Assets.Scripts.Common.Criterions.Constraints
{
    public class MoreThanIntConstraint : IConstraint
    {
        private Func<int> getCurrentValue;
        private Func<int> getTargetValue;

        private bool logIsConstraints;
        private string logName;

        public MoreThanIntConstraint(
            Func<int> getCurrentValue, Func<int> getTargetValue,
            bool logIsConstraints = false, string logName = "")
        {
            this.getCurrentValue = getCurrentValue;
            this.getTargetValue = getTargetValue;

            this.logIsConstraints = logIsConstraints;
            this.logName = logName;
        }

        public bool IsConstraints()
        {
            // Equal values give false; for example, current 2 and target 5 give true, while 5 and
            // 5 give false.
            var r = getCurrentValue() < getTargetValue();

            // The log message calls both delegates again, so it shows values read after the
            // comparison.
            if (r && logIsConstraints)
            {
                DebugController.Log(string.Format("MoreThanIntConstraint({0}): getCurrentValue({1}) < getTargetValue({2})",
                    logName, getCurrentValue(), getTargetValue()));
            }

            return r;
        }
    }
}
