/*
 * Cloud storage services with explicit integer values; zero means undefined.
 */
namespace Assets.DravonexFramework.Scripts.Core.Clouds
{
    public enum CloudType
    {
        Undefined = 0, ICloud = 1, Google = 2, Amazon = 3
    }
}
