using System;
using Assets.DravonexFramework.Scripts.Core.Events.Core;

namespace Assets.DravonexFramework.Scripts.Core.Events.Impl
{
    /// <summary>
    /// A listener made of two actions: StartListening runs the first (usually a subscription) and
    /// StopListening the second.
    /// </summary>
    public class ActionListener : IGameEventListener
    {
        private readonly Action startAction;
        private readonly Action stopAction;

        public ActionListener(Action startAction, Action stopAction)
        {
            this.startAction = startAction;
            this.stopAction = stopAction;
        }

        public void StartListening()
        {
            this.startAction();
        }

        public void StopListening()
        {
            this.stopAction();
        }
    }
}
