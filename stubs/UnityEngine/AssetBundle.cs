// Stands in for the Unity engine: AssetBundle. A bundle here is a UTF-8 JSON array of ScriptableObject
// assets, each written as a Resources .asset.json file (with "$type" naming its class and "$name" its name).
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		readonly List<Object> m_Assets = new List<Object>();

		public static AssetBundle LoadFromMemory(byte[] binary)
		{
			JArray items;
			try
			{
				items = JArray.Parse(Encoding.UTF8.GetString(binary));
			}
			catch (JsonException)
			{
				return null;
			}
			AssetBundle bundle = new AssetBundle();
			foreach (JToken item in items)
			{
				JObject json = item as JObject;
				if (json == null)
					return null;
				ScriptableObject asset = AssetReader.ReadScriptableObject(json, typeof(ScriptableObject));
				if (asset != null)
					bundle.m_Assets.Add(asset);
			}
			return bundle;
		}

		public Object[] LoadAllAssets()
		{
			return m_Assets.ToArray();
		}

		// With true the loaded assets are destroyed too; with false they stay alive.
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects)
				foreach (Object asset in m_Assets)
					DestroyImmediate(asset);
			m_Assets.Clear();
		}
	}
}
