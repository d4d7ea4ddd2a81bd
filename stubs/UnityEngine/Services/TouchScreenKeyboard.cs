// Stand-in for UnityEngine.TouchScreenKeyboard: the on-screen keyboard; the host types into the open one.
using System;

namespace UnityEngine
{
	public enum TouchScreenKeyboardType
	{
		Default,
		EmailAddress
	}

	public class TouchScreenKeyboard
	{
		static TouchScreenKeyboard current;

		public string text;
		public bool active;
		public bool done;

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default)
		{
			Console.WriteLine("[keyboard] Open \"" + text + "\" (" + keyboardType + ")");
			current = new TouchScreenKeyboard { text = text, active = true };
			return current;
		}

		/// <summary>Host: the open keyboard receives text and closes as done; false if none is open.</summary>
		public static bool Type(string text)
		{
			if (current == null || !current.active) return false;
			current.text = text;
			current.done = true;
			current.active = false;
			return true;
		}
	}
}
