/*
 * A Json.NET converter that claims PiecewiseFloatFunction and every type assignable to it.
 * WriteJson builds the whole object as a JObject and writes it in one step, and ReadJson loads it
 * as a JObject and rebuilds the function key by key, so both directions must use the same key
 * constants. A read always returns a plain PiecewiseFloatFunction, even when objectType names a
 * subclass.
 */
using System;
using System.Collections.Generic;

using Assets.DravonexFramework.Scripts.Core.DravonexMath;
using Assets.DravonexFramework.Scripts.Core.DravonexMath.Functions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Assets.PriteLor.Scripts.Core.Configuration.JsonConverters
{
    /// <summary>
    /// Writes a PiecewiseFloatFunction as its segments' bounds only, for example
    /// {"Smooth":false,"SubFunctions":[{"Duration":3.0,"StartValue":1.0,"EndValue":1.0}]}. A read
    /// segment gets a new SimulateFunctionProvider, as the defaults in code do.
    /// </summary>
    public class PiecewiseFunctionJsonConverter : JsonConverter
    {
        private const string KEY_SMOOTH = "Smooth";
        private const string KEY_SUB_FUNCTIONS = "SubFunctions";
        private const string KEY_DURATION = "Duration";
        private const string KEY_START_VALUE = "StartValue";
        private const string KEY_END_VALUE = "EndValue";

        public override bool CanConvert(Type objectType)
        {
            return typeof(PiecewiseFloatFunction).IsAssignableFrom(objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            PiecewiseFloatFunction function = (PiecewiseFloatFunction)value;
            JArray subFunctions = new JArray();
            // A null segment list is written as an empty array, so it reads back as an empty list
            // rather than null.
            if (function.SubFunctions != null)
            {
                foreach (BoundedFloatFunction subFunction in function.SubFunctions)
                {
                    subFunctions.Add(new JObject
                    {
                        { KEY_DURATION, subFunction.Duration },
                        { KEY_START_VALUE, subFunction.StartValue },
                        { KEY_END_VALUE, subFunction.EndValue },
                    });
                }
            }

            new JObject
            {
                { KEY_SMOOTH, function.Smooth },
                { KEY_SUB_FUNCTIONS, subFunctions },
            }.WriteTo(writer);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null becomes a null function; any other token has to be an object, or
            // JObject.Load throws.
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            JObject json = JObject.Load(reader);
            // A missing or null Smooth key reads as false.
            PiecewiseFloatFunction function = new PiecewiseFloatFunction
            {
                SubFunctions = new List<BoundedFloatFunction>(),
                Smooth = json.Value<bool?>(KEY_SMOOTH) ?? false
            };

            // A missing SubFunctions key, or one that holds something other than an array, leaves
            // the list empty.
            JArray subFunctions = json[KEY_SUB_FUNCTIONS] as JArray;
            if (subFunctions != null)
            {
                foreach (JToken subFunction in subFunctions)
                {
                    // A missing Duration, StartValue or EndValue reads as 0, because Value<float>
                    // returns the default when the key is absent.
                    function.SubFunctions.Add(new BoundedFloatFunction
                    {
                        Duration = subFunction.Value<float>(KEY_DURATION),
                        StartValue = subFunction.Value<float>(KEY_START_VALUE),
                        EndValue = subFunction.Value<float>(KEY_END_VALUE),
                        Function = new SimulateFunctionProvider()
                    });
                }
            }

            return function;
        }
    }
}
