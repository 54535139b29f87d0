/*
 * Loads a ScriptableObject of type T from Resources at folder/fileName and logs the load; when
 * nothing of that type is found it throws FileNotFoundException and creates nothing.
 */
using DravonexFramework;
using UnityEngine;

namespace Assets.PriteLor.Scripts.Core.Helpers
{
	public static class ScriptableObjectHelper
	{
		public static T LoadOrCreate<T>(string folder, string fileName) where T : ScriptableObject
		{
			var path = folder + "/" + fileName;
			var resourceSO = Resources.Load(path) as T;
			if (resourceSO != null)
			{
				DebugController.Log<ILogContext>("An instance of " + typeof(T)+ " was loaded.");
				return resourceSO;
			}
			else
			{
				throw new System.IO.FileNotFoundException(typeof(T) + " not found at " + path);
			}
		}
	}
}
