/*
 * Combines constraints with OR: IsConstraints returns true at the first constraint that does,
 * skipping the rest. A null list becomes empty, so it returns false.
 */
using System.Collections.Generic;
using DravonexFramework;
using UnityEngine;

namespace Assets.Scripts.Common.Criterions
{
    public class ConstraintsCriterion
    {
        protected List<IConstraint> constraints;

        public ConstraintsCriterion(List<IConstraint> constraints)
        {
            this.constraints = constraints ?? new List<IConstraint>();
        }

        public bool IsConstraints()
        {
            foreach (IConstraint c  in constraints)
            {
                if (c.IsConstraints())
                    return true;
            }

            return false;
        }
    }
}
