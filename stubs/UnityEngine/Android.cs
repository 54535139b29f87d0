// Stands in for the Unity engine: AndroidJavaObject and AndroidJavaClass. There is no Android runtime:
// calls do nothing and answer the type's default (an inert object where an object is asked for).
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly string m_ClassName;

		public AndroidJavaObject(string className, params object[] args)
		{
			m_ClassName = className;
		}

		public void Call(string methodName, params object[] args)
		{
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			return Answer<ReturnType>();
		}

		public void CallStatic(string methodName, params object[] args)
		{
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			return Answer<ReturnType>();
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			return Answer<FieldType>();
		}

		static T Answer<T>()
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject("java.lang.Object");
			return default(T);
		}

		public void Dispose()
		{
		}

		public override string ToString()
		{
			return m_ClassName;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
