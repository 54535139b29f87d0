/*
 * Wraps a getter and setter as an IValueProvider; each read or write of Value calls the matching
 * delegate, and no value is kept here.
 */
using System;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenValueProviders.Base;

namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenValueProviders
{
    /// <summary>
    /// A value read and written through the given getter and setter.
    /// </summary>
    public class ValueProvider<TValue> : IValueProvider<TValue>
    {
        private readonly Func<TValue> getter;
        private readonly Action<TValue> setter;

        /// <summary>
        /// Neither delegate is checked here, so a null one fails only when Value is read or
        /// written.
        /// </summary>
        public ValueProvider(Func<TValue> getter, Action<TValue> setter)
        {
            this.getter = getter;
            this.setter = setter;
        }

        public TValue Value
        {
            get { return this.getter(); }
            set { this.setter(value); }
        }
    }
}
