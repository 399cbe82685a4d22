using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps one ObjectPool per prefab, kept across level loads; a recycled object goes back to the
/// pool it came from, or, if never handed out, to the pool whose prefab it is.
/// </summary>
public static class PoolManager {

	private static Transform root;

	private static Dictionary<GameObject, ObjectPool> pools = new Dictionary<GameObject, ObjectPool>();
	private static Dictionary<GameObject, ObjectPool> owners = new Dictionary<GameObject, ObjectPool>();

	public static T Request<T> (GameObject prefab, Transform parent) where T : Component {
		return Request<T>(prefab, parent, Vector3.zero, Quaternion.identity, Vector3.one);
	}

	/// <summary>
	/// Without a parent the object sits under the pool, which stays at the origin, so local is world.
	/// </summary>
	public static T Request<T> (GameObject prefab, Vector3 position, Quaternion rotation, Vector3 scale) where T : Component {
		return Request<T>(prefab, null, position, rotation, scale);
	}

	public static T Request<T> (GameObject prefab, Transform parent, Vector3 localPosition, Quaternion localRotation, Vector3 localScale) where T : Component {
		var pool = GetPool(prefab);
		var target = pool.Request(parent, localPosition, localRotation, localScale);
		owners[target] = pool;

		return target.GetComponent<T>();
	}

	public static void Recycle (GameObject target, float delay = 0f) {
		ObjectPool pool;
		if (!owners.TryGetValue(target, out pool) || !pool) {
			pool = owners[target] = GetPool(target);
		}

		pool.Recycle(target, delay);
	}

	private static ObjectPool GetPool (GameObject prefab) {
		ObjectPool pool;
		if (!pools.TryGetValue(prefab, out pool) || !pool) {
			if (!root) {
				root = new GameObject("_PoolManager").transform;
				Object.DontDestroyOnLoad(root.gameObject);
			}

			pool = new GameObject(prefab.name + " Pool").AddComponent<ObjectPool>();
			pool.transform.SetParent(root);
			pool.poolObject = prefab;
			pools[prefab] = pool;
		}

		return pool;
	}
}
