/*
 * Builds and fills an NGUI player card. Create instantiates the card from the manager's prefab and
 * Spawn takes it from the "MainUIPool" pool; both then call Init, which caches the card's child
 * widgets and hands off to SetPlayer. SetPlayer sets labels, colours and visibility from the
 * player's config and rarity data, hides the icon, and asks PlayerItemTextureLoader to download
 * resources. When the download finishes, OnPlayerResourceDownloaded assigns the textures, and
 * InvokeCompleteCallback shows the icon and reports the player id. Coaches get their own portrait
 * texture and no rating, rebirth, emblem or position, while despawning or destroying the card
 * unloads its textures.
 */
using System;
using UnityEngine;
using FOX3api;
using Torravan;

[RequireComponent(typeof (PlayerItemDragDrop), typeof (PlayerItemLongTap))]
public class PlayerItem : BasePlayerItem
{
    [SerializeField] private UITexture texPlayer;
    [SerializeField] private UITexture texPlayerCoach;

    [SerializeField] private UILabel potentialRate;
    [SerializeField] private UISprite potentialBar;

    [SerializeField] private UILabel uiRebirth;

    [SerializeField] private UISprite uiSelectionColorSprite;
    [SerializeField] private UITexture clearBackground;

    public static readonly int REQUIRED_ITEMS_FOR_PLAYER = 5;
    public static readonly int REQUIRED_ITEMS_FOR_COACH = 1;

    private OnLoadCompletedDelegate onLoadCompleted;

    private UISprite texPositionNew;
    private UITexture texPosition;
    private UITexture texEmblem;
    private UITexture texBackground;
    private UITexture texFrame;

    private UILabel labelLevelTitle;
    private UILabel labelLevel;
    private UILabel labelName;

    /// <summary>
    /// Instantiates a new card as an NGUI child of parent and fills it through Init; with the
    /// default null callback, nothing is notified when loading finishes.
    /// </summary>
    public static PlayerItem Create(GameObject parent, Player player, OnLoadCompletedDelegate onLoadCompleted = null)
    {
        ProfilerUtility.BeginSample("PlayerItem Create()");
        GameObject newPlayerItem = NGUITools.AddChild(parent, SingletonMono<PlayerItemManager>.instance.prfPlayerItem);
        var playerItem = newPlayerItem.GetComponent<PlayerItem>();
        playerItem.Init(playerItem, player, onLoadCompleted);
        ProfilerUtility.EndSample();
        return playerItem;
    }

    /// <summary>
    /// Reuses a pooled card. After Init, the best/bad position icons and the captain icon are
    /// switched off so a reused instance does not keep them from its previous player.
    /// </summary>
    public static PlayerItem Spawn(Transform parent, Player player, OnLoadCompletedDelegate onLoadCompleted)
    {
        ProfilerUtility.BeginSample("PlayerItem Spawn()");

        Transform playerItemTransform = SpawnPoolUtility.SpawnUI("MainUIPool", SingletonMono<PlayerItemManager>.instance.prfPlayerItem, parent);
        var playerItem = playerItemTransform.GetComponent<PlayerItem>();
        playerItem.Init(playerItem, player, onLoadCompleted);
        playerItem.SetSpecialIcon(PlayerItemEnums.SpecialIconImages.PositionBest, false);
        playerItem.SetSpecialIcon(PlayerItemEnums.SpecialIconImages.PositionBad, false);
        playerItem.SetCaptainIconEnable(false);

        ProfilerUtility.EndSample();
        return playerItem;
    }

    /// <summary>
    /// Restores the colours and objects that SetPlayer and SetSelectionInfo may have changed, then
    /// unloads the textures. Clearing player makes the next SetPlayer count as a different player,
    /// so textures are downloaded again.
    /// </summary>
    protected override void DespawnPlayerItem()
    {
        base.DespawnPlayerItem();

        clearBackground.gameObject.SetActive(false);
        labelLevelTitle.color = Color.black;
        labelLevel.color = Color.black;
        potentialBar.color = Color.white;
        uiSelectionColorSprite.gameObject.SetActive(false);
        UnloadTextures();
        player = null;
    }

    /// <summary>
    /// Unloads the textures also when the card is destroyed without being despawned.
    /// </summary>
    private void OnDestroy()
    {
        UnloadTextures();
    }

    private void UnloadTextures()
    {
        PlayerItemUtility.TryUnloadUITexture(texBackground);
        PlayerItemUtility.TryUnloadUITexture(texFrame);
        PlayerItemUtility.TryUnloadUITexture(texEmblem);
        PlayerItemUtility.TryUnloadUITexture(texPosition);
        PlayerItemUtility.TryUnloadUITexture(texPlayerCoach);
        PlayerItemUtility.TryUnloadUITexture(texPlayer);
    }

    /// <summary>
    /// Must run before SetPlayer, which writes to the widgets cached here from fixed child paths. A
    /// missing child leads to a null reference here. The object name joins the ids, so id 12 with
    /// inventory id 340 gives "PlayerItem_12_340".
    /// </summary>
    public void Init(PlayerItem playerItem, Player player, OnLoadCompletedDelegate onLoadCompleted)
    {
        var root = GetIconRoot();
        texPosition = root.FindChild("Parts/PlayerIconPosition").GetComponent<UITexture>();
        texPositionNew = root.FindChild("Parts/PlayerIconPosition_new").GetComponent<UISprite>();
        texEmblem = root.FindChild("Parts/PlayerIconEmblem").GetComponent<UITexture>();
        texBackground = root.FindChild("Parts/PlayerIconBase").GetComponent<UITexture>();
        texFrame = root.FindChild("Parts/PlayerIconFrame").GetComponent<UITexture>();
        labelLevel = root.FindChild("Parts/Level").GetComponent<UILabel>();
        labelName = root.FindChild("Parts/Name").GetComponent<UILabel>();
        labelLevelTitle = root.FindChild("Parts/Lv").GetComponent<UILabel>();

        playerItem.name = "PlayerItem_" + player.id + "_" + player.inventoryId;
        playerItem.SetPlayer(player, onLoadCompleted);
    }

    /// <summary>
    /// Hides the level label, rebirth label and level max star icon of this player.
    /// </summary>
    public void HideNotFlatteningLabels()
    {
        labelLevel.gameObject.SetActive(false);
        uiRebirth.gameObject.SetActive(false);
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.LevelMax, false);
    }

    #region Public Setters
    public override void SetPlayer(Player player)
    {
        SetPlayer(player, null);
    }

    /// <summary>
    /// Enabling is refused with a warning for coaches; disabling always goes through.
    /// </summary>
    public void EnableBackground(bool enabled)
    {
        if (enabled && IsCoach())
        {
            DebugUtils.LogWarning("Sorry, Coach PlayerItems don't have backgrounds");
            return;
        }
        texBackground.gameObject.SetActive(enabled);
    }

    public void EnableClearBackground(bool enabled)
    {
        clearBackground.gameObject.SetActive(enabled);
    }

    public void SetPlayer(Player player, OnLoadCompletedDelegate onLoadCompleted)
    {
        // Compared before this.player is overwritten. A null previous player, a different id or a
        // different rarity triggers a new texture download; otherwise the current textures are
        // kept.
        var isDifferentPlayer = this.player == null || this.player.id != player.id || this.player.rarity != player.rarity;
        this.player = player;
        InventoryId = player.inventoryId;
        this.onLoadCompleted = onLoadCompleted;

        SetPlayerConfigPlayerAndRarity();

        ProfilerUtility.BeginSample("PlayerItem.SetPlayer = " + configPlayer.nameShort + "_" + player.rarity);
        ResetVisuals();
        var isCoach = IsCoach();
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.LevelMax, isMaxLevelPlayer && !isCoach);
        // Max-level players and coaches get empty level text. Other players show their level
        // raised to at least MIN_PLAYER_LEVEL, so level 0 with a minimum of 1 shows "1".
        labelLevel.text = isMaxLevelPlayer || isCoach ? string.Empty : Mathf.Max(player.level, SingletonMono<PlayerProxy>.instance.MIN_PLAYER_LEVEL).ToString();
        labelLevel.gameObject.SetActive(!isMaxLevelPlayer);
        labelLevelTitle.gameObject.SetActive(!isMaxLevelPlayer);
        // Limited rarities tint both level labels. SetSelectionInfo runs later and can replace
        // this tint.
        if (cr.IsLimited())
        {
            var color = cr.itemLimitedTextColor.RGBAToColor();
            labelLevelTitle.color = labelLevel.color = color;
        }
        SetPlayerByConfigPlayerId(player.id);
        SetSpecialIconSetup(IconSetup);

        texBackground.gameObject.SetActive(!isCoach);
        texFrame.gameObject.SetActive(!isCoach);
        texPlayer.gameObject.SetActive(!isCoach);
        texPlayerCoach.gameObject.SetActive(isCoach);
        // These are the final visibility settings: the level labels show only for non-coach
        // players below max level.
        var showLevel = !isCoach && !isMaxLevelPlayer;
        labelLevelTitle.gameObject.SetActive(showLevel);
        labelLevel.gameObject.SetActive(showLevel);

        if (!isCoach && configPlayer.selectionId != 0)
        {
            SetSelectionInfo(configPlayer.selectionId);
        }

        // The icon stays hidden until InvokeCompleteCallback shows it, either after the download
        // or at once when the textures are reused.
        GetIcon().SetActive(false);
        if (isDifferentPlayer)
        {
            SingletonMono<PlayerItemTextureLoader>.instance.DownloadPlayerItemResources(player, OnPlayerResourceDownloaded);
        }
        else
        {
            DebugUtils.Log("Skipping texture loading for player");
            InvokeCompleteCallback();
        }
        ProfilerUtility.EndSample();
    }
        
    private void OnPlayerResourceDownloaded(Player player)
    {
        // Unity makes a destroyed component compare equal to null, so a download that finishes
        // after the card is destroyed is ignored.
        if (this == null){ return; }
        SetPlayerTextures();
    }

    private void SetPlayerTextures()
    {
        ProfilerUtility.BeginSample("PlayerItem::SetPlayerTextures()");
        var textureLoader = SingletonMono<PlayerItemTextureLoader>.instance;
        
        // The background and frame load only if their objects are active when the download
        // completes, so coaches and cards with the background turned off skip them.
        if (texBackground.gameObject.activeSelf)
        {
            texBackground.mainTexture = textureLoader.LoadPlayerIconBaseTexture(cr.id);
        }
        
        if (texFrame.gameObject.activeSelf)
        {
            texFrame.mainTexture = textureLoader.LoadPlayerIconFrameTexture(cr.id);
        }

        var coach = IsCoach();

        if (!coach)
        {
            // A zero team id fails the assert, but the guard below still skips the emblem and
            // position so the portrait and callback still run.
            var hasTeam = configPlayer.teamId != 0;
            DebugUtils.Assert(hasTeam, "player must have a team id to show the team emblem, please confirm master data for player " + configPlayer.id);


            if (hasTeam)
            {
                ProfilerUtility.BeginSample("Set Emblem");
                texEmblem.mainTexture = textureLoader.LoadPlayerTeamEmblemTexture(configPlayer.teamId, cr.iconEmblemType);
                ProfilerUtility.EndSample();

                ProfilerUtility.BeginSample("Set Position");
                // The position texture is swapped for the sprite, whose name uses the lowercased
                // short position name; a short name "ST" would give "PlayerIconPosition_st".
                texPosition.gameObject.SetActive(false);
                texPositionNew.gameObject.SetActive(true);
                texPositionNew.spriteName = "PlayerIconPosition_" + SingletonMono<PlayerProxy>.instance.GetPositionShortName(configPlayer.position1).ToLower();
                ProfilerUtility.EndSample();
            }
        }

        var playerTexture = coach ? texPlayerCoach : texPlayer;

        ProfilerUtility.BeginSample("Set Player Picture");
        // The portrait loads synchronously, and only after that is the card shown and the callback
        // fired.
        playerTexture.mainTexture = textureLoader.LoadPlayerIconTextureSync(player.id);
        ProfilerUtility.EndSample();
        InvokeCompleteCallback();
        ProfilerUtility.EndSample();
    }

    private void InvokeCompleteCallback()
    {
        // Without an icon object, the card is not shown and the callback is not invoked.
        var icon = GetIcon();
        if (icon != null)
        {
            icon.SetActive(true);
            if (onLoadCompleted != null)
            {
                onLoadCompleted(player.id);
            }
        }
    }

    private void SetPlayerByConfigPlayerId(int id, bool forceTexturePackage = false)
    {
        // PlayerId is recorded even when configPlayer is null, in which case nothing else on the
        // card is updated.
        PlayerId = id;

        ProfilerUtility.BeginSample("PlayerItem.SetPlayerConfig:  " + id);
        if (configPlayer == null)
        {
            return;
        }

        // Rate-up players use the alternate colours for both the rating number and the bar.
        Color potentailRateColor = configPlayer.isRateUp ? PlayerProxy.TryParseColor(cr.iconRateNumberUpFontColor) : PlayerProxy.TryParseColor(cr.iconRateNumberFontColor);
        Color potentialBarColor = configPlayer.isRateUp ? PlayerProxy.TryParseColor(cr.iconRateBarUpColor) : PlayerProxy.TryParseColor(cr.iconRateBarColor);
        Color rebirthColor =  PlayerProxy.TryParseColor(cr.iconRebirthCountColor);
        var coach = IsCoach();

        potentialBar.gameObject.SetActive(!coach);
        potentialBar.color = potentialBarColor;
        var playerName = configPlayer != null ? configPlayer.nameShort : "PLYR " + id;
        labelName.text = playerName;

        potentialRate.gameObject.SetActive(!coach);
        if (!coach)
        {
            var rating = SingletonMono<PlayerProxy>.instance.GetPlayerFinalRating(player);
            potentialRate.text = rating.ToString();
            potentialRate.color = potentailRateColor;
        }

        uiRebirth.gameObject.SetActive(!coach);
        if (!coach)
        {
            // A rebirth count of zero or less leaves the label empty.
            uiRebirth.text = player.rebirths <= 0 ? string.Empty : player.rebirths.ToRomanString();
            uiRebirth.color = rebirthColor;
        }

        texPosition.gameObject.SetActive(!coach);
        texEmblem.gameObject.SetActive(!coach);

        if (id == 0 || SingletonMono<PlayerItemTextureLoader>.instance == null)
        {
            return;
        }
        ProfilerUtility.EndSample();
    }

    private void SetSelectionInfo(int selectionId)
    {
        // Each colour is applied only when present. The plate sprite turned on here stays on until
        // DespawnPlayerItem hides it.
        var info = SingletonMono<PlayerProxy>.instance.GetSelectionInfo(selectionId);
        if (info != null)
        {
            if (info.iconPlateColor != null)
            {
                uiSelectionColorSprite.color = PlayerProxy.TryParseColor(info.iconPlateColor);
                uiSelectionColorSprite.gameObject.SetActive(true);
            }

            if (info.iconLevelTextColor != null)
            {
                var color = PlayerProxy.TryParseColor(info.iconLevelTextColor);
                labelLevelTitle.color = labelLevel.color = color;
            }

            if (info.iconRateBarColor != null)
            {
                potentialBar.color = PlayerProxy.TryParseColor(info.iconRateBarColor);
            }
        }
    }
    #endregion
}
