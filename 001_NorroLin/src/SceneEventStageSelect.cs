/*
 * Runs the stage list for one special match event group, using the same per-frame step machine as
 * the event list, where each step's setup runs once after a change. Init looks up the groups for
 * the stage id in MatchProxy, marks their event ids as new, and enters Download. DownloadInit
 * fetches every banner image, then MainInit builds a scroll view that asks OnLoadItem to fill each
 * item by index, and shows an info button for the first event's web page. Choosing an item stores
 * its event id and moves to MatchSetting. Back returns to the event list, and errors go Home after
 * the dialog closes.
 */
using UnityEngine;
using System.Collections.Generic;
using Torravan;
using Menu;
using FOX3api;

/// <summary>
/// スペシャルマッチステージ一覧のコントローラークラス
/// </summary>
public class SceneEventStageSelect : SceneTop<SceneEventStageSelect>
{
    private List<WidgetEventStageSelect.Options> eventsList;
    private GameObject ui;

    /// <summary>
    /// 遷移フェイズ
    /// </summary>
    private enum Step
    {
        None = 0,
        Init,           // 初期化待ち
        Download,       // ダウンロード
        Error,          // エラー
        Main,           // メイン
        End,            // 画面終了
    }

    /// <summary>
    /// 現在の画面素体フェイズ
    /// </summary>
    private bool isNeedInitialize;

    private Step _step;
    /// <summary>
    /// As in the event list, only a change of value raises isNeedInitialize, so each step's setup
    /// runs once.
    /// </summary>
    private Step step
    {
        get { return _step; }
        set
        {
            if (_step != value)
            {
                DebugUtils.Log("Step:" + _step + "->" + value);
                isNeedInitialize = true;
            }

            _step = value;
        }
    }

    /// <summary>
    /// シーン初期化
    /// </summary>
    protected override void InitScene()
    {
        ui = SceneManager.instance.GetNowSceneUI();

        // ヘッダー表示
        Header.MenuHeader.ShowInGameObject(ui, false);

        // フッター
        WidgetCommonFooter.Options footerOptions = new WidgetCommonFooter.Options();
        footerOptions.backButtonPressed = OnBackButtonPressed;
        footer = WidgetCommonFooter.Create(ui, footerOptions);
        footer.SetBackButtonActive(false);
        footer.SetNextButtonActive(false);
        
        // 背景
        MenuBG.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png");

        // 下地表示ＯＮ
        CommMarkPanel.instance.SetDisp(true);

        step = Step.Init;
    }

    /// <summary>
    /// シーン本体
    /// </summary>
    protected override bool UpdateScene()
    {
        // Download also polls the ImagePool error state every frame. Error cancels downloads and
        // opens the dialog once.
        switch (step)
        {
            case Step.Init:
                if (isNeedInitialize)
                {
                    isNeedInitialize = false;
                    Init();
                }
                break;

            case Step.Download:
                if (isNeedInitialize)
                {
                    isNeedInitialize = false;
                    DownloadInit();
                }

                // A communication error during the download switches to Error; otherwise
                // DownloadFinishCB moves on to Main.
                if (ImagePool.instance.GetLastError() == ImagePool.STAT_ERR_COMM)
                {
                    step = Step.Error;
                }

                break;

            case Step.Error:
                if (isNeedInitialize)
                {
                    isNeedInitialize = false;

                    ImagePool.instance.CancelDownload();

                    if (Application.internetReachability == NetworkReachability.NotReachable)
                    {
                        // ネットワークに接続していない時
                        ShowErrorDialog(LocalizationProxy.instance.GetKey("Common.ErrorTitle"), LocalizationProxy.instance.GetKey("Http.Error.Disabled.Message"));
                    }
                    else
                    {
                        // サーバーから応答ない時
                        ShowErrorDialog(LocalizationProxy.instance.GetKey("Common.ErrorTitle"), LocalizationProxy.instance.GetKey("Http.Error.NoData.Message"));
                    }
                }

                break;

            case Step.Main:
                if (isNeedInitialize)
                {
                    isNeedInitialize = false;
                    MainInit();
                }

                break;

            case Step.End:
                isFinish = true ;
                // Back returns to the event list rather than to Home.
                nextSceneName = SceneManager.SceneName.EventList;
                break;
        }

        return isFinish;
    }

    /// <summary>
    /// シーン終了（破棄）
    /// </summary>
    protected override void FinishScene()
    {
        // シーンを切り替える
        SceneManager.instance.ChangeScene(nextSceneName);
    }

    /// <summary>
    /// バックボタン要求
    /// </summary>
    private void OnBackButtonPressed(object param)
    {
        step = Step.End;
    }

    /// <summary>
    /// イベントリストの初期化
    /// </summary>
    private void Init()
    {
        // The id comes from MatchProxy.specialMatchStageId, which
        // SceneEventList.OnClickSpecialMatch sets before switching here.
        var eventGroupsList = EventProxy.instance.FindSpecialMatchEventsGroupById(MatchProxy.instance.specialMatchStageId);
        eventsList = new List<WidgetEventStageSelect.Options>();

        WidgetEventStageSelect.Options option;
        option = new WidgetEventStageSelect.Options();
        option.onClick = OnClickItem;

        // The id array has one slot per group, in list order. Three groups, for example, give
        // three event ids, passed together to MarkNewEventFlags after the loop.
        int iMax = eventGroupsList.Count;
        int[] tempNewEventArray = new int[iMax];

        for (int i = 0; i < iMax; i++)
        {
            option.configEvent = eventGroupsList[i];

            eventsList.Add(option);

            tempNewEventArray[i] = eventGroupsList[i].eventMeta.eventId;
        }

        //新着マーク処理
        EventProxy.instance.MarkNewEventFlags(tempNewEventArray);

        //サムネイル取得
        step = Step.Download;
    }

    private void DownloadInit()
    {
        // When offline, no download starts and Error shows the "no network" message.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            step = Step.Error;
            return;
        }

        List<string> list = new List<string>();

        // Every row adds its bannerImage path, so the download list has one entry per stage.
        for (int i = eventsList.Count, j = 0; j < i; j++)
        {
            var item = eventsList[j];

            list.Add(item.configEvent.eventMeta.bannerImage);
        }

        // An empty group goes straight to Main, because no download callback would come.
        if (list.Count > 0)
        {
            ImagePool.instance.PrepareDownload(list.ToArray());
            ImagePool.instance.StartDownload(DownloadFinishCB);
        }
        else
        {
            step = Step.Main;
        }
    }

    private void DownloadFinishCB()
    {
        DebugUtils.Log("DownloadFinished");
        // サムネダウンロード終了
        step = Step.Main;
    }

    private void MainInit()
    {
        // The loading panel is hidden and back is enabled only once loading is over.
        CommMarkPanel.instance.SetDisp(false);

        // フッターボタン
        footer.SetBackButtonActive(true);

        Transform list = ui.transform.FindChild("List");
        GameObject pannel = list.FindChild("Panel").gameObject;

        // This check also guards the eventsList[0] read at the end of the method.
        if (eventsList == null || eventsList.Count == 0)
        {
            GameObject none = list.FindChild("None").gameObject;
            none.SetActive(true);
            return;
        }


        WidgetCommonScrollView.Options option;
        option = new WidgetCommonScrollView.Options();

        // The scroll view builds items from this prefab and calls OnLoadItem with each item's
        // index, up to NumItems.
        option.WidgetPrefabPath = "Prefabs/SceneUI/SceneEventList/WidgetEventListL.prefab";
        option.OnLoadItem = OnLoadItem;
        option.NumItems = eventsList.Count;

        WidgetCommonScrollView.Create(pannel.GetComponent<WidgetCommonScrollViewHelper>(), option);


        //スクロールバー非表示
        GameObject temp_scrollBarObj = list.FindChild("Panel/WidgetCommonScrollView/ScrollBar").gameObject;
        // The scroll view's scroll bar is looked up by path and switched off.
        temp_scrollBarObj.SetActive(false);

        //InfoBotton
        GameObject btnInfoBaseObj = ui.transform.FindChild("BtnInfo").gameObject;
        btnInfoBaseObj.SetActive(true);

        // The info button carries the first event's webview URL as its parameter.
        // OnClickInfoButton casts that parameter back to a string.
        SimpleSpriteButton btnInfo = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(btnInfoBaseObj, OnClickInfoButton, eventsList[0].configEvent.eventMeta.webview);
    }

    private void OnLoadItem(GameObject go, int itemNumber)
    {
        // Indexes line up one to one with eventsList, because NumItems was set from its count.
        WidgetEventStageSelect rec = go.GetComponent<WidgetEventStageSelect>();
        rec.Init(eventsList[itemNumber]);
    }

    /// <summary>
    /// 'SpecialEvent' 'DivergenceEvent' アイテム選択
    /// </summary>
    /// <param name="eventId"></param>
    private void OnClickItem(int eventId)
    {
        // The chosen event id replaces the group id in MatchProxy before MatchSetting opens.
        MatchProxy.instance.SetSpecialMatchStageId(eventId);

        isFinish = true;
        nextSceneName = SceneManager.SceneName.MatchSetting;
    }



    private void ShowErrorDialog(string title, string text)
    {
        CommMarkPanel.instance.SetDisp(false);

        var option = DialogOk.InitParam.Create(
            DialogBase.InitParam.defaultSize,
            title,
            text,
            this.OnClickErrorDialog
            );

        option.messagePivot = UIWidget.Pivot.Left;
        DialogOk.Create(gameObject, option);
    }

    public void OnClickErrorDialog(object param)
    {
        // Home is set only after the dialog finishes closing, through OnErrorDialogClosed.
        DialogBase.currentDialog.Close(OnErrorDialogClosed);
    }
    public void OnErrorDialogClosed(object param)
    {
        isFinish = true;
        nextSceneName = SceneManager.SceneName.Home;
    }

    private void OnClickInfoButton(object param)
    {
        // The cast yields null if the parameter is not a string.
        string url = param as string;
        InfoWebViewDialog.InitParam info_param = InfoWebViewDialog.InitParam.Create(
            /* size              */ InfoWebViewDialog.InitParam.defaultSize,
            /* title             */ LocalizationProxy.instance.GetKey("GlobalMenu.1.3"),
            /* closeButtonString */ LocalizationProxy.instance.GetKey("Common.Close"),
            /* cb                */ OnInfoWebViewButton,
            /*  url              */ url);
        // Kept in a field so OnInfoWebViewButton can close the same dialog.
        infoWebViewDialog = InfoWebViewDialog.Create(SceneManager.instance.GetNowSceneGameObject(), info_param);
    }

    private WidgetCommonFooter footer;
    private InfoWebViewDialog infoWebViewDialog;

    private void OnInfoWebViewButton(object param)
    {
        infoWebViewDialog.Close();
    }
}
