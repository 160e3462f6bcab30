/*
 * Shows one player as a pooled UI tile. It sizes its collider and inner icon together and routes
 * press and release events either to a tap callback or to a drag. It also turns child icons and
 * effects on or off by combining a PlayerItemSpecialIconSetup with live state read from the game's
 * proxy singletons. Awake wires the collider scale, the drag and long-tap components and the event
 * trigger, so those components must sit on the same object. SetTapMode picks tap, drag or no
 * input, and Update times each press so that a release after TIME_FOR_DRAG counts as a drag, not a
 * tap. Setting IconSetup or calling ResetVisuals reads player, so a subclass's SetPlayer must have
 * run first.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class BasePlayerItem : WidgetItem, ISpawnable
{
    private const int NUM_STAMINA_BARS = 6;
    private const int NUM_BONUS_EFFECTS = 4;

    public const float WIDTH = 100;
    public const float HEIGHT = 140;
    /// <summary>
    /// Scale applied to the icon by ResizeForDrag while it is being dragged, in place of the
    /// width/height ratio that Scale sets.
    /// </summary>
    public const float DRAG_SIZE = 1.3f;
    /// <summary>
    /// Seconds a press must last before it stops counting as a tap; Awake also uses it as the drag
    /// component's press-and-hold delay, so both thresholds match.
    /// </summary>
    public const float TIME_FOR_DRAG = 1.5f;
    public const float TIME_FOR_LONG_TAP = 3f;

    /// <summary>
    /// Depth given to the SameNamePlayer and SamePlayer labels each time they are evaluated.
    /// </summary>
    private const int SPECIAL_ICON_DEPTH = 34;

    [SerializeField] private GameObject icon;
    [SerializeField] public UIWidget PlayerPartsWidget;
    [SerializeField] private Transform specialIcons;
    [SerializeField] private Transform playerIconStamina;
    [SerializeField] private Transform boostEffect;
    [SerializeField] private Transform bonusEffect;
    [SerializeField] private Transform limitedEffect;
    [SerializeField] private Color specialIconColorGreyOut = new Color(.5f, .5f, .5f, 1);
    [SerializeField] private List<UIWidget> specialIconsList;

    /// <summary>
    /// Each texture in this list is hidden on despawn so a reused item does not show the previous
    /// player's parts.
    /// </summary>
    private List<UITexture> loadedPartsTextures;
    /// <summary>
    /// Holds the last animation child created by WithRewardExtension; PlayExtensionAnimation plays
    /// it and despawn hides it.
    /// </summary>
    private PlayerIconExtensionAnimation playerIconExtensionAnimation;
    /// <summary>
    /// Stays false until SetPlayerConfigPlayerAndRarity runs, so IsCoach reports false before that.
    /// </summary>
    private bool isCoach = false;

    protected bool isMaxLevelPlayer;
    protected FOX3api.ConfigPlayer configPlayer;
    protected FOX3api.ConfigRarity cr;
    private TapCallback tapCallback;

    /// <summary>
    /// -1 means no id has been assigned yet.
    /// </summary>
    private int playerId = -1;
    private int inventoryId = -1;

    public delegate void OnLoadCompletedDelegate(int id);
    public delegate void TapCallback(BasePlayerItem playerItem, PlayerListWindow.TapMode tappingAction);

    private Vector2 boxColliderSizeNormal = new Vector2(WIDTH, HEIGHT);
    /// <summary>
    /// 25 units wider than the normal collider, giving a larger grab area only in DRAG_N_DROP mode.
    /// </summary>
    private Vector2 boxColliderSizeDragDrop = new Vector2(WIDTH + 25, HEIGHT);

    /// <summary>
    /// Last size passed to Scale; ResizeForNormalUse reapplies it to undo ResizeForDrag.
    /// </summary>
    private Vector2 scale;
    private bool isPlayerEnabled = true;
    private int position = -1;
    /// <summary>
    /// Fixed at the default tile size and never changed here, so GetIconSize returns 100x140
    /// whatever Scale is.
    /// </summary>
    private Vector2 iconSize = new Vector2(100, 140);

    private PlayerItemDragDrop playerItemDragDrop;
    private PlayerItemLongTap playerItemLongTap;

    public PlayerListWindow.TapMode tapMode = PlayerListWindow.TapMode.NONE;

    public FOX3api.Player player;

    private bool isDraggable = true;

    /// <summary>
    /// Time.time of the most recent press, set by OnPlayerPressed and read every frame by
    /// CheckTimeElapsed.
    /// </summary>
    private float startTime;
    /// <summary>
    /// Set to true on each press and to false once a draggable press passes TIME_FOR_DRAG;
    /// OnPlayerTapped fires the callback only while it is true.
    /// </summary>
    private bool callTapAction = false;

    private PlayerItemSpecialIconSetup iconSetup = new PlayerItemSpecialIconSetup();

    protected BasePlayerItem()
    {
    }

    /// <summary>
    /// The pool calls this through the interface; it forwards to the virtual DespawnPlayerItem so
    /// subclasses can extend the cleanup.
    /// </summary>
    void ISpawnable.Despawn()
    {
        DespawnPlayerItem();
    }

    public bool IsPlayerEnabled
    {
        get { return isPlayerEnabled; }
    }

    public int PlayerId
    {
        get { return playerId; }
        set { playerId = value; }
    }

    public int InventoryId
    {
        get { return inventoryId; }
        set { inventoryId = value; }
    }

    public int Position
    {
        get { return position; }
        set { position = value; }
    }

    public abstract void SetPlayer(FOX3api.Player player);

    public bool IsCoach()
    {
        return isCoach;
    }

    public Vector2 Scale
    {
        get
        {
            return scale;
        }
        // Resizes the collider to the value itself and scales the icon by its ratio to the 100x140
        // base, so a 150x210 tile gives an icon scale of 1.5 x 1.5.
        set
        {
            BoxCollider collider = gameObject.GetComponent<BoxCollider>();
            collider.size = value;
            icon.transform.localScale = new Vector2(value.x/WIDTH, value.y/HEIGHT);
            scale = value;
        }
    }

    public void SetTapMode(PlayerListWindow.TapMode mode)
    {
        // The collider is reset to the normal size and enabled first, so every mode starts from
        // the same state before the switch adjusts it.
        BoxCollider collider = gameObject.GetComponent<BoxCollider>();


        //Defaults
        collider.size = boxColliderSizeNormal;
        collider.enabled = true;

        tapMode = mode;

        switch (tapMode)
        {
            case PlayerListWindow.TapMode.NONE:
                // Viewing mode also disables the drag, long-tap and event-trigger components; the
                // collider is disabled again here explicitly.
                SetViewingMode();
                collider.enabled = false;
                break;

            case PlayerListWindow.TapMode.DRAG_N_DROP:
                // Dragging stays off for an item greyed out by EnablePlayerItem(false).
                playerItemDragDrop.enabled = isPlayerEnabled;
                collider.size = boxColliderSizeDragDrop;
                break;

            default:
                playerItemDragDrop.enabled = false;
                break;
        }

        var longTapComponent = GetLongTapComponent();
        // Runs after the switch for every mode, including NONE, so long tap ends up enabled
        // exactly when the tutorial is finished.
        longTapComponent.enabled = Torravan.SingletonMono<TutorialProxy>.instance.IsTutorialFinished;
    }

    public void SetupDragDropPlayer(PlayerItemDragDrop.DragDelegate dragDelegate,
                 PlayerItemDragDrop.SwapDelegate swapDelegate,
                 PlayerItemDragDrop.PressDelegate pressDelegate)
    {
        // Wires the delegates into the component currently held in playerItemDragDrop, which
        // ResetDragDrop replaces before calling here.
        PlayerItemDragDrop component = GetDragDropComponent();

        component.SetDragEventDelegate(dragDelegate);
        component.SetSwapEventDelegate(swapDelegate);
        component.SetPressEventDelegate(pressDelegate);

        component.SetDragRestriction(UIDragDropItem.Restriction.None);
        component.enabled = true;
    }

    /// <summary>
    /// Re-enables the item and reapplies the current mode. In drag mode it swaps in a fresh drag
    /// component.
    /// </summary>
    public void ResetDragDrop()
    {
        isPlayerEnabled = true;

        SetTapMode(tapMode);

        if (tapMode == PlayerListWindow.TapMode.DRAG_N_DROP)
        {
            // The delegates are copied out before Destroy because the old component is about to be
            // removed and its fields lost.
            PlayerItemDragDrop.DragDelegate dragDelegate = playerItemDragDrop.dragDelegate;
            PlayerItemDragDrop.SwapDelegate swapDelegate = playerItemDragDrop.swapDelegate;
            PlayerItemDragDrop.PressDelegate pressDelegate = playerItemDragDrop.pressDelegate;

            Destroy(gameObject.GetComponent<PlayerItemDragDrop>());

            // The new component must be stored in the field before SetupDragDropPlayer, which
            // reads it through GetDragDropComponent.
            playerItemDragDrop = gameObject.AddComponent<PlayerItemDragDrop>();

            SetupDragDropPlayer(dragDelegate, swapDelegate, pressDelegate);

            playerItemDragDrop.cloneOnDrag = false;
            playerItemDragDrop.interactable = true;
            playerItemDragDrop.emptyOnDrag = true;
            playerItemDragDrop.changeOnDrop = true;
            playerItemDragDrop.stacked = true;

            // Restores the icon scale in case the reset happened mid-drag after ResizeForDrag.
            ResizeForNormalUse();
        }
    }

    public void ResizeForNormalUse()
    {
        Scale = this.scale;
    }

    public void ResizeForDrag()
    {
        // Sets an absolute scale of 1.3 on both axes, not a multiple of the current Scale;
        // ResizeForNormalUse reverses it.
        icon.transform.localScale = new Vector2(DRAG_SIZE, DRAG_SIZE);
    }

    public bool IsDraggable
    {
        get { return isDraggable; }
        set { isDraggable = value; }
    }

    public PlayerItemSpecialIconSetup IconSetup
    {
        protected get { return iconSetup; }
        // Assigning applies every icon immediately through SetSpecialIconSetup, which reads
        // player, so player must be set first.
        set
        {
            iconSetup = value;
            SetSpecialIconSetup(iconSetup);
        }
    }

    public PlayerItemDragDrop GetDragDropComponent()
    {
        return playerItemDragDrop;
    }

    public PlayerItemLongTap GetLongTapComponent()
    {
        return playerItemLongTap;
    }

    protected virtual void DespawnPlayerItem()
    {
		// The item goes back to "MainUIPool" first, then its state is cleared so the next user
		// starts clean.
		SpawnPoolUtility.DespawnUI("MainUIPool", transform);

        playerItemDragDrop.SetDragEventDelegate(null);
        playerItemDragDrop.SetDragCancelEventDelegate(null);
        playerItemDragDrop.SetPressEventDelegate(null);
        playerItemDragDrop.SetSwapEventDelegate(null);

        for (int i = 0, length = loadedPartsTextures.Count; i < length; i++) {
            loadedPartsTextures[i].gameObject.SetActive(false);
        }
        
        if (playerIconExtensionAnimation != null) {
            playerIconExtensionAnimation.gameObject.SetActive(false);
        }

        // Assigns the field directly rather than through IconSetup, so the reset setup is stored
        // but its icons are not reapplied here.
        iconSetup = new PlayerItemSpecialIconSetup();

        // Clears any grey-out and the Forbid overlay, and re-enables dragging if the mode is
        // DRAG_N_DROP.
        EnablePlayerItem(true);
    }

    void Awake()
    {
        // The icon root can be assigned in the prefab; otherwise it is looked up as the
        // "PlayerItemInside" child.
        if (icon == null)
        {
            icon = transform.FindChild("PlayerItemInside").gameObject;
        }

        BoxCollider collider = gameObject.GetComponent<BoxCollider>();
        // The starting Scale comes from the prefab's collider size, so that size defines the
        // normal icon scale (100x140 gives 1 x 1).
        Scale = collider.size;
        playerItemDragDrop = gameObject.GetComponent<PlayerItemDragDrop>();
        // Keeps the drag start in step with CheckTimeElapsed, so a hold that starts a drag also
        // suppresses the tap callback.
        playerItemDragDrop.pressAndHoldDelay = TIME_FOR_DRAG;

        playerItemLongTap = gameObject.GetComponent<PlayerItemLongTap>();

        loadedPartsTextures = new List<UITexture>();

        InitCallback();
    }

    void InitCallback()
    {
        // Without a UIEventTrigger no press or release handlers are added, so the item never
        // raises taps.
        UIEventTrigger trigger = gameObject.GetComponent<UIEventTrigger>();
        if (trigger == null)
        {
            return;
        }

        trigger.onRelease.Add(new EventDelegate(OnPlayerTapped));
        trigger.onPress.Add(new EventDelegate(OnPlayerPressed));
    }

    void OnPlayerPressed()
    {
        // Starts timing the press; Update then decides whether the hold became a drag.
        startTime = Time.time;
        callTapAction = true;
    }

    public void EnablePlayerItem(bool value)
    {
        isPlayerEnabled = value;

        // The Forbid child doubles as the disabled marker; OnPlayerTapped checks its active state
        // to ignore taps.
        icon.transform.Find("Parts/Forbid").gameObject.SetActive(!value);
        for (int i = 0; i < specialIconsList.Count; ++i)
        {
            specialIconsList[i].color = value ? Color.white : specialIconColorGreyOut;
        }

        // Dragging needs both an enabled item and drag mode; disabling always turns it off.
        playerItemDragDrop.enabled = value && (tapMode == PlayerListWindow.TapMode.DRAG_N_DROP);
    }

    void OnPlayerTapped()
    {
        // Releases are ignored with no active tap mode, on a disabled (Forbid) item, or while the
        // carousel is swiping.
        if (IsNoneMode() || icon.transform.Find("Parts/Forbid").gameObject.activeSelf || CarouselSwipe.IsSwiping)
        {
            return;
        }

        // True when tapMode has no bits outside CHECKING. A matching release toggles the Checked
        // icon even if the press lasted long enough to suppress the callback below.
        bool isChecking = (tapMode & PlayerListWindow.TapMode.CHECKING) == tapMode;
        if (isChecking)
        {
            SetChecked(!IsChecked());
        }

        // callTapAction is false after a draggable press held for TIME_FOR_DRAG or more, so that
        // release is treated as a drag, not a tap.
        if (!callTapAction)
        {
            return;
        }

        if (tapCallback != null)
        {
            tapCallback(this, tapMode);
        }
    }

    public bool IsChecked()
    {
        // The Checked state lives only in whether the Checked icon object is active; there is no
        // separate flag.
        return IsExtensionEnable(PlayerItemEnums.SpecialIconImages.Checked);
    }

    public void SetChecked(bool check)
    {
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.Checked, check);
    }

    private bool IsNoneMode()
    {
        // True when OR-ing NONE into tapMode leaves NONE, meaning tapMode sets no flag outside
        // NONE.
        return (tapMode | PlayerListWindow.TapMode.NONE) == PlayerListWindow.TapMode.NONE;
    }

    public void SetCaptainIconEnable(bool isEnabled)
    {
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.Captain, isEnabled);
    }

    public void SetSpecialIcon(PlayerItemEnums.SpecialIconImages specialIconImage, bool isEnabled)
    {
        // The icon is found by the enum member's name, so the prefab child must be named exactly
        // like the enum value.
        Transform targetIcon = specialIcons.FindChild(specialIconImage.ToString());
        Torravan.DebugUtils.Assert(targetIcon != null, "Please add " + specialIconImage.ToString() + " to PlayerItem prefab");

        targetIcon.gameObject.SetActive(isEnabled);
    }

    public void ShowPositionDebugText()
    {
    }

    protected void SetSpecialIconSetup(PlayerItemSpecialIconSetup iconSetup)
    {
        // Reads player.id and player.rarity for the sample label, so this needs player assigned.
        ProfilerUtility.BeginSample("Icon Setup: " + player.id + "_" + player.rarity);

        // Kadai Master
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.KadaiMaster, iconSetup.isKadaiMaster);

        // Computed first because being a challenge player hides the Awake, Train, InTeam, SameName
        // and SamePlayer icons below, while StatusEvolute requires it.
        bool isChallengePlayer = (Torravan.SingletonMono<ChallengeProxy>.instance.IsChallengeInTrainingKadai(player));

        // Status Challenge
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.StatusChallenge, iconSetup.isStatusChallenge && isChallengePlayer);

        // Status Awake
        bool isStatusAwake = (iconSetup.isStatusAwake && Torravan.SingletonMono<RebirthProxy>.instance.GetRebirthPlayer().inventoryId == player.inventoryId && !isChallengePlayer);
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.StatusAwake, isStatusAwake);

        // Kadai New
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.KadaiNew, iconSetup.isKadaiNew);

        // Kadai Up
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.KadaiUp, iconSetup.isKadaiUp);

        // MatchIn
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.MatchIn, iconSetup.isMatchIn);

        // MatchOut
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.MatchOut, iconSetup.isMatchOut);


        // Status Evolute
        bool isPlayerUseAtEvolution = (iconSetup.isStatusEvolve && (object)Torravan.SingletonMono<EvolutionProxy>.instance.trainedPlayer == (object)player && isChallengePlayer);
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.StatusEvolute, isPlayerUseAtEvolution);

        // Status Replaced
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.StatusReplaced, iconSetup.isStatusReplaced);

        // Status Selected
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.StatusSelected, iconSetup.isStatusSelected);

        // New
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.New, iconSetup.isNew && Torravan.SingletonMono<PlayerProxy>.instance.IsNewPlayer(player));

        // Position Lock
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.PositionLock, iconSetup.isPositionLock);

        //  Status Train
        bool isTrainingPlayer = Torravan.SingletonMono<TrainingProxy>.instance.TrainedPlayerInventoryId == player.inventoryId;
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.StatusTrain, iconSetup.isStatusTrain && isTrainingPlayer && !isChallengePlayer);

        // Status in team
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.StatusInTeam, iconSetup.isStatusInTeam && Torravan.SingletonMono<PlayerProxy>.instance.IsPlayerInLocalDeck(player) && !isTrainingPlayer && !isStatusAwake && !isChallengePlayer);

        // Alert for kadai
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.AlertHaveKadai, iconSetup.hasKadai && Torravan.SingletonMono<KadaiProxy>.instance.PlayerHasKadai(player));

        // Same name
        bool isSameNamePlayer = IsSamePlayerName(iconSetup) && !isTrainingPlayer && !isStatusAwake && !isChallengePlayer;
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.SameNamePlayer, isSameNamePlayer);

        // Same player
        bool isSamePlayer = !isSameNamePlayer && !isTrainingPlayer && !isStatusAwake && IsSamePlayer(iconSetup) && !isChallengePlayer;
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.SamePlayer, isSamePlayer);

        // Player shadow
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.PlayerShadow, iconSetup.isPlayerShadow);

        // Background icon type
        SetBackgroundType(iconSetup.backgroundType);

        // Stamina
        SetStamina(iconSetup.isVisibleStamina, iconSetup.staminaPercentage);

        // Boost effect
        SetBoostEffect(iconSetup.boostStatus != PlayerItemEnums.BoostStatus.DISABLED && player.IsBoosted());

        // Bonus effect
        SetBonusEffect(iconSetup.bonusStatus);

        // Limited effect
        SetLimitedEffect(iconSetup.limitedStatus);

        ProfilerUtility.EndSample();
    }

    /// <summary>
    /// Compares display names from config, so a different config entry with the same name matches.
    /// It only applies in the PlayerTraining scene while a player is being trained (an id above
    /// -1).
    /// </summary>
    private bool IsSamePlayerName(PlayerItemSpecialIconSetup iconSetup)
    {
        Torravan.SceneManager.SceneName sceneName = Torravan.SingletonMono<Torravan.SceneManager>.instance.GetNowSceneName();

        UILabel samePlayerNameLabel = specialIcons.FindChild(PlayerItemEnums.SpecialIconImages.SameNamePlayer.ToString()).GetComponent<UILabel>();
        samePlayerNameLabel.depth = SPECIAL_ICON_DEPTH;

        if (sceneName == Torravan.SceneManager.SceneName.PlayerTraining && Torravan.SingletonMono<TrainingProxy>.instance.TrainedPlayerInventoryId > -1)
        {
            FOX3api.ConfigPlayer trainingPlayer = Torravan.SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(Torravan.SingletonMono<TrainingProxy>.instance.trainingPlayer.id);
            FOX3api.ConfigPlayer playerCompare = Torravan.SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(player.id);

            return (iconSetup.isSameName) && (trainingPlayer.name == playerCompare.name);
        }

        return false;
    }

    /// <summary>
    /// Matches when this player's config id equals the training player's id, again only in
    /// PlayerTraining with a trained player selected.
    /// </summary>
    private bool IsSamePlayer(PlayerItemSpecialIconSetup iconSetup)
    {
        Torravan.SceneManager.SceneName sceneName = Torravan.SingletonMono<Torravan.SceneManager>.instance.GetNowSceneName();

        UILabel samePlayerLabel = specialIcons.FindChild(PlayerItemEnums.SpecialIconImages.SamePlayer.ToString()).GetComponent<UILabel>();
        samePlayerLabel.depth = SPECIAL_ICON_DEPTH;

        if (sceneName == Torravan.SceneManager.SceneName.PlayerTraining && Torravan.SingletonMono<TrainingProxy>.instance.TrainedPlayerInventoryId > -1)
        {
            return iconSetup.isSamePlayer && Torravan.SingletonMono<TrainingProxy>.instance.trainingPlayer.id == player.id;
        }

        return false;
    }

    /// <summary>
    /// DEFAULT hides the coloured line. BLUE, GREEN and RED show it and tint it; any other value
    /// shows it with its previous colour.
    /// </summary>
    private void SetBackgroundType(PlayerItemEnums.BackgroundTypes backgroundType)
    {
        bool isDefault = backgroundType == PlayerItemEnums.BackgroundTypes.DEFAULT;
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.PlayerIconLine, !isDefault);

        if (isDefault)
        {
            return;
        }

        Transform backgroundTypeTransform = specialIcons.FindChild(PlayerItemEnums.SpecialIconImages.PlayerIconLine.ToString());
        UISprite spriteLine = backgroundTypeTransform.GetComponent<UISprite>();
        switch (backgroundType)
        {
            case PlayerItemEnums.BackgroundTypes.BLUE:
                spriteLine.color = new Color(0.141f, 0.263f, 0.875f, 1f);
                break;

            case PlayerItemEnums.BackgroundTypes.GREEN:
                spriteLine.color = new Color(0.157f, 0.851f, 0.216f, 1f);
                break;

            case PlayerItemEnums.BackgroundTypes.RED:
                spriteLine.color = new Color(0.906f, 0.142f, 0.142f, 1f);
                break;
        }
    }

    /// <summary>
    /// Does nothing when the prefab has no stamina child. A negative percentage hides the gauge
    /// like an invisible one, and 0 shows an empty gauge with the bar hidden.
    /// </summary>
    private void SetStamina(bool isVisibleStamina, int percentage)
    {
        if (playerIconStamina != null)
        {
            if (!isVisibleStamina || percentage < 0)
            {
                playerIconStamina.gameObject.SetActive(false);
            }
            else
            {
                playerIconStamina.gameObject.SetActive(true);

                UITexture staminaBar = playerIconStamina.FindChild("StaminaBar").GetComponent<UITexture>();

                if (percentage == 0)
                {
                    staminaBar.gameObject.SetActive(false);
                }
                else
                {
                    staminaBar.gameObject.SetActive(true);

                    // The full bar width is taken as twice the bar's x offset, so a bar at x = -40
                    // gives 80; the bar is then cut to a fraction of that.
                    int originalSize = (int) Mathf.Abs(staminaBar.transform.localPosition.x * 2);
                    staminaBar.mainTexture = Torravan.BundleResource.Load<Texture>("Init/MatchBundles/MatchSummary/Textures/StaminaBar.png");

                    float staminaRate = NorroLin.MatchSummary.SummaryPlayerStamina.CalcStaminaRate(percentage);
                    Vector2 offset = NorroLin.MatchSummary.SummaryPlayerStamina.CalcMaterialOffset(staminaRate);
                    // The horizontal UV offset comes from the stamina rate, while the UV width and
                    // full height are kept.
                    staminaBar.uvRect = new Rect(offset.x, 0.0f, staminaBar.uvRect.width, 1.0f);
                    // Worked example: with originalSize 80 and a rate of 0.5 from CalcStaminaRate,
                    // the bar becomes 40 wide.
                    staminaBar.width = (int)(originalSize * staminaRate);
                }
            }
        }
    }

    public void SetBoostEffect(bool enabled)
    {
        boostEffect.gameObject.SetActive(enabled);
    }

    private void SetBonusEffect(PlayerItemEnums.BonusStatus bonusStatus)
    {
        // The parent effect is hidden for DISABLED, and the function returns before touching the
        // children.
        bonusEffect.gameObject.SetActive(bonusStatus != PlayerItemEnums.BonusStatus.DISABLED);

        if (bonusStatus == PlayerItemEnums.BonusStatus.DISABLED)
        {
            return;
        }

        int bonusValue = (int)bonusStatus;
        // Child effects are named after BonusStatus values 1 to 3. Only the one whose numeric
        // value equals bonusStatus stays active, so status 2 shows child 2 and hides 1 and 3.
        for (int i = 1; i < NUM_BONUS_EFFECTS; ++i)
        {
            GameObject effect = bonusEffect.FindChild(((PlayerItemEnums.BonusStatus)i).ToString()).gameObject;
            effect.SetActive(i == bonusValue);
        }
    }

    private void SetLimitedEffect(PlayerItemEnums.LimitedStatus limitedStatus)
    {
        limitedEffect.gameObject.SetActive(limitedStatus != PlayerItemEnums.LimitedStatus.DISABLED);
    }

    /// <summary>
    /// Looks the icon up under the icon root's "Parts/SpecialIcons" path and returns false if it is
    /// missing, while SetSpecialIcon asserts instead.
    /// </summary>
    private bool IsExtensionEnable(PlayerItemEnums.SpecialIconImages extension)
    {
        var checkImage = icon.transform.FindChild("Parts/SpecialIcons/" + extension.ToString());
        if (checkImage == null)
        {
            return false;
        }

        return checkImage.gameObject.activeSelf;
    }

    public void AddTapCallback(TapCallback callback)
    {
        // Replaces any earlier callback; only one tap callback is held at a time.
        tapCallback = callback;
    }

    public Vector2 GetIconSize()
    {
        return iconSize;
    }

    protected GameObject GetIcon()
    {
        return icon;
    }

    /// <summary>
    /// Runs every frame. A zero elapsed time or a non-draggable item keeps taps allowed. Example: a
    /// press at 10.0 on a draggable item turns taps off from the first frame at or after 11.5, so
    /// releasing at 11.0 still taps and releasing at 12.0 does not.
    /// </summary>
    private void CheckTimeElapsed()
    {
        float elapsed = (Time.time - startTime);

        if (elapsed <= 0 || !isDraggable)
        {
            callTapAction = true;
            return;
        }

        if (elapsed >= TIME_FOR_DRAG && isDraggable)
        {
            callTapAction = false;
        }
    }

    public void ResetVisuals()
    {
        // Clears Checked first, then applies a default setup, which needs player set, and hides
        // the captain and position icons that the setup does not control.
        SetChecked(false);
        IconSetup = new PlayerItemSpecialIconSetup();


        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.Captain, false);

        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.PositionBad, false);
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.PositionBest, false);
        SetSpecialIcon(PlayerItemEnums.SpecialIconImages.PositionBetter, false);
    }

    public GameObject CloneWithId(GameObject parent, FOX3api.Player player)
    {
		// Creates a new PlayerItem under parent for the given player, then calls its SetPlayer
		// with PlayerListWindow.lastTouchedItem before returning the new object.
		PlayerItem newItem = PlayerItem.Create(parent, player, null);

		newItem.SetPlayer(PlayerListWindow.lastTouchedItem, null);

        return newItem.gameObject;
    }

    void Update()
    {
        CheckTimeElapsed();
    }

    /// <summary>
    /// Turns off every input source the item has (collider, drag, long tap, event trigger),
    /// checking each for null first.
    /// </summary>
    void SetViewingMode()
    {
        Transform currentTransform = this.transform;
        BoxCollider boxCollider = currentTransform.GetComponent<BoxCollider>();
        if (boxCollider != null)
        {
            boxCollider.enabled = false;
        }

        PlayerItemDragDrop dragDrop = GetDragDropComponent();
        if (dragDrop != null)
        {
            dragDrop.enabled = false;
        }

        PlayerItemLongTap longTap = GetLongTapComponent();
        if (longTap != null)
        {
            longTap.enabled = false;
        }

        UIEventTrigger eventTrigger = currentTransform.GetComponent<UIEventTrigger>();
        if (eventTrigger != null)
        {
            eventTrigger.enabled = false;
        }
    }

    public void WithRewardExtension(PlayerIconExtensionData data)
    {
        bool isLevelUp = data.IsLevelUp;
        KadaiProgressType progressType = data.KadaiProgressType;

        // An animation child is added only when there is a level-up or a non-zero kadai progress.
        // Each such call adds another child, and the field keeps the latest one.
        if (isLevelUp || progressType != 0)
        {
            var prefab = Torravan.BundleResource.Load<GameObject>("AnimationData/PlayerIconExtension/PlayerIconExtensionAnimation.prefab");
            var obj = NGUITools.AddChild(gameObject, prefab);
            // Copies the icon's current scale so the animation lines up with a resized tile.
            obj.transform.localScale = icon.transform.localScale;

            playerIconExtensionAnimation = PlayerIconExtensionAnimation.Create(obj, isLevelUp, progressType);
        }
    }

    public void PlayExtensionAnimation()
    {
        if (playerIconExtensionAnimation != null)
        {
            playerIconExtensionAnimation.PlayAnimation();
        }
    }

    protected Transform GetIconRoot()
    {
        return icon.transform;
    }

    public UIWidget GetPartsWidget()
    {
        return PlayerPartsWidget;
    }

    /// <summary>
    /// Fills the config, rarity, coach and max-level fields from PlayerProxy for the current
    /// player, so player must be set and this must run before those fields are read.
    /// </summary>
    protected void SetPlayerConfigPlayerAndRarity ()
    {
        configPlayer = Torravan.SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(player.id);
        cr = Torravan.SingletonMono<PlayerProxy>.instance.GetConfigRarityForId(player.rarity);
        isCoach = PlayerProxy.isPlayerCoach (configPlayer);
        isMaxLevelPlayer = Torravan.SingletonMono<PlayerProxy>.instance.IsMaxLevelPlayer(player);
    }

}
