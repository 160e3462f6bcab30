// Stand-in for PathologicalGames' SpawnPool (PoolManager): spawning instantiates through the engine or reuses a despawned instance; despawning deactivates and keeps it.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public class SpawnPool : MonoBehaviour
	{
		public string poolName = "";

		private readonly Dictionary<Transform, PrefabPool> prefabPools = new Dictionary<Transform, PrefabPool>();
		private readonly Dictionary<Transform, PrefabPool> spawnedFrom = new Dictionary<Transform, PrefabPool>();

		void Awake()
		{
			// An unnamed pool takes its GameObject's name without a trailing "Pool".
			if (string.IsNullOrEmpty(poolName))
			{
				poolName = gameObject.name.EndsWith("Pool") ? gameObject.name.Substring(0, gameObject.name.Length - 4) : gameObject.name;
			}
			PoolManager.Pools.Add(this);
		}

		void OnDestroy()
		{
			PoolManager.Pools.Remove(this);
		}

		public Transform Spawn(GameObject prefab)
		{
			return Spawn(prefab, null);
		}

		// The instance goes under parent, or under the pool when parent is null.
		public Transform Spawn(GameObject prefabObject, Transform parent)
		{
			Transform prefab = prefabObject.transform;
			PrefabPool prefabPool;
			if (!prefabPools.TryGetValue(prefab, out prefabPool))
			{
				prefabPool = new PrefabPool(prefab);
				prefabPools.Add(prefab, prefabPool);
			}
			Transform instance = prefabPool.SpawnInstance(parent != null ? parent : transform);
			spawnedFrom[instance] = prefabPool;
			return instance;
		}

		public void Despawn(Transform instance)
		{
			PrefabPool prefabPool;
			if (instance == null || !spawnedFrom.TryGetValue(instance, out prefabPool))
			{
				Debug.LogWarning("SpawnPool " + poolName + ": " + (instance == null ? "null" : instance.name) + " was not spawned by this pool.");
				return;
			}
			spawnedFrom.Remove(instance);
			prefabPool.DespawnInstance(instance, transform);
		}

		public bool IsSpawned(Transform instance)
		{
			return instance != null && spawnedFrom.ContainsKey(instance);
		}
	}
}
