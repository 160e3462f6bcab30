/*
 * Waits for the queued asset bundle downloads to finish before asking the server to start a match,
 * and shows byte progress while it waits. InitScene records the remaining download size once as
 * the baseline for progress and checks free disk space; when space is short it shows a dialog,
 * hides the CommMark panel and pauses background download. UpdateScene polls the download queue
 * each frame, calls StartMatch once the queue is empty, and returns isFinish. That flag is set
 * either by the match-start success callback or by the dialog button, and FinishScene goes to
 * Title or to the NorroLin scene.
 */
using UnityEngine;
using Torravan;

public class SceneDownloadBeforeMatch : SceneTop<SceneDownloadBeforeMatch>
{
    private bool started;
    private int initialRemainingSize;

    private UILabel messageLabel;
    private UILabel labelDownloadInfo;
    private UISlider progresBar;
    private DialogBase dialog;

    public SceneDownloadBeforeMatch()
    {
    }

    protected override void InitScene()
    {
        // Keeps the screen awake during the download; FinishScene restores the system setting.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Baseline for the progress bar; later readings of the remaining size are subtracted from
        // it.
        initialRemainingSize = AssetBundleLoader.instance.GetSizeDownloadRemaining();

        Transform sceneTransform = SceneManager.instance.GetNowSceneUI().transform;

        GameObject progress = sceneTransform.FindChild("loading").gameObject;
        progresBar = progress.GetComponent<UISlider>();

        GameObject message = sceneTransform.FindChild("Message").gameObject;
        messageLabel = message.GetComponent<UILabel>();

        messageLabel.text = LocalizationProxy.instance.GetKey("Download.DownloadingData");

        GameObject labelInfo = sceneTransform.FindChild("Label").gameObject;
        labelDownloadInfo = labelInfo.GetComponent<UILabel>();
        labelDownloadInfo.text = null;

        AssetBundleLoader.instance.NotifyUserOnErrorForBackGroundItems = true;

        //Check storage
        ulong remain = TorravanNativePluginWrapper.GetFreeDiskSpace();
        if ((ulong)initialRemainingSize > remain)
        {
            Debug.LogWarning("storage size short. " + initialRemainingSize + " > " + remain);

            // While background download is paused the queue does not empty, so the match is not
            // started and the scene waits for the dialog button.
            dialog = AssetBundleLoader.instance.CreateNotEnoughStorageDialog(
                gameObject,
                OnClickDialogButton);

            // CommMarkパネル非表示
            CommMarkPanel.instance.SetDisp(false);
            // Download停止
            AssetBundleLoader.instance.EnableBackGroundDownload(false);
        }
    }

    protected override bool UpdateScene()
    {
        int queueCount = 0;
        // The started flag makes StartMatch run only once, while progress keeps updating until
        // isFinish is set.
        if (!started)
        {
            queueCount = AssetBundleLoader.instance.GetNumDownloadRemaining();
            if (queueCount == 0)
            {
                started = true;
                StartMatch();
            }
        }

        // A zero baseline means nothing had to be downloaded; showing a full bar here avoids
        // dividing by zero below.
        if (initialRemainingSize == 0)
        {
            progresBar.value = 1f;
            labelDownloadInfo.text = string.Empty;
        }
        else
        {
            int remainSize = AssetBundleLoader.instance.GetSizeDownloadRemaining();
            // For example a baseline of 10485760 bytes with 5242880 still remaining gives 5242880
            // received, a bar of 0.5 and the values 5.00 and 10.00 in megabytes for the label.
            int recvSize = initialRemainingSize - remainSize;
            progresBar.value = (float)recvSize / (float)initialRemainingSize;
            labelDownloadInfo.text = LocalizationProxy.instance.GetKey("Download.ProgressComplete", (recvSize / 1024.0f / 1024.0f).ToString("f2"), (initialRemainingSize / 1024.0f / 1024.0f).ToString("f2"));
        }

        // isFinish is set by a successful start response or by the return-to-title dialog.
        return isFinish;
    }

    protected override void FinishScene()
    {
        Screen.sleepTimeout = SleepTimeout.SystemSetting;

        //画面遷移
        SceneManager.instance.ChangeScene(nextSceneName == SceneManager.SceneName.Title ? SceneManager.SceneName.Title : SceneManager.SceneName.NorroLin, true);

        // Turns off the error notification that InitScene switched on for this scene.
        AssetBundleLoader.instance.NotifyUserOnErrorForBackGroundItems = false;
    }

    private void StartMatch()
    {
        //コールバック設定
        MatchProxy.instance.SetCompleteCallback(OnStartRequestComplete);
        MatchProxy.instance.SetFailedCallback(MatchStartOnHttpFailed);
        //通信開始
        MatchProxy.instance.StartMatch();
    }

    private void OnStartRequestComplete(HttpCommand command, FOX3api.BaseDto result)
    {
        // Stadium info is settled before isFinish lets the scene move on.
        RendaLor.MatchSetting.FallbackStadiumInfo();

        isFinish = true;
    }

    private void MatchStartOnHttpFailed(object param)
    {
        // The failure parameter is cast to HttpResponseError; isFinish stays false, so the scene
        // keeps running after the error dialog.
        var error = (HttpResponseError)param;
        RendaLor.MatchSetting.ShowMatchProxyErrorDialog(error);
    }

    public void OnClickDialogButton(object param)
    {
        // タイトルへ戻る
        nextSceneName = SceneManager.SceneName.Title;
        // The next scene is chosen before isFinish so FinishScene sees Title.
        isFinish = true;
        dialog.Close();

        // Download再開
        AssetBundleLoader.instance.EnableBackGroundDownload(true);
    }
}
