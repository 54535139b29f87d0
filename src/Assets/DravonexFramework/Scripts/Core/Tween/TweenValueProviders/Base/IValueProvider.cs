/*
 * Loggable holder of a single value of type TValue that can be read and written.
 */
using DravonexFramework;

namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenValueProviders.Base
{
    public interface IValueProvider<TValue> : ILogContext
    {
        TValue Value { get; set; }
    }
}
