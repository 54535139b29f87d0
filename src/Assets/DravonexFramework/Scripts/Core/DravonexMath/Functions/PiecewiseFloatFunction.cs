using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.DravonexMath.Functions
{
    /// <summary>
    /// Sub-functions laid end to end, each over its own duration from where the one before ends.
    /// Before the first the value is its start value, past the last it is the last end value. With
    /// Smooth set, each sub-function starts from the end value of the one before instead of its own
    /// start value, so there are no jumps between them.
    /// </summary>
    [Serializable]
    public class PiecewiseFloatFunction : IFunction<float>
    {
        [SerializeField]
        private List<BoundedFloatFunction> subFunctions = new List<BoundedFloatFunction>();
        [SerializeField]
        private bool smooth;

        public List<BoundedFloatFunction> SubFunctions
        {
            get { return this.subFunctions; }
            set { this.subFunctions = value; }
        }

        public bool Smooth
        {
            get { return this.smooth; }
            set { this.smooth = value; }
        }

        /// <summary>
        /// With no sub-functions the value is 0.
        /// </summary>
        public float GetValue(float x)
        {
            if (this.subFunctions.Count == 0)
            {
                return 0f;
            }

            float start = 0f;
            float previousEnd = this.subFunctions[0].StartValue;
            for (int i = 0; i < this.subFunctions.Count; i++)
            {
                BoundedFloatFunction subFunction = this.subFunctions[i];
                bool last = i == this.subFunctions.Count - 1;
                if (x < start + subFunction.Duration || last)
                {
                    if (!this.smooth)
                    {
                        return subFunction.GetValue(x - start);
                    }

                    float time = x - start;
                    if (time <= 0f)
                    {
                        return previousEnd;
                    }
                    if (time >= subFunction.Duration)
                    {
                        return subFunction.EndValue;
                    }
                    return subFunction.Function.SimulateFunction.Invoke(time, previousEnd, subFunction.EndValue, subFunction.Duration);
                }

                start += subFunction.Duration;
                previousEnd = subFunction.EndValue;
            }

            return previousEnd;
        }
    }
}
