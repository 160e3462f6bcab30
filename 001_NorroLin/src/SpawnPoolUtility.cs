using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

/// <summary>
/// Spawning UI objects from the named pools and putting them back.
/// </summary>
public static class SpawnPoolUtility
{
	/// <summary>
	/// Spawns the prefab under the parent with a zero local position and unit scale. The pool is
	/// made on first use if the scene has none of that name.
	/// </summary>
	public static Transform SpawnUI(string poolName, GameObject prefab, Transform parent)
	{
		Transform t = GetPool(poolName).Spawn(prefab, parent);
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		t.gameObject.layer = (parent != null) ? parent.gameObject.layer : t.gameObject.layer;
		return t;
	}

	/// <summary>
	/// Returns the object to its pool; one that was not spawned from the pool is destroyed.
	/// </summary>
	public static void DespawnUI(string poolName, Transform t)
	{
		if (t == null)
		{
			return;
		}
		SpawnPool pool;
		if (PoolManager.Pools.TryGetValue(poolName, out pool) && pool.IsSpawned(t))
		{
			pool.Despawn(t);
		}
		else
		{
			Object.Destroy(t.gameObject);
		}
	}

	public static void DespawnUIItems(string poolName, List<Transform> items)
	{
		foreach (Transform t in items)
		{
			DespawnUI(poolName, t);
		}
	}

	public static void Despawn(ISpawnable item)
	{
		if (item != null)
		{
			item.Despawn();
		}
	}

	/// <summary>
	/// The collection itself is left as it is.
	/// </summary>
	public static void DespawnItems<T>(IEnumerable<T> items) where T : ISpawnable
	{
		List<T> copy = new List<T>(items);
		foreach (T item in copy)
		{
			if (item != null)
			{
				item.Despawn();
			}
		}
	}

	/// <summary>
	/// Does nothing for a missing or already destroyed object.
	/// </summary>
	public static void SafeDespawn<T>(T item) where T : Component, ISpawnable
	{
		if (item != null)
		{
			item.Despawn();
		}
	}

	private static SpawnPool GetPool(string poolName)
	{
		SpawnPool pool;
		if (!PoolManager.Pools.TryGetValue(poolName, out pool))
		{
			pool = PoolManager.Pools.Create(poolName);
		}
		return pool;
	}
}
