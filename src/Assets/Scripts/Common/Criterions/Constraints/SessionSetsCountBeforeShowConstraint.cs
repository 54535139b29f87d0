/*
 * Constraint that returns true while the count of session sets has not yet reached a show
 * threshold, choosing the threshold from the first-session delegate or the regular one depending
 * on isFirstSession.
 */
using System;
using DravonexFramework;
using UnityEngine;

namespace Assets.Scripts.Common.Criterions.Constraints
{
    public class SessionSetsCountBeforeShowConstraint : IConstraint
    {
        private Func<int> getSessionSetsCountBeforeShow;
        private Func<int> getSessionSetsCountBeforeShowInFirstSession;
        private Func<bool> isFirstSession;
        private Func<int> getSessionSetsCount;

        private bool logIsConstraints;
        private string logName;

        public SessionSetsCountBeforeShowConstraint(Func<int> getSessionSetsCountBeforeShow,
            Func<int> getSessionSetsCountBeforeShowInFirstSession,
            Func<bool> isFirstSession,
            Func<int> getSessionSetsCount,
            bool logIsConstraints = false, string logName = "")
        {
            this.getSessionSetsCountBeforeShow = getSessionSetsCountBeforeShow;
            this.getSessionSetsCountBeforeShowInFirstSession = getSessionSetsCountBeforeShowInFirstSession;
            this.isFirstSession = isFirstSession;
            this.getSessionSetsCount = getSessionSetsCount;

            this.logIsConstraints = logIsConstraints;
            this.logName = logName;
        }

        public bool IsConstraints()
        {
            // The threshold is picked on each call, so a change of isFirstSession switches
            // thresholds at once.
            var sessionsCountBeforeShow = isFirstSession() ? getSessionSetsCountBeforeShowInFirstSession() : getSessionSetsCountBeforeShow();

            var sessionSetsCount = getSessionSetsCount();

            // For example, with a first-session threshold of 2, counts 0 and 1 give true, and
            // count 2 gives false.
            var r = sessionSetsCount < sessionsCountBeforeShow;

            if (r && logIsConstraints)
            {
                DebugController.Log(string.Format("SessionSetsCountBeforeShowConstraint({0}): {1} < {2})", logName, sessionSetsCount, sessionsCountBeforeShow));
            }

            return r;
        }
    }
}
