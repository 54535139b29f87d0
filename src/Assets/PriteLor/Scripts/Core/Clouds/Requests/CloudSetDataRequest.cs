/*
 * Base for a provider's set-data request, linking the provider and settings types to
 * ICloudSetDataRequest; CloudManager reports only its success or failure.
 */
using Assets.PriteLor.Scripts.Core.Clouds.Datas;
using Assets.DravonexFramework.Scripts.Core.Clouds;
using Assets.DravonexFramework.Scripts.Core.Clouds.Requests;

namespace Assets.PriteLor.Scripts.Core.Clouds.Requests
{
    public abstract class CloudSetDataRequest<TProvider, TSettings> : CloudRequest<TProvider, TSettings>,
        ICloudSetDataRequest where TProvider : CloudProvider<TSettings>
        where TSettings : ICloudSettings
    {
        // ReSharper disable once SuggestBaseTypeForParameter
        protected CloudSetDataRequest(TProvider provider)
            : base(provider)
        {
        }
    }
}
