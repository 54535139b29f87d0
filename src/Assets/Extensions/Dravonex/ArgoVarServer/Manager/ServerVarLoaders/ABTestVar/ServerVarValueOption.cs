/*
 * Holds one A/B test value option returned by the server: identifier, variable name, version, geo,
 * value name and the value itself, all as strings. It converts to and from a string-keyed
 * dictionary using fixed keys, so ToDictionary and FromDictionary round-trip the same six entries.
 */
using System;
using System.Collections.Generic;

using Assets.DravonexFramework.Scripts.Core.Configuration.JSONSerialization;

namespace Assets.Extensions.Dravonex.ArgoVarServer.Manager.ServerVarLoaders.ABTestVar
{
    public class ServerVarValueOption : IVarSerializable
    {
        /// <summary>
        /// These keys are shared by ToDictionary and FromDictionary; renaming one changes the
        /// expected payload in both directions.
        /// </summary>
        private const string KEY_ID = "Id";
        private const string KEY_VAR_NAME = "VarName";
        private const string KEY_VAR_VERSION = "VarVersion";
        private const string KEY_GEO_LOCATION = "GeoLocation";
        private const string KEY_VAR_VALUE_NAME = "VarValueName";
        private const string KEY_VAR_VALUE = "VarValue";

        /// <summary>
        /// A null dictionary makes FromDictionary throw, which LoadVarValueOptionScenarioItem
        /// catches and reports as a failed load.
        /// </summary>
        public ServerVarValueOption(Dictionary<string, object> dic)
        {
            this.FromDictionary(dic);
        }

        public string Id { get; protected set; }

        public string VarName { get; protected set; }

        public string VarValue { get; protected set; }

        public string VarValueVersion { get; protected set; }

        public string VarValueGeo { get; protected set; }

        public string VarValueName { get; protected set; }

        public Dictionary<string, object> ToDictionary()
        {
            return new Dictionary<string, object>
            {
                { KEY_ID, Id },
                { KEY_VAR_NAME, VarName },
                { KEY_VAR_VERSION, VarValueVersion },
                { KEY_GEO_LOCATION, VarValueGeo },
                { KEY_VAR_VALUE_NAME, VarValueName },
                { KEY_VAR_VALUE, VarValue },
            };
        }

        /// <summary>
        /// Absent keys become empty strings, and Convert.ToString turns a present null value into
        /// an empty string as well; for example, a payload holding only "VarName":"Coins" leaves
        /// the other five properties empty.
        /// </summary>
        public void FromDictionary(Dictionary<string, object> dic)
        {
            this.Id = dic.ContainsKey(KEY_ID) ? Convert.ToString(dic[KEY_ID]) : string.Empty;
            this.VarName = dic.ContainsKey(KEY_VAR_NAME) ? Convert.ToString(dic[KEY_VAR_NAME]) : string.Empty;
            this.VarValueVersion = dic.ContainsKey(KEY_VAR_VERSION) ? Convert.ToString(dic[KEY_VAR_VERSION]) : string.Empty;
            this.VarValueGeo = dic.ContainsKey(KEY_GEO_LOCATION) ? Convert.ToString(dic[KEY_GEO_LOCATION]) : string.Empty;
            this.VarValueName = dic.ContainsKey(KEY_VAR_VALUE_NAME) ? Convert.ToString(dic[KEY_VAR_VALUE_NAME]) : string.Empty;
            this.VarValue = dic.ContainsKey(KEY_VAR_VALUE) ? Convert.ToString(dic[KEY_VAR_VALUE]) : string.Empty;
        }
    }

}
