/*
 * Factory that returns the platform configuration for a given platform type.
 */
namespace Assets.DravonexFramework.Scripts.Core.PlatformConfigurations
{
    public interface IPlatformConfigurationFactory
    {
        PlatformConfiguration GetPlatformConfiguration(PlatformType platformType);
    }
}
