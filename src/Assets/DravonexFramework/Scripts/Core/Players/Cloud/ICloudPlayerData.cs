/*
 * Cloud-aware player data with a fixed Guid identifier and a settable position and device ID, plus
 * binary self-serialization.
 */
using System;
using Assets.DravonexFramework.Scripts.Core.Configuration.BinarySerialization;

namespace Assets.DravonexFramework.Scripts.Core.Players.Cloud
{
    public interface ICloudPlayerData : IPlayerData, ISerializableObject
    {
        Guid Identifier { get; }
        PlayerPosition PlayerPosition { get; set; }
        String DeviceID { get; set; }
    }


}
