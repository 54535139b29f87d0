// Stands in for the Unity engine: UnityEngine.Events (UnityAction and UnityEvent).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

	// Listeners added in code; the editor's persistent listeners are not kept here.
	[Serializable]
	public abstract class UnityEventBase
	{
		[NonSerialized]
		internal List<Delegate> m_Calls = new List<Delegate>();

		public void RemoveAllListeners()
		{
			m_Calls.Clear();
		}

		public int GetPersistentEventCount()
		{
			return 0;
		}

		internal void Add(Delegate call)
		{
			if (m_Calls == null)
				m_Calls = new List<Delegate>();
			m_Calls.Add(call);
		}

		internal void Remove(Delegate call)
		{
			if (m_Calls != null)
				m_Calls.Remove(call);
		}

		internal Delegate[] Calls()
		{
			return m_Calls == null ? new Delegate[0] : m_Calls.ToArray();
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call)
		{
			Add(call);
		}

		public void RemoveListener(UnityAction call)
		{
			Remove(call);
		}

		public void Invoke()
		{
			foreach (Delegate call in Calls())
				((UnityAction)call)();
		}
	}

	[Serializable]
	public abstract class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call)
		{
			Add(call);
		}

		public void RemoveListener(UnityAction<T0> call)
		{
			Remove(call);
		}

		public void Invoke(T0 arg0)
		{
			foreach (Delegate call in Calls())
				((UnityAction<T0>)call)(arg0);
		}
	}

	[Serializable]
	public abstract class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> call)
		{
			Add(call);
		}

		public void RemoveListener(UnityAction<T0, T1> call)
		{
			Remove(call);
		}

		public void Invoke(T0 arg0, T1 arg1)
		{
			foreach (Delegate call in Calls())
				((UnityAction<T0, T1>)call)(arg0, arg1);
		}
	}
}
