/*
 * Loads or takes a prefab, instantiates it, attaches the copy under a parent GameObject with its
 * local scale and position reset and optionally the parent's layer, and returns the GameObject or
 * a requested component; it also reads text assets from Resources.
 */
using DravonexFramework;
using UnityEngine;

namespace Assets.PriteLor.Scripts.Core.Helpers
{
	public static class PrefabHelper
	{
		public static T LoadPrefab<T>(string prefabPath, GameObject parent, bool setLayer = true) where T : Component
		{
			// A missing resource gives null here and so a null result; a resource that is not a
			// GameObject makes this cast throw.
			var go = (GameObject)Resources.Load(prefabPath);
			return Instantiate<T>(go, parent, setLayer);
		}

		public static T Instantiate<T>(GameObject prefab, GameObject parent, bool setLayer = true) where T : Component
		{
			if (prefab == null)
				return null;

			GameObject instance = GameObject.Instantiate(prefab) as GameObject;
			AppendTo(parent, instance, setLayer);
			// GetComponent only looks on the new root object, so this is null when T sits only on
			// a child, while the instance stays in the scene.
			return instance.GetComponent<T>();
		}

		public static T Instantiate<T>(Component prefab, GameObject parent, bool setLayer = true) where T : Component
		{
			if (prefab == null)
				return null;

			T instance = GameObject.Instantiate(prefab) as T;
			AppendTo(parent, instance.gameObject, setLayer);
			return instance;
		}

		public static GameObject Instantiate(GameObject prefab, GameObject parent, bool setLayer = true)
		{
			if (prefab == null)
				return null;

			GameObject instance = GameObject.Instantiate(prefab) as GameObject;
			AppendTo(parent, instance, setLayer);
			return instance;
		}

		public static void AppendTo(GameObject parent, GameObject obj, bool setLayer = true)
		{
			obj.transform.parent = parent.transform;
			if (setLayer)
				LayerHelper.SetLayer(obj.transform, parent.layer);
			// Rotation is left as instantiated; only scale and position are reset relative to the
			// parent.
			obj.transform.localScale = new Vector3(1, 1, 1);
			obj.transform.localPosition = new Vector3(0, 0, 0);
		}

		public static string GetTextFromResources(string path)
		{
			// Resources paths carry no extension, so everything after the last dot is cut:
			// "Data/levels.json" becomes "Data/levels".
			int index = path.LastIndexOf('.');
			if (index != -1)
			{
				path = path.Substring(0, index);
			}
			TextAsset ta = Resources.Load(path, typeof(TextAsset)) as TextAsset;
			if (ta == null)
			{
				DebugController.LogWarning("Can't find text asset at path : " + path);
				return null;
			}
			return ta.text;
		}
	}
}
