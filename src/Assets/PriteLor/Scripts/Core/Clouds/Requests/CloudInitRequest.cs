/*
 * Base for a provider's init request, linking the provider and settings types to
 * ICloudInitRequest, which CloudManager starts.
 */
using Assets.DravonexFramework.Scripts.Core.Clouds;
using Assets.DravonexFramework.Scripts.Core.Clouds.Requests;

namespace Assets.PriteLor.Scripts.Core.Clouds.Requests
{
    public abstract class CloudInitRequest<TProvider, TSettings> : CloudRequest<TProvider, TSettings>,
        ICloudInitRequest where TProvider : CloudProvider<TSettings>
        where TSettings : ICloudSettings
    {
        // ReSharper disable once SuggestBaseTypeForParameter
        protected CloudInitRequest(TProvider provider)
            : base(provider)
        {
        }
    }
}
