/*
 * Marks an object whose time manager comes through a settable property, so its delta times come
 * from it.
 */
using Assets.DravonexFramework.Scripts.Core.TimeUtils;

namespace Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario
{
    public interface ITimeDependent
    {
        IDravonexTimeManager TimeManager { get; set; }
    }
}
