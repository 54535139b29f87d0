/*
 * Criterion with an initialization step and a completion check.
 */
namespace Assets.DravonexFramework.Scripts.Core.CriterionHandlers
{
    public interface ICriterionHandler
    {
        bool IsComplete();
        void Initialization();
    }
}
