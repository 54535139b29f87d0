/*
 * Picks the cloud provider from the platform plugin configuration, then serves Init, GetData and
 * SetData as coroutines that hand the work to that provider through the base RequestManager's
 * DoOne and wrap each result in a response. Every request passes a null context, and GetProvider
 * returns the same current provider whatever the context. The provider's data-changed notification
 * is passed on through this manager's OnDataChanged event.
 */
using System;
using Assets.PriteLor.Scripts.Core.Clouds.Datas;
using Assets.DravonexFramework.Scripts.Core.Clouds.Requests;
using Assets.PriteLor.Scripts.Core.Clouds.Responses;
using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;
using DravonexFramework;
using UnityEngine;
using Assets.DravonexFramework.Scripts.Core.Clouds;

namespace Assets.PriteLor.Scripts.Core.Clouds
{
    public class CloudManager : RequestManager<CloudManagerContext, ICloudProvider, CloudManager>
    {
        private ICloudProvider currentProvider;

        public event Action OnDataChanged;

        public CloudManager()
        {
        }

        protected override void Init(GameObject root)
        {
            var configuration = SettingsSingleton<PlatformSettings, PlatformSettings.PathSettings>.Instance.Configuration;
            // Each plugin that is an ICloudPlugin and returns a non-null provider replaces the
            // current one, so the last such plugin in the array wins.
            for (int i = 0; i < configuration.Plugins.Length; i++)
            {
                var cloudPlugin = configuration.Plugins[i] as ICloudPlugin;
                if (cloudPlugin == null)
                {
                    continue;
                }

                var cloudProvider = cloudPlugin.CreateCloudProvider();
                if (cloudProvider == null)
                {
                    continue;
                }

                currentProvider = cloudProvider;
                // Subscribing here is what lets provider-side data changes reach subscribers of
                // this manager.
                currentProvider.OnDataChanged += onDataChanged;


                DebugController.Log("!!!!!!!!!!!!!!!SetCloudProvider " + cloudProvider.GetType().Name + " [ " +
                                   cloudProvider.CloudType + "] !!!!!!!!!!!!");
            }

            // With no provider, CurrentCloudType is Undefined, Enable is false, and GetProvider
            // returns null.
            if (currentProvider == null)
            {
                DebugController.LogWarning(string.Format("configuration have not cloud provider [{0}]",
                    configuration.GetType().Name));
            }
        }

        /// <summary>
        /// The context is ignored; every request goes to the one current provider.
        /// </summary>
        protected override ICloudProvider GetProvider(CloudManagerContext context)
        {
            return currentProvider;
        }

        public CloudType CurrentCloudType
        {
            get { return currentProvider != null ? currentProvider.CloudType : CloudType.Undefined; }
        }

        protected ICloudSettings CurrentSettings
        {
            get { return currentProvider != null ? currentProvider.Settings : null; }
        }

        #region Requests

        /// <summary>
        /// This overload starts the provider's init request; the response reports success only if
        /// the request exists and says it succeeded.
        /// </summary>
        public Coroutine Init(Action<CloudResponse> callback)
        {
            return
                StartCoroutine(
                    DoOne<ICloudInitRequest, CloudResponse>(null, callback, provider => provider.Init(),
                        (request, context) => new CloudResponse(IsRequestSuccess(request))));
        }


        /// <summary>
        /// On failure the callback gets a response whose item is null; on success it gets the
        /// request's Data.
        /// </summary>
        public Coroutine GetData<TCloudData>(string key, Action<CloudResponseWithItem<TCloudData>> callback)
            where TCloudData : CloudData
        {
            return
                StartCoroutine(
                    DoOne<ICloudGetDataRequest<TCloudData>, CloudResponseWithItem<TCloudData>>(null, callback,
                        provider => provider.GetData<TCloudData>(key),
                        (request, context) =>
                            IsRequestSuccess(request)
                                ? new CloudResponseWithItem<TCloudData>(true, request.Data)
                                : new CloudResponseWithItem<TCloudData>(false, null)));
        }

        /// <summary>
        /// SetData reports success or failure only and returns no item.
        /// </summary>
        public Coroutine SetData<TCloudData>(TCloudData data, Action<CloudResponse> callback) where TCloudData : CloudData
        {
            return
                StartCoroutine(
                    DoOne<ICloudSetDataRequest, CloudResponse>(null, callback,
                        provider => provider.SetData<TCloudData>(data),
                        (request, context) => new CloudResponse(IsRequestSuccess(request))));
        }

        #endregion

        public bool Enable
        {
            get { return currentProvider != null && currentProvider.Enable; }
        }

        /// <summary>
        /// Treats a null request as a failure, so a missing request becomes an unsuccessful
        /// response instead of an exception.
        /// </summary>
        static bool IsRequestSuccess(IRequest request)
        {
            return request != null && request.IsSuccess;
        }

        /// <summary>
        /// The event is checked for null because invoking it with no subscribers would throw.
        /// </summary>
        private void onDataChanged()
        {
            if (OnDataChanged != null)
            {
                OnDataChanged();
            }
        }
    }
}
