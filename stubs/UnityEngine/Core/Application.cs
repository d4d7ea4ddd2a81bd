// Engine stand-in: Application (scene loading through the host's scenes; OpenURL and Quit only print).
using System;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static bool isMobilePlatform { get { return true; } }
		public static int targetFrameRate { get; set; } = 30;
		public static bool runInBackground { get; set; }
		public static string persistentDataPath { get { return Environment.CurrentDirectory; } }

		public static void LoadLevel(string name) { Engine.RequestLoad(name, false); }
		public static void LoadLevel(int index) { LoadLevel(Engine.SceneName(index)); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLoad(name, false); }
		public static AsyncOperation LoadLevelAsync(int index) { return LoadLevelAsync(Engine.SceneName(index)); }
		public static void LoadLevelAdditive(string name) { Engine.RequestLoad(name, true); }
		public static void LoadLevelAdditive(int index) { LoadLevelAdditive(Engine.SceneName(index)); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Engine.RequestLoad(name, true); }

		public static void OpenURL(string url) { Console.WriteLine("[app] OpenURL " + url); }

		public static void Quit()
		{
			Console.WriteLine("[app] Quit");
			Engine.QuitRequested = true;
		}
	}
}
