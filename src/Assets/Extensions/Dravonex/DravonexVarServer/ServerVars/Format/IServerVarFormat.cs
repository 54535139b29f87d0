/*
 * Serializes a value to a string and deserializes a string into a requested type T.
 */
namespace Assets.Extensions.Dravonex.DravonexVarServer.ServerVars.Format
{
    public interface IServerVarFormat
    {
        string SerializeValue(object value);

        T DeserializeValue<T>(string serializedValue);
    }
}
