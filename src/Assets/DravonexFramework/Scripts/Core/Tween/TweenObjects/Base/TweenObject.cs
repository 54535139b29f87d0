using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenValueProviders.Base;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;

namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.Base
{
    /// <summary>
    /// Moves the values of its target, of its tween type, from their start to their end over the
    /// duration along the ease function. With To each value ends at the given one, with Shift at
    /// its start plus the given one, and with On it goes from the given one back to where it was.
    /// Each Play that starts the tween over takes the values the target has at that moment.
    /// </summary>
    public abstract class TweenObject<TValue> : SimulateScenarioItem
    {
        private readonly object target;
        private readonly TweenType tweenType;
        private readonly TValue value;
        private readonly EaseFunction easeFunction;
        private readonly TweenEndValueType endValueType;

        private IList<IValueProvider<TValue>> providers;
        private TValue[] startValues;
        private TValue[] endValues;

        protected TweenObject(object target, TweenType tweenType, TValue value, float duration, EaseFunction easeFunction, TweenEndValueType endValueType, Callback onComplete)
            : base(duration, onComplete)
        {
            this.target = target;
            this.tweenType = tweenType;
            this.value = value;
            this.easeFunction = easeFunction;
            this.endValueType = endValueType;
        }

        /// <summary>
        /// The value the Shift end type adds to the start.
        /// </summary>
        protected abstract TValue add(TValue a, TValue b);

        /// <summary>
        /// Eases each part of the value on its own.
        /// </summary>
        protected abstract TValue ease(EaseFunction function, float time, TValue startValue, TValue endValue, float duration);

        /// <summary>
        /// Takes the target's values and works out where each one starts and ends.
        /// </summary>
        public override void Init()
        {
            this.providers = ValueProviderBuilder.Instance.GetProviders<TValue>(this.tweenType, this.target);
            this.startValues = new TValue[this.providers.Count];
            this.endValues = new TValue[this.providers.Count];

            for (int i = 0; i < this.providers.Count; i++)
            {
                IInitializable initializable = this.providers[i] as IInitializable;
                if (initializable != null)
                {
                    initializable.Init();
                }

                TValue current = this.providers[i].Value;
                switch (this.endValueType)
                {
                    case TweenEndValueType.Shift:
                        this.startValues[i] = current;
                        this.endValues[i] = add(current, this.value);
                        break;
                    case TweenEndValueType.On:
                        this.startValues[i] = this.value;
                        this.endValues[i] = current;
                        break;
                    default:
                        this.startValues[i] = current;
                        this.endValues[i] = this.value;
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the values they have at the given time; from the duration on, the end values.
        /// </summary>
        public override void Simulate(float time)
        {
            for (int i = 0; i < this.providers.Count; i++)
            {
                this.providers[i].Value = time >= Duration
                    ? this.endValues[i]
                    : ease(this.easeFunction, time, this.startValues[i], this.endValues[i], Duration);
            }
        }
    }
}
