/*
 * Cloud save service that returns request objects for three calls: initialization, typed reads by
 * string key, and typed writes of CloudData subclasses. It also raises OnDataChanged, names its
 * service type, and exposes its settings and an enable flag.
 */
using System;
using Assets.DravonexFramework.Scripts.Core.Clouds.Requests;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;
using Assets.PriteLor.Scripts.Core.Clouds.Datas;

namespace Assets.DravonexFramework.Scripts.Core.Clouds
{
    public interface ICloudProvider: IRequestProvider
	{
        ICloudInitRequest Init();
	    ICloudGetDataRequest<TCloudData> GetData<TCloudData>(String key) where TCloudData : CloudData;
	    ICloudSetDataRequest SetData<TCloudData>(TCloudData data) where TCloudData : CloudData;

        event Action OnDataChanged;

	    CloudType CloudType { get; }
        ICloudSettings Settings { get; }
        Boolean Enable { get; }
	}
}
