/*
 * Runs the confirmation screen shown before a challenge story starts. It fills in the title bar,
 * the background, the selected kadai plate, the ticket cost and training days, the head coach
 * portrait and contract time left, and up to three special-pattern plates. Pressing OK compares
 * the user's challenge tickets with the story's required tickets. If the user is short, a dialog
 * offers a recovery item when one is held, or the shop otherwise; after an item is used, the
 * counts are read and checked again. With enough tickets, a start request goes out with every
 * selected kadai, and its callbacks either set the next scene or show an error.
 */
using FOX3api;
using Menu;
using System;
using System.Collections.Generic;
using UnityEngine;
using Torravan;

public class SceneChallengeKadaiReady : SceneTop<SceneChallengeKadaiReady> {
    private const int DISP_KADAI_WIDGET_MAX = 5;
    private const int REWARD_MAX = 5;
    private const float REWARD_DEALY_SEC = 0f;

#pragma warning disable 414
    /// <summary>
    /// Root UI of the current scene, set in InitScene and used as the parent for the title bar,
    /// footer and header.
    /// </summary>
    private GameObject ui = null;
#pragma warning restore 414
    /// <summary>
    /// Set at the end of InitScene; IsFinishInitScene reports the scene as not ready until it is
    /// true.
    /// </summary>
    private bool bPrepEnd = false;
    /// <summary>
    /// Makes Setup build the widgets only once, even when IsFinishInitScene is called more than
    /// once.
    /// </summary>
    private bool bSetup = false;
    private Transform topTrans = null;
    private ConfigChallengeStory nowStory = null;
    /// <summary>
    /// Kept so UpdateScene can refresh the contract countdown; it stays null until Setup finds
    /// LabelRemain, and UpdateHeadCoachExpiration does nothing while it is null.
    /// </summary>
    private UILabel uiKadaiHeadCoachExpirationRemainLabel = null;
    /// <summary>
    /// Ticket and item counts captured before a recovery item is used, so the completion dialog can
    /// show the before and after values.
    /// </summary>
    private int preRecoveryItemNum = 0;
    private int preCost = 0;
    #region implement_base
    protected override void InitScene() {
        ui = SceneManager.instance.GetNowSceneUI();

        Header.MenuHeader.ShowInGameObject(ui, false);
        WidgetCommonTitleBar.Create(ui, "Icons_Challenge", LocalizationProxy.instance.GetKey("Match.Challenge.KadaiReady.Header"));
        MenuBG.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png");

        // Every lookup in Setup goes through topTrans, so InitScene must run before Setup.
        topTrans = ui.transform.FindChild("Top");
        nowStory = MatchProxy.instance.selectedChallengeStory;
        {
            Transform trans = topTrans.FindChild("PlayerAbility/WidgetChallengeKadaiConfirmPlate");
            if (null != trans) {
                var widget = trans.GetComponent <WidgetKadaiPlayerChallengeConfirmPlate>();
                var initParam = new WidgetKadaiPlayerChallengeConfirmPlate.InitParam();
                // Only the first selected kadai is shown on the plate, so at least one entry is
                // required here.
                initParam.playerKadai = ChallengeProxy.instance.SelectedChallengeKadaiList[0].playerKadai;
                widget.Setup(initParam);
            }
        }

        // Cleared so that this initialisation gets a fresh Setup pass.
        bSetup = false;
        bPrepEnd = true;
    }

    protected override bool IsFinishInitScene() {
        if (bPrepEnd) {
            // Widgets are built here rather than in InitScene; the bSetup guard makes repeated
            // calls harmless.
            Setup();
            return true;
        }
        return false;
    }

    private void Setup() {
        if (bSetup) return;
        bSetup = true;

        SetupFooter();

        {
            Transform trans = topTrans.FindChild("Coaching");
            if (null != trans) {
                {
                    Transform trans2 = trans.FindChild("StaminaValue");
                    if (null != trans2) {
                        // Shows the story's required tickets, not the number the user holds.
                        trans2.GetComponent<UILabel>().text = this.GetRequiredCost().ToString();
                    }
                }
                {
                    Transform trans2 = trans.FindChild("DayValue");
                    if (null != trans2) {
                        trans2.GetComponent<UILabel>().text = nowStory.trainingTurns.ToString();
                    }
                }
            }
        }

        {
            Transform trans = topTrans.FindChild("HeadCoach");
            if (null != trans) {
                var kadaiManager = KadaiProxy.instance.GetCurrentKadaiManager();
                // The config found through the current manager's id supplies both the portrait and
                // the name label.
                var configKadaiManager = KadaiProxy.instance.GetConfigKadaiManagerById(kadaiManager.managerId);
                KadaiManagerItem.Options opts;
                opts = new KadaiManagerItem.Options();
                opts.configKadaiManager = configKadaiManager;
                opts.faceType = KadaiManagerItem.FaceType.Normal;
                opts.scale = new Vector2(1.0f, 1.0f);
                var item = KadaiManagerItem.Create(trans.gameObject, opts);

                var widget = item.gameObject.GetComponent<UIWidget>();
                widget.depth = 42;


                {
                    Transform trans2 = topTrans.FindChild("Params");
                    if (null != trans2) {
                        {
                            Transform trans3 = trans2.FindChild("LabelName");
                            trans3.GetComponent<UILabel>().text = configKadaiManager.name;
                        }

                        {
                            Transform trans3 = trans2.FindChild("LabelRemain");
                            uiKadaiHeadCoachExpirationRemainLabel = trans3.GetComponent<UILabel>();
                            // First fill of the countdown; after this, UpdateScene refreshes it
                            // every frame.
                            UpdateHeadCoachExpiration();
                        }
                    }
                }
            }
        }

        Transform plateBaseTrans = topTrans.FindChild("SpPlate");
        // Three plates are looked up by formatted name: i = 0 gives "SpPlate01" and i = 2 gives
        // "SpPlate03".
        var spPlates = new GameObject[3];
        for (int i = 0; i < spPlates.Length; ++i) {
            spPlates[i] = plateBaseTrans.FindChild(string.Format("SpPlate{0:00}", (i+1))).gameObject;
        }

        // A story with no special-pattern CSV hides all three plates.
        if (String.IsNullOrEmpty(nowStory.specialPatternCSV)) {
            for (int i = 0; i < spPlates.Length; ++i) {
                spPlates[i].SetActive(false);
            }
        } else {
            // Ids pair with plates in order. With two ids, plates 1 and 2 are shown and plate 3 is
            // hidden; ids past the third are ignored. If parsing returns null, the plates keep
            // their current active state.
            List<int> specialPatternIds = ChallengeUtil.CsvToInt(nowStory.specialPatternCSV);
            if (null != specialPatternIds) {
                for (int i = 0; i < spPlates.Length; ++i) {
                    if (i < specialPatternIds.Count) {
                        spPlates[i].SetActive(true);
                        {
                            WidgetChallengeSpecialIcon.Options options;
                            options = new WidgetChallengeSpecialIcon.Options();
                            options.id = specialPatternIds[i];
                            WidgetChallengeSpecialIcon.Create(spPlates[i].transform.FindChild("SpIcon").gameObject, options);
                        }
                        var specialInfo = ChallengeProxy.instance.GetChallengeSpecialInfo(specialPatternIds[i]);
                        // When no special info is found, the plate and its icon stay visible but
                        // the three labels are left unchanged.
                        if (null != specialInfo) {
                            {
                                var label = spPlates[i].transform.FindChild("SpLabel");
                                label.GetComponent<UILabel>().text = specialInfo.effect.effectTitle;
                            }
                            {
                                var label = spPlates[i].transform.FindChild("Sp01");
                                label.GetComponent<UILabel>().text = LocalizationProxy.instance.GetKey("Match.Challenge.KadaiReady.ConditionTitle") + specialInfo.turns.description;
                            }
                            {
                                var label = spPlates[i].transform.FindChild("Sp02");
                                label.GetComponent<UILabel>().text = LocalizationProxy.instance.GetKey("Match.Challenge.KadaiReady.EffectTitle") + specialInfo.effect.description;
                            }
                        }
                    } else {
                        spPlates[i].SetActive(false);
                    }
                }
            }
        }
    }

    private void UpdateHeadCoachExpiration() {
        if (null != uiKadaiHeadCoachExpirationRemainLabel) {
            // Turns the current manager's expiry into a remaining-time string, then inserts it
            // into the localized contract-length text.
            var remain = KadaiProxy.instance.CalcExpirationRemainString(KadaiProxy.instance.GetCurrentKadaiManagerExpire());
            uiKadaiHeadCoachExpirationRemainLabel.text = LocalizationProxy.instance.GetKey("Match.Challenge.CategorySelect.ManagerContractLength", remain);
        }
    }

    private void SetupFooter() {
        WidgetCommonFooter.Options options;
        options = new WidgetCommonFooter.Options();
        options.backButtonPressed = OnBackButtonPressed;
        options.nextButtonPressed = OnNextButtonPressed;
        options.nextButtonLabel = LocalizationProxy.instance.GetKey("Common.Ok");
        var footer = WidgetCommonFooter.Create(ui, options);
        // Hands the footer's next button to the tutorial helper so tutorial mode can advance on
        // it.
        TutorialHelper.instance.ProgressTutorialIfTutorialMode(footer.GetNextButtonWidget());
    }

    private void OnBackButtonPressed(object param) {
        // Back returns to whichever scene is on top of the scene history.
        isFinish = true;
        nextSceneName = SceneManager.instance.PeekLastScene();
    }

    public void RequestCompletedUseRecoveryItem(HttpCommand command, BaseDto result) {
        // Only the use_recovery_item command is handled; completions for other commands are
        // ignored.
        if (command == HttpCommand.use_recovery_item) {
            // Lifts the input mask that was turned on when the item request was sent.
            MenuCollisionMask.instance.Off();
            var item = this.GetRecoveryItem();
            var cost = this.GetNowCost();
            // The message shows the snapshot values next to the current counts; the dialog's OK
            // routes to OnClickItemRecoveryDialogButton, which checks the cost again.
            var initParam = DialogOk.InitParam.Create(
              DialogBase.InitParam.defaultSize,
              LocalizationProxy.instance.GetKey("Match.Challenge.KadaiReady.Dialog.UseItemTitle"),
              LocalizationProxy.instance.GetKey("Match.Challenge.KadaiReady.Dialog.UseItemMessage", preCost.ToString(), cost.ToString(), preRecoveryItemNum.ToString(), item.ToString()),
              OnClickItemRecoveryDialogButton);
            DialogOk.Create(this.gameObject, initParam);
        }
    }

    private void OnClickUseRecoveryItemDialog(object param) {
        // The boxed int param is cast to a button position; only Right does anything, and any
        // other position takes no action here.
        switch ((DialogBase.ButtonPosition)(System.Int32)param) {
            case DialogBase.ButtonPosition.Right:
                DialogBase.CurrentClose();
                MenuCollisionMask.instance.On();
                // The completion callback is registered before the request, so the reply is routed
                // back to this scene.
                ItemProxy.instance.SetCompleteCallback(RequestCompletedUseRecoveryItem);
                ItemProxy.instance.RequestUseRecoveryTicketItem();
                break;
        }
    }

    private void OnClickNoStaminaDialog(object param) {
        switch ((DialogBase.ButtonPosition)(System.Int32)param) {
            case DialogBase.ButtonPosition.Right:
                DialogBase.CurrentClose();
                isFinish = true;
                // The shop mode is set to Item before the scene change, so the shop opens on
                // items.
                ShopProxy.instance.mode = ShopProxy.Mode.Item;
                nextSceneName = SceneManager.SceneName.ShopCoin;
                break;
        }
    }

    private void CheckCost(int _preCost, int _preRecoveryItemNum) {
        // Shortfall check: 3 required with 2 held opens a dialog, while 3 required with 3 held
        // starts the challenge, since being equal passes.
        if (this.GetRequiredCost() > _preCost) {
            // Whether any recovery item is held decides between the item prompt and the shop
            // prompt.
            if (_preRecoveryItemNum > 0) {
                var initParam = DialogYesNo.InitParam.Create(
                  DialogBase.InitParam.defaultSize,
                  LocalizationProxy.instance.GetKey("Match.Challenge.KadaiReady.Dialog.NoStaminaTitle"),
                  LocalizationProxy.instance.GetKey("Match.Challenge.KadaiReady.Dialog.NoStaminaItemMessage", _preCost.ToString(), _preRecoveryItemNum.ToString()),
                  OnClickUseRecoveryItemDialog,
                  OnClickUseRecoveryItemDialog);
                DialogYesNo.Create(this.gameObject, initParam);
            } else {
                var initParam = DialogYesNo.InitParam.Create(
                  DialogBase.InitParam.defaultSize,
                  LocalizationProxy.instance.GetKey("Match.Challenge.KadaiReady.Dialog.NoStaminaTitle"),
                  LocalizationProxy.instance.GetKey("Match.Challenge.KadaiReady.Dialog.NoStaminaMessage"),
                  OnClickNoStaminaDialog,
                  OnClickNoStaminaDialog);
                DialogYesNo.Create(this.gameObject, initParam);
            }
        } else {
            CallStartChallenge();
        }
    }

    private void OnNextButtonPressed(object param) {
        // The counts are captured before checking, so later dialogs can show the values from
        // before an item was used.
        preRecoveryItemNum = this.GetRecoveryItem();
        preCost = this.GetNowCost();
        CheckCost(preCost, preRecoveryItemNum);
    }

    private void CallStartChallenge() {
        // The mask blocks input while the request is pending; the success and failure callbacks
        // each turn it off.
        MenuCollisionMask.instance.On();

        ChallengeProxy.instance.SetCompleteCallback(RequestCompletedStartChallenge);
        ChallengeProxy.instance.SetFailedCallback(FailedCallbackStartChallenge);

        var inDto = new StartChallengeInDto();
        inDto.storyId = nowStory.id;
        var kadaiList = ChallengeProxy.instance.SelectedChallengeKadaiList;
        var kadaiListCount = kadaiList.Count;
        // Every selected kadai is converted and added in list order.
        inDto.kadaisSelectedForTraining = new List<KadaiSelectedForTraining>();
        for (int i = 0; i < kadaiListCount; ++i) {
            var kadai = ChallengeProxy.instance.MakeKadaiSelectedForTrainingFromChallengeKadai(kadaiList[i]);
            inDto.kadaisSelectedForTraining.Add(kadai);
        }

        ChallengeProxy.instance.RequestStartChallenge(inDto);
    }

    private int GetRecoveryItem() {
        return UserProxy.instance.GetRecoveryItemAmount(ConfigRecoveryType.TRAIN_TICKET_RECOVERY);
    }

    private int GetRequiredCost() {
        return (int)nowStory.requiredTickets;
    }

    private int GetNowCost() {
        return (int)UserProxy.instance.GetLocalChallengeTickets();
    }

    public void OnClickItemRecoveryDialogButton(object param) {
        DialogBase.CurrentClose();
        // After an item is used, new snapshots are taken, so a second shortfall dialog shows the
        // updated counts.
        preRecoveryItemNum = this.GetRecoveryItem();
        preCost = this.GetNowCost();
        CheckCost(preCost, preRecoveryItemNum);
    }

    public void OnClickDialogButton(object param) {
        DialogBase.CurrentClose();
    }

    private void FailedCallbackStartChallenge(object param) {
        MenuCollisionMask.instance.Off();

        // The failure param is cast to HttpResponseError. The UNSUFFICIENT_STAMINA type gets the
        // localized no-stamina text; any other type shows the server message under the common
        // error title.
        var failResult = (HttpResponseError)param;
        var title = LocalizationProxy.instance.GetKey("Common.ErrorTitle");
        var description = failResult.message;
        if (failResult.type == "UNSUFFICIENT_STAMINA") {
            title = LocalizationProxy.instance.GetKey("Match.Challenge.KadaiReady.Dialog.NoStaminaTitle");
            description = LocalizationProxy.instance.GetKey("Match.Challenge.KadaiReady.Dialog.NoStaminaDefaultMessage");
        }

        var initParam = DialogOk.InitParam.Create(
          DialogBase.InitParam.defaultSize,
          title,
          description,
          OnClickDialogButton);
        // OK only closes the dialog; the scene stays, so the user can press OK again.
        DialogOk.Create(this.gameObject, initParam);
    }

    public void RequestCompletedStartChallenge(HttpCommand command, FOX3api.BaseDto result) {
        if (command == HttpCommand.start_challenge) {
            MenuCollisionMask.instance.Off();
            // The scene ends on the next update, and FinishScene then moves to ChallengeStart.
            isFinish = true;
            nextSceneName = SceneManager.SceneName.ChallengeStart;
        }
    }

    protected override bool UpdateScene() {
        // Refreshed every frame so the contract countdown stays current while the scene is open.
        UpdateHeadCoachExpiration();
        return this.isFinish;
    }

    protected override void FinishScene() {
        // nextSceneName is set by Back, by the shop jump, or by a successful start request.
        SceneManager.instance.ChangeScene(nextSceneName);
    }
    #endregion
}
