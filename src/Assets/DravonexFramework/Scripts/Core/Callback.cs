using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core
{
    /// <summary>
    /// A call of a method by name on a GameObject, kept to be made later. The method gets the
    /// argument given at construction, or the one passed to Invoke.
    /// </summary>
    public class Callback
    {
        private readonly GameObject target;
        private readonly string method;
        private readonly object argument;
        private readonly bool hasArgument;

        public Callback(GameObject target, string method)
        {
            this.target = target;
            this.method = method;
        }

        public Callback(GameObject target, string method, object argument)
            : this(target, method)
        {
            this.argument = argument;
            this.hasArgument = true;
        }

        public void Invoke()
        {
            if (hasArgument)
            {
                target.SendMessage(method, argument);
            }
            else
            {
                target.SendMessage(method);
            }
        }

        public void Invoke(object argument)
        {
            target.SendMessage(method, argument);
        }
    }
}
