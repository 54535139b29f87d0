using Assets.DravonexFramework.Scripts.Core.ConstantsContainers;

namespace AzureCommon
{
    /// <summary>
    /// Marks the containers that list the server's asset catalog names.
    /// </summary>
    public interface IAzureAssetsCatalogs : IConstantsContainer
    {
    }
}
