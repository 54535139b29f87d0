/*
 * A storyline criterion that reports whether it holds and lists its conditions.
 */
using System.Collections.Generic;

namespace Assets.DravonexFramework.Scripts.Core.Storyline
{
    public interface IStorylineCriterion
    {
        bool IsCriterion();

        List<IStorylineCriterionCondition> GetConditions();
    }
}
