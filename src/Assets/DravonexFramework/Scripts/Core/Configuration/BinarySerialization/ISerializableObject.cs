/*
 * Object that writes and reads itself with binary streams and reports its stream size.
 */
using System.IO;

namespace Assets.DravonexFramework.Scripts.Core.Configuration.BinarySerialization
{
    public interface ISerializableObject
    {
        void Serialize(BinaryWriter writer);
        void Deserialize(BinaryReader reader);
        int StreamSize { get; }
    }
}
