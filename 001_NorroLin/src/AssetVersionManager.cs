using System;
using System.Collections.Generic;
using Torravan;

// Version management class that retains additional information
public class AssetVersionManager : VersionManager
{
	/// <summary>
	/// Decides whether an item is queued for update now or, when its file exists, queued for
	/// deletion.
	/// </summary>
	private Predicate<VersionManagerItem> NeedSyncItemNow;
	protected Predicate<VersionManagerItem> ItemFileExists;
	protected Dictionary<string, VersionManagerItem> needDeletes = new Dictionary<string, VersionManagerItem>();

	public AssetVersionManager(string name, Predicate<VersionManagerItem> needSyncItemNowCondition,  Predicate<VersionManagerItem> isItemFileExistsCondition) : base(name)
	{
		NeedSyncItemNow = needSyncItemNowCondition;
		ItemFileExists = isItemFileExistsCondition;
	}

	/// <summary>
	/// Returns a copy each time, so changes to the list do not affect the pending-delete set.
	/// </summary>
	public IList<VersionManagerItem> needDeleteList
	{
		get
		{
			return new List<VersionManagerItem>(needDeletes.Values);
		}
	}

	public bool Import(List<HttpGetAssetManifestResponse.Resources> resources)
	{
		needDeletes.Clear();
		Dictionary<string, VersionManagerItem> newItems = new Dictionary<string, VersionManagerItem>(resources.Count);
		for (int i = 0; i < resources.Count; ++i)
		{
			VersionManagerItem item = new VersionManagerItem(resources[i].name, resources[i].md5, resources[i].size);
			// Duplicate resource names throw on Add.
			newItems.Add(item.name, item);
		}
		return Import(newItems);
	}
	
	public void Reimport()
	{
		// Rebuilds items and the pending queues from the current statuses, so each is classified
		// again with the current config and files.
		needUpdates.Clear();
		needDeletes.Clear();
		Dictionary<string, VersionManagerItem> oldItems = items;
		items = new Dictionary<string, VersionManagerItem>();
		Dictionary<string, VersionManagerItem>.Enumerator iter;
		for(iter = oldItems.GetEnumerator(); iter.MoveNext();){
			VersionManagerItem item = iter.Current.Value;
			processItem(item, item.status);
		}
		// * Even if nothing is changed, save it again to ensure that nothing is wrong
		Save(true);
	}

	public int GetSize(string name)
	{
		VersionManagerItem item;
		if (items.TryGetValue(name, out item))
		{
			// Names must match the item keys exactly, including the leading slash.
			return item.size;
		}
		DebugUtils.LogError("tried to get file size for wrong file. " + name);
		return 0;
	}
	
	// 2013.5.27 mmmm, because only processing of On Update System Item at this function, there may be a meaning to set the property to be not changed with the name, but if it is not changed, it seems unnecessary well .... I will leave it for the time being, and also leave the meaning of withslash ...
	public void OnUpdateFile(string name, bool save = true)
	{
		OnUpdateItem(name, save);
	}

	public void OnDeleteFile(string name, bool save = true)
	{
		VersionManagerItem item;
		if (!items.TryGetValue(name, out item))
		{
			DebugUtils.LogError("tried to delete wrong file. " + name);
			return;
		}
		// Items that still need downloading are never deleted by this method.
		if (item.status == VersionManagerItem.Status.NEED_DOWNLOADING)
		{
			DebugUtils.LogError("tried to delete bad status file. " + name);
			return;
		}
		// MIGHT_UPDATED items keep their entry and only leave the pending-delete set.
		if (item.status == VersionManagerItem.Status.NEED_DELETE)
		{
			items.Remove(name);
		}
		needDeletes.Remove(name);
		if (save)
		{
			Save(true);
		}
		else
		{
			// Only marks the data dirty. The caller must save later.
			isDirty = true;
		}
	}

	// Some confusing updates added enum in VersionManagerItem Status and changed the process for it
	protected override void processItem(VersionManagerItem item, VersionManagerItem.Status status)
	{
		if (item.status != status)
		{
			// The status is changed by copying the item, not by mutating it.
			item = new VersionManagerItem(item, status);
		}
		switch (item.status)
		{
		case VersionManagerItem.Status.MIGHT_UPDATED: // already has file
			// Add throws if the name is already in items.
			items.Add(item.name, item);
			if (NeedSyncItemNow(item))
			{
				this.needUpdates[item.name] = item;
			}
			else if(ItemFileExists(item))
			{
				this.needDeletes[item.name] = item;
			}
			break;
		case VersionManagerItem.Status.NEED_DELETE:
			// NEED_DELETE items with no file are dropped from items entirely.
			if (ItemFileExists(item))
			{
				items[item.name] = item;
				this.needDeletes[item.name] = item; 
			}
			break;
		case VersionManagerItem.Status.NEED_DOWNLOADING: // doesn't have file
			if (ItemFileExists(item))
			{
				items[item.name] = item;
			}
			else
			{
				// need to be carefull for comparing instance because it could be infinite loop if T because of a bug
				this.processItem(item, VersionManagerItem.Status.MIGHT_UPDATED);
			}
			break;
		}
	}
}
