/*
 * Runs the rebirth scene. The list shows only local players who share an id with at least one
 * other local player. Tapping one opens the rebirth widget, and the widget's partner slot turns
 * the list into partner selection, limited to players with that same id. The next button confirms
 * the partner and then executes through RebirthProxy, first showing a confirmation dialog when the
 * partner has high rarity or a high-rarity kadai. The proxy's response starts the animation, and
 * the finish button either skips it or reloads this scene. SetListOrWidgetActive and
 * CheckTitleLabel keep the footer and title in step with the current screen.
 */
using UnityEngine;
using Menu;
using System.Collections.Generic;
using FOX3api;
using Torravan;
using System;

public class ScenePlayerRebirth : SceneTop<ScenePlayerRebirth>
{
    #region private fields

    private WidgetPlayerRebirth widgetPlayerRebirth;
    private PlayerListWindow playerListScript;
    /// <summary>
    /// Labels shown on the list only while a partner is being chosen: the TP cost and the success
    /// rate.
    /// </summary>
    private List<PlayerListWindow.InfoPanelItems> panelItems = new List<PlayerListWindow.InfoPanelItems> { PlayerListWindow.InfoPanelItems.cost, PlayerListWindow.InfoPanelItems.successRate };
    private GameObject ui;
    private WidgetCommonFooter footer;
    private WidgetCommonTitleBar widgetCommonTitleBar;

    private GameObject rebirthPrefab;
    private Transform finishBtn;
    /// <summary>
    /// Set when a rebirth is requested. It blocks the back button and any repeated execution, and
    /// it is cleared only when the confirmation dialog is cancelled.
    /// </summary>
    private bool isExecuting;
    /// <summary>
    /// Together with hasHighKadai, this warns about the partner; either flag routes execution
    /// through a confirmation dialog first.
    /// </summary>
    private bool hasHighRarity;
    /// <summary>
    /// Computed from the tapped partner in PlayerTapAction, or from the confirmed partner when
    /// partner selection is backed out of.
    /// </summary>
    private bool hasHighKadai;
    private bool isPlayingAnimation;
    private Rebirth rebirthComponent;
    private Header.MenuHeader header;
    private Player[] rebirthPlayers;
    /// <summary>
    /// The partner selection confirmed with the next button. It is restored into the list when
    /// partner selection is reopened or abandoned, so unconfirmed taps are discarded.
    /// </summary>
    private List<Player> localCheckedPlayers = new List<Player>();
    private bool isChoosingPartners;
    private static Dictionary<string, int> rarityOrder;
    private static Dictionary<string, int> positionOrder;

    #endregion private fields

    #region public properties

    /// <summary>
    /// The setter switches the list's tap mode: single-tap checking for partners, checking
    /// otherwise. Entering partner mode also shows the cost and rate labels and greys out
    /// ineligible players. Either way the next button is hidden and the title is refreshed.
    /// </summary>
    private bool IsChoosingPartners
    {
        get { return isChoosingPartners; }
        set
        {
            isChoosingPartners = value;
            playerListScript.tapMode = isChoosingPartners ? PlayerListWindow.TapMode.SINGLE_TAP_CHECKING : PlayerListWindow.TapMode.CHECKING;

            if (isChoosingPartners)
            {
                playerListScript.ShowInfoLabels(panelItems, true);
                DisablePlayers();
            }
            else
            {
                playerListScript.ShowInfoLabels(panelItems, false);
            }

            // Next stays hidden until PlayerTapAction enables it for a single checked partner.
            footer.SetNextButtonActive(false);
            this.CheckTitleLabel();
        }
    }

    #endregion public properties

    #region override functions

    // Use this for initialization
    protected override void InitScene()
    {
        // Order matters here: SetListOrWidgetActive uses both playerListScript, set by
        // SetLimitbreakPlayersOnList, and widgetPlayerRebirth, set by InitLimitbreakWidget.
        ui = SceneManager.instance.GetNowSceneUI();

        MenuBG.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png", true);

        WidgetCommonFooter.Options footerOptions = new WidgetCommonFooter.Options();
        footerOptions.backButtonPressed = this.WidgetButtonPressed;
        footerOptions.nextButtonPressed = this.NextButtonPressed;
        footerOptions.OffSendDisableOnClickAtNext = true;
        footerOptions.backType = WidgetCommonFooter.BackType.Middle;

        footer = WidgetCommonFooter.Create(ui, footerOptions);
        footer.SetNextButtonActive(false);

        header = Header.MenuHeader.ShowInGameObject(ui, false);
        header.SetPointMode(Header.MenuHeader.PointMode.Training);
        // Each rebirth response reaches RebirthResponseCallback, which starts the animation.
        RebirthProxy.instance.AddRebirthCallback(this.RebirthResponseCallback);

        finishBtn = ui.transform.FindChild("finishBtn");
        UIEventTrigger finishEvent = finishBtn.FindChild("BtnBg14").GetComponent<UIEventTrigger>();
        finishBtn.FindChild("textLayer").GetComponent<UILabel>().text = LocalizationProxy.instance.GetKey("Common.Skip");
        // The same finish button first skips the animation and then, once it ends, reloads the
        // scene (see NextScene).
        finishEvent.onRelease.Add(new EventDelegate(this.NextScene));

        // 初始化強化角色的顯示
        SetLimitbreakPlayersOnList();
        InitLimitbreakWidget();
        SetListOrWidgetActive(true, false, false);

        // Created last, so the SetupSceneTitle call reached from SetListOrWidgetActive above finds
        // it null and does nothing. The initial title is therefore passed here directly.
        widgetCommonTitleBar = WidgetCommonTitleBar.Create(ui, "Icons_Awake", LocalizationProxy.instance.GetKey("Awake.TargetPlayer"));
    }

    /// <summary>
    /// A player qualifies when another local player has the same id, so a partner exists, and its
    /// rebirths do not exceed MAX_REBIRTH_LEVEL. For example, with three local players of id 7 and
    /// one of id 9, only the three with id 7 are listed.
    /// </summary>
    private Player[] GetSameIdPlayersList()
    {
        Player[] players = PlayerProxy.instance.GetLocalPlayers(false);
        List<Player> playersWithSameId = new List<Player>();

        for (int i = 0; i < players.Length; i++)
        {
            if (this.GetPlayersWithSameTormetroIdThanPlayer(players[i]).Length > 1 && players[i].rebirths <= PlayerProxy.instance.MAX_REBIRTH_LEVEL)
                playersWithSameId.Add(players[i]);
        }

        return playersWithSameId.ToArray();
    }

    // 設置強化的角色列表
    private void SetLimitbreakPlayersOnList()
    {
        // The static list is filled before the window instance is taken and shown, and the
        // candidates are kept for rebuilding the list later.
        this.rebirthPlayers = this.GetSameIdPlayersList();
        PlayerListWindow.SetPlayersOnList(this.rebirthPlayers, false);
        playerListScript = PlayerListWindow.instance;
        ui.transform.Find("PlayerListWindow").gameObject.SetActive(true);
        playerListScript.showAsPopPup = true;
        playerListScript.InitVisuals(SceneManager.instance.GetNowSceneName());

        // With no candidates, a message replaces the list and the filter is hidden. No tap
        // callback is set, so nothing can be selected.
        if (this.rebirthPlayers.Length <= 0)
        {
            playerListScript.ShowListMessage(LocalizationProxy.instance.GetKey("Rebirth.NoPlayersToRebirth"));
            playerListScript.GetWidgetCommonFilter().gameObject.SetActive(false);

            playerListScript.ShowInfoLabels(panelItems, false);
        }
        else
        {
            playerListScript.tapMode = PlayerListWindow.TapMode.SINGLE_TAP;
            playerListScript.tapActionCallback = new PlayerListWindow.TapAction(PlayerTapAction);
            // Players already at the maximum rebirth stay visible but cannot be tapped.
            playerListScript.DisablePlayers(RebirthProxy.instance.GetPlayersWithMaxRebirth());

            //Icons
            PlayerItemSpecialIconSetup iconSetup = new PlayerItemSpecialIconSetup
            {
                isNew = true,
                isStatusInTeam = true,
                isStatusChallenge = true,
                hasKadai = true,
                boostStatus = PlayerItemEnums.BoostStatus.ENABLED,
            };
            playerListScript.IconSetup = iconSetup;
            playerListScript.ShowInfoLabels(panelItems, false);
            ShowInfoPanelInventory(true);
            // Cost and success rate start at zero until a partner is picked.
            playerListScript.SetSuccessRate(0);
            playerListScript.SetTPValue(0, true);
        }
    }

    // player callbacks
    private void WidgetButtonPressed(object param)
    {
        // The back button acts by screen. From the widget it resets every selection and returns to
        // the target list. From partner selection it restores the confirmed partner and returns to
        // the widget. From the target list it leaves for Home and cleans the proxy.
        if (isExecuting)
            return;

        switch ((param as GameObject).name)
        {
            case "ButtonBack":
                if (widgetPlayerRebirth.gameObject.activeSelf)
                {
                    // The full candidate list is rebuilt because partner selection replaced it
                    // with only the same-id players.
                    PlayerListWindow.playersChecked.Clear();
                    localCheckedPlayers.Clear();
                    playerListScript.RecreatePlayerList(rebirthPlayers, false);
                    playerListScript.EnablePlayers();
                    playerListScript.DisablePlayers(RebirthProxy.instance.GetPlayersWithMaxRebirth());

                    //Icons
                    PlayerItemSpecialIconSetup iconSetup = new PlayerItemSpecialIconSetup
                    {
                        isNew = true,
                        isStatusInTeam = true,
                        isStatusChallenge = true,
                        hasKadai = true,
                        boostStatus = PlayerItemEnums.BoostStatus.ENABLED
                    };
                    playerListScript.IconSetup = iconSetup;

                    SetListOrWidgetActive(true, false, false);
                    IsChoosingPartners = false;
                }
                else if (IsChoosingPartners)
                {
                    // Puts back the last confirmed partner, discarding any taps made since.
                    this.SetCachedCheckedPlayersOnList();

                    // The partner and its warnings go back to the confirmed one too.
                    Player partner = localCheckedPlayers.Count > 0 ? localCheckedPlayers[0] : null;
                    RebirthProxy.instance.SetPartnerPlayer(partner);
                    this.hasHighKadai = partner != null && PlayerProxy.instance.PlayerHasRarityKadai(partner, EvolutionProxy.WARNING_KADAI_RARITY_LEVEL);
                    this.hasHighRarity = partner != null && partner.rarity >= PlayerProxy.WARNING_RARITY_LEVEL;

                    SetListOrWidgetActive(false, true, false);
                }
                else
                {
                    GoToPreviousScreen(param);
                    RebirthProxy.instance.CleanProxy();
                }

                break;

            case "ButtonOk":
                break;
        }
    }

    /// <summary>
    /// Copies the confirmed partners into an array for SetCheckedPlayers.
    /// </summary>
    private void SetCachedCheckedPlayersOnList()
    {
        Player[] localPlayers = new Player[localCheckedPlayers.Count];
        localCheckedPlayers.CopyTo(localPlayers);

        PlayerListWindow.SetCheckedPlayers(localPlayers);
    }

    /// <summary>
    /// On the widget this executes the rebirth. In partner selection it takes the first checked
    /// player as partner, where the next button is enabled only with exactly one checked, pushes
    /// cost and gauge to the widget, and snapshots the selection into localCheckedPlayers.
    /// </summary>
    private void NextButtonPressed(object param)
    {
        if (widgetPlayerRebirth.gameObject.activeSelf)
        {
            this.OnExecuteRebirth();
            return;
        }

        widgetPlayerRebirth.SetRebirthPartner(PlayerListWindow.playersChecked[0]);
        widgetPlayerRebirth.SetRequiredTP(RebirthProxy.instance.GetRebirthTPCost());
        widgetPlayerRebirth.SetGaugeBarNormalized(RebirthProxy.instance.GetPercentageOfSuccess());
        localCheckedPlayers = new List<Player>(PlayerListWindow.playersChecked);

        SetListOrWidgetActive(false, true, false);
        // Only warns with a dialog when TP is short; the widget is shown either way, and its next
        // state comes from CanDoLimitbreak.
        this.CheckTPCost();
    }

    // Limitbreak Improvements
    private void InitLimitbreakWidget()
    {
        widgetPlayerRebirth = ui.transform.Find("WidgetPlayerRebirth").GetComponent<WidgetPlayerRebirth>();
        widgetPlayerRebirth.SetPercentageText(LocalizationProxy.instance.GetKey("Awake.SuccessRate"));
        widgetPlayerRebirth.SetGaugeBarNormalized(0);
    }

    /// <summary>
    /// FinishScene follows this by changing to nextSceneName.
    /// </summary>
    protected override bool UpdateScene()
    {
        return this.isFinish;
    }

    protected override void FinishScene()
    {
        SceneManager.instance.ChangeScene(this.nextSceneName, true);
    }

    protected override bool IsFinishInitScene()
    {
        // Initialization counts as done only once the list exists and its items have loaded.
        return playerListScript != null && playerListScript.isPlayerItemsLoaded;
    }

    #endregion override functions

    #region callbacks

    /// <summary>
    /// Only the CHECKING and SINGLE_TAP modes are handled. Within them, IsChoosingPartners decides
    /// whether the tap picks the rebirth target or toggles a partner.
    /// </summary>
    private void PlayerTapAction(PlayerListWindow.TapMode mode)
    {
        switch (mode)
        {
            case PlayerListWindow.TapMode.CHECKING:
            case PlayerListWindow.TapMode.SINGLE_TAP:
                {
                    if (!IsChoosingPartners)
                    {
                        // CleanProxy runs before the target is assigned, so the new assignment is
                        // not cleared.
                        RebirthProxy.instance.CleanProxy();
                        RebirthProxy.instance.rebirthPlayer = PlayerListWindow.lastTouchedItem;
                        widgetPlayerRebirth.SetRebirthPlayer(PlayerListWindow.lastTouchedItem);
                        widgetPlayerRebirth.AddBigItemCallback(OnBigItemTapped);
                        widgetPlayerRebirth.SetRequiredTP(RebirthProxy.instance.GetRebirthTPCost());
                        SetListOrWidgetActive(false, true, false);
                    }
                    else
                    {
                        // Everything is re-enabled first, and DisablePlayers below then recomputes
                        // what to grey out for the new selection.
                        playerListScript.EnablePlayers();
                        if (PlayerListWindow.playersChecked.Count > 0)
                        {
                            RebirthProxy.instance.SetPartnerPlayer(PlayerListWindow.playersChecked[0]);
                            playerListScript.SetTPValue(RebirthProxy.instance.GetRebirthTPCost(), true);
                            playerListScript.SetSuccessRate(RebirthProxy.instance.GetPercentageOfSuccess());
                        }
                        else
                        {
                            playerListScript.SetTPValue(0, true);
                            playerListScript.SetSuccessRate(0);
                        }

                        // Next is enabled only with exactly one checked partner; zero or two
                        // checked keep it off.
                        bool isNextActive = PlayerListWindow.playersChecked.Count == 1;
                        footer.SetNextButtonActive(isNextActive);
                        footer.SetNextButtonState(isNextActive);
                        // Warnings are taken from the last touched player, whether that tap
                        // checked or unchecked it.
                        this.hasHighKadai = PlayerProxy.instance.PlayerHasRarityKadai(PlayerListWindow.lastTouchedItem, EvolutionProxy.WARNING_KADAI_RARITY_LEVEL);
                        this.hasHighRarity = PlayerListWindow.lastTouchedItem.rarity >= PlayerProxy.WARNING_RARITY_LEVEL;
                    }

                    DisablePlayers();
                    break;
                }
        }
    }

    /// <summary>
    /// The guard lets only one execution request start until the dialog is cancelled.
    /// </summary>
    private void OnExecuteRebirth()
    {
        if (this.isExecuting)
            return;

        this.isExecuting = true;
        this.CheckRaritiesInPlayers();
    }

    private void CheckTPCost()
    {
        if (!RebirthProxy.instance.IsTPEnough())
        {
            ScenePlayerTraining.ShowNotEnoughTPDialog(RebirthProxy.instance.GetRebirthTPCost().ToString());
        }
    }

    private void CheckRaritiesInPlayers()
    {
        GameObject parent = SceneManager.instance.GetNowSceneUI();

        // Without warnings the limitbreak runs at once, and its response arrives in
        // RebirthResponseCallback.
        if (this.hasHighKadai || this.hasHighRarity)
            ScenePlayerTraining.ShowTrainingConfirmationDialog(parent, this.hasHighRarity, this.hasHighKadai, this.OnDialogButtonPressed);
        else
            RebirthProxy.instance.ExecuteLimitbreak();
    }

    private void OnDialogButtonPressed(object param)
    {
        // Right confirms and executes. Left closes the dialog and clears isExecuting so the next
        // button works again. Any other position does nothing.
        DialogBase.ButtonPosition btnPos = (DialogBase.ButtonPosition)param;

        switch (btnPos)
        {
            case DialogBase.ButtonPosition.Right:
                DialogBase.CurrentClose();
                RebirthProxy.instance.ExecuteLimitbreak();
                break;
            case DialogBase.ButtonPosition.Left:
                DialogBase.CurrentClose();
                this.isExecuting = false;
                break;
        }
    }

    #endregion callbacks

    #region private methods

    /// <summary>
    /// The disabled set is the players in decks, the last touched player and any current challenge
    /// player. When exactly one player is checked, every same-id candidate except the checked one
    /// is added as well, locking out further partners.
    /// </summary>
    private void DisablePlayers()
    {
        List<Player> playersToDisable = new List<Player>();
        playersToDisable.AddRange(PlayerProxy.instance.GetLocalPlayersInDecks());

        // playerItemScrollView sends every player inside it in playersChecked if we didn't use this condition.
        if (PlayerListWindow.playersChecked.Count == 1)
        {
            playersToDisable.AddRange(this.GetSameIdPlayersList());
            foreach (Player player in PlayerListWindow.playersChecked)
            {
                playersToDisable.Remove(player);
            }
        }

        playersToDisable.Add(PlayerListWindow.lastTouchedItem);

        Player challengePlayer = ChallengeProxy.instance.GetCurrentChallengePlayer();
        if (challengePlayer != null)
            playersToDisable.Add(challengePlayer);

        playerListScript.DisablePlayers(playersToDisable);
    }

    /// <summary>
    /// Scans all local players for a matching id, the given player included, so the result has at
    /// least one entry for a local player. GetSameIdPlayersList relies on this with its
    /// greater-than-one test.
    /// </summary>
    private Player[] GetPlayersWithSameTormetroIdThanPlayer(Player player)
    {
        List<Player> sameIdPlayers = new List<Player>();

        foreach (var item in PlayerProxy.instance.GetLocalPlayers(false))
        {
            if (item.id == player.id)
            {
                sameIdPlayers.Add(item);
            }
        }

        return sameIdPlayers.ToArray();

    }

    /// <summary>
    /// "Partner" opens partner selection: the list is rebuilt with the players sharing the target's
    /// id, shows awake-status icons, and re-checks the confirmed partner. "Target" behaves like the
    /// footer back button, which from the widget returns to the target list.
    /// </summary>
    private void OnBigItemTapped(string tappedName)
    {
        switch (tappedName)
        {
            case "Partner":
                SoundProxy.instance.PlaySoundEffect(SoundLabel.SEEvent.Decide);

                IsChoosingPartners = true;

                //Icons
                PlayerItemSpecialIconSetup iconSetup = new PlayerItemSpecialIconSetup
                {
                    isNew = true,
                    isStatusInTeam = true,
                    isStatusChallenge = true,
                    hasKadai = true,
                    isStatusAwake = true,
                    boostStatus = PlayerItemEnums.BoostStatus.ENABLED
                };

                var targetPlayers = this.GetPlayersWithSameTormetroIdThanPlayer(PlayerListWindow.lastTouchedItem);
                playerListScript.RecreatePlayerList(targetPlayers, false);
                playerListScript.IconSetup = iconSetup;
                PlayerListWindow.SetCheckedPlayers(localCheckedPlayers.ToArray());
                // Runs again after the checks are restored, because its result depends on how many
                // players are checked; the setter's earlier call ran before the list was rebuilt.
                DisablePlayers();

                SetListOrWidgetActive(true, false, true);
                break;
            case "Target":
                SoundProxy.instance.PlaySoundEffect(SoundLabel.SEEvent.Back);
                WidgetButtonPressed(footer.BackButton);
                break;
        }
    }

    private void ShowDialogMessage(string title, string buttonText, string message, SimpleButtonBase.buttonCallBack callback)
    {
        var param = new NormalDialog.InitParam();
        param.title = title;
        param.buttonCenter = buttonText;
        param.message = message;
        param.callback = callback;
        param.buttonType = DialogBase.ButtonType.One;
        NormalDialog.Create(ui, param, false);
    }

    /// <summary>
    /// The command and dto are not read. The target, partner and result all come from RebirthProxy.
    /// </summary>
    private void RebirthResponseCallback(HttpCommand command, BaseDto dto)
    {
        RebirthProxy proxy = RebirthProxy.instance;
        StartAnimation(proxy.rebirthPlayer, proxy.partnerPlayer, proxy.GetResult());
    }

    // Utility methods
    private void SetListOrWidgetActive(bool listActive, bool widgetActive, bool headerActive)
    {
        // headerActive hides the inventory size and shows the current success rate in the list
        // header. Only OnBigItemTapped passes true.
        ShowInfoPanelInventory(!headerActive);

        if (headerActive)
        {
            playerListScript.SetSuccessRate(RebirthProxy.instance.GetPercentageOfSuccess());
        }

        widgetPlayerRebirth.gameObject.SetActive(widgetActive);
        playerListScript.gameObject.SetActive(listActive);

        // On the widget, next becomes the rebirth button, enabled only when CanDoLimitbreak
        // allows. Otherwise only its label reverts and its active state is left as it was.
        if (widgetActive)
        {
            footer.SetBackType(WidgetCommonFooter.BackType.Normal);
            footer.SetNextButtonText(LocalizationProxy.instance.GetKey("Awake.RebirthButton"));
            footer.SetNextButtonActive(true);
            footer.SetNextButtonState(RebirthProxy.instance.CanDoLimitbreak());
        }
        else
        {
            footer.SetBackType(WidgetCommonFooter.BackType.Middle);
            footer.SetNextButtonText(LocalizationProxy.instance.GetKey("Footer.GoButton"));
        }

        CheckTitleLabel();
        // Any open filter dropdown is closed on every switch.
        playerListScript.GetWidgetCommonFilter().CloseOpenedList();
    }

    private void ShowInfoPanelInventory(bool show)
    {
        playerListScript.GetInfoHeader().FindChild("inventorySize").gameObject.SetActive(show);
    }

    /// <summary>
    /// The scene ends for Home through UpdateScene and FinishScene; param is not used.
    /// </summary>
    private void GoToPreviousScreen(object param)
    {
        nextSceneName = SceneManager.SceneName.Home;
        isFinish = true;
    }

    // Rebirth Animation Methods

    private void StartAnimation(Player player, Player partnerPlayer, RebirthProxy.RebirthResult result)
    {
        // The prefab is loaded once and reused. The widget's big item, partner item and result
        // panel are then reparented into the animation object, keeping their local layout.
        if (rebirthPrefab == null)
            rebirthPrefab = BundleResource.Load<GameObject>("AnimationData/Rebirth/RebirthAnim.prefab");

        var go = NGUITools.AddChild(ui, rebirthPrefab);
        rebirthComponent = go.GetComponent<Rebirth>();

        PlayerItemBig widgetPlayer = widgetPlayerRebirth.GetPlayerItemBig();
        widgetPlayer.transform.SetParent(rebirthComponent.playerItemBefore.transform, false);

        widgetPlayer = widgetPlayerRebirth.GetPlayerPartner();
        widgetPlayer.transform.SetParent(rebirthComponent.playerItemPartner.transform, false);

        finishBtn.gameObject.SetActive(true);
        finishBtn.SetParent(go.transform, false);

        Rebirth.RebirthResult res;
        GameObject resPanel = widgetPlayerRebirth.GetRebirthResultPanel();
        resPanel.transform.SetParent(go.transform, false);

        header.gameObject.SetActive(false);
        SetListOrWidgetActive(false, false, false);

        // FAILURE maps to FailStay and SUCCESS to Success. Any other result maps to FailDown,
        // which shares the failure sound.
        switch (result)
        {
            case RebirthProxy.RebirthResult.FAILURE:
                res = Rebirth.RebirthResult.FailStay;
                SoundProxy.instance.PlaySoundEffect(SoundLabel.SEEvent.BreakThrough_Failed);
                break;

            case RebirthProxy.RebirthResult.SUCCESS:
                res = Rebirth.RebirthResult.Success;
                SoundProxy.instance.PlaySoundEffect(SoundLabel.SEEvent.BreakThrough);
                break;

            default:
                res = Rebirth.RebirthResult.FailDown;
                SoundProxy.instance.PlaySoundEffect(SoundLabel.SEEvent.BreakThrough_Failed);
                break;
        }

        // The result panel stays hidden until OnAnimationEnd.
        resPanel.SetActive(false);
        RebirthProxy.RebirthPreviewStats stats = RebirthProxy.instance.PreviewStats;

        widgetPlayerRebirth.SetVisualMode(true);
        // Compares the preview's before-stats with the rebirth player's current parameters from
        // the proxy.
        widgetPlayerRebirth.SetAfterPentagonStats(
            stats.before,
            RebirthProxy.instance.rebirthPlayer.parameters,
            res);

        widgetPlayerRebirth.SetAfterTextures(RebirthProxy.instance.rebirthPlayer.rebirths);

        rebirthComponent.StartAnimation(OnAnimationEnd, player.rebirths, res);

        footer.gameObject.SetActive(false);
        widgetCommonTitleBar.SetActive(false);
        // While this is set, the finish button skips the animation instead of leaving.
        isPlayingAnimation = true;
    }

    // Callback for animation
    private void OnAnimationEnd()
    {
        //Hide Unnecesary Elements.

        PlayerItemBig widgetPlayer = widgetPlayerRebirth.GetPlayerItemBig();
        // Refreshes the big item with the rebirth player from the proxy, then reveals the result
        // panel and changes the finish button text to the tap prompt.
        widgetPlayer.SetPlayer(RebirthProxy.instance.rebirthPlayer, false);

        GameObject resPanel = widgetPlayerRebirth.GetRebirthResultPanel();
        resPanel.SetActive(true);

        rebirthComponent.rebirthGradeAfter.gameObject.SetActive(false);
        rebirthComponent.HideBackground();

        finishBtn.FindChild("textLayer").GetComponent<UILabel>().text = LocalizationProxy.instance.GetKey("LoginBonus.Tap");
        isPlayingAnimation = false;
    }

    /// <summary>
    /// Priority is the widget first, then partner selection, then target selection.
    /// </summary>
    private void CheckTitleLabel()
    {
        if (widgetPlayerRebirth.gameObject.activeSelf)
            this.SetupSceneTitle(LocalizationProxy.instance.GetKey("Awake.RebirthConfirmation"));
        else if (IsChoosingPartners)
            this.SetupSceneTitle(LocalizationProxy.instance.GetKey("Awake.PartnerSelect"));
        else
            this.SetupSceneTitle(LocalizationProxy.instance.GetKey("Awake.TargetPlayer"));
    }

    private void SetupSceneTitle(string title)
    {
        if (widgetCommonTitleBar != null)
            widgetCommonTitleBar.SetText(title);
    }

    /// <summary>
    /// A press during the animation skips it. A later press reloads this scene, so InitScene
    /// rebuilds the candidate list.
    /// </summary>
    private void NextScene()
    {
        SoundProxy.instance.PlaySoundEffect(SoundLabel.SEEvent.Decide);
        if (isPlayingAnimation)
        {
            rebirthComponent.SkipAnimation();
            isPlayingAnimation = false;
            finishBtn.FindChild("textLayer").GetComponent<UILabel>().text = LocalizationProxy.instance.GetKey("LoginBonus.Tap");
        }
        else
        {
            nextSceneName = SceneManager.SceneName.PlayerRebirth;
            isFinish = true;
        }
    }

    #endregion private methods
}
