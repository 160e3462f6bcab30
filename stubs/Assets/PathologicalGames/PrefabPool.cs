// Stand-in for PathologicalGames' PrefabPool: the despawned instances of one prefab, kept for reuse.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public class PrefabPool
	{
		private readonly Transform prefab;

		private readonly List<Transform> despawned = new List<Transform>();

		public PrefabPool(Transform prefab)
		{
			this.prefab = prefab;
		}

		internal Transform SpawnInstance(Transform parent)
		{
			Transform instance = null;
			// Instances destroyed from outside while despawned are dropped.
			while (despawned.Count > 0 && instance == null)
			{
				instance = despawned[despawned.Count - 1];
				despawned.RemoveAt(despawned.Count - 1);
			}
			if (instance == null)
			{
				GameObject go = Object.Instantiate(prefab.gameObject) as GameObject;
				instance = go.transform;
			}
			instance.SetParent(parent, false);
			instance.gameObject.SetActive(true);
			return instance;
		}

		internal void DespawnInstance(Transform instance, Transform group)
		{
			instance.gameObject.SetActive(false);
			instance.SetParent(group, false);
			despawned.Add(instance);
		}
	}
}
