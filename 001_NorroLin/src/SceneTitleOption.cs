/*
 * Runs the title options screen. InitScene shows the client ID when one exists and wires the Back,
 * Clear Cache and Launch Mailer buttons, while UpdateScene maps the device back key onto the Back
 * handler. Leaving works by setting isFinish and nextSceneName, either toward Title or, after a
 * confirmed cache clear, toward Licenses. The confirmDialog field keeps at most one cache-clear
 * confirmation open.
 */
using System;
using UnityEngine;
using Torravan;
using FOX3api;

[Serializable]
/// <summary>
/// 画面移動を行うシーン
/// </summary>
public class SceneTitleOption : SceneTop<SceneTitleOption>
{
    private enum Step {
        // 初期化
        Init,
        // ノーマルモード
        Wait,
        // 終了
        End,
    }

    private Step step;

    private DialogYesNo confirmDialog;
    
    /// <summary>
    /// Captured once in InitScene; it decides both whether the ID header is shown and which support
    /// mail body key is used.
    /// </summary>
    private bool hasClientId;

    public SceneTitleOption(): base()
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
        SingletonMono<Menu.MenuBG>.instance.ShowBackground("Texture/Title_BG.png", false);
    
        GameObject ui = SceneManager.instance.GetNowSceneUI();

        // Null and empty IDs are both treated as missing.
        hasClientId = !String.IsNullOrEmpty(SingletonMono<UserData>.instance.clientId);

        if(hasClientId)
        {
            UILabel uiClientId = ui.transform.FindChild("plate01/PlateB/Header/GameId").gameObject.GetComponent<UILabel>();
            uiClientId.text = SingletonMono<UserData>.instance.clientId;
        }
        else
        {
            // お客様IDが無い場合は、隠す
            ui.transform.FindChild("plate01/PlateB/Header").gameObject.SetActive(false);
        }


        // ボタン
        GameObject btnToSetUp;


        btnToSetUp = ui.transform.FindChild("ButtonBack").gameObject;
        SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(btnToSetUp, OnClickBack);
        
        btnToSetUp = ui.transform.FindChild("plate01/ButtonClearCache").gameObject;
        SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(btnToSetUp, OnClickClearCache);

        btnToSetUp = ui.transform.FindChild("plate02/Group 3/ButtonLaunchMailer").gameObject;
        SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(btnToSetUp, OnClickLaunchMailer);
        
        InitSound();
    }
    
    private void InitSound() {
    }
    

    protected override bool UpdateScene()
    {
        // バックキーが押されたときの処理
        if (DetectBackKey.IsBackKey())
        {
        	// 押されたとき
            OnClickBack(null);
        }

        return isFinish;
    }

    protected override void FinishScene()
    {
        SceneManager.instance.ChangeScene(nextSceneName,true);
    }

    private void OnClickBack(object param) {
        // Once a destination is set, later back presses are ignored, so a cache clear that chose
        // Licenses is not overwritten by Title.
        if (isFinish) {
            return;
        }
        isFinish = true;
        nextSceneName = SceneManager.SceneName.Title;
    }

    private void OnClickLaunchMailer(object param)
    {
        string to = SingletonMono<LocalizationProxy>.instance.GetKey("Option.Support.Email.Address");
        string subject = escape(SingletonMono<LocalizationProxy>.instance.GetKey("Option.Support.Email.Title"));
        string bodyKey = hasClientId ?
            "Option.Support.Email.Body" : "Option.Support.Email.BodyNoClientId";
        string body = escape(MessageVariable.Convert(
            SingletonMono<LocalizationProxy>.instance.GetKey(bodyKey)));
        // Only the subject and body are escaped; the address goes into the mailto URL as it comes
        // from localization.
        Application.OpenURL(
            "mailto:" + to +
            "?subject=" + subject +
            "&body=" + body);
    }
    
    private String escape(string str)
    {
        return WWW.EscapeURL(str).Replace("+", "%20");
    }
    
    private void OnClickClearCache(object param)
    {
        // confirmDialog is cleared only in OnDialogClose, so taps while the dialog is open or
        // closing do nothing.
        if (confirmDialog != null) {
            return;
        }
        // The localized message carries the two characters backslash and n, which are turned into
        // real line breaks before display.
        DialogYesNo.InitParam initParam = DialogYesNo.InitParam.Create(
            DialogYesNo.InitParam.defaultSize,
            SingletonMono<LocalizationProxy>.instance.GetKey("Option.CacheClearConfirm.Title"),
            SingletonMono<LocalizationProxy>.instance.GetKey("Option.CacheClearConfirm.Message").Replace("\\n", "\n"),
            OnClickConfirmDialog);
        confirmDialog = DialogYesNo.Create(gameObject, initParam);
    }
    
    private void OnDialogClose(object param) {
        confirmDialog = null;
    }
    
    private void OnClickConfirmDialog(object param) {
        DialogBase.ButtonPosition pos = (DialogBase.ButtonPosition) param;
        switch (pos) {
            // The right button confirms: the cache is cleared, version data reloaded and pending
            // asset bundle downloads cancelled before the scene ends toward Licenses.
            case DialogBase.ButtonPosition.Right:
            confirmDialog.Close(OnDialogClose);
            FileUtils.ClearCache();
            VersionData.GetInstance().Reload();
            SingletonMono<AssetBundleLoader>.instance.CancelDownload();
            isFinish = true;
            // ライセンスページへ飛ばす
            nextSceneName = SceneManager.SceneName.Licenses;
            break;

            case DialogBase.ButtonPosition.Left:
            confirmDialog.Close(OnDialogClose);
            break;
        }
    }
}
