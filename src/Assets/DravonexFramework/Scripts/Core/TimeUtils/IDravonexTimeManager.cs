/*
 * Supplies the frame delta time and the fixed-step delta time, each as a float.
 */
namespace Assets.DravonexFramework.Scripts.Core.TimeUtils
{
    public interface IDravonexTimeManager
    {
        float GetDeltaTime();

        float GetFixedDeltaTime();
    }
}
