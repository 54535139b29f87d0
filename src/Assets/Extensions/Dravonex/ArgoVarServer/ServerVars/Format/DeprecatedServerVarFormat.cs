/*
 * Adapts ServerVarSerializer's static value serialization to IServerVarFormat; ServerVar uses this
 * format whenever no other is given.
 */
using Assets.DravonexFramework.Scripts.Core.Configuration.JSONSerialization;
using Assets.Extensions.Dravonex.DravonexVarServer.ServerVars.Format;

namespace Assets.Extensions.Dravonex.ArgoVarServer.ServerVars.Format
{
    public class DeprecatedServerVarFormat : IServerVarFormat
    {
        public DeprecatedServerVarFormat() { }

        public string SerializeValue(object value)
        {
            return ServerVarSerializer.SerializeValue(value);
        }

        public T DeserializeValue<T>(string serializedValue)
        {
            return ServerVarSerializer.DeserializeValue<T>(serializedValue);
        }
    }

}
