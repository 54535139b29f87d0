/*
 * Serializes variable values as JSON through Newtonsoft.Json for use as an IServerVarFormat.
 */
using Newtonsoft.Json;
using Assets.Extensions.Dravonex.DravonexVarServer.ServerVars.Format;

namespace Assets.Extensions.Dravonex.ArgoVarServer.ServerVars.Format
{
    public class JsonServerVarFormat : IServerVarFormat
    {
        public JsonServerVarFormat() { }

        public string SerializeValue(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// A serialized "null" yields null for reference types, which the cache treats as a failed
        /// load.
        /// </summary>
        public T DeserializeValue<T>(string serializedValue)
        {
            return JsonConvert.DeserializeObject<T>(serializedValue);
        }
    }

}
