// Stands in for the Unity engine: Resources and TextAsset, loading from EngineHost.ResourcesFolder and registered prefabs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;

		public TextAsset() : this(new byte[0])
		{
		}

		internal TextAsset(byte[] bytes)
		{
			m_Bytes = bytes;
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(m_Bytes); }
		}

		public byte[] bytes
		{
			get { return m_Bytes; }
		}

		public override string ToString()
		{
			return text;
		}
	}

	// Assets under EngineHost.ResourcesFolder, by path without extension:
	// - TextAsset: a file Path.txt, .xml, .json, .bytes, .csv, .html, .htm or .yaml.
	// - ScriptableObject: a file Path.asset.json, read with Newtonsoft.Json into the asset's fields
	//   (public fields and [SerializeField] ones, by field name); a "$type" member names the class
	//   when the caller doesn't; a string in a field of an engine object type is the Resources path
	//   of that object.
	// - GameObject prefabs: those registered with EngineHost.RegisterPrefab.
	// An unknown path gives null.
	public sealed class Resources
	{
		static readonly string[] s_TextExtensions = { ".txt", ".xml", ".json", ".bytes", ".csv", ".html", ".htm", ".yaml" };

		static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		internal static void ClearCache()
		{
			s_Loaded.Clear();
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null)
				return null;
			path = path.Replace('\\', '/').Trim('/');
			GameObject prefab = EngineHost.FindPrefab(path);
			if (prefab != null)
			{
				if (systemTypeInstance.IsInstanceOfType(prefab))
					return prefab;
				if (typeof(Component).IsAssignableFrom(systemTypeInstance))
					return prefab.GetComponent(systemTypeInstance);
			}
			string key = path + "|" + systemTypeInstance.FullName;
			Object loaded;
			if (s_Loaded.TryGetValue(key, out loaded) && loaded != null)
				return loaded;
			loaded = LoadFile(path, systemTypeInstance);
			if (loaded != null)
				s_Loaded[key] = loaded;
			return loaded;
		}

		static Object LoadFile(string path, Type type)
		{
			string folder = EngineHost.ResourcesFolder;
			if (string.IsNullOrEmpty(folder))
				return null;
			string basePath = Path.Combine(folder, path);
			string name = Path.GetFileName(path);
			if (!typeof(TextAsset).IsAssignableFrom(type) && File.Exists(basePath + ".asset.json"))
			{
				ScriptableObject so = AssetReader.ReadScriptableObject(basePath + ".asset.json", type);
				if (so != null && type.IsInstanceOfType(so))
				{
					so.name = name;
					return so;
				}
			}
			if (type.IsAssignableFrom(typeof(TextAsset)))
				foreach (string ext in s_TextExtensions)
					if (File.Exists(basePath + ext))
						return new TextAsset(File.ReadAllBytes(basePath + ext)) { name = name };
			return null;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.SetDone();
			return op;
		}
	}
}
