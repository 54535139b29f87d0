using System;
using System.Collections;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenSimulators;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenValueProviders.Base;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.Base
{
    /// <summary>
    /// A scenario item that moves the values of its target, of its tween type, from their start to
    /// their end over the duration along the ease function, one step per frame on TweenPerformer.
    /// With To each value ends at the given one, with Shift at its start plus the given one, and
    /// with On it goes from the given one back to where it was. A duration of zero or less sets the
    /// end values inside Play. The callback runs when the tween ends by itself, not on Stop.
    /// </summary>
    public abstract class TweenObject<TValue> : ISyncScenarioItem, ISimulateable
    {
        private readonly object target;
        private readonly TweenType tweenType;
        private readonly TValue value;
        private readonly float duration;
        private readonly EaseFunction easeFunction;
        private readonly TweenEndValueType endValueType;
        private readonly Callback onComplete;

        private IList<IValueProvider<TValue>> providers;
        private TValue[] startValues;
        private TValue[] endValues;

        private float time;
        private bool complete;
        private bool isPaused;
        private bool running;
        private IEnumerator coroutine;

        protected TweenObject(object target, TweenType tweenType, TValue value, float duration, EaseFunction easeFunction, TweenEndValueType endValueType, Callback onComplete)
        {
            this.target = target;
            this.tweenType = tweenType;
            this.value = value;
            this.duration = duration;
            this.easeFunction = easeFunction;
            this.endValueType = endValueType;
            this.onComplete = onComplete;
        }

        /// <summary>
        /// The value the Shift end type adds to the start.
        /// </summary>
        protected abstract TValue add(TValue a, TValue b);

        /// <summary>
        /// Eases each part of the value on its own.
        /// </summary>
        protected abstract TValue ease(EaseFunction function, float time, TValue startValue, TValue endValue, float duration);

        public bool IsComplete()
        {
            return this.complete;
        }

        /// <summary>
        /// Resumes a paused tween; otherwise, unless it is already running, starts it over from
        /// the target's current values.
        /// </summary>
        public void Play()
        {
            if (this.isPaused)
            {
                this.isPaused = false;
                return;
            }

            if (this.running)
            {
                return;
            }

            this.complete = false;
            Init();

            if (this.duration <= 0f)
            {
                Simulate(this.duration);
                finish();
                return;
            }

            this.time = 0f;
            Simulate(0f);

            this.running = true;
            this.coroutine = tweenCoroutine();
            TweenPerformer.Instance.StartCoroutine(this.coroutine);
        }

        /// <summary>
        /// Leaves the values where they are.
        /// </summary>
        public void Stop()
        {
            this.complete = true;
            this.isPaused = false;

            if (this.running)
            {
                this.running = false;
                TweenPerformer.Instance.StopCoroutine(this.coroutine);
            }
        }

        public void Pause()
        {
            if (this.running)
            {
                this.isPaused = true;
            }
        }

        /// <summary>
        /// Takes the target's values and works out where each one starts and ends.
        /// </summary>
        public void Init()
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
        public void Simulate(float time)
        {
            for (int i = 0; i < this.providers.Count; i++)
            {
                this.providers[i].Value = time >= this.duration
                    ? this.endValues[i]
                    : ease(this.easeFunction, time, this.startValues[i], this.endValues[i], this.duration);
            }
        }

        private IEnumerator tweenCoroutine()
        {
            while (this.time < this.duration)
            {
                yield return null;

                if (!this.isPaused)
                {
                    this.time += Time.deltaTime;
                    Simulate(Math.Min(this.time, this.duration));
                }
            }

            this.running = false;
            finish();
        }

        private void finish()
        {
            this.complete = true;
            if (this.onComplete != null)
            {
                this.onComplete.Invoke();
            }
        }
    }
}
