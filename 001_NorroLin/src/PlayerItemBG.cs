/*
 * Shows only a player's rarity background as a pooled tile. Spawn takes the tile from "MainUIPool"
 * and calls Init, which resolves the rarity config and requests the background download. The
 * download callback then sets the base texture and reports the player.
 */
using System;

using UnityEngine;

using FOX3api;
using Torravan;

public class PlayerItemBG : MonoBehaviour, ISpawnable
{
    [SerializeField] private UITexture m_bgTex;

    private Action<Player> m_onLoadCallback;
    private Player m_player;

    private ConfigRarity m_configRarity;

    public static PlayerItemBG Spawn(Transform parent, Player player, Action<Player> onLoadCompleted)
    {
        var playerItemBGTransform = SpawnPoolUtility.SpawnUI("MainUIPool", SingletonMono<PlayerItemManager>.instance.prfPlayerItemBG, parent);
        var playerItemBG = playerItemBGTransform.GetComponent<PlayerItemBG>();
        playerItemBG.Init(player, onLoadCompleted);
        return playerItemBG;
    }

    public void Despawn()
    {
        // Unloads the texture and drops the callback, so a download that completes later reports
        // to no one.
        SpawnPoolUtility.DespawnUI("MainUIPool", transform);
        PlayerItemUtility.TryUnloadUITexture(m_bgTex);
        m_onLoadCallback = null;
    }

    private void OnDestroy()
    {
        PlayerItemUtility.TryUnloadUITexture(m_bgTex);
    }

    public void Init(Player player, Action<Player> onLoadCallback)
    {
        m_player = player;
        m_onLoadCallback = onLoadCallback;
        // The rarity config is kept because the download callback needs its id to load the
        // texture.
        m_configRarity = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId(player.rarity);

        SingletonMono<PlayerItemTextureLoader>.instance.DownloadPlayerItemBG(m_configRarity, OnPlayerItemBGDownloaded);
    }

    private void OnPlayerItemBGDownloaded()
    {
        m_bgTex.mainTexture = SingletonMono<PlayerItemTextureLoader>.instance.LoadPlayerIconBaseTexture(m_configRarity.id);

        if (m_onLoadCallback != null)
        {
            m_onLoadCallback(m_player);
        }
    }
}
