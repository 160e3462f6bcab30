/*
 * Keeps a saved list of named items for each manager key in a shared version database, and checks
 * that list against a new one. The constructor loads the list stored under the key into a
 * dictionary by name, or saves an empty list if there is none. Import compares each incoming item
 * with the stored one and passes every item to the subclass's processItem as DOWNLOADED,
 * NEEDS_UPDATE or DELETE. OnUpdateItem later marks one item downloaded, and Save writes the
 * dictionary back.
 */
using System.Collections.Generic;
using UnityEngine;
using Torravan;

public abstract class VersionManager
{
	/// <summary>
	/// Static, so every manager shares one flag, and a change made by one lets another's
	/// Save(force: false) write; Save's default force of true ignores it.
	/// </summary>
	protected static bool isDirty;

	protected string dbKey;

	protected Dictionary<string, VersionManagerItem> items;

	/// <summary>
	/// Import clears this and OnUpdateItem removes entries from it; needUpdateList returns a copy
	/// of its values.
	/// </summary>
	protected Dictionary<string, VersionManagerItem> needUpdates = new Dictionary<string, VersionManagerItem>();

	public VersionManager(string name)
	{
		isDirty = true;
		dbKey = name;
		VersionDatabase database = VersionData.GetDatabase();
		if (database.versionList == null)
		{
			database.versionList = new Dictionary<string, List<VersionManagerItem>>();
		}
		if (database.versionList.ContainsKey(dbKey))
		{
			List<VersionManagerItem> list = database.versionList[dbKey];
			items = new Dictionary<string, VersionManagerItem>();
			if (list == null)
			{
				// The key exists but holds null, so the empty dictionary is saved back and the key
				// gets an empty list.
				Save(force: true);
			}
			else
			{
				for (int i = 0; i < list.Count; i++)
				{
					VersionManagerItem versionManagerItem = list[i];
					// If two stored entries share a name, the later one wins.
					items[versionManagerItem.name] = versionManagerItem;
				}
			}
		}
		else
		{
			items = new Dictionary<string, VersionManagerItem>();
			Save(force: true);
		}
		if (database.additionalData == null)
		{
			database.additionalData = new Dictionary<string, string>();
		}
	}

	/// <summary>
	/// For DOWNLOADED the stored item is passed with its status kept; for NEEDS_UPDATE the incoming
	/// item is passed; for DELETE the stored item is passed.
	/// </summary>
	protected abstract void processItem(VersionManagerItem item, VersionManagerItem.Status status);

	public IList<VersionManagerItem> needUpdateList => new List<VersionManagerItem>(needUpdates.Values);

	public IList<VersionManagerItem> GetItems()
	{
		return new List<VersionManagerItem>(items.Values);
	}

	public void Clear()
	{
		if (items != null)
		{
			items.Clear();
		}
	}

	protected bool Import(Dictionary<string, VersionManagerItem> newItems)
	{
		needUpdates.Clear();
		Dictionary<string, VersionManagerItem> currentItems = items;
		// items starts empty and Import itself adds nothing to it, so the list saved at the end
		// holds only what processItem puts back.
		items = new Dictionary<string, VersionManagerItem>();
		using (Dictionary<string, VersionManagerItem>.Enumerator enumerator = newItems.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<string, VersionManagerItem> current = enumerator.Current;
				string key = current.Key;
				VersionManagerItem value = current.Value;
				if (currentItems.TryGetValue(key, out var value2))
				{
					// All three must hold to reuse the stored item: with equal md5, sizes 10 and
					// 10, and stored status DOWNLOADED, the old item stays; an incoming size of 12
					// sends the new item as NEEDS_UPDATE.
					if (value2.md5 == value.md5 && value2.size == value.size && value2.status == VersionManagerItem.Status.DOWNLOADED)
					{
						processItem(value2, VersionManagerItem.Status.DOWNLOADED);
					}
					else
					{
						processItem(value, VersionManagerItem.Status.NEEDS_UPDATE);
					}
					// Removing matched names leaves currentItems with only the names missing from
					// newItems, which the next loop reports as DELETE.
					currentItems.Remove(key);
				}
				else
				{
					processItem(value, VersionManagerItem.Status.NEEDS_UPDATE);
				}
			}
		}
		using (Dictionary<string, VersionManagerItem>.Enumerator remaining = currentItems.GetEnumerator())
		{
			while (remaining.MoveNext())
			{
				processItem(remaining.Current.Value, VersionManagerItem.Status.DELETE);
			}
		}
		Save();
		return true;
	}

	protected void OnUpdateItem(string name, bool save)
	{
		ProfilerUtility.BeginSample("VersionManager::OnUpdateItem()");
		if (items.TryGetValue(name, out var value))
		{
			// Only names present in items after the last Import can be marked; any other name just
			// logs a warning.
			value.status = VersionManagerItem.Status.DOWNLOADED;
			if (needUpdates.ContainsKey(name))
			{
				needUpdates.Remove(name);
			}
			if (save)
			{
				Save();
			}
			else
			{
				// Defers the write to a later Save.
				isDirty = true;
			}
		}
		else
		{
			DebugUtils.LogWarning("Item does not exist in VersionManager: " + name);
		}
		ProfilerUtility.EndSample();
	}

	public void Save(bool force = true)
	{
		ProfilerUtility.BeginSample("VersionManager::Save()");
		if (isDirty || force)
		{
			// Replaces the stored list with a copy of the current values, in dictionary order.
			VersionData.GetDatabase().versionList[dbKey] = new List<VersionManagerItem>(items.Values);
			VersionData.GetInstance().Save();
			isDirty = false;
		}
		ProfilerUtility.EndSample();
	}

	public static string GetAdditionalData(string name)
	{
		// Returns null when the name is missing or no dictionary exists yet.
		Dictionary<string, string> additionalData = VersionData.GetDatabase().additionalData;
		if (additionalData != null && additionalData.ContainsKey(name))
		{
			return additionalData[name];
		}
		return null;
	}

	public static void SetAdditionalData(string name, string value)
	{
		VersionDatabase database = VersionData.GetDatabase();
		database.additionalData[name] = value;
		// Only marks the data dirty; nothing is written until some Save runs.
		isDirty = true;
	}

	public static void DeleteVersionManager(string versionManagerName)
	{
		Dictionary<string, List<VersionManagerItem>> versionList = VersionData.GetDatabase().versionList;
		if (!versionList.ContainsKey(versionManagerName))
		{
			DebugUtils.LogWarning("Can't find the version manager for " + versionManagerName);
		}
		else
		{
			// Removes the key from the in-memory database only; it is not saved here.
			versionList.Remove(versionManagerName);
		}
	}
}
