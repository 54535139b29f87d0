/*
 * Condition that is triggered exactly when the wrapped condition is not.
 */
namespace Assets.DravonexFramework.Scripts.Core.SyncCodes
{
    public class ReverseCondition : ICondition
    {
        private readonly ICondition condition;

        public ReverseCondition(ICondition condition)
        {
            this.condition = condition;
        }

        /// <summary>
        /// Negates on every call, so it follows changes in the wrapped condition.
        /// </summary>
        public virtual bool IsTriggered()
        {
            return !this.condition.IsTriggered();
        }
    }
}
