/*
 * Supplies a chance as a single float value.
 */
namespace Assets.DravonexFramework.Scripts.Core.Helpers
{
    public interface IChanceProvider
    {
        float Chance { get; }
    }
}
