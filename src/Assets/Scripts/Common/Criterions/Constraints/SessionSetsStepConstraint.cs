/*
 * Constraint that, once the session set count passes a threshold, returns false only on every
 * step-th set beyond it and true otherwise. The threshold comes from the first-session or regular
 * delegate, chosen by isFirstSession.
 */
using System;
using DravonexFramework;
using UnityEngine;

namespace Assets.Scripts.Common.Criterions.Constraints
{
    public class SessionSetsStepConstraint : IConstraint
    {
        private Func<int> getSessionSetsCount;
        private Func<int> getSessionSetsStep;
        private Func<bool> isFirstSession;
        private Func<int> sessionSetsCountBeforeShow;
        private Func<int> sessionSetsCountBeforeShowInFirstSession;

        private bool logIsConstraints;
        private string logName;

        public SessionSetsStepConstraint(Func<int> getSessionSetsCount,
            Func<int> getSessionSetsStep,
            Func<bool> isFirstSession,
            Func<int> sessionSetsCountBeforeShow,
            Func<int> sessionSetsCountBeforeShowInFirstSession,
            bool logIsConstraints = false, string logName = "")
        {
            this.getSessionSetsCount = getSessionSetsCount;
            this.getSessionSetsStep = getSessionSetsStep;
            this.isFirstSession = isFirstSession;
            this.sessionSetsCountBeforeShow = sessionSetsCountBeforeShow;
            this.sessionSetsCountBeforeShowInFirstSession = sessionSetsCountBeforeShowInFirstSession;

            this.logIsConstraints = logIsConstraints;
            this.logName = logName;
        }

        public bool IsConstraints()
        {
            // At or below the threshold the result stays true, so nothing is allowed before the
            // threshold is passed.
            var r = true;
            var countBeforeShow = isFirstSession() ? sessionSetsCountBeforeShowInFirstSession() : sessionSetsCountBeforeShow();

            if (getSessionSetsCount() > countBeforeShow)
            {
                // Example with threshold 3 and step 2: count 4 gives 1 % 2 = 1, so true; count 5
                // gives 0, so false; count 7 gives false again. A step of zero throws
                // DivideByZeroException.
                r = 0 != (getSessionSetsCount()-countBeforeShow) % getSessionSetsStep();
            }

            if (r && logIsConstraints)
            {
                // The log repeats the delegate calls instead of reusing the computed values.
                DebugController.Log(string.Format("SessionSetsStepConstraint({0}): {1} > {2} && 0 != ({3} - {4}) % {5} )",
                    logName, getSessionSetsCount(), countBeforeShow, getSessionSetsCount(), countBeforeShow, getSessionSetsStep()));
            }

            return r;
        }
    }
}
