/*
 * Base for a provider's get-data request, tying the provider and settings types to
 * ICloudGetDataRequest for a particular CloudData type.
 */
using Assets.PriteLor.Scripts.Core.Clouds.Datas;
using Assets.DravonexFramework.Scripts.Core.Clouds.Requests;
using Assets.DravonexFramework.Scripts.Core.Clouds;

namespace Assets.PriteLor.Scripts.Core.Clouds.Requests
{
    public abstract class CloudGetDataRequest<TCloudData, TProvider, TSettings> :
        CloudRequest<TProvider, TSettings>, ICloudGetDataRequest<TCloudData> where TCloudData : CloudData
        where TProvider : CloudProvider<TSettings>
        where TSettings : ICloudSettings
    {
        // ReSharper disable once SuggestBaseTypeForParameter
        protected CloudGetDataRequest(TProvider provider)
            : base(provider)
        {
        }

        /// <summary>
        /// CloudManager.GetData reads this only when the request succeeded and passes it on as the
        /// response item.
        /// </summary>
        public abstract TCloudData Data { get; }
    }
}
