/*
 * Gives cloud providers a common base that holds their typed settings and cloud type, declares the
 * factory methods for the init, get and set requests, and lets subclasses raise OnDataChanged
 * through DataChanged. CloudRequest is the base for those requests and gives each one typed access
 * to the provider that created it.
 */
using System;
using DravonexFramework;
using Assets.PriteLor.Scripts.Core.Clouds.Datas;
using Assets.DravonexFramework.Scripts.Core.Clouds.Requests;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;
using Assets.DravonexFramework.Scripts.Core.Clouds;

namespace Assets.PriteLor.Scripts.Core.Clouds
{
    public abstract class CloudProvider<TSettings> : ICloudProvider where TSettings : ICloudSettings
    {
        private readonly TSettings settings;
        private readonly CloudType cloudType;

        public event Action OnDataChanged;

        protected CloudProvider(TSettings settings, CloudType cloudType)
        {
            DebugController.Log(string.Format("start initalize {0} provider", cloudType));
            this.settings = settings;
            this.cloudType = cloudType;
        }

        public CloudType CloudType
        {
            get { return cloudType; }
        }

        protected TSettings Settings
        {
            get { return settings; }
        }

        /// <summary>
        /// The interface sees the settings as ICloudSettings, as CloudManager reads them, while
        /// subclasses use the typed Settings property.
        /// </summary>
        ICloudSettings ICloudProvider.Settings
        {
            get { return settings; }
        }

        public abstract ICloudInitRequest Init();
        public abstract ICloudGetDataRequest<TCloudData> GetData<TCloudData>(string key) where TCloudData : CloudData;
        public abstract ICloudSetDataRequest SetData<TCloudData>(TCloudData data) where TCloudData : CloudData;

        /// <summary>
        /// Stays false until a subclass sets it, and CloudManager.Enable reports this value.
        /// </summary>
        public bool Enable { get; protected set; }


        /// <summary>
        /// Subclasses call this when remote data changes; the null check avoids throwing when
        /// nobody is subscribed.
        /// </summary>
        protected void DataChanged()
        {
            if (OnDataChanged != null)
            {
                OnDataChanged();
            }
        }
    }

    public abstract class CloudRequest<TProvider, TSettings> : Request where TProvider : CloudProvider<TSettings>
        where TSettings : ICloudSettings
    {
        protected CloudRequest(TProvider provider)
        {
            Provider = provider;
        }

        protected TProvider Provider { get; private set; }
    }
}
