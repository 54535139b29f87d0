// Stands in for the Unity engine: finds and calls script messages (Awake, Update, SendMessage...) by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_NoArg = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		// The most derived method of that name without parameters, private ones included.
		public static MethodInfo Find(Type type, string name)
		{
			Dictionary<string, MethodInfo> byName;
			if (!s_NoArg.TryGetValue(type, out byName))
				s_NoArg[type] = byName = new Dictionary<string, MethodInfo>();
			MethodInfo found;
			if (byName.TryGetValue(name, out found))
				return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(Flags))
					if (m.Name == name && m.GetParameters().Length == 0 && !m.IsGenericMethodDefinition)
					{
						found = m;
						break;
					}
				if (found != null)
					break;
			}
			byName[name] = found;
			return found;
		}

		// A method of that name taking the value (or taking nothing).
		public static MethodInfo FindWithArgument(Type type, string name, object value)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				MethodInfo noArg = null;
				foreach (MethodInfo m in t.GetMethods(Flags))
				{
					if (m.Name != name || m.IsGenericMethodDefinition)
						continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
						return m;
					if (ps.Length == 0)
						noArg = m;
				}
				if (noArg != null)
					return noArg;
			}
			return null;
		}

		public static object Call(object target, string name)
		{
			MethodInfo m = Find(target.GetType(), name);
			return m == null ? null : Invoke(target, m, null);
		}

		// As in Unity, an exception in a script message is logged and the frame goes on.
		public static object Invoke(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
		}
	}
}
