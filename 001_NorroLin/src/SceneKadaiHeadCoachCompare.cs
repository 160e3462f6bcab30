/*
 * Shows a confirmation screen for switching to the manager held in KadaiProxy.SelectedManagerId.
 * It shows that manager's status header and a two-column scroll list of its player kadai, then
 * asks the user to pay for the change. InitScene registers the KadaiProxy complete and failed
 * callbacks, so the change_manager response reaches OnRequestComplete. That handler closes the
 * dialog and either advances the tutorial or rolls the scene history back to KadaiHeadCoach.
 * Tutorial steps HEAD_COACH_COMPARE_2 and HEAD_COACH_COMPARE_3 replace the normal next and Yes
 * actions. Handlers leave the scene by setting isFinish and nextSceneName, which UpdateScene
 * reports and FinishScene uses.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Torravan;
using FOX3api;

public class SceneKadaiHeadCoachCompare : SceneTop<SceneKadaiHeadCoachCompare>
{
    private GameObject ui;
    private GameObject listParent = null;
    List<KadaiProxy.PlayerKadai> playerKadais;   //user's actual achievements for the current open slot

    /// <summary>
    /// Config of the selected manager, set once in InitScene. ShowConfirm and OnDialogButtonPressed
    /// read its cost and costType from here.
    /// </summary>
    ConfigKadaiManager newKadaiManager;
    /// <summary>
    /// Holds the dialog created by the latest ShowConfirm call, so the button handler and
    /// OnRequestComplete can close it. It is null until ShowConfirm has run.
    /// </summary>
    private DialogBase dialog;

    protected override void InitScene ()
    {
        ui = SingletonMono<SceneManager>.instance.GetNowSceneUI ();
        Header.MenuHeader.ShowInGameObject(this.ui, false);

        WidgetCommonFooter.Options footerOptions = new WidgetCommonFooter.Options();
        footerOptions.backButtonPressed = OnBackButtonPressed;
        footerOptions.nextButtonPressed = OnNextButtonPressed;
        footerOptions.nextButtonLabel = 
            SingletonMono<LocalizationProxy>.instance.GetKey("Kadai.ChangeConfirmButton");
        footerOptions.OffSendDisableOnClickAtNext = true;
        WidgetCommonFooter footer = WidgetCommonFooter.Create(ui, footerOptions);
        WidgetCommonTitleBar.Create(ui, "Icons_Coach", 
                                    SingletonMono<LocalizationProxy>.instance.GetKey("KadaiCoachList.BannerTitle"));

        SingletonMono<Menu.MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png", false);

        //initialize some globals
        playerKadais = SingletonMono<KadaiProxy>.instance.GetPlayerKadaisFromKadaiManager(SingletonMono<KadaiProxy>.instance.SelectedManagerId);
        // Both lookups use the same SelectedManagerId, so the listed kadai and the charged cost
        // belong to the same manager. InitCoachHeader looks the manager up again by that id.
        newKadaiManager = SingletonMono<KadaiProxy>.instance.GetConfigKadaiManagerById(SingletonMono<KadaiProxy>.instance.SelectedManagerId);
        // The callbacks are set here because RequestChangeManager in OnDialogButtonPressed reports
        // its result only through them.
        SingletonMono<KadaiProxy>.instance.SetCompleteCallback(OnRequestComplete);
        SingletonMono<KadaiProxy>.instance.SetFailedCallback(OnRequestFailed); 

        InitCoachHeader();

        // In tutorial mode the helper gets the footer's next button and TutorialDelegate.
        // TutorialDelegate opens the confirm dialog in tutorial mode at step HEAD_COACH_COMPARE_2.
        SingletonMono<TutorialHelper>.instance.ProgressTutorialIfTutorialMode(
            footer.GetNextButtonWidget(), TutorialDelegate);

        BuildPlayerKadaiWidgets();
    }

    private void InitList()
    {
        // The panel is looked up only on the first call and then cached, so rebuilding the list
        // reuses the same parent.
        if(listParent == null)
            listParent = ui.transform.FindChild("HeadCoach/KadaiPanel").gameObject;
    }

    public void InitCoachHeader()
    {
        int managerId = SingletonMono<KadaiProxy>.instance.SelectedManagerId;

        ConfigKadaiManager configKadaiManager = SingletonMono<KadaiProxy>.instance.GetConfigKadaiManagerById(managerId);

        WidgetKadaiHeadCoachStatusBig.Options widgetOptions = new WidgetKadaiHeadCoachStatusBig.Options();
        widgetOptions.expiration = 0;
        widgetOptions.configKadaiManager = configKadaiManager;

        WidgetKadaiHeadCoachStatusBig.Create(this.ui.transform.FindChild("HeadCoach").gameObject, widgetOptions);
    }

    private void BuildPlayerKadaiWidgets()
    {
        InitList();

        //rebuild the scrollview every time, it may be way more optimal to invalidate the list,
        //but we'll need to update the scrollview prefab to turn on invalidation so for now
        //we just rebuild it
        foreach(Transform child in listParent.transform)
        {
            Destroy(child.gameObject);
        }

        //make sure we aren't empty, else we are indexing out of bounds
        bool emptyList = (playerKadais == null || playerKadais.Count == 0);
        // The NoKadai placeholder is shown exactly when the list is empty and hidden otherwise, so
        // a later rebuild with data hides it again.
        ui.transform.FindChild("HeadCoach/NoKadai").gameObject.SetActive(emptyList);
        if(emptyList)
            return;

        WidgetCommonScrollView.Options options = new WidgetCommonScrollView.Options();
        options.WidgetPrefabPath = "Prefabs/SceneUI/SceneKadaiHeadCoach/WidgetKadaiStatus.prefab";
        options.OnLoadItem = OnLoadItem;
        // Each row shows two kadai, so the row count is half the kadai count rounded up. For
        // example, 5 kadai give Ceiling(2.5) = 3 rows.
        options.NumItems = (int)Math.Ceiling((double)playerKadais.Count / 2);

        WidgetCommonScrollView.Create(this.listParent.GetComponent<WidgetCommonScrollViewHelper>(), options);
    }

    private void OnLoadItem(GameObject go, int itemNumber)
    {
        WidgetKadaiStatus widget = go.GetComponent<WidgetKadaiStatus>();

        if(widget == null)
            widget = go.AddComponent<WidgetKadaiStatus>();

        WidgetKadaiStatus.Options options = new WidgetKadaiStatus.Options();
        // The left column holds the first half of the list and the right column the second half.
        // With 5 kadai and 3 rows, the rows pair items (0,3), (1,4) and (2, none).
        options.playerKadai1 = playerKadais[itemNumber];

        //we display two kadai in a row, so we need the other one
        int index2 = itemNumber + (int)Math.Ceiling((double)playerKadais.Count / 2);
        // This check leaves the right slot empty on the last row of an odd count. For example,
        // with 5 kadai, row 2 computes index 5, which is not below 5.
        if(playerKadais.Count > index2)
        {
            options.playerKadai2 = playerKadais[index2];
        }

        widget.Init(options);
    }

    private void OnNextButtonPressed(object param)
    {
        // At tutorial step HEAD_COACH_COMPARE_2 the press only advances the tutorial. At any other
        // step it opens the confirm dialog in normal mode.
        if(SingletonMono<TutorialProxy>.instance.CurrentStep ==
           TutorialProxy.TUTORIAL_STEP.HEAD_COACH_COMPARE_2)
        {
            SingletonMono<TutorialHelper>.instance.ProgressTutorial(null, null, null);
        }
        else
        {
            ShowConfirm(false);
        }
    }

    private void ShowConfirm(bool isTutorial)
    {
        // This balance is in the same currency type the manager costs, and it is compared with
        // newKadaiManager.cost below.
        long localCurrency = SingletonMono<UserProxy>.instance.GetLocalCurrency(newKadaiManager.costType);

        //Is the user have enough ZC for the coach?
        bool isHaveEnough = (localCurrency >= newKadaiManager.cost);

        bool isSoccerCoin = (newKadaiManager.costType == ConfigCostType.SOCCERCOIN);

        //call back and button
        DialogBase.ButtonType buttonType = (isTutorial ? DialogBase.ButtonType.Tutorial : DialogBase.ButtonType.Two);

        //get cost type
        string typeStr = SingletonMono<ShopProxy>.instance.GetCostTypeString(newKadaiManager.costType);

        //select the confirm message key
        string messageKey = "Kadai.ConfirmCoachChange";
        // When the balance is short, soccer coin gets a two-button dialog and every other currency
        // gets a one-button dialog. This replaces the tutorial button type as well. For example, a
        // cost of 500 against a balance of 300 selects a NotEnough message.
        if (isHaveEnough == false)
        {
            messageKey = (isSoccerCoin == true ? "Kadai.NotEnoughSoccerCoin" : "Kadai.NotEnoughCurrency");
            buttonType = (isSoccerCoin == true ? DialogBase.ButtonType.Two : DialogBase.ButtonType.One);
        }

        //get confirm message
        string message = SingletonMono<LocalizationProxy>.instance.GetKey(messageKey, typeStr, localCurrency.ToString(), typeStr, newKadaiManager.cost.ToString());


        NormalDialog.InitParam param = NormalDialog.InitParam.Create(buttonType,
                                                                     DialogBase.InitParam.bigSize,
                                                                     SingletonMono<LocalizationProxy>.instance.GetKey("Kadai.ConfirmCoachChangeTitle"),
                                                                     message,
                                                                     SingletonMono<LocalizationProxy>.instance.GetKey("Common.No"),
                                                                     SingletonMono<LocalizationProxy>.instance.GetKey("Common.Ok"),
                                                                     SingletonMono<LocalizationProxy>.instance.GetKey("Common.Yes"),
                                                                     OnDialogButtonPressed);

        param.messagePivot = UIWidget.Pivot.Left;

        // The dialog is parented to this scene's GameObject, and the reference is kept so later
        // handlers can close it.
        dialog = NormalDialog.Create(gameObject, param);
    }

    private void TutorialDelegate(TutorialProxy.TUTORIAL_STEP currentStep)
    {
        // Only HEAD_COACH_COMPARE_2 is handled, and every other step is ignored here.
        switch(currentStep)
        {
        case TutorialProxy.TUTORIAL_STEP.HEAD_COACH_COMPARE_2:
            ShowConfirm(true);
            break;
        }
    }

    private void OnDialogButtonPressed(object param)
    {
        //request to change the manager and go back to head coach scene

        if(param.ToString() == "Right")
        {
            // At step HEAD_COACH_COMPARE_3, Yes closes the dialog and advances the tutorial
            // without sending any request.
            if(SingletonMono<TutorialProxy>.instance.CurrentStep ==
               TutorialProxy.TUTORIAL_STEP.HEAD_COACH_COMPARE_3)
            {
                dialog.Close();
                SingletonMono<TutorialHelper>.instance.ProgressTutorial(null, null, null);

            }
            else
            {
                // The balance is read again at press time instead of reusing the value from
                // ShowConfirm. A short balance sends the user to the coin shop in Item mode
                // instead of sending the change request.
                long localCurrency = SingletonMono<UserProxy>.instance.GetLocalCurrency(newKadaiManager.costType);

                //Is the user have enough ZC for the coach?
                bool isHaveEnough = (localCurrency >= newKadaiManager.cost);
                if (isHaveEnough == false)
                {
                    isFinish = true;
                    SingletonMono<ShopProxy>.instance.mode = ShopProxy.Mode.Item;
                    nextSceneName = SceneManager.SceneName.ShopCoin;
                }
                else
                {
                    // The result comes back through OnRequestComplete or OnRequestFailed, which
                    // InitScene registered. The dialog stays open until then.
                    SingletonMono<KadaiProxy>.instance.RequestChangeManager();
                }
            }
        }
        else
        {
            // Any button other than "Right" just closes the dialog and leaves the scene as it is.
            dialog.Close();
        }
    }

    private void OnRequestComplete(HttpCommand command, BaseDto result)
    {
        Debug.Log("OnRequestComplete!");
        switch (command)
        {
        // Only change_manager is acted on, and every other command falls through with no effect.
        case HttpCommand.change_manager:

            dialog.Close();

            // While the tutorial is unfinished, the scene stays and only the tutorial advances.
            if(SingletonMono<TutorialProxy>.instance.IsTutorialFinished == false)
            {
                SingletonMono<TutorialHelper>.instance.ProgressTutorial(null, null, null);
                break;
            }

            // The target scene is read with PeekLastScene after RollbackScene(KadaiHeadCoach), so
            // it depends on the history that the rollback leaves.
            SingletonMono<SceneManager>.instance.RollbackScene(SceneManager.SceneName.KadaiHeadCoach);
            nextSceneName = SingletonMono<SceneManager>.instance.PeekLastScene();
            isFinish = true;

            break;
        }
    }

    private void OnRequestFailed(BaseDto result)
    {
        DebugUtils.LogError("Change manager failed: " + result.ToString());
        // A failure is logged and then handled like a success: the dialog closes and the tutorial
        // advances or the scene is left.
        OnRequestComplete(HttpCommand.change_manager, result);
    }

    private void OnBackButtonPressed (object param)
    {
        isFinish = true;
        nextSceneName = SingletonMono<SceneManager>.instance.PeekLastScene();
    }



    protected override bool UpdateScene ()
    {
        // The scene ends once any handler has set isFinish. FinishScene then switches to
        // nextSceneName.
        return isFinish;
    }
    
    protected override void FinishScene ()
    {
        SingletonMono<SceneManager>.instance.ChangeScene (nextSceneName);
    }
}
