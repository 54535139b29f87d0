/*
 * Storyline scenario queries by integer ID: complete, active, should start, or done. SaveAsDone
 * records a scenario as done.
 */
namespace Assets.DravonexFramework.Scripts.Core.Storyline
{
    public interface IStorylineScenariosManager
    {
        bool IsStorylineScenarioComplete(int scenarioId);

        bool IsStorylineScenarioActive(int scenarioId);

        bool IsStorylineScenarioShouldBeStarted(int scenarioId);

        bool IsDone(int scenarioId);

        void SaveAsDone(int scenarioId);
    }
}
