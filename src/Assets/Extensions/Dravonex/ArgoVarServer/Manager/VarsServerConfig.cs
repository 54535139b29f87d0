/*
 * Holds the server config that lists which variables are A/B tests and for which countries, plus a
 * global on/off flag. The text is line based: the first non-empty line is an integer enable flag.
 * Each later line is "#varName|GEO|GEO...", and geos are stored upper-cased. Deserialize fails
 * entirely on any bad line, Serialize writes the same format back, and IsAbTestVar answers per
 * variable for the device's current country.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using UnityEngine;

using Assets.PriteLor.Scripts.Core.GeoLocations;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;

using Assets.Extensions.Dravonex.AzureService.AzureServices.ScenarioItems;

using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.Extensions.Dravonex.ArgoVarServer.Manager;

using DravonexFramework;
using Assets.Extensions.Dravonex.ArgoVarServer.Manager.ServerVarLoaders.ABTestVar;
using Assets.Extensions.Dravonex.AzureService.AzureServices;
using Assets.Extensions.Dravonex.AzureService.AzureServices.Request;
using Assets.Extensions.Dravonex.AzureService.AzureServices.Results;

namespace Assets.Extensions.Dravonex.ArgoVarServer.Manager
{
    public class VarsServerConfig
    {
        /// <summary>
        /// Geo marker meaning every country; it is also the geo recorded for file-loaded values.
        /// </summary>
        public static string COMMON_VALUE_GEO = "ALL";
        /// <summary>
        /// Value name marking a value loaded from a file rather than from an A/B test option.
        /// </summary>
        public static string STATIC_VALUE_NAME = "ST";
        /// <summary>
        /// Stays enabled when no flag line is parsed, for example for an empty config string.
        /// </summary>
        private bool enable = true;

        private Dictionary<string, List<string>> testVars = new Dictionary<string, List<string>>();

        public VarsServerConfig() { }

        public bool IsServerEnable()
        {
            return this.enable;
        }

        /// <summary>
        /// A listed variable counts as a test when its geo list is null or empty, contains "ALL",
        /// or contains the upper-cased device country. For example, geos ["US","DE"] with device
        /// country "fr" return false.
        /// </summary>
        public bool IsAbTestVar(string varName)
        {
            if (this.testVars.ContainsKey(varName))
            {
                List<string> varGeos = this.testVars[varName];
                string geo = GeoLocation.CountryCode.ToUpper();
                bool result = (varGeos == null)
                    || varGeos.IsEmpty() || varGeos.Contains(COMMON_VALUE_GEO) || varGeos.Contains(geo);

                return result;
            }

            return false;
        }

        public static VarsServerConfig Deserialize(string configStr)
        {
            DebugController.Log("VarsServerConfig.Deserialize(" + configStr + ")");
            VarsServerConfig config = new VarsServerConfig();
            // Blank lines are skipped and do not advance lineFileIndex, so in "\n1\n#Coins|US" the
            // line "1" is still parsed as the flag line.
            using (StringReader reader = new StringReader(configStr))
            {
                int lineIndex = 0;
                string line = null;
                int lineFileIndex = 0;

                do
                {
                    line = reader.ReadLine();
                    line = line != null ? line.Trim() : line;
                    if (!string.IsNullOrEmpty(line))
                    {
                        parseLine(config, line, lineFileIndex, lineIndex);
                        ++lineFileIndex;
                    }
                    ++lineIndex;
                }
                while (line != null);

                reader.Close();
            }

            return config;
        }

        /// <summary>
        /// Writes the flag as 1 or 0, then one line per test variable; enabled with Coins in US and
        /// DE gives "1\n#Coins|US|DE\n".
        /// </summary>
        public static string Serialize(VarsServerConfig config)
        {
            string configStr = string.Empty;
            configStr += string.Format("{0}\n", config.enable ? 1 : 0);

            foreach (string varName in config.testVars.Keys)
            {
                configStr += string.Format("#{0}", varName);
                foreach (string varGeo in config.testVars[varName])
                {
                    configStr += string.Format("|{0}", varGeo.ToUpper());
                }
                configStr += '\n';
            }

            return configStr;
        }

        /// <summary>
        /// The third argument receives the count of earlier non-empty lines and the fourth the raw
        /// line counter. Only the line at non-empty position 0 may be the flag line.
        /// </summary>
        private static void parseLine(VarsServerConfig config, string line, int lineIndex, int lineFileIndex)
        {
            try
            {
                if (line[0] == '#') // - test var name and the geos
                {
                    string varName = string.Empty;
                    List<string> geos = new List<string>();
                    // An empty name after '#' throws, and a repeated variable name makes
                    // Dictionary.Add throw, which fails the whole parse.
                    List<string> varDataWords = line.Split('|').ToList<string>();

                    for (int wordIndex = 0; wordIndex < varDataWords.Count; ++wordIndex)
                    {
                        string word = varDataWords[wordIndex].Trim();
                        if (wordIndex == 0) // - varName
                        {
                            varName = word.Substring(1);
                            if (string.IsNullOrEmpty(varName))
                            {
                                throw new System.Exception("var name is null");
                            }
                        }
                        else // - varGeos
                        {
                            geos.Add(word.ToUpper());
                        }
                    }

                    config.testVars.Add(varName, geos);
                }
                else if (lineIndex != 0)
                {
                    // Any other line without '#', including a second flag line, is rejected.
                    throw new System.Exception("invalid line format or incorrect server enable line index");
                }
                else
                {
                    // Any positive integer enables the server; "0" disables it and non-numeric
                    // text throws.
                    config.enable = Convert.ToInt16(line) > 0;
                }

            }
            catch (System.Exception exc)
            {
                // Every failure is logged and rethrown with its text, so Deserialize never returns
                // a partial config.
                string cabinetMessage = string.Format("Error! VarServerConfig.parseLine() - invalid line format: lineFileIndex = {0}, line = '{1}', error_message = '{2}'",
                    lineFileIndex, line, exc.Message);
                DebugController.LogError(cabinetMessage);
                throw new System.Exception(cabinetMessage);
            }
        }
    }
}
