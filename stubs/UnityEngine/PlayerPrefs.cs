// Stands in for the Unity engine: PlayerPrefs, kept in PlayerPrefs.json under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	// Read from the file on first use; written by Save(), when the application pauses and when it quits.
	public class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.json";

		static Dictionary<string, object> s_Values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_Values == null)
					Load();
				return s_Values;
			}
		}

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, FileName); }
		}

		static void Load()
		{
			s_Values = new Dictionary<string, object>();
			if (!File.Exists(FilePath))
				return;
			JObject root = JObject.Parse(File.ReadAllText(FilePath));
			foreach (KeyValuePair<string, JToken> entry in root)
			{
				JToken value = entry.Value;
				if (value.Type == JTokenType.Integer)
					s_Values[entry.Key] = value.Value<int>();
				else if (value.Type == JTokenType.Float)
					s_Values[entry.Key] = value.Value<float>();
				else
					s_Values[entry.Key] = value.Value<string>();
			}
		}

		// Forgets what is in memory, so the next use reads the file again.
		internal static void Unload()
		{
			s_Values = null;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value ?? "";
		}

		public static string GetString(string key, string defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void Save()
		{
			if (s_Values == null)
				return;
			JObject root = new JObject();
			foreach (KeyValuePair<string, object> entry in s_Values)
			{
				if (entry.Value is int)
					root[entry.Key] = (int)entry.Value;
				else if (entry.Value is float)
					root[entry.Key] = new JValue((double)(float)entry.Value);
				else
					root[entry.Key] = (string)entry.Value;
			}
			File.WriteAllText(FilePath, root.ToString(Formatting.Indented));
		}
	}
}
