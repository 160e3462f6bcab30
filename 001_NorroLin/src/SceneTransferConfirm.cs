/*
 * Confirms a player transfer and shows its result. InitVisuals sets up the header, background and
 * a footer whose two buttons both go to OnFooterButtonPressed. SetPlayersInPosition then registers
 * TransferSuccess with TransferProxy and warns when a player to transfer has a rarity of at least
 * WARNING_RARITY_LEVEL. OK runs the transfer; on success the bonus dialog is reused to list any
 * bonus items, and the showBonusItems flag switches OK from executing the transfer to leaving for
 * TransferMain.
 */
using UnityEngine;
using System.Collections.Generic;
using Torravan;
using FOX3api;

/// <summary>
/// 画面移動を行うシーン
/// </summary>
public class SceneTransferConfirm : SceneTop<SceneTransferConfirm>
{
    /// <summary>
    /// Rarity from which a player triggers the warning; with 3, players of rarity 3 and above
    /// count.
    /// </summary>
    const int WARNING_RARITY_LEVEL = 3;
    private List<PlayerItem> trainingPartners = new List<PlayerItem>();
    private BonusDialog bonusDialog;
    /// <summary>
    /// False until a successful transfer returns bonus items; after that OK leaves the scene and
    /// the dialog's cancel does nothing.
    /// </summary>
    private bool showBonusItems = false;
    
    public SceneTransferConfirm(): base()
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
        InitVisuals();
    }

    private void InitVisuals()
    {
        GameObject ui = SceneManager.instance.GetNowSceneUI();
        Header.MenuHeader.ShowInGameObject(ui, false);

        SingletonMono<Menu.MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png", true);

        WidgetCommonFooter.Options options = new WidgetCommonFooter.Options();
        options.backButtonPressed = OnFooterButtonPressed;
        options.nextButtonPressed = OnFooterButtonPressed;
        WidgetCommonFooter.Create(SceneManager.instance.GetNowSceneUI(), options);

        SetPlayersInPosition();
    }

    private void OnFooterButtonPressed(object param)
    {
        // The footer passes the pressed button's GameObject, and the handler dispatches on its
        // name; any other name is ignored.
        switch((param as GameObject).name)
        {
            case "ButtonBack":
                GoToPreviousScreen();
                break;
            case "ButtonOk":
                OkButtonPressed(param);
                break;
            default:
                break;
        }
    }

    private void GoToPreviousScreen()
    {
        nextSceneName = SceneManager.SceneName.TransferMain;
        isFinish = true;
    }

    private void SetPlayersInPosition()
    {
        Player[] playersToTransfer = SingletonMono<TransferProxy>.instance.GetPlayersToTransfer();
        // The callback is registered here, before any OK press can run ExecuteTransfer.
        SingletonMono<TransferProxy>.instance.SetCompleteCallback(TransferSuccess);

        GameObject ui = SceneManager.instance.GetNowSceneUI();
        Transform partnersPanel = ui.transform.Find("PartnersPanel");
        partnersPanel.gameObject.SetActive(false);
        ClearPartnersList();
        SetEmptyPartnersVisible(visible:true);

        bool showWarning = false;
        // Every player is checked, and a single warning is shown if any one reaches the threshold,
        // for example rarities 1, 2 and 4 give one warning.
        foreach (Player playerToTransfer in playersToTransfer)
        {
            if(playerToTransfer.rarity >= WARNING_RARITY_LEVEL)
            {
                showWarning = true;
            }
        }

        if(showWarning)
        {
            ShowBonusDialog(SingletonMono<LocalizationProxy>.instance.GetKey("Transfer.ImportantPlayers"), 
                            SingletonMono<LocalizationProxy>.instance.GetKey("Transfer.YouHaveHighRarityPlayers"));
        }
    }

    private void OkButtonPressed(object param)
    {
        // Shared by the footer OK and the dialog OK: before bonus items are shown it starts the
        // transfer, and afterwards it only returns to TransferMain.
        if(showBonusItems == false)
        {
            SingletonMono<TransferProxy>.instance.ExecuteTransfer();
        }
        else
        {
            GoToPreviousScreen();
        }
    }

    private void ShowBonusDialog(string title, string text)
    {
        Vector2 dialogSize = new Vector2(486, 550);
        BonusDialog.InitParam initParam = BonusDialog.InitParam.Create(
            DialogBase.ButtonType.Two,
            dialogSize,
            title,
            text,
            SingletonMono<LocalizationProxy>.instance.GetKey("Common.Back"),
            "",
            SingletonMono<LocalizationProxy>.instance.GetKey("Common.Ok"),
            OkButtonPressed, CancelButtonPressed);
        // An earlier dialog, such as the rarity warning, is closed first so that only one bonus
        // dialog is tracked.
        if(bonusDialog != null)
        {
            bonusDialog.Close();
            bonusDialog = null;
        }
        bonusDialog = BonusDialog.Create(
            SceneManager.instance.GetNowSceneUI(), initParam);
        // A tap outside the dialog is handled like its Back button.
        bonusDialog.SetOutsideAreaCallback(CancelButtonPressed);
    }

    private void CancelButtonPressed(object param)
    {
        // After bonus items are shown, the dialog's Back button and outside taps do nothing.
        if(showBonusItems == false)
        {
            bonusDialog.Close();
            GoToPreviousScreen();
        }
    }

    private void TransferSuccess(HttpCommand command, BaseDto baseDto)
    {
        // ここで入手できたボーナスを表示
        if(((PlayerTransferOutDto)baseDto).bonusItems != null && ((PlayerTransferOutDto)baseDto).bonusItems.Count > 0)
        {
            ShowBonusDialog(SingletonMono<LocalizationProxy>.instance.GetKey("Common.BonusItems"), SingletonMono<LocalizationProxy>.instance.GetKey("Transfer.YouGotBonusItems"));
            // Items are set after ShowBonusDialog has replaced bonusDialog, so they go to the new
            // dialog.
            bonusDialog.SetBonusItems(((PlayerTransferOutDto)baseDto).bonusItems);
            showBonusItems = true;
        }
        else
        {
            GoToPreviousScreen();
        }
    }

    private void ClearPartnersList()
    {
        trainingPartners.ForEach(playerItem => { GameObject.Destroy(playerItem.gameObject); });
        trainingPartners.Clear();
    }

    private void SetEmptyPartnersVisible(bool visible)
    {
        GameObject ui = SceneManager.instance.GetNowSceneUI();
        Transform partnersPanel = ui.transform.Find("PartnersPanel");
        // Slots are named Partner1 through Partner10, so the loop starts at 1 and covers ten
        // slots.
        for (int i = 1; i < 11; i++)
        {
            partnersPanel.Find("Partner" + i).gameObject.GetComponent<UITexture>().enabled = visible;
            partnersPanel.Find("Partner" + i).gameObject.transform.FindChild("Label").gameObject.SetActive(visible);
        }
    }

    protected override bool UpdateScene()
    {
        return isFinish;
    }

    protected override void FinishScene()
    {
        SingletonMono<Menu.MenuBG>.instance.Hide(true);
        // A dialog still open, such as the bonus list, is closed before the scene changes.
        if(bonusDialog != null)
        {
            bonusDialog.Close();
        }
        SceneManager.instance.ChangeScene(nextSceneName, true);
    }
}
