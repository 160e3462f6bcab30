/*
 * Shows one player, taken from KadaiProxy.ActivePlayerKadaiSlots, with its stats and a swipe
 * carousel of its kadai slots. The slot in the carousel's focus is shown in a detail panel with an
 * erase button. A page change calls CallbackChange, which turns the page number into a slot id,
 * stores it in curSlotNum and redraws the panel. Erasing goes through a Yes/No dialog, a
 * DeleteKadaiFromSlot request and the KadaiProxy callbacks registered in InitScene. A completed
 * delete returns to the previous scene.
 */
using UnityEngine;
using Torravan;
using Header;
using FOX3api;

public class SceneKadaiPlayerDetail : SceneTop<SceneKadaiPlayerDetail>
{
    private GameObject ui;
    /// <summary>
    /// Holds the slot id of the panel on screen, using the same mapping as CallbackChange, and is
    /// what erase deletes. It stays 0 until CallbackChange runs.
    /// </summary>
    private int curSlotNum;

    /// <summary>
    /// Kept so the previous icon can be destroyed before the next slot's icon is created.
    /// </summary>
    private KadaiItem currentKadaiItem;

    /// <summary>
    /// True from the moment the erase dialog opens until any of its buttons is pressed. It blocks a
    /// second dialog and the back button in between.
    /// </summary>
    private bool bPressedErase;

    protected override void InitScene ()
    {
        ui = SingletonMono<SceneManager>.instance.GetNowSceneUI ();
        Header.MenuHeader.ShowInGameObject(this.ui, false);
        SingletonMono<Menu.MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png",false);

        WidgetCommonFooter.Options footerOptions = new WidgetCommonFooter.Options();
        footerOptions.backButtonPressed = OnBackButtonPressed;
        WidgetCommonFooter.Create(ui, footerOptions);
        WidgetCommonTitleBar.Create(ui, "Icons_Kadai", SingletonMono<LocalizationProxy>.instance.GetKey("KadaiPlayerDetail.ListHeader"));

        SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(ui.transform.FindChild("Kadai/ButtonErase").gameObject, OnErasePressed);

        // These callbacks receive the delete_kadai_from_slot result sent from
        // OnDialogButtonPressed.
        SingletonMono<KadaiProxy>.instance.SetCompleteCallback(OnRequestComplete);
        SingletonMono<KadaiProxy>.instance.SetFailedCallback(OnRequestFailed);

        ShowPlayerInfo();
        ShowSwipeArea();

        // フラグクリア
        this.bPressedErase = false;
    }

    private void ShowPlayerInfo()
    {
        Player currentPlayer = SingletonMono<KadaiProxy>.instance.ActivePlayerKadaiSlots.player;
        // Name, nationality and main position come from the config record found by the player's
        // id. Fitness, mental and stats come from the live Player.
        ConfigPlayer configPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(currentPlayer.id);

        Transform trPlayer = ui.transform.FindChild("Player");
        trPlayer.FindChild("Name").gameObject.GetComponent<UILabel>().text = configPlayer.name;
        trPlayer.FindChild("Stamina").gameObject.GetComponent<UILabel>().text = currentPlayer.parameters.subParams [ConfigPlayerSubParameter.FITNESS].ToString ();
        trPlayer.FindChild("Mental").gameObject.GetComponent<UILabel>().text = currentPlayer.parameters.subParams[ConfigPlayerSubParameter.MENTAL].ToString ();

        WidgetCommonFlag.Options widgetOptions = new WidgetCommonFlag.Options();
        widgetOptions.nationalityId = configPlayer.nationalityId;
        widgetOptions.width = 46;
        widgetOptions.height = 46;
        
        WidgetCommonFlag.Create ( trPlayer.FindChild ( "NationalFlag" ).gameObject, widgetOptions );

        //resource from parent abilitiyId is incorrect on unity so we pass in null for configTrainingModifier
        PlayerItem player1 = PlayerItem.Create(trPlayer.FindChild("PlayerIcon").gameObject, currentPlayer, null);
        player1.SetTapMode (PlayerListWindow.TapMode.NONE);

        SkillsPentagon skillsPentagon = trPlayer.FindChild ("SkillsPentagon").gameObject.GetComponent<SkillsPentagon> ();
        skillsPentagon.Init ();
        // The pentagon shows stats computed for the player's position1 only.
        skillsPentagon.SetParameters(SingletonMono<PlayerProxy>.instance.GetPlayerStatsInPosition(currentPlayer, configPlayer.position1));

    }

    private void ShowSwipeArea()
    {
        KadaiProxy.PlayerKadaiSlots playerKadaiSlots = SingletonMono<KadaiProxy>.instance.ActivePlayerKadaiSlots;
        // Each slot gets one swipe page.
        int numWidgets = playerKadaiSlots.numKadaiSlot;

        WidgetKadaiSwipe.Options options = new WidgetKadaiSwipe.Options();
        options.callbackChange = CallbackChange;
        options.playerKadaiSlots = playerKadaiSlots;
        options.numWidgets = numWidgets;
        options.startSlot = 0;
        // At most 5 plates are shown. For example, 8 slots give 5 plates and 3 slots give 3.
        options.dispPlateNum = (numWidgets > 5) ? 5 : numWidgets;
        WidgetKadaiSwipe.Create(ui.transform.FindChild("KadaiSwipeArea").gameObject, options);
    }

    private void CallbackChange(int now, int pre, GameObject nowObj, GameObject prevObj)
    {
        //kadai slots don't have an index! Huge pain
        int index = now+1;
        // The page number plus one is the slot id, except that the last available slot is asked
        // for as -1. With lastSlotAvailable 4, pages 0 to 2 map to slots 1 to 3 and page 3 maps to
        // -1. WidgetKadaiSwipe.CallbackSetupPlate repeats this mapping, so the two must stay in
        // step.
        if(index == SingletonMono<KadaiProxy>.instance.ActivePlayerKadaiSlots.lastSlotAvailable)
        {
            index = -1;
        }

        UpdateKadaiSlot(index);
    }

    private void UpdateKadaiSlot(int slot)
    {
        KadaiProxy.PlayerKadai playerKadai = SingletonMono<KadaiProxy>.instance.GetPlayerKadaiFromSlot(slot,
                                                                                            SingletonMono<KadaiProxy>.instance.ActivePlayerKadaiSlots);

        // A null kadai marks an empty slot. Hiding the Kadai panel also hides ButtonErase under
        // it, so an empty slot cannot be erased.
        bool hasKadai = (playerKadai.kadai != null);
        Transform trKadai = ui.transform.FindChild("Kadai");
        trKadai.gameObject.SetActive(hasKadai);

        // curSlotNum is stored before the empty-slot return, so it always follows the page on
        // screen.
        this.curSlotNum = slot;

        //do not read data if no kadai, data might not exist
        if(!hasKadai)
        {
            return;
        }



        trKadai.FindChild("Type").gameObject.GetComponent<UILabel>().text = playerKadai.configKadaiItem.category;
        trKadai.FindChild("Description").gameObject.GetComponent<UILabel>().text = playerKadai.configKadaiItem.description;
        trKadai.FindChild("KadaiName").gameObject.GetComponent<UILabel>().text = playerKadai.configKadaiItem.name;

        //show master or new
        bool isMaster = playerKadai.kadai.achieved;
        int xp = playerKadai.kadai.xp;
        // New is shown for zero xp and not yet achieved, and Master for achieved. A partly earned
        // kadai, such as xp 120 and not achieved, shows neither.
        bool isNew = (xp == 0 && !isMaster);
        
        GameObject master = trKadai.FindChild("Master").gameObject;
        GameObject newObj = trKadai.FindChild("New").gameObject;
        
        master.SetActive(isMaster);
      newObj.SetActive(isNew);
        
        if(isNew == true)
        {
            //In Challenge ....?
            string keyStr = (playerKadai.kadai.inChallenge == true ? "Kadai.InProgress" : "KadaiDetail.New");
            
            // The New badge reads InProgress while the kadai is in a challenge.
            newObj.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = SingletonMono<LocalizationProxy>.instance.GetKey(keyStr);
        }

        //don't leak memory
        if(this.currentKadaiItem != null)
        {
            Destroy( this.currentKadaiItem.gameObject );
        }

        // A new 2D icon is made for each slot change, after the previous one was destroyed.
        this.currentKadaiItem = KadaiItem.Create(trKadai.FindChild("KadaiIcon").gameObject,
                                                 playerKadai,
                                                 use3d:false);
    }



    private void OnBackButtonPressed (object param)
    {
        // Back is ignored while the erase dialog is open or once the scene is already finishing,
        // so nextSceneName is set at most once.
        if(this.bPressedErase) return;
        if(isFinish) return;
        isFinish = true;
        nextSceneName = SingletonMono<SceneManager>.instance.PeekLastScene ();
    }
    
    
    public void OnErasePressed(object param)
    {
        ShowEraseConfirm();
    }
    
    private void ShowEraseConfirm()
    {
        // This guard stops repeated taps from opening more than one erase dialog.
        if (this.bPressedErase == true) { return; }
        
        this.bPressedErase = true;

        // Despite its name, this holds the formatted message text, with the rare and complete
        // warnings filled in.
        string messageKey = SingletonMono<LocalizationProxy>.instance.GetKey("Kadai.ConfirmErase",
            SingletonMono<LocalizationProxy>.instance.GetKey("Kadai.RareWarning"),
            SingletonMono<LocalizationProxy>.instance.GetKey("Kadai.CompleteWarning"));

        DialogBase.ButtonType buttonType = DialogBase.ButtonType.Two;

        // OnDialogButtonPressed is given for both callback arguments, so either one reaches the
        // same handler.
        NormalDialog.InitParam normalInitParam = NormalDialog.InitParam.Create(buttonType,
                                                                               DialogBase.InitParam.defaultSize,
                                                                               SingletonMono<LocalizationProxy>.instance.GetKey("Kadai.GenericTitle"),
                                                                               messageKey,
                                                                               SingletonMono<LocalizationProxy>.instance.GetKey("Common.No"),
                                                                               SingletonMono<LocalizationProxy>.instance.GetKey("Common.Ok"),
                                                                               SingletonMono<LocalizationProxy>.instance.GetKey("Common.Yes"),
                                                                               OnDialogButtonPressed,
                                                                               OnDialogButtonPressed
                                                                               );

        NormalDialog.Create(gameObject, normalInitParam);
    }

    private void OnDialogButtonPressed(object param)
    {
        // The flag is cleared on any button, which frees back and erase again.
        this.bPressedErase = false;
        
        // Yesの場合はダイアログボタン制御
        if (param.ToString() == "Right")
        {
            // ダイアログボタン連打禁止
            SingletonMono<CommMarkPanel>.instance.SetDisp(true);

            // The kadai to delete is looked up from curSlotNum at confirm time, so it is the slot
            // the panel showed.
            KadaiProxy.PlayerKadai playerKadai = SingletonMono<KadaiProxy>.instance.GetPlayerKadaiFromSlot(curSlotNum,
                                                                                                SingletonMono<KadaiProxy>.instance.ActivePlayerKadaiSlots);
            SingletonMono<KadaiProxy>.instance.DeleteKadaiFromSlot(playerKadai);
        }
        
        DialogBase.CurrentClose();
    }


    private void OnRequestFailed(object param)
    {
        // On failure only the busy mark is hidden, and the user stays on this scene.
        SingletonMono<CommMarkPanel>.instance.SetDisp(false);
    }

    private void OnRequestComplete(HttpCommand command, BaseDto result)
    {
        switch (command)
        {
        // Only a completed delete is handled. It hides the busy mark and goes back through
        // OnBackButtonPressed, whose guard passes because the dialog already cleared
        // bPressedErase.
        case HttpCommand.delete_kadai_from_slot:

            //release controll
            SingletonMono<CommMarkPanel>.instance.SetDisp(false);

            OnBackButtonPressed(null);

            break;
        }
    }


    protected override bool UpdateScene ()
    {
        // The scene ends once isFinish is set. FinishScene then switches to nextSceneName.
        return isFinish;
    }
    
    protected override void FinishScene ()
    {
        SingletonMono<SceneManager>.instance.ChangeScene (nextSceneName);
    }
}
