// Engine stand-in: Application (scene loading through the host's scenes; OpenURL and Quit only print).
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isPlaying { get { return true; } }

		public static void LoadLevel(string name) { Engine.RequestLoad(name, false); }
		public static void LoadLevel(int index) { LoadLevel(Engine.SceneName(index)); }
		// An async load takes a second of real time, as the loading screen does on a device.
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLoad(name, false, 1f); }
		public static void LoadLevelAdditive(string name) { Engine.RequestLoad(name, true); }

		public static void OpenURL(string url) { Console.WriteLine("[app] OpenURL " + url); }

		public static void Quit()
		{
			Console.WriteLine("[app] Quit");
			Engine.QuitRequested = true;
		}
	}
}
