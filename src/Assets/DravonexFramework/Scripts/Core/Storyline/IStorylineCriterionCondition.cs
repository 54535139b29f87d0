/*
 * A condition with a string ID that starts listening with a callback and stops on request.
 */
namespace Assets.DravonexFramework.Scripts.Core.Storyline
{
    public interface IStorylineCriterionCondition
    {
        string ConditionId();

        void StartConditionListening(Callback callback);

        void StopConditionListening();
    }
}
