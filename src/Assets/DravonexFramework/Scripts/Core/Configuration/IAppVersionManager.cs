/*
 * Registry that maps each type to its current version and each type-and-version pair to a
 * deserializer. Registration is generic over the type, while lookup takes a runtime Type.
 */
using Assets.DravonexFramework.Scripts.Core.Configuration.BinarySerialization;
using Assets.PriteLor.Scripts.Core.Configuration.BinarySerialization;

namespace Assets.DravonexFramework.Scripts.Core.Configuration
{
    public interface IAppVersionManager
    {
        int GetVersionFor(System.Type type);
        void RegisterVersionFor<T>(int version);

        IVersionDeserializer GetDeserializerFor(System.Type type, int version);
        void RegisterDeserializerFor<T>(int version, VersionDeserializer<T> versionDeserializer);
    }
}
