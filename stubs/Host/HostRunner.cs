// The host's loop: boots the first scene, runs frames and carries out the typed commands (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class HostRunner
{
	public const string BootScene = "ServerLogin";
	static readonly Dictionary<FieldInfo, object> statics = new Dictionary<FieldInfo, object>();

	// Resets the engine and the game's static state, points PlayerPrefs at the file, and loads the boot scene.
	public static void Boot(string prefsFile = null)
	{
		// The Unity player starts each run with fresh statics, but this host can boot many times
		// in one process, so the game's statics go back to their first-boot values before anything
		// else.
		RestoreStatics();
		Engine.Reset();
		if (prefsFile != null) PlayerPrefs.FilePath = prefsFile;
		PlayerPrefs.Reload();
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadScene(BootScene);
	}

	// The first boot records every static field of the game and the stand-ins; later boots put them back.
	static void RestoreStatics()
	{
		bool first = statics.Count == 0;
		foreach (Assembly a in new[] { System.Reflection.Assembly.Load("Game"), typeof(Engine).Assembly })
			foreach (Type t in a.GetTypes())
			{
				if (t.IsGenericTypeDefinition || t == typeof(Engine) || t == typeof(PlayerPrefs)) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsLiteral || f.IsInitOnly) continue;
					try
					{
						if (first) statics[f] = f.GetValue(null);
						else if (statics.TryGetValue(f, out object v)) f.SetValue(null, v);
					}
					catch (Exception) { }
				}
			}
	}

	// Runs one typed command and returns what it printed.
	public static string Command(string line)
	{
		TextWriter old = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { Run(line.Trim()); }
		catch (Exception e) { Console.WriteLine("[host] " + e.GetType().Name + ": " + e.Message); }
		finally { Console.SetOut(old); }
		return output.ToString();
	}

	static void Run(string line)
	{
		if (line.Length == 0 || line.StartsWith("#")) return;
		string[] w = line.Split(new[] { ' ' }, 2);
		string rest = w.Length > 1 ? w[1].Trim() : "";
		switch (w[0])
		{
			case "frames":
				int n = rest.Length > 0 ? int.Parse(rest) : 1;
				// Frames stop early once a quit is requested: `frames 10` with a quit in the third
				// frame runs only three.
				for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Frame();
				break;
			case "click": Click(rest); break;
			case "send": Send(rest); break;
			case "key":
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
				Engine.Frame();
				break;
			case "drag":
				string[] d = rest.Split(new[] { ' ' }, 3);
				tk2dUIItem held = d.Length > 2 ? Named(d[2])?.GetComponent<tk2dUIItem>() : null;
				if (d.Length > 2 && held == null) { Console.WriteLine("[host] nothing to hold named " + d[2]); break; }
				held?.SimulatePress(true);
				// The finger goes down first, then moves the whole way in steps of at most 20 px, one a frame.
				Plugin("FingerGestures", "Tap", new Vector2(Screen.width / 2f, Screen.height / 2f));
				Vector2 move = new Vector2(Num(d[0]), Num(d[1]));
				int steps = Mathf.Max(1, Mathf.CeilToInt(Mathf.Max(Mathf.Abs(move.x), Mathf.Abs(move.y)) / 20f));
				for (int i = 0; i < steps; i++)
				{
					Plugin("FingerGestures", "Drag", move / steps);
					Engine.Frame();
				}
				held?.SimulatePress(false);
				break;
			case "tap":
				string[] p = rest.Split(' ');
				Plugin("FingerGestures", "Tap", new Vector2(Num(p[0]), Num(p[1])));
				break;
			case "type":
				if (!TouchScreenKeyboard.Type(rest))
				{
					GUI.TypedText = rest;
					try { Engine.GuiPass(); }
					finally { GUI.TypedText = null; }
				}
				break;
			case "screen": ShowScreen(); break;
			case "prefs":
				Console.WriteLine(File.Exists(PlayerPrefs.FilePath) ? File.ReadAllText(PlayerPrefs.FilePath) : "{}");
				break;
			case "quit": Quit(); break;
			default: Console.WriteLine("[host] unknown command: " + w[0]); break;
		}
	}

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Plugin(string type, string method, params object[] args)
	{
		Type t = typeof(Engine).Assembly.GetType(type);
		MethodInfo m = t?.GetMethod(method, BindingFlags.Public | BindingFlags.Static);
		if (m == null) Console.WriteLine("[host] no " + type + "." + method);
		else m.Invoke(null, args);
	}

	static GameObject Named(string name)
	{
		GameObject found = null;
		foreach (GameObject go in Engine.Objects())
			if (go.name == name)
			{
				if (go.activeInHierarchy) return go;
				if (found == null) found = go;
			}
		return found;
	}

	static bool IsButton(Component c)
	{
		return c is UnityEngine.UI.Button || c is tk2dUIItem || c.GetType().GetMethod("SimulateClick", Type.EmptyTypes) != null;
	}

	// `click NAME N` clicks the N-th (from 1) shown object of that name, such as one of several same-named cards.
	static void Click(string name)
	{
		GameObject go = Engine.Objects().Find(g => g.name == name && Shown(g));
		int space = name.LastIndexOf(' ');
		if (go == null && space > 0 && int.TryParse(name.Substring(space + 1), out int nth))
		{
			string card = name.Substring(0, space);
			go = Engine.Objects().FindAll(g => g.name == card && Shown(g)).ElementAtOrDefault(nth - 1);
		}
		if (go == null) { Console.WriteLine("[host] nothing shown to click named " + name); return; }
		bool any = false;
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is UnityEngine.UI.Button b) { b.onClick.Invoke(); any = true; continue; }
			if (c is tk2dUIItem item)
			{
				item.SimulatePress(true);
				Engine.Frame();
				item.SimulatePress(false);
				any = true;
				continue;
			}
			MethodInfo m = c.GetType().GetMethod("SimulateClick", Type.EmptyTypes);
			if (m != null) { m.Invoke(c, null); any = true; }
		}
		if (!any) Console.WriteLine("[host] " + name + " is not a button");
	}

	static void Send(string rest)
	{
		string[] w = rest.Split(new[] { ' ' }, 3);
		GameObject go = Named(w[0]);
		if (go == null) { Console.WriteLine("[host] no object named " + w[0]); return; }
		object arg = null;
		if (w.Length > 2)
		{
			if (int.TryParse(w[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) arg = i;
			else if (float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) arg = f;
			else arg = w[2];
		}
		go.SendMessage(w[1], arg, SendMessageOptions.RequireReceiver);
	}

	// A panel of the game slides between its positions: it is on screen when it sits at its place, (0, 0, 0).
	static bool Shown(GameObject go)
	{
		// Unity shows what a camera renders; here an object counts as shown only when it is active
		// and no panel on its path up, itself included, sits more than 1 unit from (0, 0, 0). A
		// panel at (0, 2000, 0) therefore hides all its children.
		if (!go.activeInHierarchy) return false;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			AnimateTweenUsingPositionArray panel = t.GetComponent<AnimateTweenUsingPositionArray>();
			if (panel != null && t.localPosition.magnitude > 1f)
				return false;
		}
		return true;
	}

	// The stand-in for the renderer: the scene, the panels shown, the buttons shown and every visible text.
	static void ShowScreen()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("scene: " + Application.loadedLevelName);
		List<string> panels = new List<string>();
		foreach (GameObject go in Engine.Objects())
			if (go.GetComponent<AnimateTweenUsingPositionArray>() != null && Shown(go)) panels.Add(go.name);
		sb.AppendLine("panels: " + string.Join(", ", panels));
		List<string> buttons = new List<string>();
		foreach (GameObject go in Engine.Objects())
			if (Shown(go) && go.GetComponents<Component>().Any(IsButton) && !buttons.Contains(go.name)) buttons.Add(go.name);
		sb.AppendLine("buttons: " + string.Join(", ", buttons));
		foreach (GameObject go in Engine.Objects())
		{
			if (!Shown(go)) continue;
			foreach (Component c in go.GetComponents<Component>())
			{
				PropertyInfo p = c.GetType().GetProperty("text", typeof(string));
				if (p == null || (c is Behaviour b && !b.enabled)) continue;
				string text = p.GetValue(c) as string;
				if (!string.IsNullOrEmpty(text)) sb.AppendLine(go.name + ": " + text.Replace("\n", " "));
			}
			UnityEngine.UI.Image bar = go.GetComponent<UnityEngine.UI.Image>();
			if (bar != null && bar.enabled && bar.isBar) sb.AppendLine(go.name + ": bar " + Mathf.RoundToInt(bar.fillAmount * 100f) + "%");
		}
		// GUI.Drawn is a list only for this one GUI pass and is null again afterwards, even when
		// the pass throws.
		GUI.Drawn = new List<string>();
		try { Engine.GuiPass(); }
		finally
		{
			foreach (string drawn in GUI.Drawn) sb.AppendLine("drawn: " + drawn);
			GUI.Drawn = null;
		}
		Console.Write(sb.ToString());
	}

	static void Quit()
	{
		foreach (GameObject go in Engine.Objects())
			if (go.activeInHierarchy) go.SendMessage("OnApplicationQuit", SendMessageOptions.DontRequireReceiver);
		PlayerPrefs.Save();
		Engine.QuitRequested = true;
	}
}
