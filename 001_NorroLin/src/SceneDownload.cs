/*
 * Drives the download screen as a per-frame state machine that runs a fixed chain of sequences:
 * asset bundle and master data preparation, then their downloads, then login, purchase restore and
 * preloading. UpdateScene polls the current SequenceBase each frame, copies its message and
 * progress into the labels and slider, and advances by incrementing the Step enum, so the enum's
 * declaration order is the run order. A sequence error or a storage shortage opens a dialog and
 * parks the machine in Error until its button moves it to Finish with the title scene as target.
 * After Success or Finish, FinishScene changes scene and hands late asset bundles to background
 * download.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using Torravan;
using FOX3api;
using WebView;

public class SceneDownload : SceneTop<SceneDownload>
{
    /// <summary>
    /// Declaration order matters: steps advance with step++ or step + 1, and UpdateScene treats
    /// every value up to MasterDataSequence as a download step with a byte-based progress readout.
    /// </summary>
    enum Step
    {
        Init,
        AssetBundlePrepare,
        MasterDataPrepare,
        AssetBundleSequence,
        MasterDataSequence,
        LoginSequence,
        MTXRestoreSequence,
        PreloadSequence,
        Success,
        Error,
		Finish,
    }
    
    const int CELLULAR_MAX_SIZE = 20971520; // = 1024 * 1024 * 20

    Step _step;
    
    /// <summary>
    /// The setter logs each transition as old-&gt;new; increments like step++ also go through it.
    /// </summary>
    Step step
    {
        get
        {
            return _step;
        }
        set
        {
            DebugUtils.Log(_step + "->" + value);
            _step = value;
        }
    }

    DialogBase dialog;
    DialogYesNo confirmDialog;
    UILabel messageLabel;
    UILabel labelDownloadInfo;
    UISlider progresBar;

    AssetBundleSequence assetBundleSequence;
    MasterDataSequence masterDataSequence;
    LoginSequence loginSequence;
    MTXRestoreSequence restoreSequence;
    PreloadSequence preloadSequence;
    
    SequenceBase currentSequence;
    bool isPermitCellular = false;
    /// <summary>
    /// Maps each sequence-running step to its sequence; each Prepare step shares one instance with
    /// its matching run step. Init, Success, Error and Finish have no entry, so indexing with them
    /// would throw KeyNotFoundException.
    /// </summary>
    Dictionary<Step, SequenceBase> dicSequence;

    /// <summary>
    /// Filled by the asset bundle sequence's callback during the run and passed to background
    /// download in FinishScene.
    /// </summary>
    List<string> lateDownloadAssetBundles;

	private string showNewsUrl;
	private ShowNewsMode showNewsMode;

	InfoWebViewDialog maintenanceWindow;
	/// <summary>
	/// Closing the maintenance window abandons the download: the scene finishes and heads back to
	/// the title.
	/// </summary>
	private void OnMaintenanceWindowButton(object param)
	{
		maintenanceWindow.Close();
		maintenanceWindow = null;
		
		nextSceneName = Torravan.SceneManager.SceneName.Title;
		step = Step.Finish;
	}
	
	/// <summary>
	/// Each storage check runs once: on the first download-phase frame for assets, and on the first
	/// PreloadSequence frame for preloading.
	/// </summary>
	bool needToCheckStorageSizeForAssets = true;
	bool needToCheckStorageSizeForPreloading = true;


    public static bool IsMountFinishedForJuegoScenes
    {
        get { return PreloadSequence.IsMountFinishedForJuegoScenes; }
    }

	public void ShowMaintenance(string url)
	{
		InfoWebViewDialog.InitParam param = InfoWebViewDialog.InitParam.Create(InfoWebViewDialog.InitParam.defaultSize, 
										   LocalizationProxy.instance.GetKey("Maintenance.Title"),
										   LocalizationProxy.instance.GetKey("Maintenance.Close.Label"),
										   OnMaintenanceWindowButton,
										   url,
										   true,
										   "Normal");
		
		maintenanceWindow = InfoWebViewDialog.Create(SceneManager.instance.GetNowSceneGameObject(), param);
	}

	public void ShowNews(string url)
	{
		var uiRoot = SceneManager.instance.GetNowSceneUI();
		uiRoot.transform.FindChild("tips").gameObject.SetActive(true);
		var leftTop = uiRoot.transform.FindChild("tips/PointLeftTop");
		var rightBottom = uiRoot.transform.FindChild("tips/PointRightBottom");
		var uiCamera = NGUITools.FindInParents<Camera>(uiRoot);

		showNewsUrl = url;
		showNewsMode = ShowNewsMode.Show;

		WebViewWindow.Create(url, OnWebviewClosed, OnWebviewReceivedMessage, uiCamera, leftTop.gameObject, rightBottom.gameObject, null);
		Torravan.DebugUtils.Log("show news: " + url);
	}

	/// <summary>
	/// On Android, closing the news view mid-download opens the quit dialog and marks the news as
	/// Close, so UpdateScene reopens it with showNewsUrl once that dialog is gone.
	/// </summary>
	void OnWebviewClosed()
	{
		if (WebViewWindow.instance != null)
		{
			WebViewWindow.instance.Close();
		}
		if (step != Step.Success && step != Step.Error && step != Step.Finish &&
			Application.platform == RuntimePlatform.Android)
		{
			DetectBackKey.CreateQuitDialog();
			showNewsMode = ShowNewsMode.Close;
		}
	}

	void OnWebviewReceivedMessage(UniWebViewMessage mes)
	{
		Torravan.DebugUtils.Log("OnReceivedMessage");
		Torravan.DebugUtils.Log("raw=" + mes.rawMessage);
		Torravan.DebugUtils.Log("path=" + mes.path);
	}

    protected override void InitScene()
    {
        lateDownloadAssetBundles = new List<string>();
        // The callback collects the names of asset bundles the sequence reports, for download
        // after this scene ends.
        assetBundleSequence = new AssetBundleSequence(gameObject, (assetBundleName) => lateDownloadAssetBundles.Add(assetBundleName));
        masterDataSequence = new MasterDataSequence(gameObject);
        loginSequence = new LoginSequence(gameObject);
        restoreSequence = new MTXRestoreSequence(gameObject);
        preloadSequence = new PreloadSequence(gameObject);
        
        dicSequence = new Dictionary<Step, SequenceBase>();
        dicSequence.Add(Step.AssetBundlePrepare, assetBundleSequence);
        dicSequence.Add(Step.MasterDataPrepare, masterDataSequence);
        dicSequence.Add(Step.AssetBundleSequence, assetBundleSequence);
        dicSequence.Add(Step.MasterDataSequence, masterDataSequence);
        dicSequence.Add(Step.LoginSequence, loginSequence);
        dicSequence.Add(Step.MTXRestoreSequence, restoreSequence);
        dicSequence.Add(Step.PreloadSequence, preloadSequence);

        var uiRoot = SceneManager.instance.GetNowSceneUI();
        uiRoot.transform.FindChild("tips").gameObject.SetActive(false);
        Menu.MenuBG.instance.ShowBackground("Texture/BG_Loading.png", false);


        var downgloadInfoLabel = uiRoot.transform.FindChild("Label").gameObject;
        labelDownloadInfo = downgloadInfoLabel.GetComponent<UILabel>();
        labelDownloadInfo.text = null;

        var bar = uiRoot.transform.FindChild("loading").gameObject;
        progresBar = bar.GetComponent<UISlider>();

        var message = uiRoot.transform.FindChild("Message").gameObject;
        messageLabel = message.GetComponent<UILabel>();
        messageLabel.text = LocalizationProxy.instance.GetKey("Download.ConnectingToServer");

        if (VersionData.GetInstance().isNewData) {
            Torravan.DebugUtils.Log("VersionData is NewData");
        }
        else {
            Torravan.DebugUtils.Log("VersionData is loaded");
        }

		ClientLogManager.Create();
		ClientLogManager.instance.SendLog(ClientLogManager.CAT_SCREEN, SceneManager.instance.GetNowSceneName().ToString());
    }

    /// <summary>
    /// Runs one frame of a Prepare step. When the sequence reports ready, the step moves to the
    /// next enum value and its sequence is fetched: from AssetBundlePrepare that is
    /// MasterDataPrepare, and from MasterDataPrepare it is AssetBundleSequence, so both prepares
    /// finish before any download starts.
    /// </summary>
    void PrepareProc()
    {
        currentSequence.Update();
        messageLabel.text = currentSequence.message;
        if (currentSequence.isReady) {
            step++;
            currentSequence = dicSequence[step];
        }
    }

    protected override bool UpdateScene()
    {
        bool isFinish = false;

        ProfilerUtility.BeginSample("SceneDownload::UpdateScene() BackToQuit");
        DetectBackKey.BackToQuit();
        ProfilerUtility.EndSample();

        // While the download is still active, news closed via the Android back path is shown again
        // only after the quit dialog has been dismissed; Show and None need no action here.
        if (step != Step.Success && step != Step.Error && step != Step.Finish)
        {
            switch (showNewsMode)
            {
                case ShowNewsMode.None:    break;
                case ShowNewsMode.Show:    break;
                case ShowNewsMode.Close:
                    if (DetectBackKey.QuitDialog == null)
                    {
                        ShowNews(showNewsUrl);
                        showNewsMode = ShowNewsMode.None;
                    }
                    break;
            }
        }

        switch (step) {
            case Step.Init:
                ProfilerUtility.BeginSample("SceneDownload::UpdateScene() Init");
                AnalyticsProxy.instance.TrackEvent("Download", "Start");

                // Keeps the screen awake during the download; it is restored to the system setting
                // on error and in FinishScene.
                Screen.sleepTimeout = SleepTimeout.NeverSleep;
                
                currentSequence = assetBundleSequence;
                step = Step.AssetBundlePrepare;
                ProfilerUtility.EndSample();
                break;

            case Step.Success:
                ProfilerUtility.BeginSample("SceneDownload::UpdateScene()  Success");
                var prevSceneName = SceneManager.instance.GetPrevSceneName();
                // Return target: coming from the title leads to Home, or to the tutorial's resume
                // scene if the tutorial is unfinished; any other scene that opened this one is
                // returned to.
                if (prevSceneName == SceneManager.SceneName.Title) {
                    if (TutorialProxy.instance.IsTutorialFinished) {
                        nextSceneName = SceneManager.SceneName.Home;
                    } else {
                        nextSceneName = TutorialHelper.instance.ResumeAndReturnSceneName();
                    }
                } else {
                    nextSceneName = prevSceneName;
                }
                NorroLin.MatchResident.instance.Prepare();
                ProfilerUtility.EndSample();

                DetectBackKey.CloseQuitDialog();

				ClientLogManager.ReleaseInstance();

                isFinish = true;
                break;

			case Step.Finish:
				DetectBackKey.CloseQuitDialog();
				isFinish = true;
				break;

            case Step.Error:
                break;

            case Step.AssetBundlePrepare:
                ProfilerUtility.BeginSample("SceneDownload::UpdateScene()  AssetBundlePrepare");
                PrepareProc();
                ProfilerUtility.EndSample();
                break;

            case Step.MasterDataPrepare:
                ProfilerUtility.BeginSample("SceneDownload::UpdateScene()  MasterDataPrepare");
                PrepareProc();
                ProfilerUtility.EndSample();
                break;

            // Handles the download, login, restore and preload steps.
            default:
                ProfilerUtility.BeginSample("SceneDownload::UpdateScene()  Update");
                currentSequence.Update();
                messageLabel.text = currentSequence.message;

                if (step <= Step.MasterDataSequence) {
                    // remainingSize holds the sum of both sequences' totals, and downloadedSize
                    // counts in-flight plus completed bytes. Example: totals 1000 and 200 with 400
                    // done gives 33.3%, shown as 34% after rounding up and 0.333 on the bar; with
                    // both totals at 0 the readout is 100%.
                    int remainingSize = assetBundleSequence.totalSize + masterDataSequence.totalSize;
                    int downloadedSize = assetBundleSequence.downloadingSize + assetBundleSequence.downloadedSize
                        + masterDataSequence.downloadingSize + masterDataSequence.downloadedSize;
                    float progress = 100f;
                    if (remainingSize > 0) {
                        progress = 100f * downloadedSize / remainingSize;
                    }
                    labelDownloadInfo.text = (int)Math.Ceiling(progress) + "%";
                    progresBar.value = progress / 100;

					if (needToCheckStorageSizeForAssets)
					{
					    // Asks for total minus downloaded bytes of free space; if space is short,
					    // CheckStorageSize switches to Error, which stops this branch from the
					    // next frame on.
					    CheckStorageSize(remainingSize - downloadedSize);
					    needToCheckStorageSizeForAssets = false;
					}
                }
                else {
                    labelDownloadInfo.text = null;

					if (step == Step.PreloadSequence)
					{
						if (needToCheckStorageSizeForPreloading)
						{
						    CheckStorageSize(preloadSequence.RemainingSize);
						    needToCheckStorageSizeForPreloading = false;
						}

						progresBar.value = preloadSequence.Progress;
					}
					else
					{
                    	progresBar.value = 0;
					}
                }

                // On success the step advances; reaching Success leaves currentSequence as the
                // preload sequence and lets the Success case run next frame. A finished but
                // unsuccessful sequence leaves the step unchanged, so only its isError can move
                // the machine on.
                if (currentSequence.isFinish) {
					SingletonMono<ClientLogManager>.instance.SendLog(ClientLogManager.CAT_STEP, step.ToString());
	                if (currentSequence.isSuccess) {
                        step = step + 1;
                        if (step != Step.Success) {
                            currentSequence = dicSequence[step];
                            if (step == Step.LoginSequence) {
                                AnalyticsProxy.instance.TrackEvent("Download", "Finished");
                            }
                        }
	                }
                }
                ProfilerUtility.EndSample();
                break;
        }

        // Checked after the switch on every frame, including the Init frame once currentSequence
        // is set; switching to Error here keeps the dialog from being created again on later
        // frames.
        if (step != Step.Error && step != Step.Finish && currentSequence.isError) {
            CreateErrorDialog(currentSequence.errorMessage);
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }
        return isFinish;
    }

    protected override void FinishScene()
    {
        Screen.sleepTimeout = SleepTimeout.SystemSetting;

        SoundProxy.instance.ReInitProxy();
        
        SceneManager.instance.ChangeScene(nextSceneName, true);
        if (dialog != null) {
            Destroy(dialog);
        }

        if (WebViewWindow.instance != null)
        {
            WebViewWindow.instance.Close();
        }

        // Late asset bundles collected during the run keep downloading after the scene change.
        AssetBundleLoader.instance.DownloadOnBackground(lateDownloadAssetBundles);
    }

    private void CreateErrorDialog(string errorMessage)
    {
        string title = null;
        string message = null;
        // The dialog text depends only on reachability; the sequence's own errorMessage goes only
        // to the log.
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            title = LocalizationProxy.instance.GetKey("Http.Error.Title.NETWORK_DISABLED");
            message = LocalizationProxy.instance.GetKey("Http.Error.Disabled.Message");
        }
        else {
            title = LocalizationProxy.instance.GetKey("Http.Error.Title");
            message = LocalizationProxy.instance.GetKey("Http.Error.NoData.Message");
        }
        var param = DialogOk.InitParam.Create(DialogBase.InitParam.defaultSize, title, message, OnClickDialogButton);
        DebugUtils.LogWarning(string.Format("download error:{0}", errorMessage));
        dialog = DialogOk.Create(gameObject, param);
        step = Step.Error;
    }

    /// <summary>
    /// Shared button handler for the error dialog and the not-enough-storage dialog: either one
    /// ends the scene towards the title.
    /// </summary>
    public void OnClickDialogButton(object param)
    {
        nextSceneName = SceneManager.SceneName.Title;
        step = Step.Finish;
        dialog.Close();
    }

    private void OnDialogClose(object param)
    {
        confirmDialog = null;
    }

    private void CheckStorageSize(int neededSize)
    {
        ProfilerUtility.BeginSample("SceneDownload::UpdateScene()  check storage size");
        // The native plugin reports free disk space as an unsigned value, so neededSize is widened
        // before comparing.
        var availableSize = TorravanNativePluginWrapper.GetFreeDiskSpace();
        ProfilerUtility.EndSample();

        if ((ulong)(long)neededSize > availableSize)
        {
            UnityEngine.Debug.LogWarning("storage size short. " + neededSize + " > " + availableSize);
            dialog = AssetBundleLoader.instance.CreateNotEnoughStorageDialog(gameObject, OnClickDialogButton);
            step = Step.Error;
        }
    }

    private void OnClickConfirmDialog(object param)
    {
        // The button position arrives boxed as an int and is converted to the enum; Right grants
        // cellular downloading for the rest of this scene, Left only closes.
        var buttonPosition = (DialogBase.ButtonPosition)(int)param;
        switch (buttonPosition) {
            case DialogBase.ButtonPosition.Right:
                confirmDialog.Close(OnDialogClose);
                isPermitCellular = true;
                break;
                
            case DialogBase.ButtonPosition.Left:
                confirmDialog.Close(OnDialogClose);
                break;
        }
    }

    /// <summary>
    /// Returns true when downloading may proceed: off cellular (closing any open confirm dialog),
    /// when less than CELLULAR_MAX_SIZE remains counting only completed bytes, or after the user
    /// allowed cellular. Otherwise it opens the yes/no confirm once and returns false until the
    /// user answers. Example: 30 MiB total with 5 MiB downloaded leaves 25 MiB, over the 20 MiB
    /// limit, so confirmation is needed.
    /// </summary>
    public bool CheckNetwork()
    {
        if (Application.internetReachability != NetworkReachability.ReachableViaCarrierDataNetwork) {
            if (confirmDialog != null) {
                confirmDialog.Close(OnDialogClose);
            }
            return true;
        }

        int remainingSize = assetBundleSequence.totalSize + masterDataSequence.totalSize;
        int downloadedSize = assetBundleSequence.downloadedSize + masterDataSequence.downloadedSize;
        if ((remainingSize - downloadedSize) < CELLULAR_MAX_SIZE) {
            return true;
        }

        if (isPermitCellular) {
            return true;
        }

        if (confirmDialog == null) {
            var param = DialogYesNo.InitParam.Create(DialogBase.InitParam.defaultSize,
                                                     LocalizationProxy.instance.GetKey("Download.CellularConfirm.Title"),
                                                     LocalizationProxy.instance.GetKey("Download.CellularConfirm.Message").Replace("\\n", "\n"),
                                                     OnClickConfirmDialog);
            confirmDialog = DialogYesNo.Create(gameObject, param);
        }
        return false;
    }

    /// <summary>
    /// Tracks the news web view: Show while open, Close when it must be reopened after the Android
    /// quit dialog, None otherwise.
    /// </summary>
    enum ShowNewsMode
    {
        None,
        Show,
        Close,
    }
}
