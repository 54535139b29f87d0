/*
 * Holds the cached state of one server var for Json.NET: the var's name, its value as serialized
 * text, the value's name and geo, the time of the change and the app version it was made under.
 * Value is excluded from the JSON and starts as null, so a cache that has just been read has text
 * but no Value until something fills it.
 */
using System;

using UnityEngine;

using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.DravonexFramework.Scripts.Core.Configuration.JSONSerialization;
using Assets.PriteLor.Scripts.Core.Helpers;

using Assets.Extensions.Dravonex.ArgoVarServer.ServerVars;
using Assets.Extensions.Dravonex.ArgoVarServer.ServerVars.Format;

using DravonexFramework;
using Assets.Extensions.Dravonex.ArgoVarServer.Manager;

namespace Assets.Extensions.Dravonex.ArgoVarServer.ServerVars
{
    /// <summary>
    /// A null wrapper means nothing has been deserialized yet, which is distinct from a wrapper
    /// whose deserialized value is null.
    /// </summary>
    public class DeserializedValueWrapper
    {
        public object DeserializedValue;
    }

    public class ServerVarCache
    {
        public ServerVarCache()
        {
            this.Value = null;
        }

        [Newtonsoft.Json.JsonProperty("varName")]
        public string VarName { get; set; }

        [Newtonsoft.Json.JsonProperty("cacheSerializedValue")]
        public string SerializedValue { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public DeserializedValueWrapper Value { get; set; }

        [Newtonsoft.Json.JsonProperty("cacheValueName")]
        public string ValueName { get; set; }

        [Newtonsoft.Json.JsonProperty("cacheValueGeo")]
        public string ValueGeo { get; set; }

        [Newtonsoft.Json.JsonProperty("cacheLastModified")]
        public DateTime LastModified { get; set; }

        [Newtonsoft.Json.JsonProperty("cacheAppVersion")]
        public string LastModifiedAppVersion { get; set; }
    }
}
