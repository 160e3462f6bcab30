/*
 * Resolves and loads, from asset bundles, the textures that make up player cards and icons. Each
 * Get...Info method builds a PlayerItemTextureAssetInfo from a folder, a size and an id. The
 * Download methods only make sure the bundles exist, counting completions before calling back. The
 * Load methods mount a bundle and return a Texture2D or pass it on. Textures loaded through
 * LoadTexture or LoadTextureAsync are remembered with their bundle name so that Unload can unmount
 * that bundle later.
 */
using System;
using UnityEngine;
using Torravan;
using System.Collections.Generic;
using FOX3api;

public class PlayerItemTextureLoader : SingletonMono<PlayerItemTextureLoader>
{
    /// <summary>
    /// Counts the bundles requested by DownloadPlayerTextures whose completion callback has not yet
    /// removed them.
    /// </summary>
    public int DownloadingCount
    {
        get { return downloadingItemSizes.Count; }
    }
    public int DownloadingSize { get; private set; }

    public bool UserPlayerTexturesSet { get { return userPlayerTexturesSet; } }

    private const string PLAYER_IMAGE_SMALL      = "PlayerImage/100x100/";
    private const string PLAYER_IMAGE_BIG        = "PlayerImage/440x660/";
    private const string PLAYER_IMAGE_COACH_SMALL = "PlayerImageCoach/100x140/";
    private const string PLAYER_IMAGE_COACH_BIG   = "PlayerImageCoach/440x660/";

    private const int EMBLEM_TYPE_KIN = 1;

    /// <summary>
    /// Maps each bundle name to its size, captured when the request is made. An entry is removed
    /// when its bundle finishes, and while it exists the same bundle is not requested again.
    /// </summary>
    private Dictionary<string, int> downloadingItemSizes = new Dictionary<string, int>();
    /// <summary>
    /// Scratch set of the bundles newly requested by the current DownloadPlayerTextures call; it is
    /// cleared at the start of each call.
    /// </summary>
    private HashSet<string> work = new HashSet<string>();
    /// <summary>
    /// Set only by SetUserPlayerTextures and never cleared.
    /// </summary>
    private bool userPlayerTexturesSet;
    /// <summary>
    /// Maps a texture's GetHashCode to the bundle it came from. Only LoadTexture and
    /// LoadTextureAsync fill it, and Unload looks textures up here.
    /// </summary>
    private Dictionary<int, string> m_loadedTextureAssetBundleNames;

    public static PlayerItemTextureLoader Create(GameObject go)
    {
        var instance = go.AddComponent<PlayerItemTextureLoader>();
        instance.Init();
        return instance;
    }

    void Init()
    {
        m_loadedTextureAssetBundleNames = new Dictionary<int, string>();
    }

    // 他プレイヤーはタップした時にダウンロードする
    public void DownloadPlayerTextures(List<int> playerIds)
    {
        var abLoader = AssetBundleLoader.instance;
        // work is a field, so the previous call's contents are dropped here before this call's new
        // bundles are collected.
        work.Clear();
        for (int i = 0; i < playerIds.Count; i++)
        {
            var playerId = playerIds[i];

            var texInfo = GetPlayerItemTextureInfo(playerId);
            var bundleName = texInfo.AssetBundleName;
            // Each player contributes a small and a big image bundle. A bundle that is already
            // pending, whether from an earlier call or an earlier player in this list, is skipped.
            if (!downloadingItemSizes.ContainsKey(texInfo.AssetBundleName))
            {
                // 容量は最初に取得して保持しておかないと、
                // Assetbundleのダウンロード完了時だと正しく取得できない
                downloadingItemSizes[bundleName] = abLoader.GetAssetBundleSize(bundleName);
                work.Add(bundleName);
            }

            var bigTexInfo = GetBigPlayerItemTextureAssetInfo(playerId);
            var bigTexBundleName = bigTexInfo.AssetBundleName;
            if (!downloadingItemSizes.ContainsKey(bigTexBundleName))
            {
                downloadingItemSizes[bigTexBundleName] = abLoader.GetAssetBundleSize(bigTexBundleName);
                work.Add(bigTexBundleName);
            }
        }
        // Requests are sent only after the loop, one per distinct new bundle; each completion
        // removes its own name, which lowers DownloadingCount.
        foreach (var bundleName in work)
        {
            //NOTE:以前は戻り値のカウントによって進捗ダイアログを管理していたが、
            // 複数のプレイヤー情報ダイアログや担当カントク情報ダイアログが非同期処理を待ちながら画像を取得することで
            // 期待する戻り値が取得できず、結果ダイアログが決して閉じないバグが発生していたので
            // ここでの状態管理はしないように変更 #2813
            BundleResource.EnsureAssetBundleExistsAsync(
                bundleName,
                () =>
                {
                    downloadingItemSizes.Remove(bundleName);
                    return;
                }
            );
        }
    }

    public void DownloadPlayerItemBigResources(Player player, Action<Player> downloadCallback)
    {
        var infoPlayer = PlayerProxy.instance.GetPlayerByConfigId(player.id);
        bool isCoach = PlayerProxy.isPlayerCoach(infoPlayer);

        // A normal player gets seven requests: big image, belt, frame line, background, frame
        // plate, league emblem and club emblem. A coach gets only the big image.
        int downloadingCount = isCoach ? 1 : 7;

        // Every request below shares this callback. Each completion lowers the captured count, and
        // the one that brings it to zero, for example the seventh of seven, calls downloadCallback
        // with the player.
        Action downloadCounter = () =>
        {
            downloadingCount--;
            if(downloadingCount <= 0 && downloadCallback != null)
            {
                downloadCallback(player);
            }
            return ;
        };

        var bigTexInfo = GetBigPlayerItemTextureAssetInfo(player.id);
        // The big image is requested first, so a coach's single request has already been sent when
        // the method returns below.
        BundleResource.EnsureAssetBundleExistsAsync(bigTexInfo.AssetBundleName, downloadCounter);

        if (isCoach)
        {
            return;
        }

        // The rarity config supplies iconEmblemType, which decides between the plain emblem and
        // the _lbg variant.
        var cr = PlayerProxy.instance.GetConfigRarityForId(player.rarity);

        //色付きのリボン。世界、クラブ。
        bigTexInfo = GetBeltAssetInfo(player.rarity, PlayerItemBig.GetColorBeltType(player.rarity) == PlayerItemEnums.ColorBeltType.WORLD);
        BundleResource.EnsureAssetBundleExistsAsync(bigTexInfo.AssetBundleName, downloadCounter);

        //枠。
        bigTexInfo = GetPlayerItemFrameLineAssetInfo(player.rarity);
        BundleResource.EnsureAssetBundleExistsAsync(bigTexInfo.AssetBundleName, downloadCounter);

        //BG
        bigTexInfo = GetPlayerBGAssetInfo(player.rarity);
        BundleResource.EnsureAssetBundleExistsAsync(bigTexInfo.AssetBundleName, downloadCounter);

        //素材充実で追加されたもの（別名、エディット枠と云う）
        bigTexInfo = GetPlayerFrameAssetInfo(player.rarity, infoPlayer.photoType);
        BundleResource.EnsureAssetBundleExistsAsync(bigTexInfo.AssetBundleName, downloadCounter);

        // クラブとワールドの大きなエンブレム
        bigTexInfo = GetEmblemAssetInfo(infoPlayer.leagueId, cr.iconEmblemType, GetPlayerLeagueIconPath);
        // The league and club emblems go through GetEmblemAssetInfo, so a missing _lbg bundle
        // falls back to the plain one before the request is made.
        BundleResource.EnsureAssetBundleExistsAsync(bigTexInfo.AssetBundleName, downloadCounter);
        bigTexInfo = GetEmblemAssetInfo(infoPlayer.teamId, cr.iconEmblemType, GetPlayerClubIconAssetInfo);
        BundleResource.EnsureAssetBundleExistsAsync(bigTexInfo.AssetBundleName, downloadCounter);
    }

    public void DownloadPlayerItemResources(Player player, Action<Player> downloadCallback)
    {
        ProfilerUtility.BeginSample("PlayerItemTextureLoader::DownloadPlayerItemResources()");
        var prvPlayer = PlayerProxy.instance.GetPlayerByConfigId(player.id);
        var cr = PlayerProxy.instance.GetConfigRarityForId(player.rarity);
        bool isCoach = PlayerProxy.isPlayerCoach(prvPlayer);

        // The expected count comes from PlayerItem constants, not from counting the requests
        // below; a non-coach makes four or five requests depending on the position texture.
        int downloadCounter = isCoach ? PlayerItem.REQUIRED_ITEMS_FOR_COACH : PlayerItem.REQUIRED_ITEMS_FOR_PLAYER;

        Action downloadCountDown = () =>
        {
            downloadCounter--;
            if (downloadCounter <= 0 && downloadCallback != null)
            {
                downloadCallback(player);
            }
            return ;
        };

        // 選手IconImage。
        var texInfo = GetPlayerItemTextureInfo(player.id);
        BundleResource.EnsureAssetBundleExistsAsync(texInfo.AssetBundleName, downloadCountDown);
        // The profiler sample ends after the first request, so it covers only the lookups and the
        // icon request.
        ProfilerUtility.EndSample();

        if (isCoach)
        {
            return;
        }

        // Icon型BG。
        texInfo = GetPlayerIconBaseTextureInfo(cr.id);
        BundleResource.EnsureAssetBundleExistsAsync(texInfo.AssetBundleName, downloadCountDown);

        // Iconの枠。
        texInfo = GetPlayerIconFrameTextureInfo(cr.id);
        BundleResource.EnsureAssetBundleExistsAsync(texInfo.AssetBundleName, downloadCountDown);

        // Iconに貼る背番号ポジション画像
        texInfo = GetPlayerPositionTextureAssetInfo(prvPlayer.position1, isCoach);
        // isCoach is always false here, because coaches returned earlier. When the position lookup
        // fails, the info is invalid and no request is made, so only four completions reach the
        // counter.
        if (texInfo.IsValid())
        {
            BundleResource.EnsureAssetBundleExistsAsync(texInfo.AssetBundleName, downloadCountDown);
        }

        // チームエンブレム
        texInfo = GetEmblemAssetInfo(prvPlayer.teamId, cr.iconEmblemType, GetPlayerTeamEmblemAssetInfo);
        // Uses the 28x28 team emblem, with the same _lbg fallback as the big emblems.
        BundleResource.EnsureAssetBundleExistsAsync(texInfo.AssetBundleName, downloadCountDown);
    }

    // アイコン背景のダウンロードのみ、後処理関数をとる。
    public void DownloadPlayerItemBG(ConfigRarity cr, Action downloadCallback)
    {
        var      texInfo = GetPlayerIconBaseTextureInfo(cr.id);
        string   bundleName = texInfo.AssetBundleName;

        // The caller's callback is passed straight through, with no counting.
        BundleResource.EnsureAssetBundleExistsAsync(bundleName, downloadCallback);
    }


    public void Unload(Texture tex)
    {
        // The key must match the one recorded at load time. Textures loaded by other methods, such
        // as GetKadaiManagerItemTexture, are not in the map and only produce a warning.
        var id = tex.GetHashCode();
        if (!m_loadedTextureAssetBundleNames.ContainsKey(id))
        {
            DebugUtils.LogWarning("Trying to unload a texture not loaded with PlayerItemTextureLoader: " + tex.name);
            return;
        }
        BundleResource.UnmountAssetBundle(m_loadedTextureAssetBundleNames[id]);
    }

    public void SetUserPlayerTextures(List<int> playerIds)
    {
        // Only the first call has any effect; later calls return at once, even when they pass
        // different ids.
        if(userPlayerTexturesSet)
        {
            return;
        }
        userPlayerTexturesSet = true;
        DownloadPlayerTextures(playerIds);
    }

    #region load texture
    private void LoadTextureAsync(PlayerItemTextureAssetInfo texInfo, Action<Texture2D> action)
    {
        // The bundle name is recorded when the texture arrives and before the caller's action
        // runs, so Unload already works inside that action.
        BundleResource.MountAndLoadASync<Texture2D>(texInfo.AssetBundleName, texInfo.TexturePath,(tex)=>{
            m_loadedTextureAssetBundleNames[tex.GetHashCode()] = texInfo.AssetBundleName;
            action(tex);
        });
    }

    private Texture2D LoadTexture(PlayerItemTextureAssetInfo texInfo)
    {
        var ret = BundleResource.MountAndLoad<Texture2D>(texInfo.AssetBundleName,texInfo.TexturePath);
        // A null result is returned without being recorded.
        if(null!=ret)
        {
            m_loadedTextureAssetBundleNames[ret.GetHashCode()] = texInfo.AssetBundleName;
        }
        return ret;
    }

    public void LoadBigPlayerItemTexture(int id, Action<Texture2D> action)
    {
        LoadTextureAsync(GetBigPlayerItemTextureAssetInfo(id), action);
    }

    public PlayerItemTextureAssetInfo GetBigPlayerItemTextureAssetInfo(int id)
    {
        FOX3api.ConfigPlayer player = PlayerProxy.instance.GetPlayerByConfigId(id);
        bool isCoach = PlayerProxy.isPlayerCoach(player);
        string image_name = PlayerProxy.instance.GetImageNameForPlayerId(id);
        // Coaches and players use separate folders, and both use the image name from PlayerProxy
        // rather than the raw id.
        if (isCoach)
        {
            return new PlayerItemTextureAssetInfo(PLAYER_IMAGE_COACH_BIG + image_name);
        }
        else
        {
            return new PlayerItemTextureAssetInfo(PLAYER_IMAGE_BIG + image_name);
        }
    }

    // カントクマネージャー画面のカントクを読む
    private string GetKadaiManagerItemPath(int id, int type)
    {
        // For id 5 and type 2 this gives Init/KantokuImage/400x400/5_2.png. These textures are
        // loaded with BundleResource directly and are not recorded for Unload.
        string text = id.ToString() + "_" + type.ToString();
        return "Init/KantokuImage/400x400/" + text + ".png";
    }

    public Texture2D GetKadaiManagerItemTexture(int id, int type)
    {
        return BundleResource.Load<Texture2D>(GetKadaiManagerItemPath(id, type));
    }

    public void GetKadaiManagerItemTexture(int id, int type, Action<Texture2D> action)
    {
        BundleResource.LoadAsync<Texture2D>(GetKadaiManagerItemPath(id, type),action);
    }


    public void LoadClubColorBeltTexture(int rarityId, Action<Texture2D> action)
    {
        LoadTextureAsync(GetBeltAssetInfo(rarityId, false), action);
    }

    private PlayerItemTextureAssetInfo GetBeltAssetInfo(int rarityId, bool isWorld)
    {
        // For rarity 4, the world belt path is PlayerItemRarityBelt/72x628/4 and the club belt
        // path is PlayerItemRarityBelt/312x636/4.
        string filePath = isWorld ? "PlayerItemRarityBelt/72x628/" : "PlayerItemRarityBelt/312x636/";
        return new PlayerItemTextureAssetInfo(filePath + rarityId);
    }

    public void LoadWorldColorBeltTexture(int rarityId, Action<Texture2D> action)
    {
        LoadTextureAsync(GetBeltAssetInfo(rarityId, true), action);
    }

    public void LoadPlayerItemFrameLineTexture(int rarityId, Action<Texture2D> action)
    {
        LoadTextureAsync(GetPlayerItemFrameLineAssetInfo(rarityId), action);
    }

    private PlayerItemTextureAssetInfo GetPlayerItemFrameLineAssetInfo(int rarityId)
    {
        return new PlayerItemTextureAssetInfo("PlayerItemFrameLine/440x660/" + rarityId);
    }


    // 素材充実で、FrameLineのそとに枠が追加された 
    public void LoadPlayerItemFramePlateTexture(int rarityId, int photoTypeId, Action<Texture2D> action)
    {
        LoadTextureAsync(GetPlayerFrameAssetInfo(rarityId, photoTypeId), action);
    }

    private PlayerItemTextureAssetInfo GetPlayerFrameAssetInfo(int rarityId, int photoTypeId)
    {
        // Rarity and photo type are joined with an underscore, so rarity 3 with photo type 2
        // becomes PlayerItemFramePlate/440x660/3_2.
        return new PlayerItemTextureAssetInfo("PlayerItemFramePlate/440x660/" + rarityId + "_" + photoTypeId);
    }

    // 新素材。レアリティ別
    public void GetPlayerItemPlayerItemBG_RebirthEffectTexture(int effectType, int effectStep, Action<Texture2D> action)
    {
        // Effect type and step are joined the same way, for example type 1 step 3 gives
        // PlayerItemBG_RebirthEffect/440x660/1_3.
        var texInfo = new PlayerItemTextureAssetInfo("PlayerItemBG_RebirthEffect/440x660/" + effectType + "_" + effectStep);
        LoadTextureAsync(texInfo, action);
    }

    public void LoadPlayerItemBGTexture(int rarityId, Action<Texture2D> action)
    {
        LoadTextureAsync(GetPlayerBGAssetInfo(rarityId), action);
    }

    private PlayerItemTextureAssetInfo GetPlayerBGAssetInfo(int rarityId)
    {
        return new PlayerItemTextureAssetInfo("PlayerItemBG/440x660/" + rarityId);
    }

    private static PlayerItemTextureAssetInfo GetEmblemAssetInfo(int id, int emblemType, Func<int, int, PlayerItemTextureAssetInfo> pathHandler)
    {
        PlayerItemTextureAssetInfo ret = pathHandler(id, emblemType);
        // Only the KIN type (1) gets an existence check. If its _lbg bundle file is absent, the
        // handler is called again with type 0, which drops the suffix, so team 12 goes from
        // PlayerTeamEmblem/28x28/12_lbg to PlayerTeamEmblem/28x28/12. Any other type is returned
        // without a check.
        if (emblemType == EMBLEM_TYPE_KIN)
        {
            if (!BundleResource.AssetBundleFileExists(ret.AssetBundleName))
            {
                ret = pathHandler(id, 0);
            }
        }
        return ret;
    }

    public static PlayerItemTextureAssetInfo GetPlayerClubIconAssetInfo(int id, int emblemType)
    {
        // The three emblem path handlers differ only in folder, and each adds _lbg only for the
        // KIN type, which matches the fallback in GetEmblemAssetInfo.
        string specialSuffix = emblemType == EMBLEM_TYPE_KIN ? "_lbg" : string.Empty;
        return new PlayerItemTextureAssetInfo("PlayerTeamEmblem/52x52/" + id + specialSuffix);
    }

    private static PlayerItemTextureAssetInfo GetPlayerTeamEmblemAssetInfo(int id, int emblemType)
    {
        string specialSuffix = emblemType == EMBLEM_TYPE_KIN ? "_lbg" : string.Empty;
        return new PlayerItemTextureAssetInfo("PlayerTeamEmblem/28x28/" + id + specialSuffix);
    }

    public void LoadPlayerLeagueTexture(int id, int emblemType, Action<Texture2D> action)
    {
        LoadTextureAsync(GetEmblemAssetInfo(id, emblemType, GetPlayerLeagueIconPath), action);
    }

    private PlayerItemTextureAssetInfo GetPlayerLeagueIconPath(int id, int emblemType)
    {
        string specialSuffix = emblemType == EMBLEM_TYPE_KIN ? "_lbg" : string.Empty;
        return new PlayerItemTextureAssetInfo("Init/LeagueEmblem/52x52/" + id + specialSuffix);
    }

    public void LoadBigPlayerClubTexture(int id, int emblemType, Action<Texture2D> action)
    {
        LoadTextureAsync(GetEmblemAssetInfo(id, emblemType, GetPlayerClubIconAssetInfo), action);
    }

    public Texture2D GetBigPlayerClubTexture(int id, int emblemType)
    {
        var texInfo = GetEmblemAssetInfo(id, emblemType, GetPlayerClubIconAssetInfo);
        return LoadTexture(texInfo);
    }

    public Texture2D LoadPlayerTeamEmblemTexture(int id, int emblemType)
    {
        return LoadTexture(GetEmblemAssetInfo(id, emblemType, GetPlayerTeamEmblemAssetInfo));
    }

    public void GetRarityIconTexture(int id, Action<Texture2D> action)
    {
        LoadTextureAsync(new PlayerItemTextureAssetInfo("Init/SingleFiles/RarityIcon/120x120/" + id), action);
    }

    public void GetRebirthCountTexture(int id, Action<Texture2D> action)
    {
        // Same id in two sizes: 128x128 here and 64x64 in LoadRebirthCountTextureSmall.
        LoadTextureAsync(new PlayerItemTextureAssetInfo("Init/RebirthCount/128x128/" + id), action);
    }

    public void LoadRebirthCountTextureSmall(int id, Action<Texture2D> action)
    {
        LoadTextureAsync(new PlayerItemTextureAssetInfo("Init/RebirthCount/64x64/" + id), action);
    }

    private string GetPvpLeagueDivisionIconTextureName(int id)
    {
        return "Init/SingleFiles/PvpLeagueDivisionIcon/256x256/" + id.ToString() + ".png";
    }

    public Texture2D GetPvpLeagueDivisionIconTexture(int id)
    {
        // Loaded directly by path, so this texture is not recorded for Unload.
        return BundleResource.Load<Texture2D>(GetPvpLeagueDivisionIconTextureName(id));
    }

    public void GetPvpLeagueDivisionIconTexture(int id, Action<Texture2D> action)
    {
        BundleResource.LoadAsync<Texture2D>(GetPvpLeagueDivisionIconTextureName(id),action);
    }

    public PlayerItemTextureAssetInfo GetPlayerItemTextureInfo(int id)
    {
        ConfigPlayer player = PlayerProxy.instance.GetPlayerByConfigId(id);
        bool isCoach = PlayerProxy.isPlayerCoach(player);
        string image_name = PlayerProxy.instance.GetImageNameForPlayerId(id);

        // Coach icons come from the 100x140 folder and player icons from 100x100;
        // DownloadPlayerTextures also requests this info as the small bundle.
        if (isCoach)
        {
            return new PlayerItemTextureAssetInfo(PLAYER_IMAGE_COACH_SMALL + image_name);
        }
        else
        {
            return new PlayerItemTextureAssetInfo(PLAYER_IMAGE_SMALL + image_name);
        }
    }

    public void GetPlayerIconTextureAsync(int id, Action<Texture2D> action)
    {
        LoadTextureAsync(GetPlayerItemTextureInfo(id), action);
    }

    public Texture2D LoadPlayerIconTextureSync(int id)
    {
        return LoadTexture((GetPlayerItemTextureInfo(id)));
    }

    public Texture2D LoadPlayerIconBaseTexture(int id)
    {
        return LoadTexture(GetPlayerIconBaseTextureInfo(id));
    }

    private static PlayerItemTextureAssetInfo GetPlayerIconBaseTextureInfo(int id)
    {
        return new PlayerItemTextureAssetInfo("PlayerIconBG/100x140/" + id);
    }

    public Texture2D LoadPlayerIconFrameTexture(int id)
    {
        return LoadTexture(GetPlayerIconFrameTextureInfo(id));
    }

    private static PlayerItemTextureAssetInfo GetPlayerIconFrameTextureInfo(int id)
    {
        return new PlayerItemTextureAssetInfo("PlayerIconFrame/100x140/" + id);
    }

    public Texture2D LoadPlayerPositionTexture(int id, bool isCoach)
    {
        return LoadTexture(GetPlayerPositionTextureAssetInfo(id, isCoach));
    }

    private PlayerItemTextureAssetInfo GetPlayerPositionTextureAssetInfo(int id, bool isCoach)
    {
        string type_str = isCoach ? "coach" : "player";
        string     position_str = String.Empty;
        try
        {
            // Coaches map the id to a group and use the group's short name, while players use the
            // position's short name; a missing key makes the lookup throw.
            position_str = isCoach ?
                PlayerProxy.instance.GetGroupShortName(PlayerProxy.instance.GetGroupIdForPositionId(id)) :
                PlayerProxy.instance.GetPositionShortName(id);
        }
        catch (KeyNotFoundException)
        {
            // This empty info is what DownloadPlayerItemResources tests with IsValid, while
            // LoadPlayerPositionTexture passes it on to LoadTexture as is.
            return PlayerItemTextureAssetInfo.Empty();
        }

        // The short name is lowercased, so a player short name of GK gives
        // PlayerIconPosition/100x140/player_gk.
        return new PlayerItemTextureAssetInfo("PlayerIconPosition/100x140/" + type_str + "_" + position_str.ToLower());
    }

    public Texture2D LoadKadaiImageTexture(string imageName)
    {
        return LoadTexture(GetKadaiImageTextureInfo(imageName));
    }

    private PlayerItemTextureAssetInfo GetKadaiImageTextureInfo(string imageName)
    {
        return new PlayerItemTextureAssetInfo("Player_KadaiImage/160x160/" + imageName);
    }

    // 30pt角の国旗アイコン
    public Texture2D LoadNationalFlagImageTexture(int id)
    {
        return LoadTexture(GetNationalFlagTextureInfo(id));
    }

    private PlayerItemTextureAssetInfo GetNationalFlagTextureInfo(int id)
    {
        // The id is formatted into the 64x64 folder, so id 81 gives
        // Init/SingleFiles/NationalFlag/64x64/81.
        return new PlayerItemTextureAssetInfo(
            string.Format(
                    "Init/SingleFiles/NationalFlag/64x64/{0}",
                    id
            )
        );
    }
    #endregion
}
