// Stand-in for UnityEngine.Input and KeyCode: key and mouse state that the host sets, advanced by the core each frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysToRelease = new HashSet<KeyCode>();
		static readonly bool[] buttonDown = new bool[3];
		static readonly bool[] buttonHeld = new bool[3];
		static readonly bool[] buttonUp = new bool[3];

		public static bool multiTouchEnabled;
		public static Vector3 mousePosition { get; private set; }

		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		public static bool GetMouseButton(int button) { return buttonHeld[button]; }
		public static bool GetMouseButtonDown(int button) { return buttonDown[button]; }
		public static bool GetMouseButtonUp(int button) { return buttonUp[button]; }

		/// <summary>Host: the key goes down (and is held) this frame and comes up on the next.</summary>
		public static void PressKey(KeyCode key)
		{
			keysDown.Add(key);
			keysHeld.Add(key);
			keysToRelease.Add(key);
		}

		/// <summary>Host: the pointer moves to pos; button goes down or up if its state changes.</summary>
		public static void SetMouse(Vector3 pos, int button, bool down)
		{
			mousePosition = pos;
			if (down && !buttonHeld[button]) buttonDown[button] = true;
			if (!down && buttonHeld[button]) buttonUp[button] = true;
			buttonHeld[button] = down;
		}

		/// <summary>Core: called at the end of every frame; this frame's downs become held, pressed keys come up.</summary>
		public static void NextFrame()
		{
			keysDown.Clear();
			keysUp.Clear();
			foreach (KeyCode key in keysToRelease)
			{
				keysHeld.Remove(key);
				keysUp.Add(key);
			}
			keysToRelease.Clear();
			for (int i = 0; i < buttonDown.Length; i++)
				buttonDown[i] = buttonUp[i] = false;
		}
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		Mouse0 = 323, Mouse1, Mouse2
	}
}
