/*
 * Strategy that reads and writes dictionary-serializable values of type TValue through binary
 * readers and writers.
 */
using System.IO;

namespace Assets.DravonexFramework.Scripts.Core.Configuration.DictionarySerialization.Fields
{
    public interface ObjectDicSerializationStrategy<TValue> where TValue : IDicObject
    {
        TValue Read(BinaryReader reader);

        void Write(BinaryWriter writer, TValue value);
    }
}
