// Stands in for the Unity engine: MonoBehaviour with its messages and coroutines.
using System;
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;
		internal bool m_OnEnableCalled;

		// Awake once, then OnEnable when enabled and active in the hierarchy.
		internal void EngineActivate()
		{
			if (m_Destroyed)
				return;
			if (!m_Awoken)
			{
				m_Awoken = true;
				Messages.Call(this, "Awake");
			}
			if (m_Enabled && !m_OnEnableCalled && !m_Destroyed && m_GameObject.activeInHierarchy)
			{
				m_OnEnableCalled = true;
				Messages.Call(this, "OnEnable");
			}
		}

		internal void EngineDeactivate(bool stopCoroutines)
		{
			if (m_OnEnableCalled)
			{
				m_OnEnableCalled = false;
				Messages.Call(this, "OnDisable");
			}
			if (stopCoroutines)
				StopAllCoroutines();
		}

		// Disabling a script calls OnDisable but leaves its coroutines running, as in Unity.
		internal override void EnabledChanged()
		{
			if (m_GameObject == null || !m_GameObject.activeInHierarchy || m_Destroyed)
				return;
			if (m_Enabled)
				EngineActivate();
			else
				EngineDeactivate(false);
		}

		internal override void MarkDestroyed()
		{
			base.MarkDestroyed();
			StopAllCoroutines();
			EngineHost.Unregister(this);
		}

		internal void EngineStart()
		{
			m_Started = true;
			IEnumerator routine = Messages.Call(this, "Start") as IEnumerator;
			if (routine != null)
				StartCoroutine(routine);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null)
				throw new NullReferenceException("routine is null");
			if (m_GameObject == null || !m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine);
			EngineHost.AddCoroutine(c);
			c.Resume();
			return c;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in EngineHost.CoroutinesOf(this))
				if (c.m_Routine == routine)
					c.Stop();
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in EngineHost.CoroutinesOf(this))
				c.Stop();
		}
	}
}
