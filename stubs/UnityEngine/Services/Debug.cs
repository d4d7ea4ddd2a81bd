// Stand-in for UnityEngine.Debug: the log goes to standard output (warnings and errors marked); debug lines draw nothing.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static string Text(object message) { return message == null ? "Null" : message.ToString(); }

		public static void Log(object message) { Console.WriteLine(Text(message)); }
		public static void LogWarning(object message) { Console.WriteLine("[warning] " + Text(message)); }
		public static void LogError(object message) { Console.WriteLine("[error] " + Text(message)); }
		public static void LogException(Exception exception) { Console.WriteLine("[exception] " + exception); }

		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
