// Engine stand-in: the player loop (lifecycle messages by reflection, coroutines, Invoke, destroy, scene loading,
// Instantiate). The host (stubs/Host) drives it: Engine.Frame() runs one frame; Engine.SceneBuilder builds a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs the imitated player loop over a registry of GameObjects. Frame loads queued scenes,
	/// calls Start, then FixedUpdate with a physics step, Update, timed invokes, LateUpdate and the
	/// three coroutine phases, and finally destroys what was queued. Lifecycle and message methods
	/// are found by reflection, cached per type and name, and called with at most one argument.
	/// While a scene is built, deferDepth holds new components' Awake and OnEnable in a list until
	/// the build ends. While cloning, the cloning flag holds them back until the whole copy exists.
	/// Instantiate copies the object tree, then its serialized fields, pointing references inside
	/// the copy at their new objects.
	/// </summary>
	public static class Engine
	{
		public static Action<string> SceneBuilder;
		public static bool QuitRequested;
		static readonly List<string> SceneOrder = new List<string>();

		internal static int frame;
		internal static bool inEndOfFrame;
		static int deferDepth;
		static bool cloning;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Component> deferred = new List<Component>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly List<KeyValuePair<Object, float>> delayedDestroy = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
		static readonly List<KeyValuePair<string, bool>> pendingLoads = new List<KeyValuePair<string, bool>>();
		static readonly List<AsyncOperation> pendingOps = new List<AsyncOperation>();

		class InvokeEntry
		{
			public MonoBehaviour target;
			public string method;
			public float at;
			public float repeat;
		}

		// ---- the host's handle ----

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) MarkDestroyed(go);
			objects.Clear(); deferred.Clear(); coroutines.Clear(); invokes.Clear();
			pendingDestroy.Clear(); delayedDestroy.Clear();
			pendingLoads.Clear(); pendingOps.Clear(); deferDepth = 0;
			frame = 0; QuitRequested = false;
			Application.loadedLevelName = ""; Application.loadedLevel = 0;
			Time.Reset();
			Input.NextFrame();
			Input.NextFrame();
		}

		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.isAsset = true;
			return go;
		}

		// Every live object of the loaded scenes, inactive ones too; with assets, the prefabs too.
		public static List<GameObject> Objects(bool assets = false) { return assets ? new List<GameObject>(objects) : LiveObjects(); }

		public static void LoadScene(string name)
		{
			RequestLoad(name, false);
			ProcessLoad();
		}

		public static void Frame()
		{
			ProcessLoad();
			RunStarts();
			// Unity runs fixed steps by elapsed time, so a frame may hold none or several. Here
			// each frame runs exactly one FixedUpdate and one physics step, as long as time is not
			// stopped.
			if (Time.timeScale > 0f)
			{
				CallAll("FixedUpdate");
				Physics.Step();
				RunCoroutines(Coroutine.Phase.Fixed);
			}
			RunStarts();
			CallAll("Update");
			RunInvokes();
			RunCoroutines(Coroutine.Phase.Update);
			CallAll("LateUpdate");
			inEndOfFrame = true;
			RunCoroutines(Coroutine.Phase.EndOfFrame);
			inEndOfFrame = false;
			ProcessDestroys();
			Input.NextFrame();
			frame++;
			// Unlike Unity, which uses measured frame time, the clocks advance by set amounts each
			// frame.
			Time.unscaledTime += Time.Step;
			Time.time += Time.deltaTime;
			Time.fixedTime = Time.time;
		}

		// Runs OnGUI once on every active behaviour (the host's `type` command uses it for text fields).
		public static void GuiPass() { CallAll("OnGUI"); }

		// ---- registry and lookups ----

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static List<GameObject> LiveObjects()
		{
			List<GameObject> list = new List<GameObject>(objects.Count);
			foreach (GameObject go in objects)
				if (go.InScene) list.Add(go);
			return list;
		}

		internal static IEnumerable<GameObject> Roots()
		{
			foreach (GameObject go in LiveObjects())
				if (go.transform.parent == null) yield return go;
		}

		internal static IEnumerable<Object> FindAll(Type type)
		{
			bool wantGo = type == typeof(GameObject);
			foreach (GameObject go in LiveObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (wantGo) { yield return go; continue; }
				foreach (Component c in go.components.ToArray())
					if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
			}
		}

		// ---- lifecycle ----

		internal static void Added(Component c)
		{
			if (cloning || !c.go.InScene) return;
			if (deferDepth > 0) { deferred.Add(c); return; }
			if (c.go.activeInHierarchy) Wake(c);
		}

		static void Wake(Component c)
		{
			if (c.destroyed) return;
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake");
			}
			if (c is Behaviour b && b.enabled && !c.destroyed && c.go.activeInHierarchy) Call(c, "OnEnable");
		}

		internal static void ActiveChanged(GameObject go, bool before)
		{
			if (cloning || !go.InScene) return;
			bool after = go.activeInHierarchy;
			if (before == after) return;
			Propagate(go, after);
		}

		static void Propagate(GameObject go, bool nowActive)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c.destroyed) continue;
				if (nowActive)
				{
					if (!c.awoken && deferDepth > 0) continue;
					Wake(c);
				}
				else
				{
					if (c is Behaviour b && b.enabled && c.awoken) Call(c, "OnDisable");
					if (c is MonoBehaviour m) StopCoroutines(m, null, null);
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Propagate(child.gameObject, nowActive);
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 8; pass++)
			{
				List<Behaviour> todo = new List<Behaviour>();
				foreach (GameObject go in LiveObjects())
				{
					if (!go.activeInHierarchy) continue;
					foreach (Component c in go.components)
						if (c is Behaviour b && !b.started && b.awoken && b.enabled && !b.destroyed) todo.Add(b);
				}
				if (todo.Count == 0) return;
				foreach (Behaviour b in todo)
				{
					if (b.started || b.destroyed || !b.isActiveAndEnabled) continue;
					b.started = true;
					Call(b, "Start");
				}
			}
		}

		static void CallAll(string message)
		{
			foreach (GameObject go in LiveObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (!(c is Behaviour b) || !b.started || !b.enabled || b.destroyed) continue;
					if (!go.activeInHierarchy) break;
					if (Find(c.GetType(), message, false) != null) Call(c, message);
				}
			}
		}

		// ---- messages by reflection ----

		static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.FullName + "::" + name;
			if (methods.TryGetValue(key, out MethodInfo[] found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
						list.Add(m);
			found = list.ToArray();
			methods[key] = found;
			return found;
		}

		static MethodInfo Find(Type type, string name, bool hasArg)
		{
			MethodInfo[] all = Methods(type, name);
			MethodInfo none = null, one = null;
			foreach (MethodInfo m in all)
			{
				if (m.GetParameters().Length == 0) { if (none == null) none = m; }
				else if (one == null) one = m;
			}
			return hasArg ? (one ?? none) : (none ?? one);
		}

		internal static void Call(Component c, string message) { Invoke(c, message, null, false); }

		// Calls a method by name with 0 or 1 argument; an IEnumerator result is started as a coroutine unless asked for.
		internal static object Invoke(Component c, string name, object arg, bool returnResult)
		{
			MethodInfo m = Find(c.GetType(), name, arg != null);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new object[] { Coerce(arg, ps[0].ParameterType) };
			object result;
			try { result = m.Invoke(c, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
			if (result is IEnumerator e2 && !returnResult && c is MonoBehaviour mb) StartCoroutine(mb, e2, name);
			return result;
		}

		static object Coerce(object arg, Type type)
		{
			if (arg == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(arg)) return arg;
			try { return Convert.ChangeType(arg, type); } catch { return arg; }
		}

		internal static bool Send(GameObject go, string name, object value)
		{
			if (go.InScene && !go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is Behaviour) || c.destroyed || Find(c.GetType(), name, value != null) == null) continue;
				any = true;
				Invoke(c, name, value, false);
			}
			return any;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogWarning("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(owner, routine, name);
			coroutines.Add(c);
			c.Step();
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name, IEnumerator routine)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == (object)owner && ((name == null && routine == null) || (name != null && c.methodName == name) || (routine != null && c.root == routine)))
					c.Stop();
		}

		static void RunCoroutines(Coroutine.Phase phase)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.done && (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)) c.Stop();
				if (c.Ready(phase)) c.Step();
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
		{
			invokes.Add(new InvokeEntry { target = target, method = method, at = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(i => i.target == (object)target && (method == null || i.method == method));
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry i in invokes.ToArray())
			{
				if (i.target.destroyed) { invokes.Remove(i); continue; }
				if (Time.time < i.at || !invokes.Contains(i)) continue;
				if (i.repeat >= 0f) i.at += Math.Max(i.repeat, Time.Step);
				else invokes.Remove(i);
				Invoke(i.target, i.method, null, false);
			}
		}

		// ---- destroy ----

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (t > 0f) delayedDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			else if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
		}

		static void ProcessDestroys()
		{
			foreach (KeyValuePair<Object, float> d in delayedDestroy.ToArray())
				if (Time.time >= d.Value) { delayedDestroy.Remove(d); pendingDestroy.Add(d.Key); }
			while (pendingDestroy.Count > 0)
			{
				Object o = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				if (!o.destroyed) DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy) Propagate(go, false);
				SendDestroy(go);
				Transform p = go.transform.parent;
				if (p != null) p.children.Remove(go.transform);
				MarkDestroyed(go);
			}
			else if (obj is Transform t) DestroyNow(t.gameObject);
			else if (obj is Component c)
			{
				if (c is Behaviour b && b.enabled && c.awoken && c.go.activeInHierarchy) Call(c, "OnDisable");
				if (c is MonoBehaviour m) StopCoroutines(m, null, null);
				if (c.awoken) Call(c, "OnDestroy");
				c.destroyed = true;
				c.go.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void SendDestroy(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c.awoken && !c.destroyed) Call(c, "OnDestroy");
			foreach (Transform child in go.transform.children.ToArray()) SendDestroy(child.gameObject);
		}

		static void MarkDestroyed(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) MarkDestroyed(child.gameObject);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			objects.Remove(go);
		}

		// ---- scenes ----

		internal static int SceneIndex(string name)
		{
			int i = SceneOrder.IndexOf(name);
			if (i < 0) { SceneOrder.Add(name); i = SceneOrder.Count - 1; }
			return i;
		}

		internal static string SceneName(int index) { return index >= 0 && index < SceneOrder.Count ? SceneOrder[index] : ""; }

		// Loads run in the order asked, each once its load time (real time) has passed.
		internal static AsyncOperation RequestLoad(string name, bool additive, float loadSeconds = 0f)
		{
			pendingLoads.Add(new KeyValuePair<string, bool>(name, additive));
			pendingOps.Add(new AsyncOperation { readyAt = Time.unscaledTime + loadSeconds });
			return pendingOps[pendingOps.Count - 1];
		}

		static void ProcessLoad()
		{
			while (pendingLoads.Count > 0 && pendingOps[0].readyAt <= Time.unscaledTime)
			{
				string name = pendingLoads[0].Key;
				bool additive = pendingLoads[0].Value;
				AsyncOperation op = pendingOps[0];
				pendingLoads.RemoveAt(0);
				pendingOps.RemoveAt(0);
				Load(name, additive, op);
			}
		}

		static void Load(string name, bool additive, AsyncOperation op)
		{
			if (!additive)
			{
				foreach (GameObject root in new List<GameObject>(Roots()))
					if (!root.keepOnLoad && !root.destroyed) DestroyNow(root);
				Application.loadedLevelName = name;
				Application.loadedLevel = SceneIndex(name);
			}
			deferDepth++;
			try { SceneBuilder?.Invoke(name); }
			finally { deferDepth--; }
			WakeDeferred();
			op.isDone = true;
			if (!additive)
				foreach (GameObject go in LiveObjects())
					if (go.activeInHierarchy)
						foreach (Component c in go.components.ToArray())
							if (c is Behaviour && c.awoken && Find(c.GetType(), "OnLevelWasLoaded", true) != null)
								Invoke(c, "OnLevelWasLoaded", Application.loadedLevel, false);
		}

		static void WakeDeferred()
		{
			if (deferDepth > 0) return;
			List<Component> list = new List<Component>(deferred);
			deferred.Clear();
			foreach (Component c in list)
				if (!c.destroyed && c.go.activeInHierarchy) Wake(c);
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original, Vector3? pos, Quaternion? rot, Transform parent)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			if (src == null)
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				copy.name = original.name + "(Clone)";
				CopyFields(original, copy, map, 0);
				return copy;
			}
			GameObject root;
			cloning = true;
			try
			{
				root = CloneTree(src, map);
				root.name = src.name + "(Clone)";
				if (parent != null) root.transform.SetParent(parent, false);
				if (pos.HasValue) { root.transform.position = pos.Value; root.transform.rotation = rot.Value; }
				else if (parent == null) { root.transform.position = src.transform.position; root.transform.rotation = src.transform.rotation; }
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map, 0);
			}
			finally { cloning = false; }
			WakeTree(root);
			return original is Component ? map[original] : root;
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag; go.layer = src.layer;
			if (!src.activeSelf) go.SetActive(false);
			map[src] = go;
			Transform st = src.transform, dt = go.transform;
			map[st] = dt;
			dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
			if (st is RectTransform sr && dt is RectTransform dr) { dr.sizeDelta = sr.sizeDelta; dr.pivot = sr.pivot; }
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				if (c is Behaviour b && !b.enabled) ((Behaviour)copy).enabled = false;
				go.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in st.children)
				CloneTree(child.gameObject, map).transform.SetParent(dt, false);
			return go;
		}

		static void WakeTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (deferDepth > 0) deferred.Add(c);
				else if (go.activeInHierarchy) Wake(c);
			}
			foreach (Transform child in go.transform.children.ToArray()) WakeTree(child.gameObject);
		}

		static readonly Assembly engineAssembly = typeof(Engine).Assembly;

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = src.GetType(); t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					bool serialized = t.Assembly == engineAssembly || (f.IsPublic && !f.IsNotSerialized) || HasSerializeField(f);
					if (!serialized) continue;
					if (TryClone(f.GetValue(src), f.FieldType, map, depth, out object value)) f.SetValue(dst, value);
				}
		}

		static bool HasSerializeField(FieldInfo f)
		{
			foreach (object a in f.GetCustomAttributes(false))
				if (a.GetType().Name == "SerializeField") return true;
			return false;
		}

		static bool TryClone(object v, Type declared, Dictionary<Object, Object> map, int depth, out object result)
		{
			result = v;
			if (v == null || v is string || v.GetType().IsValueType) return true;
			if (v is Object o) { result = map.TryGetValue(o, out Object m) ? m : o; return true; }
			if (depth > 6) return false;
			if (v is Array a)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					if (TryClone(a.GetValue(i), null, map, depth + 1, out object e)) copy.SetValue(e, i);
				result = copy;
				return true;
			}
			Type vt = v.GetType();
			bool system = vt.Assembly == typeof(object).Assembly;
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(vt);
				foreach (object item in (IList)v)
					copy.Add(TryClone(item, null, map, depth + 1, out object e) ? e : null);
				result = copy;
				return true;
			}
			if (!system && vt.IsSerializable && vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				object copy = Activator.CreateInstance(vt, true);
				CopyFields(v, copy, map, depth + 1);
				result = copy;
				return true;
			}
			return false;
		}
	}
}
