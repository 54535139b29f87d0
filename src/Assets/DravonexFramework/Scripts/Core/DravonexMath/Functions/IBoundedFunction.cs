/*
 * Function over time with a start value, a writable end value and a duration.
 */
namespace Assets.DravonexFramework.Scripts.Core.DravonexMath.Functions
{
    public interface IBoundedFunction<T> : IFunction<T>
    {
        T StartValue { get; }
        T EndValue { get; set; }
        float Duration { get; }
    }
}
