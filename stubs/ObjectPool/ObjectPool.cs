// Stands in for the ObjectPool script: spawned copies of a prefab are recycled (kept inactive) and reused.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool
{
	static readonly Dictionary<Component, List<Component>> pools = new Dictionary<Component, List<Component>>();
	static readonly Dictionary<Component, Component> spawned = new Dictionary<Component, Component>();

	// Makes a pool for the prefab holding initialSize inactive copies made up front.
	public static void CreatePool<T>(T prefab, int initialSize = 0) where T : Component
	{
		if (pools.ContainsKey(prefab)) return;
		List<Component> pool = new List<Component>();
		pools[prefab] = pool;
		for (int i = 0; i < initialSize; i++)
		{
			T obj = Make(prefab, prefab.transform.position, prefab.transform.rotation);
			obj.gameObject.SetActive(false);
			pool.Add(obj);
		}
	}

	// A new copy; one of a pooled prefab remembers its pool.
	static T Make<T>(T prefab, Vector3 position, Quaternion rotation) where T : Component
	{
		T obj = Object.Instantiate(prefab, position, rotation);
		if (pools.ContainsKey(prefab)) spawned[obj] = prefab;
		return obj;
	}

	public static T Spawn<T>(T prefab) where T : Component
	{
		return Spawn(prefab, prefab.transform.position, prefab.transform.rotation);
	}

	public static T Spawn<T>(T prefab, Vector3 position) where T : Component
	{
		return Spawn(prefab, position, prefab.transform.rotation);
	}

	// Reuses a recycled copy if the prefab's pool holds one, else makes a new copy; it comes out placed and active.
	public static T Spawn<T>(T prefab, Vector3 position, Quaternion rotation) where T : Component
	{
		List<Component> pool;
		T obj = null;
		if (pools.TryGetValue(prefab, out pool))
		{
			pool.RemoveAll(c => c == null);
			if (pool.Count > 0)
			{
				obj = (T)pool[pool.Count - 1];
				pool.RemoveAt(pool.Count - 1);
			}
		}
		if (obj == null) return Make(prefab, position, rotation);
		obj.transform.position = position;
		obj.transform.rotation = rotation;
		obj.gameObject.SetActive(true);
		return obj;
	}

	// A copy spawned from a pool goes back to it inactive; anything else is destroyed.
	public static void Recycle<T>(T obj) where T : Component
	{
		Component prefab;
		if (spawned.TryGetValue(obj, out prefab) && prefab != null && pools.ContainsKey(prefab))
		{
			obj.gameObject.SetActive(false);
			if (!pools[prefab].Contains(obj)) pools[prefab].Add(obj);
		}
		else
		{
			Object.Destroy(obj.gameObject);
		}
	}
}

public static class ObjectPoolExtensions
{
	public static void CreatePool<T>(this T prefab) where T : Component { ObjectPool.CreatePool(prefab); }
	public static T Spawn<T>(this T prefab, Vector3 position) where T : Component { return ObjectPool.Spawn(prefab, position); }
	public static T Spawn<T>(this T prefab, Vector3 position, Quaternion rotation) where T : Component { return ObjectPool.Spawn(prefab, position, rotation); }
	public static void Recycle<T>(this T obj) where T : Component { ObjectPool.Recycle(obj); }
}
