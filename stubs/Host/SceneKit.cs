// The host's scene kit: what a Unity scene file would hold, built in code (see README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using UnityEngine;

[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public sealed class SceneAttribute : Attribute
{
	public readonly string Name;
	public SceneAttribute(string name) { Name = name; }
}

public static partial class Scenes
{
	static Dictionary<string, MethodInfo> all;

	static void Load()
	{
		if (all != null) return;
		all = new Dictionary<string, MethodInfo>();
		foreach (MethodInfo m in typeof(Scenes).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			foreach (SceneAttribute a in m.GetCustomAttributes<SceneAttribute>()) all[a.Name] = m;
	}

	// Engine.SceneBuilder: builds the named scene, then fills what it left empty.
	public static void Build(string name)
	{
		Load();
		HashSet<GameObject> before = new HashSet<GameObject>(Engine.Objects(true));
		if (all.TryGetValue(name, out MethodInfo m))
		{
			ParameterInfo[] ps = m.GetParameters();
			m.Invoke(null, ps.Length == 0 ? null : new object[] { name });
		}
		else Console.WriteLine("[host] no scene named " + name);
		Kit.Fill(before);
	}
}

public static class Kit
{
	static readonly Assembly game = System.Reflection.Assembly.Load("Game");

	public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		if (tag != null) go.tag = tag;
		if (!active) go.SetActive(false);
		return go;
	}

	public static T Add<T>(GameObject go, Action<T> init = null) where T : Component
	{
		T c = go.AddComponent<T>();
		init?.Invoke(c);
		return c;
	}

	public static GameObject Prefab(string name) { return Engine.Prefab(name); }

	// A panel slides between its place (0) and away (1); it starts away unless shown.
	public static AnimateTweenUsingPositionArray Panel(string name, GameObject parent = null, bool shown = false)
	{
		GameObject go = Obj(name, parent);
		go.transform.localPosition = shown ? Vector3.zero : new Vector3(0, 2000, 0);
		return Add<AnimateTweenUsingPositionArray>(go, t => t.positionTarget = new Vector3[] { Vector3.zero, new Vector3(0, 2000, 0) });
	}

	public static GameObject Button(string name, GameObject parent, UnityEngine.Events.UnityAction onClick, string text = null)
	{
		GameObject go = Obj(name, parent);
		Add<UnityEngine.UI.Button>(go).onClick.AddListener(onClick);
		if (text != null) Add<UnityEngine.UI.Text>(go, t => t.text = text);
		return go;
	}

	public static UnityEngine.UI.Text Text(string name, GameObject parent, string text = "", bool active = true)
	{
		return Add<UnityEngine.UI.Text>(Obj(name, parent, null, active), t => t.text = text);
	}

	public static T Data<T>(T target, string file)
	{
		JsonConvert.PopulateObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", file + ".json")), target, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
		return target;
	}

	static bool Serialized(FieldInfo f)
	{
		if (f.IsStatic || f.IsInitOnly || f.IsLiteral) return false;
		if (f.IsPublic) return !f.IsNotSerialized;
		foreach (object a in f.GetCustomAttributes(false))
			if (a is SerializeField) return true;
		return false;
	}

	static bool Fillable(Type t) { return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract); }

	// Fills each empty serialized reference of the game's components made since `before`: by the scene's object of
	// that type, else by a new blank object carrying it; empty arrays and lists become empty.
	public static void Fill(HashSet<GameObject> before)
	{
		// Blanks added in one pass are new objects in the next, so their own empty references are
		// filled too, down to four levels.
		for (int pass = 0; pass < 4; pass++)
		{
			List<GameObject> fresh = Engine.Objects(true).FindAll(g => !before.Contains(g));
			if (fresh.Count == 0) return;
			foreach (GameObject g in fresh) before.Add(g);
			foreach (GameObject go in fresh)
				foreach (Component c in go.GetComponents<Component>())
				{
					if (c.GetType().Assembly != game) continue;
					for (Type t = c.GetType(); t != null && t.Assembly == game; t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (Serialized(f)) FillField(c, f);
				}
		}
	}

	static void FillField(Component owner, FieldInfo f)
	{
		Type ft = f.FieldType;
		object value = f.GetValue(owner);
		if (ft.IsArray && Fillable(ft.GetElementType()))
		{
			Array a = (Array)value ?? Array.CreateInstance(ft.GetElementType(), 0);
			for (int i = 0; i < a.Length; i++)
				if (a.GetValue(i) == null || (a.GetValue(i) is UnityEngine.Object o && !o)) a.SetValue(Blank(owner, ft.GetElementType(), f.Name + i), i);
			f.SetValue(owner, a);
		}
		else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && value == null)
			f.SetValue(owner, Activator.CreateInstance(ft));
		else if (Fillable(ft) && (value == null || (value is UnityEngine.Object uo && !uo)))
			f.SetValue(owner, Existing(ft) ?? Blank(owner, ft, f.Name));
	}

	static object Existing(Type t)
	{
		if (t == typeof(GameObject) || t == typeof(Transform) || t == typeof(RectTransform)) return null;
		foreach (GameObject go in Engine.Objects())
		{
			Component c = go.GetComponent(t);
			if (c != null) return c;
		}
		return null;
	}

	static object Blank(Component owner, Type t, string name)
	{
		GameObject go = Obj(name, owner.gameObject);
		if (t == typeof(GameObject)) return go;
		if (t == typeof(Transform) || t == typeof(RectTransform)) return go.transform;
		return go.AddComponent(t);
	}
}
