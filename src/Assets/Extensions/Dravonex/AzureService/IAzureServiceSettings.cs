/*
 * Azure service settings, exposing only the app URL.
 */
namespace Assets.Extensions.Dravonex.AzureService
{
    public interface IAzureServiceSettings
    {
        string AppUrl { get; }
    }
}
