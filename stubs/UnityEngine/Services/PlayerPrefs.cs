// Stand-in for UnityEngine.PlayerPrefs: typed keys kept in a JSON file (FilePath), written through on every change.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints = new Dictionary<string, int>();
			public Dictionary<string, float> floats = new Dictionary<string, float>();
			public Dictionary<string, string> strings = new Dictionary<string, string>();
		}

		/// <summary>The file the prefs live in: GAME_PREFS_FILE, else playerprefs.json in the working folder.</summary>
		public static string FilePath = Environment.GetEnvironmentVariable("GAME_PREFS_FILE") ?? "playerprefs.json";

		static Store store;

		static Store Data
		{
			get { if (store == null) Reload(); return store; }
		}

		/// <summary>Re-reads the file at FilePath (empty prefs if there is none).</summary>
		public static void Reload()
		{
			store = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(FilePath)) : null;
			if (store == null) store = new Store();
		}

		static void Write()
		{
			File.WriteAllText(FilePath, JsonConvert.SerializeObject(Data, Formatting.Indented));
		}

		static void Remove(string key)
		{
			Data.ints.Remove(key);
			Data.floats.Remove(key);
			Data.strings.Remove(key);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int v;
			return Data.ints.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			float v;
			return Data.floats.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string v;
			return Data.strings.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value) { Remove(key); Data.ints[key] = value; Write(); }
		public static void SetFloat(string key, float value) { Remove(key); Data.floats[key] = value; Write(); }
		public static void SetString(string key, string value) { Remove(key); Data.strings[key] = value; Write(); }

		public static bool HasKey(string key)
		{
			return Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key) || Data.strings.ContainsKey(key);
		}

		public static void DeleteKey(string key) { Remove(key); Write(); }

		public static void DeleteAll() { store = new Store(); Write(); }

		/// <summary>
		/// Each Set and Delete here has already written the file, so Save only writes it again;
		/// Unity keeps changes in memory until Save or quit.
		/// </summary>
		public static void Save() { Write(); }
	}
}
