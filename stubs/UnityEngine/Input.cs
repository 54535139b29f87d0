// Stands in for the Unity engine: Input, fed by the host (EngineHost.SetKey, Touches, Acceleration).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27,
		Space = 32,
		A = 97,
		D = 100,
		F = 102,
		J = 106,
		S = 115,
		W = 119
	}

	public struct Touch
	{
	}

	public class Input
	{
		static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_PendingDown = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_PendingUp = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
		internal static Touch[] s_Touches = new Touch[0];

		public static Vector3 acceleration { get; internal set; }
		public static Vector3 mousePosition { get; internal set; }

		public static Touch[] touches
		{
			get { return (Touch[])s_Touches.Clone(); }
		}

		public static bool GetKey(KeyCode key)
		{
			return s_Held.Contains(key);
		}

		// True during the one frame in which the key went down.
		public static bool GetKeyDown(KeyCode key)
		{
			return s_Down.Contains(key);
		}

		internal static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed && s_Held.Add(key))
				s_PendingDown.Add(key);
			else if (!pressed && s_Held.Remove(key))
				s_PendingUp.Add(key);
		}

		// At the start of each frame the presses and releases since the last frame become this frame's.
		internal static void NextFrame()
		{
			s_Down = s_PendingDown;
			s_Up = s_PendingUp;
			s_PendingDown = new HashSet<KeyCode>();
			s_PendingUp = new HashSet<KeyCode>();
		}

		internal static void ResetAll()
		{
			s_Held.Clear();
			s_PendingDown.Clear();
			s_PendingUp.Clear();
			s_Down.Clear();
			s_Up.Clear();
			s_Touches = new Touch[0];
			acceleration = new Vector3(0f, 0f, -1f);
			mousePosition = Vector3.zero;
		}
	}
}
