using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Assets.DravonexFramework.Scripts.Core
{
    /// <summary>
    /// Plain JSON without types. Deserialize gives Dictionary&lt;string, object&gt; for an object,
    /// List&lt;object&gt; for an array, string, long for a whole number, double for any other
    /// number, bool or null; text that is not valid JSON gives null. Serialize writes
    /// dictionaries, lists, strings, numbers and bools.
    /// </summary>
    public static class MiniJSON
    {
        public static object Deserialize(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }

            try
            {
                using (var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
                {
                    var token = JToken.ReadFrom(reader);
                    return reader.Read() ? null : toPlain(token);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public static string Serialize(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        private static object toPlain(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    return ((JObject)token).Properties().ToDictionary(p => p.Name, p => toPlain(p.Value));
                case JTokenType.Array:
                    return token.Select(toPlain).ToList();
                case JTokenType.Integer:
                    return token.Value<long>();
                case JTokenType.Float:
                    return token.Value<double>();
                default:
                    return ((JValue)token).Value;
            }
        }
    }
}
