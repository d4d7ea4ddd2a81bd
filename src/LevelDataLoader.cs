using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Loads the LevelData asset of (episode, index) from Data/LevelData&lt;episode&gt;_&lt;index&gt;.json and makes it
/// the current level's data, which the spawner reads when the level starts.
/// </summary>
public class LevelDataLoader
{
	private static LevelDataLoader _instance;
	public static LevelDataLoader Instance
	{
		get
		{
			if (_instance == null)
				_instance = new LevelDataLoader();
			return _instance;
		}
	}

	private Dictionary<string, LevelData> loaded = new Dictionary<string, LevelData>();

	public LevelData getLevelData(int episode, int index)
	{
		string key = "LevelData" + episode + "_" + index;
		LevelData data;
		if (!loaded.TryGetValue(key, out data))
		{
			string path = Path.Combine(AppContext.BaseDirectory, "Data", key + ".json");
			if (File.Exists(path))
			{
				data = ScriptableObject.CreateInstance<LevelData>();
				data.name = key;
				JsonConvert.PopulateObject(File.ReadAllText(path), data);
			}
			loaded[key] = data;
		}
		LMC.currentLevelData = data;
		return data;
	}
}
