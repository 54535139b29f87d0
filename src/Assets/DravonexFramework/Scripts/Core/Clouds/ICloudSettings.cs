namespace Assets.DravonexFramework.Scripts.Core.Clouds
{
    /// <summary>
    /// Base settings of a cloud provider; provider-specific settings extend it.
    /// </summary>
    public interface ICloudSettings
    {
    }
}
