/*
 * Function that yields a value of type T for a given time.
 */
namespace Assets.DravonexFramework.Scripts.Core.DravonexMath.Functions
{
    public interface IFunction<T>
    {
        T GetValue(float time);
    }
}
