using System;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenSimulators.SimulateFunctions;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.DravonexMath
{
    /// <summary>
    /// The simulate function chosen in the inspector: an easing of the chosen EaseType, linear
    /// unless set.
    /// </summary>
    [Serializable]
    public class SimulateFunctionProvider
    {
        [SerializeField]
        private EaseType easeType = EaseType.Linear;

        public ISimulateFunction SimulateFunction
        {
            get { return new EasingSimulateFunction(this.easeType); }
        }
    }
}
