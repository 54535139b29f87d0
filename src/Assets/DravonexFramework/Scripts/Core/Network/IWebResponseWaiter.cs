/*
 * Scenario item that waits on a web request and exposes the resulting response.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

namespace Assets.DravonexFramework.Scripts.Core.Network
{
    public interface IWebResponseWaiter : ISyncScenarioItem
    {
        IWebResponse WebResponse { get; }
    }
}
