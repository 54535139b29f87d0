/*
 * Constraint that inverts a predicate: IsConstraints returns true exactly when the delegate
 * returns false, and can log that case under logName.
 */
using System;
using DravonexFramework;
using UnityEngine;

namespace Assets.Scripts.Common.Criterions.Constraints
{
    public class PredicateConstraint : IConstraint
    {
        private Func<bool> getPredicate;

        private bool logIsConstraints;
        private string logName;

        public PredicateConstraint(Func<bool> getPredicate, bool logIsConstraints = false, string logName = "")
        {
            this.getPredicate = getPredicate;

            this.logIsConstraints = logIsConstraints;
            this.logName = logName;
        }

        public bool IsConstraints()
        {
            // A predicate returning true means the constraint does not apply, so false is
            // returned.
            var r = !getPredicate();

            if (r && logIsConstraints)
            {
                DebugController.Log(string.Format("PredicateConstraint({0}): !getPredicate() = true)", logName));
            }


            return r;
        }
    }
}
