/*
 * Holds three player-item prefabs loaded from asset bundles and a path-keyed cache of shared
 * textures. AddSingleTextrue mounts the bundle derived from a texture path and records the texture
 * only when mounting calls back. GetSingleTextrue reads that record. ClearCachedSingleTexture
 * unmounts and drops the entries flagged isDestroyBeforeMatch and keeps the rest. A coroutine
 * walks the local players, resuming at currentCount, and requests icon and big-item textures whose
 * bundle files are not present yet.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Menu;
using System;
using Torravan;
using FOX3api;

public class PlayerItemManager : SingletonMono<PlayerItemManager>
{
    /// <summary>
    /// One cache entry: the texture, and whether ClearCachedSingleTexture should unmount its bundle
    /// and drop it.
    /// </summary>
    public class SingleTextureCache
    {
        public bool isDestroyBeforeMatch;
        public Texture2D texture;
    }

    public  GameObject prfPlayerItem;
    public  GameObject prfPlayerItemBig;
    public  GameObject prfPlayerItemBG;

    /*	variables for loading mypage textures;	*/
    private int currentCount = 0;
    /// <summary>
    /// Filled once from PlayerProxy by LoadPlayerTexture. currentCount indexes into it and is never
    /// reset, so a restarted coroutine continues from where the last one stopped.
    /// </summary>
    private Player[] players = null;

    /* 以path為key，來快取共用圖；避免被重複Unload，導致DrawCall增加 */
    private Dictionary<string, SingleTextureCache> singleTextureCache = new Dictionary<string, SingleTextureCache>();

    /// <summary>
    /// Adds the manager to go and fills the prefab fields at once; Init is private, so in the code
    /// here this is the only path that loads them.
    /// </summary>
    public static PlayerItemManager Create(GameObject go)
    {
        PlayerItemManager pim = go.AddComponent<PlayerItemManager>();
        pim.Init();
        return pim;
    }

    private void Init()
    {
        prfPlayerItem = BundleResource.Load<GameObject>("Prefabs/SceneUI/PlayerItem/PlayerItem.prefab");
        prfPlayerItemBig = BundleResource.Load<GameObject>("Prefabs/SceneUI/PlayerItem/PlayerItemBig.prefab");
        prfPlayerItemBG = BundleResource.Load<GameObject>("Prefabs/SceneUI/PlayerItem/PlayerItemBG.prefab");
    }

    public Texture2D GetSingleTextrue(string path)
    {
        // Returns null for unknown paths, and also for a path whose bundle mount has not called
        // back yet.
        if (singleTextureCache.ContainsKey(path))
        {
            return singleTextureCache[path].texture;
        }
        return null;
    }

    public void AddSingleTextrue(string path, Texture2D tex, bool isDestroyBeforeMatch)
    {
        if (!singleTextureCache.ContainsKey(path))
        {
            // The bundle name comes from the key, for example "UI/Icon.png" becomes
            // "ui/icon.unity3d"; ClearCachedSingleTexture derives the same name to unmount it.
            string pathLower = path.Replace(".png", ".unity3d");
            pathLower = pathLower.ToLower();
            // The entry exists only once the mount completes; until then GetSingleTextrue returns
            // null for this path.
            BundleResource.MountAssetBundle(pathLower, () =>
            {
                SingleTextureCache data = new SingleTextureCache();
                data.isDestroyBeforeMatch = isDestroyBeforeMatch;
                data.texture = tex;
                singleTextureCache[path] = data;
            });
        }
    }

    public void ClearCachedSingleTexture()
    {
        // Survivors are collected in a new dictionary rather than removed during the foreach,
        // which would invalidate the enumerator.
        Dictionary<string, SingleTextureCache> dic = new Dictionary<string, SingleTextureCache>();
        foreach (var pair in singleTextureCache)
        {
            var key = pair.Key;
            var singleTextureData = pair.Value;
            if (singleTextureData.isDestroyBeforeMatch)
            {
                string pathLower = pair.Key.Replace(".png", ".unity3d");
                pathLower = pathLower.ToLower();
                BundleResource.UnmountAssetBundle(pathLower);
            }
            else
            {
                dic.Add(key, singleTextureData);
            }
        }
        singleTextureCache = dic;
    }

    #region	for mypage

    IEnumerator LoadPlayerTexture()
    {
        if (players == null)
        {
            // Polls every 0.2 s until the proxy is ready, then takes the player list once.
            while (!PlayerProxy.instance.isReady)
            {
                yield return new WaitForSeconds(0.2f);
            }

            players = PlayerProxy.instance.GetLocalPlayers(true);
            yield return new WaitForSeconds(0.1f);
        }

        while (currentCount < players.Length)
        {
            Player player = players[currentCount];
            PlayerItemTextureAssetInfo assetInfo = PlayerItemTextureLoader.instance.GetPlayerItemTextureInfo(player.id);

            string path = assetInfo.AssetBundleName;

            // A download is requested only when the player's bundle file is missing. The empty
            // callback discards the returned texture, and the 0.1 s wait spaces out the requests.
            if (BundleResource.AssetBundleFileExists(path) == false)
            {
                PlayerItemTextureLoader.instance.GetPlayerIconTextureAsync(player.id, (Texture2D tex) =>
                {
                });
                yield return new WaitForSeconds(0.1f);
            }
            PlayerItemTextureAssetInfo bigItemAssetInfo = PlayerItemTextureLoader.instance.GetBigPlayerItemTextureAssetInfo(player.id);

            if (BundleResource.AssetBundleFileExists(bigItemAssetInfo.AssetBundleName) == false)
            {
                PlayerItemTextureLoader.instance.LoadBigPlayerItemTexture(player.id, (Texture2D tex) =>
                {
                });
                yield return new WaitForSeconds(0.1f);
            }

            currentCount++;
        }
        yield return null;
    }

    private void Update()
    {
    }
}
#endregion
