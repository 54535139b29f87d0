/*
 * Deserializer that fills an existing object from a byte array.
 */
using System;

namespace Assets.DravonexFramework.Scripts.Core.Configuration.BinarySerialization
{
    public interface IVersionDeserializer
    {
        void Deserialize(object obj, Byte[] bytes);
    }
}
