// Stands in for the Unity engine: UnityEngine.Object, the base of every engine object, with Unity's null test.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum HideFlags
	{
		/// <summary>
		/// This stub declares only this member. Unity's HideFlags has others, None among them,
		/// which scripts cannot name here.
		/// </summary>
		HideAndDontSave = 61
	}

	public class Object
	{
		static int s_NextInstanceId;

		readonly int m_InstanceId = ++s_NextInstanceId;
		string m_Name = "";
		internal bool m_Destroyed;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public HideFlags hideFlags { get; set; }

		public override int GetHashCode()
		{
			return m_InstanceId;
		}

		public override bool Equals(object other)
		{
			Object otherObject = other as Object;
			if (otherObject == null && other != null && !(other is Object))
				return false;
			return Compare(this, otherObject);
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		// A destroyed object compares equal to null, as in Unity.
		static bool Compare(Object x, Object y)
		{
			bool xNull = (object)x == null;
			bool yNull = (object)y == null;
			if (xNull && yNull)
				return true;
			if (yNull)
				return x.m_Destroyed;
			if (xNull)
				return y.m_Destroyed;
			return ReferenceEquals(x, y);
		}

		public static bool operator ==(Object x, Object y)
		{
			return Compare(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !Compare(x, y);
		}

		public static implicit operator bool(Object exists)
		{
			return !Compare(exists, null);
		}

		// Engine side of Destroy for each kind of object.
		internal virtual void DestroyNow()
		{
			m_Destroyed = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Cloner.Clone(original, null, false, null, null);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return (T)Cloner.Clone(original, parent, false, null, null);
		}

		// Takes effect at the end of the frame (or after t seconds of scaled time).
		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (obj == null)
				return;
			EngineHost.ScheduleDestroy(obj, t);
		}

		[Obsolete("use Object.Destroy instead.")]
		public static void DestroyObject(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj == null)
				return;
			obj.DestroyNow();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			if (target == null)
				return;
			GameObject go = target as GameObject;
			if (go == null && target is Component)
				go = ((Component)target).gameObject;
			if (go == null)
				return;
			// For a child object, this stub marks the object's root. Unity applies
			// DontDestroyOnLoad only to root GameObjects, or components on them, and logs a
			// warning for anything else.
			go.transform.root.gameObject.m_DontDestroyOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		// Live objects of the loaded scenes; prefab templates and inactive objects are skipped.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> result = new List<Object>();
			foreach (GameObject go in EngineHost.LiveGameObjects())
			{
				if (!go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					result.Add(go);
				foreach (Component c in go.m_Components)
					if (!c.m_Destroyed && type.IsInstanceOfType(c))
						result.Add(c);
			}
			foreach (ScriptableObject so in EngineHost.LiveScriptableObjects())
				if (type.IsInstanceOfType(so))
					result.Add(so);
			return result.ToArray();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			Object[] found = FindObjectsOfType(typeof(T));
			T[] result = new T[found.Length];
			for (int i = 0; i < found.Length; i++)
				result[i] = (T)found[i];
			return result;
		}
	}
}
