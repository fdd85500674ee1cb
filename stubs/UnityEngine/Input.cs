// Stand-in for part of the Unity engine: Input (touches, keys, axes, acceleration, all fed by the
// host each frame), Touch, TouchPhase, KeyCode, Screen and SleepTimeout. Written from the callers;
// no Unity source recalled.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;

		public Touch(Vector2 position, TouchPhase phase, int fingerId = 0)
		{
			this.position = position;
			this.phase = phase;
			this.fingerId = fingerId;
			deltaPosition = Vector2.zero;
		}
	}

	/// <summary>Unity's key codes (values below 1000, so gamepad codes cast from other numbers never
	/// collide with a member).</summary>
	public enum KeyCode
	{
		None = 0,
		Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		Joystick1Button0 = 350, Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button4,
		Joystick1Button5, Joystick1Button6, Joystick1Button7, Joystick1Button8, Joystick1Button9,
		Joystick1Button10, Joystick1Button11, Joystick1Button12, Joystick1Button13, Joystick1Button14,
		Joystick1Button15, Joystick1Button16, Joystick1Button17, Joystick1Button18, Joystick1Button19,
	}

	public static class Input
	{
		static readonly List<Touch> touches = new List<Touch>();
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly Dictionary<string, KeyCode> names = BuildNames();

		/// <summary>Unity's key names: "a".."z", "0".."9", "up", "down", "right", "left", "escape",
		/// "space", "return", "enter", "backspace", "tab", "f1".."f12", "joystick 1 button 0".."19".</summary>
		static Dictionary<string, KeyCode> BuildNames()
		{
			var map = new Dictionary<string, KeyCode>
			{
				["up"] = KeyCode.UpArrow, ["down"] = KeyCode.DownArrow, ["right"] = KeyCode.RightArrow, ["left"] = KeyCode.LeftArrow,
				["escape"] = KeyCode.Escape, ["space"] = KeyCode.Space, ["return"] = KeyCode.Return, ["enter"] = KeyCode.Return,
				["backspace"] = KeyCode.Backspace, ["tab"] = KeyCode.Tab,
			};
			for (char c = 'a'; c <= 'z'; c++) map[c.ToString()] = KeyCode.A + (c - 'a');
			for (int i = 0; i <= 9; i++) map[i.ToString()] = KeyCode.Alpha0 + i;
			for (int i = 1; i <= 12; i++) map["f" + i] = KeyCode.F1 + (i - 1);
			for (int i = 0; i <= 19; i++) map["joystick 1 button " + i] = KeyCode.Joystick1Button0 + i;
			return map;
		}

		// ---- what the scripts read ----

		public static int touchCount { get { return touches.Count; } }

		/// <summary>Throws when index is not below touchCount.</summary>
		public static Touch GetTouch(int index) { return touches[index]; }

		/// <summary>Held down (true from the frame it is pressed to the frame before its release).</summary>
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKey(string name) { return GetKey(NamedKey(name)); }
		public static bool GetKeyDown(string name) { return GetKeyDown(NamedKey(name)); }
		public static bool GetKeyUp(string name) { return GetKeyUp(NamedKey(name)); }

		/// <summary>The axis value the host set; 0 for an axis never set.</summary>
		public static float GetAxis(string axisName)
		{
			return axes.TryGetValue(axisName, out float v) ? v : 0f;
		}

		/// <summary>The device's acceleration in g (host-settable; zero until set).</summary>
		public static Vector3 acceleration { get; set; }

		static KeyCode NamedKey(string name)
		{
			if (name != null && names.TryGetValue(name, out KeyCode key)) return key;
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}

		// ---- the host's side ----

		/// <summary>The touches for the coming frame(s); they persist until the host changes them.</summary>
		public static void SetTouches(params Touch[] newTouches)
		{
			touches.Clear();
			if (newTouches != null) touches.AddRange(newTouches);
		}

		/// <summary>Key goes down this frame and stays held until ReleaseKey. Any int cast to KeyCode
		/// is a valid key.</summary>
		public static void PressKey(KeyCode key)
		{
			if (held.Add(key)) down.Add(key);
		}

		/// <summary>Key comes up this frame (pressing and releasing before one frame gives a down and an
		/// up in the same frame).</summary>
		public static void ReleaseKey(KeyCode key)
		{
			held.Remove(key);
			up.Add(key);
		}

		/// <summary>A Unity key name ("right", "a", "f3", "escape") or a KeyCode member name
		/// ("RightArrow", "Joystick1Button10"; any case); null when neither.</summary>
		public static KeyCode? ParseKey(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			if (names.TryGetValue(name.ToLowerInvariant(), out KeyCode key)) return key;
			if (char.IsLetter(name[0]) && Enum.TryParse(name, true, out key) && Enum.IsDefined(typeof(KeyCode), key)) return key;
			return null;
		}

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		/// <summary>Ends the frame: clears this frame's key downs and ups (touches and held keys stay).</summary>
		public static void EndFrame()
		{
			down.Clear();
			up.Clear();
		}

		/// <summary>No touches, keys, axes or acceleration.</summary>
		public static void Reset()
		{
			touches.Clear();
			held.Clear();
			down.Clear();
			up.Clear();
			axes.Clear();
			acceleration = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width { get; } = 1280;
		public static int height { get; } = 720;

		/// <summary>A number of seconds, or one of SleepTimeout's constants.</summary>
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}
}
