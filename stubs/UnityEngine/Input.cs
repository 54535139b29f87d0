// Stands in for the Unity engine: Input, fed by the host (EngineHost.SetKey, Touches, Acceleration).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48,
		Alpha1 = 49,
		Alpha2 = 50,
		Alpha3 = 51,
		Alpha4 = 52,
		Alpha5 = 53,
		Alpha6 = 54,
		Alpha7 = 55,
		Alpha8 = 56,
		Alpha9 = 57,
		A = 97,
		B = 98,
		C = 99,
		D = 100,
		E = 101,
		F = 102,
		G = 103,
		H = 104,
		I = 105,
		J = 106,
		K = 107,
		L = 108,
		M = 109,
		N = 110,
		O = 111,
		P = 112,
		Q = 113,
		R = 114,
		S = 115,
		T = 116,
		U = 117,
		V = 118,
		W = 119,
		X = 120,
		Y = 121,
		Z = 122,
		Delete = 127,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		Menu = 319,
		Mouse0 = 323,
		Mouse1 = 324,
		Mouse2 = 325
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 rawPosition { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
		public float pressure { get; set; }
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
		public static bool multiTouchEnabled { get; set; }
		public static bool simulateMouseWithTouches { get; set; }

		public static bool anyKey
		{
			get { return s_Held.Count > 0; }
		}

		public static bool anyKeyDown
		{
			get { return s_Down.Count > 0; }
		}

		public static int touchCount
		{
			get { return s_Touches.Length; }
		}

		public static Touch[] touches
		{
			get { return (Touch[])s_Touches.Clone(); }
		}

		public static Touch GetTouch(int index)
		{
			return s_Touches[index];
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

		public static bool GetKeyUp(KeyCode key)
		{
			return s_Up.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			return GetKey(KeyCode.Mouse0 + button);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return GetKeyDown(KeyCode.Mouse0 + button);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return GetKeyUp(KeyCode.Mouse0 + button);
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
