/*
 * Evaluates one eased segment: the serialized fields are what the inspector edits, and GetValue
 * clamps the time to the segment before handing the inner part to the provider's easing.
 * PiecewiseFloatFunction chains these segments end to end.
 */
using System;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.DravonexMath.Functions
{
    /// <summary>
    /// Goes from StartValue at time 0 to EndValue at Duration along Function, and holds the nearer
    /// end value outside that span.
    /// </summary>
    [Serializable]
    public class BoundedFloatFunction : IBoundedFunction<float>
    {
        [SerializeField]
        private float duration;
        [SerializeField]
        private float startValue;
        [SerializeField]
        private float endValue;
        [SerializeField]
        private SimulateFunctionProvider function = new SimulateFunctionProvider();

        public float Duration
        {
            get { return this.duration; }
            set { this.duration = value; }
        }

        public float StartValue
        {
            get { return this.startValue; }
            set { this.startValue = value; }
        }

        public float EndValue
        {
            get { return this.endValue; }
            set { this.endValue = value; }
        }

        public SimulateFunctionProvider Function
        {
            get { return this.function; }
            set { this.function = value; }
        }

        public float GetValue(float time)
        {
            // Time 0 is tested first, so a zero Duration still gives StartValue at 0 and EndValue
            // after it.
            if (time <= 0f)
            {
                return this.startValue;
            }
            if (time >= this.duration)
            {
                return this.endValue;
            }
            // With Duration 2, StartValue 10 and EndValue 20, time 1 reaches here as (1, 10, 20,
            // 2); the provider builds a new function object on each get.
            return this.function.SimulateFunction.Invoke(time, this.startValue, this.endValue, this.duration);
        }
    }
}
