/*
 * Tracks master data files by name, md5 and length on top of VersionManager. Import converts the
 * server's descriptors into VersionManagerItem entries and hands them to the base Import, which
 * calls processItem to decide what happens to each entry. DeleteItems drops the given names and
 * saves only when something was actually removed.
 */
using System.Collections.Generic;

public class MasterDataVersionManager : VersionManager
{
    public MasterDataVersionManager() : base("MasterData") { }

    public void DeleteItems(List<string> keys)
    {
        var hasChanges = false;
        for (int i = 0, count = keys.Count; i < count; i++)
        {
            string key = keys[i];

            // Names that are not present are ignored, so hasChanges is set only by a real removal.
            if (items.ContainsKey(key))
            {
                items.Remove(key);
                hasChanges = true;
            }
        }

        if (hasChanges)
        {
            // One Save follows all the removals, and no save happens when no key matched.
            Save(true);
        }
    }

    public bool Import(Dictionary<string, HttpGetMasterDataItem> masterDataNameToDescriptor)
    {
        Dictionary<string, VersionManagerItem> masterDataNameToDescriptorToVersionManager = new Dictionary<string, VersionManagerItem> (masterDataNameToDescriptor.Count);
        
        foreach (KeyValuePair<string, HttpGetMasterDataItem> keyValue in masterDataNameToDescriptor)
        {
            // Each descriptor keeps its dictionary key as its name, along with its md5 and length.
            var converted = new VersionManagerItem(keyValue.Key, keyValue.Value.md5, keyValue.Value.length);
            masterDataNameToDescriptorToVersionManager.Add(converted.name, converted);
        }

        return base.Import(masterDataNameToDescriptorToVersionManager);
    }

    public void OnUpdate(string name, bool save = true)
    {
        OnUpdateItem(name, save);
    }

    protected override void processItem(VersionManagerItem item, VersionManagerItem.Status status)
    {
        // Some item overrides may not require a status update
        if (item.status != status)
        {
            // An item that already has the requested status is reused as is; otherwise a copy
            // carrying the new status takes its place.
            item = new VersionManagerItem(item, status);
        }

        switch (item.status)
        {
            // DOWNLOAD records the item both as known and as needing an update, SKIP records it as
            // known only, and DELETE changes neither dictionary here.
            case VersionManagerItem.Status.DOWNLOAD:
                {
                    items[item.name] = item;
                    needUpdates[item.name] = item;
                    break;
                }

            case VersionManagerItem.Status.DELETE:
                {
                    break;
                }

            case VersionManagerItem.Status.SKIP:
                {
                    items[item.name] = item;
                    break;
                }
        }
    }
}
