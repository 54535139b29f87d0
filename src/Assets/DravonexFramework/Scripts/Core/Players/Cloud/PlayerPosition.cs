/*
 * Where a player is stored; DeviceAndCloud is Device | Cloud, which is 1 | 2 = 3.
 */
namespace Assets.DravonexFramework.Scripts.Core.Players.Cloud
{
    public enum PlayerPosition
    {
        Unknown = 0, Device = 1, Cloud = 2, DeviceAndCloud = Device | Cloud
    }
}
