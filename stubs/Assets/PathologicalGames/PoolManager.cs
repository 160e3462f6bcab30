// Stand-in for PathologicalGames' PoolManager: the pools in the scene by name.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	/// <summary>
	/// Pools live in one static name-to-pool dictionary; on a duplicate name, Create and Add keep
	/// the first pool, and Remove drops an entry only while it still maps to that pool.
	/// </summary>
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	public class SpawnPoolsDict
	{
		private readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

		public bool TryGetValue(string poolName, out SpawnPool spawnPool)
		{
			return pools.TryGetValue(poolName, out spawnPool);
		}

		// Makes a pool on a new GameObject named poolName + "Pool".
		public SpawnPool Create(string poolName)
		{
			GameObject go = new GameObject(poolName + "Pool");
			SpawnPool pool = go.AddComponent<SpawnPool>();
			pool.poolName = poolName;
			if (!pools.ContainsKey(poolName))
			{
				pools.Add(poolName, pool);
			}
			return pool;
		}

		internal void Add(SpawnPool pool)
		{
			if (pools.ContainsKey(pool.poolName))
			{
				Debug.LogWarning("PoolManager: a pool named " + pool.poolName + " already exists.");
				return;
			}
			pools.Add(pool.poolName, pool);
		}

		internal void Remove(SpawnPool pool)
		{
			SpawnPool current;
			if (pools.TryGetValue(pool.poolName, out current) && current == pool)
			{
				pools.Remove(pool.poolName);
			}
		}
	}
}
