// Stands in for the Unity engine: UnityEngine.Events (UnityAction and UnityEvent).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	// Listeners added in code; the editor's persistent listeners are not kept here.
	[Serializable]
	public abstract class UnityEventBase
	{
		[NonSerialized]
		internal List<Delegate> m_Calls = new List<Delegate>();

		internal void Add(Delegate call)
		{
			if (m_Calls == null)
				m_Calls = new List<Delegate>();
			m_Calls.Add(call);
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

		public void Invoke()
		{
			foreach (Delegate call in Calls())
				((UnityAction)call)();
		}
	}
}
