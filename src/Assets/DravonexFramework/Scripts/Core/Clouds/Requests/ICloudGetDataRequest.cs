/*
 * Read request that carries its typed CloudData result as Data, on top of the base request
 * contract.
 */
using Assets.PriteLor.Scripts.Core.Clouds.Datas;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.DravonexFramework.Scripts.Core.Clouds.Requests
{
    public interface ICloudGetDataRequest<TCloudData>: IRequest where TCloudData : CloudData
    {
        TCloudData Data { get; }
    }
}
