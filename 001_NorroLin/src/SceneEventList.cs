/*
 * Runs the event list screen as a state machine that advances once per frame. InitScene builds the
 * header, footer, title bar and background, then enters Init. Init flattens the sorted event
 * banners into rows, adding section titles and a trailing friend-match row. DownloadInit fetches
 * the banner images through ImagePool, and MainInit then builds the table rows and the navigation
 * overlay. Each step's setup method runs once, on the first frame after the step changes, through
 * the isNeedInitialize flag raised by the step setter. Taps leave the scene by setting isFinish
 * and nextSceneName, directly or after a server request; errors and the back button go Home.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Torravan;
using Menu;
using FOX3api;

/// <summary>
/// イベント一覧画面
/// </summary>
public class SceneEventList : SceneTop<SceneEventList>
{
    private List<WidgetEventList.Options> eventsList;
    private GameObject ui;

    /// <summary>
    /// Nothing in this class assigns it. MainInit only reads it to choose which of the two list
    /// roots to show and whether the pickup banner is active.
    /// </summary>
    public static bool isPickupExists = false;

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
    /// Assigning a different value logs the change and raises isNeedInitialize, so UpdateScene runs
    /// that step's setup exactly once. Assigning the current value leaves the flag alone, so
    /// setting Error again while already in Error opens no second dialog.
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
        
        // タイトルバー
        WidgetCommonTitleBar.Create(ui, "Icons_EventMatch", LocalizationProxy.instance.GetKey("EventList.Title"));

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

        // Each case runs its one-time setup only while isNeedInitialize is set. Later frames in
        // the same step do nothing, except the error poll in Download.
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

                // This is polled every frame while downloading, including the frame DownloadInit
                // ran. A communication error switches to Error. Success arrives instead through
                // DownloadFinishCB.
                if (ImagePool.instance.GetLastError() == ImagePool.STAT_ERR_COMM)
                {
                    step = Step.Error;
                }

                break;

            case Step.Error:
                if (isNeedInitialize)
                {
                    isNeedInitialize = false;

                    // Pending image downloads are stopped before the dialog opens. Without this,
                    // they could keep running behind it.
                    ImagePool.instance.CancelDownload();

                    // The message depends on reachability: "no network" when the device is
                    // offline, otherwise "no data from the server".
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
                // Reached only through the back button. isFinish is set on every frame spent in
                // this step, with Home as the target.
                isFinish = true ;
                nextSceneName = SceneManager.SceneName.Home;
                break;
        }

        // The callbacks that set isFinish directly, such as friend match, special match and the
        // error dialog close, also end the scene through this return without passing through End.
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

    private bool IsEmpty(IList list)
    {
        // Treats null and a zero-count list alike as empty.
        return list == null || list.Count == 0;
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
        // Builds rows in banner order. A section title is put in front of the first special and
        // the first permanent event, and the friend-match row always comes last.
        var eventBannerList = EventProxy.instance.GetEventBannerSortedList();
        eventsList = new List<WidgetEventList.Options>();

        WidgetEventList.Options option;

        // One Options struct is reused for every row. Because it is a struct, each Add stores a
        // copy, so later changes to mode or property leave earlier rows untouched. Fields never
        // reset, such as onClickInfo once the first banner sets it, carry into every later copy.
        option = new WidgetEventList.Options();
        option.onClick = OnClickItem;
        option.onClickFriendMatch = OnClickFriendMatch;

        // EventBannerList
        // 特別イベント or 恒常イベントが始まる前にタイトルを作る
        bool isNewSpecialTitle = false;
        bool isNewPermanentTitle = false;

        // Example: banners [Special A, Special B, Permanent C] give SpecialTitle, A, B,
        // PermanentTitle, C, FriendMatch.
        for (int i = 0, iMax = eventBannerList.Count; i < iMax; i++)
        {
            var item = eventBannerList[i];

            switch (item.GetConfigEventListType())
            {
                // A pickup event gets no section title, but its banner row is still added after
                // the switch.
                case ConfigEventListType.PickUpEvent:
                    break;

                case ConfigEventListType.SpecialEvent:
                    // 始まる前にタイトルを作る
                    if (isNewSpecialTitle == false)
                    {
                        isNewSpecialTitle = true;

                        option.mode = WidgetEventList.Mode.SpecialTitle;
                        option.property = null;

                        eventsList.Add(option);
                    }
                    break;

                case ConfigEventListType.PermanentEvent:
                    if (isNewPermanentTitle == false)
                    {
                        isNewPermanentTitle = true;

                        option.mode = WidgetEventList.Mode.PermanentTitle;
                        option.property = null;

                        eventsList.Add(option);
                    }
                    break;
            }

            // Every item, whatever its list type, ends up as one EventBanner row after any title
            // added above.
            option.mode = WidgetEventList.Mode.EventBanner;
            option.property = item;
            option.onClickInfo = OnClickItemInfo;

            eventsList.Add(option);
        }

        // FriendMatch
        if (isNewPermanentTitle == false)
        {
            // With no permanent event, the permanent title is added here so the friend-match row
            // still sits under it. An empty banner list therefore yields just PermanentTitle
            // followed by FriendMatch.
            option.mode = WidgetEventList.Mode.PermanentTitle;
            option.property = null;

            eventsList.Add(option);
        }

        option.mode = WidgetEventList.Mode.FriendMatch;
        option.property = null;

        eventsList.Add(option);

        // The step change makes UpdateScene call DownloadInit on the next frame.
        step = Step.Download;
    }

    private void DownloadInit()
    {
        // Offline is detected up front, so the Error step shows the "no network" message without
        // starting any download.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            step = Step.Error;
            return;
        }

        List<string> list = new List<string>();

        // Here i holds the count and j walks the rows. Only EventBanner rows contribute URLs;
        // title and friend rows are skipped.
        for (int i = eventsList.Count, j = 0; j < i; j++)
        {
            var item = eventsList[j];
            if (item.mode == WidgetEventList.Mode.EventBanner)
            {
                list.Add(item.property.GetUrl());
            }
        }

        // The friend-match banner is fetched under the same link key that WidgetEventList later
        // uses to look up its texture. It is skipped when the key has no URL.
        var friendsUrl = TutorialProxy.instance.GetLinkUrl("friends_event_banner");
        if (!string.IsNullOrEmpty(friendsUrl))
        {
            list.Add(friendsUrl);
        }

        // With nothing to fetch, the screen goes straight to Main, because no download callback
        // would ever arrive.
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
        // ImagePool calls this when the download ends. Moving to Main makes the next frame run
        // MainInit.
        DebugUtils.Log("DownloadFinished");
        // サムネダウンロード終了
        step = Step.Main;
    }

    private void MainInit()
    {
        // The loading panel is hidden and the back button is enabled only now. Until this point
        // InitScene keeps back disabled, so the scene cannot be left mid-load.
        CommMarkPanel.instance.SetDisp(false);

        // フッターボタン
        footer.SetBackButtonActive(true);

        //======Pickup Banner
        //-------------------

        Transform list;
        Transform listNone;

        // Pickupイベントがある場合は'BannerPickUp'の追加要素を表示する
        if (isPickupExists)
        {
            // Both roots are looked up in either case. One is shown and the other hidden, so only
            // one list is ever visible.
            list = ui.transform.FindChild("ListWithPickup");
            listNone = ui.transform.FindChild("List");

            GameObject pickupBanner = list.FindChild("EventPickUpBanner").gameObject;
            pickupBanner.SetActive(true);
        }
        else
        {
            list = ui.transform.FindChild("List");
            listNone = ui.transform.FindChild("ListWithPickup");
        }
        
        list.gameObject.SetActive(true);
        listNone.gameObject.SetActive(false);

        //------------------------------------


        if (eventsList == null || eventsList.Count == 0)
        {
            // With no rows, only the "None" object under the chosen root is shown, and no table or
            // navigation is built.
            GameObject none = list.FindChild("None").gameObject;
            none.SetActive(true);
            return;
        }

        Transform Panel = list;
        Transform scroll = Panel.FindChild("ScrollView");

        Transform inner = scroll.FindChild("Table");
        GameObject TableObject = inner.gameObject;
        UITable table = TableObject.GetComponent<UITable>();

        // Banner and friend-match rows share the list-item prefab; section titles use the header
        // prefab.
        GameObject prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneEventList/WidgetEventListS.prefab");
        GameObject prefabHeader = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneEventList/WidgetHeader.prefab");

        for (int i = 0; i < eventsList.Count; i++)
        {
            GameObject work = null;

            // All four modes are covered, so each row gets an instance.
            switch (eventsList[i].mode)
            {
                case WidgetEventList.Mode.EventBanner:
                case WidgetEventList.Mode.FriendMatch:
                    work = NGUITools.AddChild(TableObject, prefab);
                    break;

                case WidgetEventList.Mode.SpecialTitle:
                case WidgetEventList.Mode.PermanentTitle:
                    work = NGUITools.AddChild(TableObject, prefabHeader);
                    break;
            }

            // The index is zero-padded to two digits: i = 7 gives "03_Recommend07" and i = 12
            // gives "03_Recommend12".
            work.name = string.Format("03_Recommend{0:00}", i);
            WidgetEventList rec = work.GetComponent<WidgetEventList>();

            // Each widget gets its copy of the row options, including the callbacks back into this
            // scene.
            rec.Init(eventsList[i]);
        }

        // Reposition runs once, after every row exists, so the table lays them all out in a single
        // pass. ResetPosition then returns the scroll view to its start.
        table.Reposition();

        UIScrollView uiScroll = scroll.gameObject.GetComponent<UIScrollView>();
        uiScroll.ResetPosition();

        MenuNavi.Options navi = new MenuNavi.Options();

        navi.useCollisionMask = true;
        navi.useBG = true;
        navi.tapProgress = true;

        // Opens the navigation overlay for the EventList screen type. OnNaviFinished destroys it
        // when it ends.
        var menu = MenuNavi.Create(ui.gameObject, navi, MenuNavi.Mode.Common);
        menu.SetFinishCallback(OnNaviFinished);
        menu.UpdateFromScreen(ConfigScreenType.EventList);
    }

    /// <summary>
    /// アイテム選択（SpecialMatch/DivergenceMatch）
    /// </summary>
    private void OnClickItem(BannerProperty property)
    {
        // Only special and divergence matches lead anywhere; any other event type is only logged.
        switch (property.GetEventType())
        {
            case BannerProperty.EventType.SpecialMatch:
                OnClickSpecialMatch(property);
                break;
            case BannerProperty.EventType.DivergenceMatch:
                OnClickDivergenceMatch(property);
                break;
            default:
                DebugUtils.Log("OnClickItem");
                break;
        }
    }

    /// <summary>
    /// アイテム選択（詳細ボタン）
    /// </summary>
    private void OnClickItemInfo(BannerProperty property)
    {
        // Opens the banner's own web view page in an info dialog, with a localized title and close
        // label.
        InfoWebViewDialog.InitParam param = InfoWebViewDialog.InitParam.Create(
            /* size              */ InfoWebViewDialog.InitParam.defaultSize,
            /* title             */ LocalizationProxy.instance.GetKey("GlobalMenu.1.3"),
            /* closeButtonString */ LocalizationProxy.instance.GetKey("Common.Close"),
            /* cb                */ OnInfoWebViewButton,
            /* url               */ property.GetWebView(),
            /* betweenBar        */ true,
            /* button mode       */ "Normal");
        // The dialog is kept in a field so OnInfoWebViewButton can close this instance.
        infoWebViewDialog = InfoWebViewDialog.Create(SceneManager.instance.GetNowSceneGameObject(), param);
    }

    private void OnClickFriendMatch()
    {
        DebugUtils.Log("OnClickFriendMatch");
        // The friend screen is put into match mode before the scene switches to Friend.
        FriendProxy.instance.friendListMode = FriendProxy.FriendListMode.Match;
        isFinish = true;
        nextSceneName = SceneManager.SceneName.Friend;
    }

    private void ShowErrorDialog(string title, string text)
    {
        // Also hides the loading panel, which may still be up when the error comes during loading.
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
        // The scene ends only after the dialog has finished closing, when OnErrorDialogClosed sets
        // the Home target.
        DialogBase.currentDialog.Close(OnErrorDialogClosed);
    }
    public void OnErrorDialogClosed(object param)
    {
        isFinish = true;
        nextSceneName = SceneManager.SceneName.Home;
    }

    private void OnNaviFinished()
    {
        MenuNavi.instance.Destroy();
    }
    private InfoWebViewDialog infoWebViewDialog;

    private void OnInfoWebViewButton(object param)
    {
        infoWebViewDialog.Close();
    }
    private WidgetCommonFooter footer;

    /// <summary>
    /// スペシャルマッチ選択
    /// </summary>
    private void OnClickSpecialMatch(BannerProperty property)
    {
        DebugUtils.Log("OnClickItem-SpecialMatch:" + property.GetEventId());

        //スペシャルマッチモード
        MatchProxy.instance.matchType = MatchProxy.MatchTypes.Special;
        // SceneEventStageSelect.Init reads this id to find the stage group to list.
        MatchProxy.instance.specialMatchStageId = property.GetEventId();

        isFinish = true;
        nextSceneName = SceneManager.SceneName.EventStageSelect;
    }

    /// <summary>
    /// ダイバージェンスマッチ選択
    /// </summary>
    private void OnClickDivergenceMatch(BannerProperty property)
    {
        DebugUtils.Log("OnClickItem-DivergenceMatch:" + property.GetEventId());

        //---------------------------
        // Divergenceリクエスト送信開始
        //---------------------------
        MenuCollisionMask.instance.On();
        // The collision mask blocks input during the request, and both callbacks turn it off. The
        // list mode and event id are set on DivergenceProxy before sending.
        DivergenceProxy.instance.listMode = DivergenceProxy.ListMode.Difficulty;
        DivergenceProxy.instance.NowSelectedInfo.eventId = property.GetEventId();
        DivergenceProxy.instance.RequestGetDivergenceStatus(
            (HttpCommand commond, BaseDto baseDto) =>
            {
                MenuCollisionMask.instance.Off();
                isFinish = true;

                // On success, a locked stage route leads to the road map screen; otherwise the
                // divergence list opens.
                if (DivergenceProxy.instance.NowGetDivergenceMatchOutDto.isStagesRouteLocked)
                {
                    nextSceneName = SceneManager.SceneName.DivergenceRoadMap;
                }
                else
                {
                    nextSceneName = SceneManager.SceneName.DivergenceList;
                }
            },
            (_param) =>
            {
                MenuCollisionMask.instance.Off();
                // The error parameter is cast to HttpResponseError so its message can be shown in
                // the dialog.
                HttpResponseError responseError = _param as HttpResponseError;
                DialogOk.InitParam ok_param = DialogOk.InitParam.Create(
                    DialogBase.InitParam.defaultSize,
                    LocalizationProxy.instance.GetKey("Common.ErrorTitle"),
                    responseError.message,
                    _param2 =>
                    {
                        // Closing this dialog only dismisses it, and the user stays on the event
                        // list.
                        DialogBase.currentDialog.Close();
                    });
                DialogOk.Create(gameObject, ok_param);
            }
            );
    }

}
