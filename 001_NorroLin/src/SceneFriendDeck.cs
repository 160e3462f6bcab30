/*
 * Shows a chosen player's team decks read-only in a WidgetTeamDeck and offers the actions for
 * FriendProxy.friendDeckMode: approve and reject, request, or remove. InitScene takes the scene UI
 * and builds the widget, IsFinishInitScene waits for it to load, UpdateScene only returns
 * isFinish, and FinishScene despawns the widget and switches to nextSceneName. Action buttons open
 * a confirmation or friend-limit dialog, or send a FriendProxy call whose complete and failed
 * callbacks are set first. Result dialogs set isFinish, leading back to the last scene, or to
 * friend search after a request.
 */
using FOX3api;
using Torravan;

public class SceneFriendDeck : SceneTop<SceneFriendDeck>
{
    /// <summary>
    /// step is never assigned in this class, so it stays Init, and every case in UpdateScene is
    /// empty.
    /// </summary>
    enum Step
    {
        Init,
        Update,
        End,
    }

    private Step step;
    UnityEngine.GameObject ui;

    /// <summary>
    /// Blocks repeat presses of approve, request and remove. It is set on the first press and
    /// cleared when the confirmation is declined or a success callback runs.
    /// </summary>
    bool bNextButton;
    /// <summary>
    /// Same guard as bNextButton, but for the reject button only.
    /// </summary>
    bool bMiddleButton;

    /// <summary>
    /// Spawned in InitDeck and passed to SafeDespawn in FinishScene.
    /// </summary>
    WidgetTeamDeck widgetTeamDeck = null;

    /// <summary>
    /// Holds the most recently created dialog. The confirm handlers close the dialog through this
    /// field, so each new dialog replaces the previous reference.
    /// </summary>
    NormalDialog dialog;

    public SceneFriendDeck()
  : base()
    {
    }

    public override void Start()
    {
        base.Start();
    }

    public override void Update()
    {
        base.Update();
    }

    protected override void InitScene()
    {
        // Must be set before InitDeck, since the widget and every dialog are parented to ui.
        ui = SceneManager.instance.GetNowSceneUI();

        InitDeck();
    }

    protected override bool UpdateScene()
    {
        switch (step)
        {
            case Step.Init:
                {
                }
                break;

            case Step.Update:
                {
                }
                break;

            case Step.End:
                {
                }
                break;
        }

        // Only isFinish ends the scene. It is set by the back button, the result dialogs and the
        // failure callback.
        return isFinish;
    }

    protected override void FinishScene()
    {


        // The deck widget is handed back before the scene change, so it does not outlive this
        // scene.
        SpawnPoolUtility.SafeDespawn(widgetTeamDeck);

        SceneManager.instance.ChangeScene(nextSceneName, true);

    }

    void InitDeck()
    {
        WidgetTeamDeck.Options options = new WidgetTeamDeck.Options();

        // With no selected players or decks the widget is never spawned, so widgetTeamDeck stays
        // null and IsFinishInitScene treats init as finished.
        if (FriendProxy.instance.selectedPlayers == null)
        {
            return;
        }
        if (FriendProxy.instance.selectedPlayers.decks == null)
        {
            return;
        }

        options.isHideBonusEffects = true;
        // Decks and the player lookup both come from the selected player; startDeckId below comes
        // from the same object.
        options.decks = FriendProxy.instance.selectedPlayers.decks;
        options.playersByInventoryId = FriendProxy.instance.selectedPlayers.playersByInventoryId;

        // The back button is set up in every mode, so leaving the scene is always possible.
        options.backButtonLabel = LocalizationProxy.instance.GetKey("Footer.BackButton");
        options.backButtonPressed = OnBackButtonPressed;

        // Approve fills both the middle and next buttons, Request fills only next, and Remove
        // fills only middle. Any other mode leaves both unset, so only back is offered.
        switch (FriendProxy.instance.friendDeckMode)
        {
            case FriendProxy.FriendDeckMode.Approve:
                {
                    options.middleButtonPressed = OnRejectButtonPressed;
                    options.middleButtonLabel = LocalizationProxy.instance.GetKey("FriendFooter.Reject");

                    options.nextButtonPressed = OnApproveButtonPressed;
                    options.nextButtonLabel = LocalizationProxy.instance.GetKey("FriendFooter.Approve");
                }
                break;

            case FriendProxy.FriendDeckMode.Request:
                {
                    options.nextButtonPressed = OnRequestButtonPressed;
                    options.nextButtonLabel = LocalizationProxy.instance.GetKey("FriendFooter.Request");
                }
                break;

            case FriendProxy.FriendDeckMode.Remove:
                {
                    options.middleButtonPressed = OnRemoveButtonPressed;
                    options.middleButtonLabel = LocalizationProxy.instance.GetKey("FriendFooter.Remove");
                }
                break;
        }


        // Set up for display only: no auto button, no editing, and no switching decks. It opens on
        // the player's current team deck with a green background.
        options.autoButtonPressed = null;
        options.isEditable = false;
        options.isDeckSelectable = false;
        options.matchResultPlayerData = null;
        options.noticeText = null;
        options.startDeckId = FriendProxy.instance.selectedPlayers.currentTeamDeckId;
        options.backgroundType = PlayerItemEnums.BackgroundTypes.GREEN;
        options.clubName = FriendProxy.instance.GetSelectedFriendClubName();
		
        widgetTeamDeck = WidgetTeamDeck.Spawn(ui.transform, options);

        // Started after the spawn. IsFinishInitScene then waits on the widget's IsWidgetLoaded.
        TransitionManager.instance.PlayLoadingAnimation();
    }

    protected override bool IsFinishInitScene()
    {
        // For example, with no decks it returns true at once; otherwise it returns false until the
        // widget reports loaded.
        return widgetTeamDeck == null || widgetTeamDeck.IsWidgetLoaded;
    }

    void OnDialogButtonPressed(object param)
    {
        // When several handlers fire, only the first one chooses nextSceneName.
        if (isFinish == true)
            return;

        isFinish = true;
        // FinishScene, reached once UpdateScene returns isFinish, changes to whatever scene
        // PeekLastScene reports.
        nextSceneName = SceneManager.instance.PeekLastScene();
    }

    void OnRemoveButtonPressed(object param)
    {
        // Remove shares bNextButton with approve and request. The modes are exclusive, so only one
        // of these handlers is wired at a time.
        if (bNextButton == false)
        {
            ConfirmRemove();

            bNextButton = true;
        }
    }

    void ConfirmRemove()
    {
        // Both dialog buttons call OnDialogConfirmRemove, which tells the choice apart by the
        // string form of param.
        NormalDialog.InitParam args = NormalDialog.InitParam.Create(
                                DialogBase.ButtonType.Two,
                                DialogBase.InitParam.defaultSize,
                                LocalizationProxy.instance.GetKey("FriendDialog.HeaderRemove"),
                                LocalizationProxy.instance.GetKey("FriendDialog.MessageYNRemove"),
                                LocalizationProxy.instance.GetKey("Common.No"),
                                LocalizationProxy.instance.GetKey("Common.Ok"),
                                LocalizationProxy.instance.GetKey("FriendDialog.YesRemove"),
                                OnDialogConfirmRemove,
                                OnDialogConfirmRemove,
                                "Normal"
                                );
        dialog = NormalDialog.Create(ui, args);

    }

    void OnDialogConfirmRemove(object param)
    {
        UnityEngine.Debug.Log("OnDialogConfirmRemove:"+param.ToString());
        // Only "Right" sends the removal. Any other value clears bNextButton so the button works
        // again.
        if (param.ToString() == "Right")
        {
            // Callbacks are set before sending, so this scene's handlers receive the response.
            FriendProxy.instance.SetCompleteCallback(CallbackRemove);
            FriendProxy.instance.SetFailedCallback(FailedCallback);
            FriendProxy.instance.SendRemove(FriendProxy.instance.selectedId);
        }
        else
        {
            bNextButton = false;
        }
        // Closed in both branches. On confirm, the result dialog comes later from CallbackRemove
        // or the scene leaves through FailedCallback.
        dialog.Close();

    }

    /// <summary>
    /// Any failed remove, reject, approve or request leaves for the last scene without a message.
    /// The press flag is left set, but the scene is finishing anyway.
    /// </summary>
    void FailedCallback(object param)
    {
        OnDialogButtonPressed(null);
    }


    /// <summary>
    /// command and result are not read. The one-button result dialog's OK goes to
    /// OnDialogButtonPressed and so back to the last scene.
    /// </summary>
    void CallbackRemove(HttpCommand command, BaseDto result)
    {

        NormalDialog.InitParam args = NormalDialog.InitParam.Create(
                                        DialogBase.ButtonType.One,
                                        DialogBase.InitParam.defaultSize,
                                        LocalizationProxy.instance.GetKey("FriendDialog.HeaderRemove"),
                                        LocalizationProxy.instance.GetKey("FriendDialog.MessageRemove"),
                                        string.Empty,
                                        LocalizationProxy.instance.GetKey("Common.Ok"),
                                        string.Empty,
                                        OnDialogButtonPressed
                                        );

        dialog = NormalDialog.Create(ui, args);

        bNextButton = false;
    }

    void ConfirmReject()
    {

        // Built the same way as ConfirmRemove: both buttons route to OnDialogConfirmReject.
        NormalDialog.InitParam args = NormalDialog.InitParam.Create(
                                DialogBase.ButtonType.Two,
                                DialogBase.InitParam.defaultSize,
                                LocalizationProxy.instance.GetKey("FriendDialog.HeaderReject"),
                                LocalizationProxy.instance.GetKey("FriendDialog.MessageYNReject"),
                                LocalizationProxy.instance.GetKey("Common.No"),
                                LocalizationProxy.instance.GetKey("Common.Ok"),
                                LocalizationProxy.instance.GetKey("FriendDialog.YesReject"),
                                OnDialogConfirmReject,
                                OnDialogConfirmReject,
                                "Normal"
                                );
        dialog = NormalDialog.Create(ui, args);
    }
    void OnDialogConfirmReject(object param)
    {
        UnityEngine.Debug.Log("OnDialogConfirmRemove:"+param.ToString());

        // Only "Right" sends the rejection. Otherwise bMiddleButton is cleared so reject can be
        // pressed again.
        if (param.ToString() == "Right")
        {
            FriendProxy.instance.SetCompleteCallback(CallbackReject);
            FriendProxy.instance.SetFailedCallback(FailedCallback);
            FriendProxy.instance.SendReject(FriendProxy.instance.selectedId);
        }
        else
        {
            bMiddleButton = false;
        }

        // The dialog is closed whatever the choice, so the result dialog from CallbackReject
        // replaces it later.
        dialog.Close();
    }

    void OnRejectButtonPressed(object param)
    {
        if (bMiddleButton == false)
        {
            ConfirmReject();
            bMiddleButton = true;
        }
    }

    void CallbackReject(HttpCommand command, BaseDto result)
    {

        NormalDialog.InitParam args = NormalDialog.InitParam.Create(
                                        DialogBase.ButtonType.One,
                                        DialogBase.InitParam.defaultSize,
                                        LocalizationProxy.instance.GetKey("FriendDialog.HeaderReject"),
                                        LocalizationProxy.instance.GetKey("FriendDialog.MessageReject"),
                                        string.Empty,
                                        LocalizationProxy.instance.GetKey("Common.Ok"),
                                        string.Empty,
                                        OnDialogButtonPressed
                                        );

        // The result dialog's OK finishes the scene toward the last scene.
        dialog = NormalDialog.Create(ui, args);

        bMiddleButton = false;
    }

    void OnApproveButtonPressed(object param)
    {
        if (bNextButton == false)
        {
            // For example, with nowFriendNum 50 and friendLimit 50, 50 >= 50 shows the limit
            // dialog and sends nothing; with 49 the approve request is sent.
            if (FriendProxy.instance.nowFriendNum >= FriendProxy.instance.friendLimit)
            {
                NormalDialog.InitParam args = NormalDialog.InitParam.Create(
                                                DialogBase.ButtonType.One,
                                                DialogBase.InitParam.defaultSize,
                                                LocalizationProxy.instance.GetKey("FriendDialog.HeaderLimit"),
                                                LocalizationProxy.instance.GetKey("FriendDialog.MessageLimitMeApprove"),
                                                string.Empty,
                                                LocalizationProxy.instance.GetKey("Common.Ok"),
                                                string.Empty,
                                                OnDialogButtonPressed
                                                );

                // The limit dialog's OK also goes to OnDialogButtonPressed, so hitting the limit
                // ends the scene rather than re-enabling the button.
                dialog = NormalDialog.Create(ui, args);

            }
            else
            {
                FriendProxy.instance.SetCompleteCallback(CallbackApprove);
                FriendProxy.instance.SetFailedCallback(FailedCallback);
                FriendProxy.instance.SendApprove(FriendProxy.instance.selectedId);
            }

            // Set in both branches. In the limit branch it is never cleared, because the scene
            // finishes on OK.
            bNextButton = true;
        }
    }

    void CallbackApprove(HttpCommand command, BaseDto result)
    {

        NormalDialog.InitParam args = NormalDialog.InitParam.Create(
                                        DialogBase.ButtonType.One,
                                        DialogBase.InitParam.defaultSize,
                                        LocalizationProxy.instance.GetKey("FriendDialog.HeaderApprove"),
                                        LocalizationProxy.instance.GetKey("FriendDialog.MessageApprove"),
                                        string.Empty,
                                        LocalizationProxy.instance.GetKey("Common.Ok"),
                                        string.Empty,
                                        OnDialogButtonPressed
                                        );

        dialog = NormalDialog.Create(ui, args);

        bNextButton = false;
    }

    void OnRequestButtonPressed(object param)
    {
        if (bNextButton == false)
        {
            // Same limit check as approve, but with the limit message for the user's own request.
            if (FriendProxy.instance.nowFriendNum >= FriendProxy.instance.friendLimit)
            {
                NormalDialog.InitParam args = NormalDialog.InitParam.Create(
                                                DialogBase.ButtonType.One,
                                                DialogBase.InitParam.defaultSize,
                                                LocalizationProxy.instance.GetKey("FriendDialog.HeaderLimit"),
                                                LocalizationProxy.instance.GetKey("FriendDialog.MessageLimitMe"),
                                                string.Empty,
                                                LocalizationProxy.instance.GetKey("Common.Ok"),
                                                string.Empty,
                                                OnDialogButtonPressed
                                                );

                dialog = NormalDialog.Create(ui, args);

            }
            else
            {
                FriendProxy.instance.SetCompleteCallback(CallbackRequest);
                FriendProxy.instance.SetFailedCallback(FailedCallback);
                FriendProxy.instance.SendRequest(FriendProxy.instance.selectedId);
            }

            bNextButton = true;
        }
    }

    void CallbackRequest(HttpCommand command, BaseDto result)
    {
        // Clears the ID that SceneFriendSearch stored when the search was sent.
        FriendProxy.instance.keepSearchId = string.Empty;

        NormalDialog.InitParam args = NormalDialog.InitParam.Create(
                                        DialogBase.ButtonType.One,
                                        DialogBase.InitParam.defaultSize,
                                        LocalizationProxy.instance.GetKey("FriendDialog.HeaderRequest"),
                                        LocalizationProxy.instance.GetKey("FriendDialog.MessageRequest"),
                                        string.Empty,
                                        LocalizationProxy.instance.GetKey("Common.Ok"),
                                        string.Empty,
                                        OnDialogButtonRequest
                                        );

        // Unlike the other result dialogs, its OK goes to OnDialogButtonRequest and returns to
        // friend search.
        dialog = NormalDialog.Create(ui, args);

        bNextButton = false;
    }

    /// <summary>
    /// Rolls back to FriendSearch at once and also sets nextSceneName to it, which FinishScene
    /// changes to once isFinish is seen.
    /// </summary>
    void OnDialogButtonRequest(object param)
    {
        if (isFinish == true)
            return;

        isFinish = true;
        nextSceneName = SceneManager.SceneName.FriendSearch;

        SceneManager.instance.RollbackScene(nextSceneName);
    }

    /// <summary>
    /// Same exit as OnDialogButtonPressed: the first caller sets isFinish and the target is the
    /// last scene.
    /// </summary>
    void OnBackButtonPressed(object param)
    {
        if (isFinish == true)
            return;

        isFinish = true;
        nextSceneName = SceneManager.instance.PeekLastScene();

    }



}
