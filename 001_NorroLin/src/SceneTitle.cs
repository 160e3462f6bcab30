/*
 * Drives the title screen as a step machine that UpdateScene advances once per call. InitScene
 * wires the Start, Option and Restore buttons and sets the step to Init. Start and Restore clicks
 * both route through CheckNimble, which waits up to NIMBLE_TIMEOUT seconds for
 * NimbleInformationProxy to become valid and then jumps to whichever step was stored in nextStep.
 * Start leads to the scene chosen by MenuFlow, while Restore hands off to an AccountManager and
 * waits in WaitRestore for its callback. An error dialog parks the machine in NimbleError until
 * its OK button returns it to Idle.
 */
using System;
using UnityEngine;
using Torravan;

[Serializable]
/// <summary>
/// 画面移動を行うシーン
/// </summary>
public class SceneTitle : SceneTop<SceneTitle>
{
    /// <summary>
    /// Steps of the title flow; CheckNimble and WaitNimble form a shared gate that both the Start
    /// and Restore paths pass through before continuing.
    /// </summary>
    private enum Step {
        // 初期化
        Init,

        // アイドル
        Idle,

        // ナイトリー情報の要求とチェック
        CheckNimble,

        // ナイトリー情報を待機
        WaitNimble,

        // ナイトリー情報取得に失敗した
        NimbleError,

        // Restore
        Restore,

        // 画面遷移
        Start,

        WaitRestore,

        // 終了
        End,
    }

    private Step step;

    /// <summary>
    /// Target step once the Nimble gate passes: Start when set by OnClickStart, Restore when set by
    /// OnClickRestore.
    /// </summary>
    private Step nextStep;

    /// <summary>
    /// Measured in seconds, because WaitNimble subtracts Time.deltaTime each update; at 60 frames
    /// per second that is about 600 updates before the timeout dialog.
    /// </summary>
    private const float NIMBLE_TIMEOUT = 10.0f;

    private float nimbleTimeout;
	
    public SceneTitle(): base()
    {
    }

    protected override void InitScene()
    {
        GameObject ui = SceneManager.instance.GetNowSceneUI();
        
        step = Step.Init;
        
        // TrainingJuegoSceneManagerがあったら消去
        if (SingletonMono<TrainingJuegoSceneManager>.instance != null)
        {
            TrainingJuegoSceneManager.Destroy();
        }

        //背景の初期化
        SingletonMono<Menu.MenuBG>.instance.ShowBackground("Texture/Title_BG.png", false);

        // ビルド番号更新
        ui.transform.FindChild("buildNumber").gameObject.GetComponent<UILabel>().text =
            SingletonMono<LocalizationProxy>.instance.GetKey("Home.OtherMenu.Help.Version",
                "1.1.2");

        // Load StartUpLogo
        Texture2D titleImage = Resources.Load<Texture2D>(
            string.Format("Texture/Logo/{0}/StartUpLogo", 
                      SingletonMono<LocalizationProxy>.instance.CurrentLanguage.ToString()));
        ui.transform.FindChild("logo01").gameObject.GetComponent<UITexture>().mainTexture = titleImage;

        // ボタン
        GameObject btnToSetUp;
        btnToSetUp = ui.transform.FindChild("ButtonStart").gameObject;
        SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(btnToSetUp, OnClickStart);
        
        btnToSetUp = ui.transform.FindChild("ButtonOption").gameObject;
        SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(btnToSetUp, OnClickOption);
        
        // お客様IDを持っていなかったら引き継ぎボタンを表示する
        if(SingletonMono<UserData>.instance.clientId == null)
        {
            // Only a null clientId shows the restore button; an empty string counts as having an
            // ID here and hides it.
            InitRestoreButton();
        } else {
            FreeRestoreButton();
        }
        
        // クライアントログ
        ClientLogManager.Create();
        SingletonMono<ClientLogManager>.instance.SendLog(ClientLogManager.CAT_SCREEN,
            SingletonMono<SceneManager>.instance.GetNowSceneName().ToString());
    }

    protected override void FinishedFadeInScene()
    {
        // 共通UIを表示
        SingletonMono<CommMarkPanel>.instance.SetDispForceOff(false);
        SingletonMono<Menu.MenuCollisionMask>.instance.Off();
    }

    protected override bool UpdateScene()
    {
        switch(step){
        case Step.Init:
            step = Step.Idle;
            break;
        case Step.Idle:
            // The back key is polled only in Idle, so it is ignored while a check, a restore or an
            // error dialog is in progress.
            DetectBackKey.BackToQuit();
            break;
            
        case Step.CheckNimble:
            // If Nimble data is already valid, the gate passes in this same update without showing
            // the communication mark or starting the timeout.
            if (NimbleInformationProxy.IsValid()) {
                step = nextStep;
            } else {
                // ネットワーク接続呼出し前にネットの状態をチェックする
                if(Application.internetReachability ==  NetworkReachability.NotReachable)
                {
                    // Reachability is checked again here because the Restore path reaches
                    // CheckNimble without the check that OnClickStart does.
                    ShowErrorDialog("Http.Error.Title.NETWORK_DISABLED", 
                        "Http.Error.Disabled.Message");
                    
                    step = Step.NimbleError;
                } else {
                    // ナイトリー情報の読み込みを開始し、読み込みが完了するまで待つ
                    SingletonMono<CommMarkPanel>.instance.SetDisp(true);
                    step = Step.WaitNimble;
                    // The timeout is reset on each entry into WaitNimble, so a retry after an
                    // error gets the full ten seconds again.
                    nimbleTimeout = NIMBLE_TIMEOUT;
                }
            }
            break;

        case Step.WaitNimble:
            if (NimbleInformationProxy.IsValid()) {
                SingletonMono<CommMarkPanel>.instance.SetDisp(false);
                step = nextStep;
            } else {
                // 無限ループ回避、現状はタイムアウトしたら起動しないよう処理
                nimbleTimeout -= Time.deltaTime;
                // Example: starting from 10.0 and subtracting 0.02 per update, the value drops
                // below zero at around the 501st update, which hides the mark and shows the
                // timeout error.
                if (nimbleTimeout < 0) {
                    SingletonMono<CommMarkPanel>.instance.SetDisp(false);
                    ShowErrorDialog("Http.Error.Title.TIMEOUT", "Http.Error.Timeout.Message");
                    step = Step.NimbleError;
                }
            }
            break;

        case Step.Restore:
            // Restore is called once, then WaitRestore holds the machine still until
            // OnRestoreCallback moves it back to Idle.
            Restore();
            step = Step.WaitRestore;
            break;
            
        case Step.Start:
            isFinish = true;
            // MenuFlow picks the destination with Title as the current scene; the machine then
            // stays in End.
            nextSceneName = MenuFlow.GetNextScene(SceneManager.SceneName.Title);
            step = Step.End;
            break;
            
        case Step.NimbleError:
            // エラーダイアログが表示されています
            break;
            
        // リストア結果のコールバック待ち
        case Step.WaitRestore:
            break;
            
        // 画面遷移終了
        case Step.End:
            break;
        }
        return isFinish;
    }

    protected override void FinishScene()
    {
        SceneManager.instance.ChangeScene(nextSceneName,true);
    }
    
    
    private void InitRestoreButton()
    {
        GameObject ui = SceneManager.instance.GetNowSceneUI();
        GameObject btnToSetUp = ui.transform.FindChild("ButtonRestore").gameObject;
        btnToSetUp.SetActive(true);
        SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(btnToSetUp, OnClickRestore);
    }

    private void FreeRestoreButton()
    {
        GameObject ui = SceneManager.instance.GetNowSceneUI();
        GameObject btnToSetUp = ui.transform.FindChild("ButtonRestore").gameObject;
        btnToSetUp.SetActive(false);
    }

    private void OnClickStart(object param)
    {
        // ネットワーク接続呼出し前にネットの状態をチェックする
        if(Application.internetReachability ==  NetworkReachability.NotReachable)
        {
            ShowErrorDialog("Http.Error.Title.NETWORK_DISABLED", 
                "Http.Error.Disabled.Message");
        } else {
            nextStep = Step.Start;
            step = Step.CheckNimble;
        }
    }
    
    /// <summary>
    /// Sets the destination to TitleOption directly, without the step machine or the Nimble check,
    /// whatever step is current.
    /// </summary>
    private void OnClickOption(object param)
    {
        isFinish = true;
        nextSceneName = SceneManager.SceneName.TitleOption;
    }
    
    private void OnClickRestore(object param)
    {
        nextStep = Step.Restore;
        step = Step.CheckNimble;
    }
    
    private void Restore()
    {
        AccountManager accountManager = AccountManager.Create(gameObject, OnRestoreCallback);
        accountManager.Restore();
    }
    
    private void OnRestoreCallback(object param)
    {
        // Returns to Idle and hides the restore button whatever the callback parameter holds;
        // param is not inspected.
        step = Step.Idle;
        
        FreeRestoreButton();
    }
    
    private void ShowErrorDialog(string title_key, string message_key) {
        DialogOk.InitParam initParam = DialogOk.InitParam.Create(
            DialogOk.InitParam.defaultSize,
            SingletonMono<LocalizationProxy>.instance.GetKey(title_key),
            SingletonMono<LocalizationProxy>.instance.GetKey(message_key),
            OnClickDialogOk);
        DialogOk.Create(gameObject, initParam);
    }
    
    private void OnClickDialogOk(object param) {
        DialogBase.CurrentClose();
        // Closing the error dialog returns to Idle, so the user has to press Start or Restore
        // again to retry the check.
        step = Step.Idle;
    }
}
