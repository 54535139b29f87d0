// Stands in for the Unity engine: ScriptableObject.
using System;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		internal bool m_Awoken;

		public ScriptableObject()
		{
			EngineHost.Register(this);
		}

		// Awake and OnEnable run on creation, as in Unity.
		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
			so.Wake();
			return so;
		}

		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)CreateInstance(typeof(T));
		}

		public static ScriptableObject CreateInstance(string className)
		{
			foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(className);
				if (t != null && typeof(ScriptableObject).IsAssignableFrom(t))
					return CreateInstance(t);
			}
			Debug.LogError("Instance of " + className + " couldn't be created because there is no script with that name.");
			return null;
		}

		internal void Wake()
		{
			if (m_Awoken)
				return;
			m_Awoken = true;
			Messages.Call(this, "Awake");
			Messages.Call(this, "OnEnable");
		}

		internal override void DestroyNow()
		{
			if (m_Destroyed)
				return;
			if (m_Awoken)
			{
				Messages.Call(this, "OnDisable");
				Messages.Call(this, "OnDestroy");
			}
			m_Destroyed = true;
			EngineHost.Unregister(this);
		}
	}
}
