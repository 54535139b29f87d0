// Stands in for the Unity engine: Coroutine and the yield instructions a coroutine waits on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal enum WaitKind
		{
			NextFrame,
			Seconds,
			EndOfFrame,
			FixedUpdate,
			Coroutine,
			AsyncOperation
		}

		internal readonly MonoBehaviour m_Owner;
		internal readonly IEnumerator m_Routine;
		internal bool m_Done;
		internal WaitKind m_Kind;
		internal float m_WakeTime;
		internal object m_WaitFor;
		internal int m_LastFrame;
		readonly List<IEnumerator> m_Stack = new List<IEnumerator>();
		readonly List<Coroutine> m_Waiters = new List<Coroutine>();

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_Owner = owner;
			m_Routine = routine;
			m_Stack.Add(routine);
		}

		// Runs the routine up to its next yield and records what it waits on.
		internal void Resume()
		{
			m_LastFrame = Time.frameCount;
			while (!m_Done)
			{
				IEnumerator top = m_Stack[m_Stack.Count - 1];
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Finish();
					return;
				}
				if (m_Done)
					return;
				if (!moved)
				{
					m_Stack.RemoveAt(m_Stack.Count - 1);
					if (m_Stack.Count == 0)
					{
						Finish();
						return;
					}
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					m_Stack.Add((IEnumerator)y);
					continue;
				}
				m_WaitFor = y;
				if (y is Coroutine)
				{
					Coroutine c = (Coroutine)y;
					if (c.m_Done)
						continue;
					m_Kind = WaitKind.Coroutine;
					c.m_Waiters.Add(this);
				}
				else if (y is WaitForSeconds)
				{
					m_Kind = WaitKind.Seconds;
					m_WakeTime = Time.time + ((WaitForSeconds)y).m_Seconds;
				}
				else if (y is WaitForEndOfFrame)
					m_Kind = WaitKind.EndOfFrame;
				else if (y is WaitForFixedUpdate)
					m_Kind = WaitKind.FixedUpdate;
				else if (y is AsyncOperation)
					m_Kind = WaitKind.AsyncOperation;
				else
					m_Kind = WaitKind.NextFrame;
				return;
			}
		}

		internal bool ReadyAfterUpdate()
		{
			if (m_Done || m_LastFrame >= Time.frameCount)
				return false;
			switch (m_Kind)
			{
				case WaitKind.NextFrame:
					return true;
				case WaitKind.Seconds:
					return Time.time >= m_WakeTime;
				case WaitKind.AsyncOperation:
					return ((AsyncOperation)m_WaitFor).isDone;
				default:
					return false;
			}
		}

		void Finish()
		{
			Stop();
			foreach (Coroutine waiter in m_Waiters.ToArray())
				if (!waiter.m_Done && waiter.m_WaitFor == this)
					waiter.Resume();
			m_Waiters.Clear();
		}

		internal void Stop()
		{
			m_Done = true;
			EngineHost.RemoveCoroutine(this);
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			return keepWaiting;
		}

		public virtual void Reset()
		{
		}
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		float m_WaitUntil = -1f;

		public WaitForSecondsRealtime(float time)
		{
			waitTime = time;
		}

		public float waitTime { get; set; }

		public override bool keepWaiting
		{
			get
			{
				if (m_WaitUntil < 0f)
					m_WaitUntil = Time.realtimeSinceStartup + waitTime;
				bool wait = Time.realtimeSinceStartup < m_WaitUntil;
				if (!wait)
					m_WaitUntil = -1f;
				return wait;
			}
		}

		public override void Reset()
		{
			m_WaitUntil = -1f;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		bool m_IsDone;

		public bool isDone
		{
			get { return m_IsDone; }
		}

		public bool allowSceneActivation { get; set; }

		public AsyncOperation()
		{
			allowSceneActivation = true;
		}

		internal void SetDone()
		{
			m_IsDone = true;
		}
	}
}
