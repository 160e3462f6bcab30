/*
 * Shows the divergence-match difficulties of the selected event, or the leagues of one chosen
 * difficulty, and sends the player's choice to the next scene. InitScene fills the labels and
 * footer, then PrepRequest fetches the status. Its success path runs SetupHistory, which refreshes
 * the stored history, may download banners and then calls SetupWidgets to fill the scroll view.
 * bPrepEnd gates IsFinishInitScene, CalcEndTime and the info button. Picking a plate either
 * reloads this scene in league mode or confirms the difficulty and opens the road map. UpdateScene
 * plays the unlock effect one second after fade-in when something was newly unlocked.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Torravan;
using Menu;
using Header;
using FOX3api;

public class SceneDivergenceList : SceneTop<SceneDivergenceList> {
    /// <summary>
    /// Delay between the end of the scene fade-in and the unlock effect; UpdateScene counts
    /// waitUnlockCount down from this with Time.deltaTime.
    /// </summary>
    const float WAIT_UNLOCK_SEC = 1.0f;
    /// <summary>
    /// The end-time label stays empty while the remaining time is this many whole days or more.
    /// </summary>
    const int NODISP_DAYS = 31;

    /// <summary>
    /// Init lasts until SetupWidgets picks WaitUnlock (something newly unlocked) or Nop. Only
    /// WaitUnlock has per-frame work in UpdateScene.
    /// </summary>
    private enum Mode {
        Init,
        Nop,
        WaitUnlock,
    }

    /// <summary>
    /// Pairs a difficulty config with its newly-unlocked flag and the plate widget it was drawn on.
    /// The widget stays null until the scroll view loads that item.
    /// </summary>
    private class DifficultyData {
        public DivergenceMatchDifficultyConfig config;
        public bool nowUnlocked;
        public WidgetDivergenceListPlate plateWidget;
        public DifficultyData(DivergenceMatchDifficultyConfig config) {
            this.config = config;
        }
    }
    /// <summary>
    /// League counterpart of DifficultyData, filled the same way in SetupWidgets and
    /// OnLoadItemLeagues.
    /// </summary>
    private class LeagueData {
        public DivergenceMatchLeagueConfig config;
        public bool nowUnlocked;
        public WidgetDivergenceListPlate plateWidget;
        public LeagueData(DivergenceMatchLeagueConfig config) {
            this.config = config;
        }
    }

    private GameObject		ui;
    private ParamsDivergenceList paramsTop;
    /// <summary>
    /// Readiness gate: false while the status request or the banner download is running, true once
    /// SetupWidgets has run. IsFinishInitScene returns it directly.
    /// </summary>
    private bool bPrepEnd;
    private List<DifficultyData> difficultyList;
    private List<LeagueData> leagueTbl;
    private ClientDivergentMatchEvent divergentMatchEvent;
    /// <summary>
    /// Only assigned in SetupHistory when the list is in league mode. The info button reads its
    /// webview URL in that mode.
    /// </summary>
    private DivergenceMatchDifficultyConfig selectedDifficultyMatchConfig;
    private DateTime enddate;
    private Mode _mode;
    private bool finishedFadeIn;
    private float waitUnlockCount = WAIT_UNLOCK_SEC;
    private InfoWebViewDialog infoWebViewDialog;
    /// <summary>
    /// Set by the first plate press so later presses are ignored. It is cleared only when the
    /// difficulty-select request fails.
    /// </summary>
    private bool bWidgetPressed;

    private Mode mode {
        get {
            return _mode;
        }
        // The collision mask is switched on for Init and WaitUnlock and off for Nop, before the
        // new mode is stored.
        set {
            switch (value) {
            case Mode.Init:
            case Mode.WaitUnlock:
                SingletonMono<MenuCollisionMask>.instance.On();
                break;
            case Mode.Nop:
                SingletonMono<MenuCollisionMask>.instance.Off();
                break;
            }
            _mode = value;
        }
    }

    protected override void InitScene() {
        mode = Mode.Init;

        // Reset here so that every entry into the scene waits the full second again before the
        // unlock effect.
        this.waitUnlockCount = WAIT_UNLOCK_SEC;
        this.ui = SingletonMono<SceneManager>.instance.GetNowSceneUI();
        this.paramsTop = this.ui.GetComponent<ParamsDivergenceList>();
        MenuHeader.ShowInGameObject(this.ui, false);
        this.divergentMatchEvent = SingletonMono<EventProxy>.instance.GetDivergentMatchEventById(SingletonMono<DivergenceProxy>.instance.NowSelectedInfo.eventId);

        WidgetCommonFooter.Options optFooter = new WidgetCommonFooter.Options();
        optFooter.backButtonPressed = this.OnBackButtonPressed;

        WidgetCommonFooter.Create(this.ui, optFooter);

        this.paramsTop.eventEndTimeLabel.text = string.Empty;

        // At this point bPrepEnd is still false on a fresh scene, so CalcEndTime returns early.
        // The label stays empty until UpdateScene calls it again after preparation ends.
        this.enddate = HttpSendRequest.ConvertLongToDateTime(this.divergentMatchEvent.eventMeta.end);
        this.CalcEndTime();

        int eventPoints = SingletonMono<DivergenceProxy>.instance.GetNowEventPoint();
        this.paramsTop.eventPointLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Divergence.List.EventPointValue", eventPoints.ToString());

        SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(this.paramsTop.infoButtonObj, this.OnPressInformationButton, null);

        // The status is fetched again first; its answer builds the list (SetupHistory).
        this.bPrepEnd = true;
        // PrepRequest clears bPrepEnd straight away, so the scene counts as initialised only after
        // the status response path sets it back to true.
        if (this.bPrepEnd == true) {
            this.PrepRequest();
        }
    }

    private void OnInfoWebViewButton(object param) {
        this.infoWebViewDialog.Close();
        this.infoWebViewDialog = null;
    }

    private void OnPressInformationButton(object param) {
        // Ignored until the list is built and while a dialog from an earlier press is still open.
        // OnInfoWebViewButton clears the reference again.
        if (this.bPrepEnd == false) {
            return;
        }

        if (this.infoWebViewDialog != null) {
            return;
        }

        string webviewURL;
        // In league mode the page of the chosen difficulty is shown; in every other mode, the
        // event's own page.
        switch (SingletonMono<DivergenceProxy>.instance.listMode) {
        case DivergenceProxy.ListMode.Leagues:
            webviewURL = this.selectedDifficultyMatchConfig.webview;
            break;
        default:
            webviewURL = this.divergentMatchEvent.eventMeta.webview;
            break;
        }
        DebugUtils.LogInfo("InfoWebView:" + webviewURL);

        InfoWebViewDialog.InitParam initParam = InfoWebViewDialog.InitParam.Create(InfoWebViewDialog.InitParam.defaultSize,
            SingletonMono<LocalizationProxy>.instance.GetKey("Divergence.List.News"),
            SingletonMono<LocalizationProxy>.instance.GetKey("Common.Close"), this.OnInfoWebViewButton,
            webviewURL);
        this.infoWebViewDialog = InfoWebViewDialog.Create(SingletonMono<SceneManager>.instance.GetNowSceneGameObject(), initParam);
    }

    /// <summary>
    /// Runs every frame from UpdateScene. Example: 2 days 5 hours left gives Days 2 and the
    /// over-24-hours text with "2". Exactly 24 hours also takes that path with "1". 5 hours 7
    /// minutes gives "5" and "07".
    /// </summary>
    private void CalcEndTime() {
        if (this.bPrepEnd == false) {
            return;
        }

        DateTime nowtime = HttpSendRequest.GetCurrentDateTime();

        if (this.enddate < nowtime) {
            /// 終了日付を過ぎているので、
            /// 何も表示しない
            this.paramsTop.eventEndTimeLabel.text = string.Empty;
            return;
        }

        TimeSpan nokori = this.enddate - nowtime;
        if (nokori.Days >= NODISP_DAYS) {
            this.paramsTop.eventEndTimeLabel.text = string.Empty;
            return;
        }

        // Below 24 total hours Days is 0, so only hours and zero-padded minutes are shown.
        if (nokori.TotalHours < 24.0f) {
            string hour = string.Format("{0}", nokori.Hours);
            string min = string.Format("{0:00}", nokori.Minutes);
            this.paramsTop.eventEndTimeLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Divergence.List.Within24Hours", hour, min);
        }
        else {
            string day = string.Format("{0}", nokori.Days);
            this.paramsTop.eventEndTimeLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Divergence.List.Over24Hours", day);
        }
    }

    private void PrepRequest() {
        this.bPrepEnd = false;

        // Only the success callback continues to SetupHistory. On failure bPrepEnd stays false and
        // the error dialog takes over.
        SingletonMono<DivergenceProxy>.instance.RequestGetDivergenceStatus(delegate(HttpCommand commond, BaseDto baseDto) {
            /// 履歴から、あと表示すべき画像があるならDLする
            this.SetupHistory();
            return;
        }, delegate(BaseDto param) {
            this.FailedCallbackForDivergence(param);
            return;
        }
        );
    }

    /// <summary>
    /// The parameter is cast to HttpResponseError, so only that type may be passed. Pressing OK
    /// leaves for the event list.
    /// </summary>
    public void FailedCallbackForDivergence(object param) {
        HttpResponseError err = (HttpResponseError)param;

        DialogOk.InitParam initParam = DialogOk.InitParam.Create(DialogOk.InitParam.defaultSize, SingletonMono<LocalizationProxy>.instance.GetKey("Common.ErrorTitle"),
            err.message, delegate(object _param2) {
                this.nextSceneName = SceneManager.SceneName.EventList;
                this.isFinish = true;
                DialogBase.currentDialog.Close();
                return;
            });
        DialogOk.Create(this.gameObject, initParam);
    }

    protected override bool IsFinishInitScene() {
        if (this.bPrepEnd == true) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The history is saved when it had to be created or when RefreshData reports a change for this
    /// event. After that, UserData always holds a non-null history for SetupWidgets to read.
    /// </summary>
    private void SetupHistory() {
        bool isNeedSave = false;
        DivergenceHistory divHistory = SingletonMono<UserData>.instance.divergenceHistory;
        if (divHistory == null) {
            divHistory = new DivergenceHistory();
            isNeedSave = true;
        }

        if (divHistory.RefreshData(SingletonMono<DivergenceProxy>.instance.NowSelectedInfo.eventId)){
            isNeedSave = true;
        }

        /// リーグ選択画面に進む必要があるかをチェック
        if (SingletonMono<DivergenceProxy>.instance.listMode == DivergenceProxy.ListMode.Leagues) {

            // A difficulty with one league or none is shown as a difficulty list instead of a
            // single-entry league list.
            int leagueNum = SingletonMono<DivergenceProxy>.instance.GetLeagueNum(SingletonMono<DivergenceProxy>.instance.NowSelectedInfo.difficultyId);
            if (leagueNum <= 1) {
                /// 本当は存在しない可能性あり!
                SingletonMono<DivergenceProxy>.instance.listMode = DivergenceProxy.ListMode.Difficulty;
            }
        }

        List<string> bannerFileNameList = null;
        // listMode decides the background, the title bar and which banners are needed. The same
        // value later picks the item builder in SetupWidgets.
        switch (SingletonMono<DivergenceProxy>.instance.listMode) {
        case DivergenceProxy.ListMode.Difficulty:
            SingletonMono<MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_LoginBonus.png");
            WidgetCommonTitleBar.Create(this.ui, "Icons_Divergence", SingletonMono<LocalizationProxy>.instance.GetKey("Divergence.List.Difficulty.Header"));
            bannerFileNameList = divHistory.GetBannerListOfDifficlutyByEventId(SingletonMono<DivergenceProxy>.instance.NowSelectedInfo.eventId);
            break;
        case DivergenceProxy.ListMode.Leagues:
            SingletonMono<MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_PvpLeague.png");
            WidgetCommonTitleBar.Create(this.ui, "Icons_Divergence", SingletonMono<LocalizationProxy>.instance.GetKey("Divergence.List.League.Header"));
            this.selectedDifficultyMatchConfig = SingletonMono<DivergenceProxy>.instance.GetDifficlutyConfigById(SingletonMono<DivergenceProxy>.instance.NowSelectedInfo.difficultyId);
            bannerFileNameList = divHistory.GetBannerListOfLeagueByDifficultyId(SingletonMono<DivergenceProxy>.instance.NowSelectedInfo.eventId, SingletonMono<DivergenceProxy>.instance.NowSelectedInfo.difficultyId);
            break;
        }

        if (isNeedSave == true) {
            SingletonMono<UserData>.instance.divergenceHistory = divHistory;
            SingletonMono<UserData>.instance.ForceSave();
        }

        /// 足りない画像はダウンロードする
        if (bannerFileNameList != null && bannerFileNameList.Count > 0) {
            bPrepEnd = false;
            SingletonMono<ImagePool>.instance.PrepareDownload(bannerFileNameList.ToArray());
            SingletonMono<ImagePool>.instance.StartDownload(
                delegate() {
                    this.SetupWidgets();
                    bPrepEnd = true;
                }
            );
        } else {
            this.SetupWidgets();
            bPrepEnd = true;
        }
    }

    /// <summary>
    /// Builds one data entry per difficulty or league and records whether each one became unlocked
    /// just now. The entries are sorted, then the scroll view is created, which calls OnLoadItem*
    /// with indexes into the sorted lists. Any new unlock saves the history and selects WaitUnlock.
    /// </summary>
    private void SetupWidgets() {
        bool bUnlock = false;
        bool bNeedSaveHistory = false;
        
        DivergenceHistory divHistory = SingletonMono<UserData>.instance.divergenceHistory;

        WidgetCommonScrollView.Options opt;
        opt = new WidgetCommonScrollView.Options();
        opt.WidgetPrefabPath = @"Prefabs/SceneUI/SceneDivergenceList/WidgetDivergenceListPlate.prefab";

        switch (SingletonMono<DivergenceProxy>.instance.listMode) {
        case DivergenceProxy.ListMode.Difficulty:
            // NumItems is also the loop bound, so the list size matches what the scroll view will
            // request.
            opt.NumItems = SingletonMono<DivergenceProxy>.instance.GetDifficlutyNum();
            opt.OnLoadItem = this.OnLoadItemDifficulty;

            this.difficultyList = new List<DifficultyData>();
            for (int i = 0; i < opt.NumItems; i++) {
                DivergenceMatchDifficultyConfig itemConfig = SingletonMono<DivergenceProxy>.instance.GetDifficlutyConfigByIndex(i);
                DifficultyData dd = new DifficultyData(itemConfig);

                /// 解錠状態を更新
                dd.nowUnlocked = divHistory.IsUnlockedNowDifficultyAndUpdate(itemConfig);
                // Both flags are set together: a new unlock both saves the history and triggers
                // the delayed unlock effect.
                if (dd.nowUnlocked == true) {
                    bUnlock = true;
                    bNeedSaveHistory = true;
                }
                this.difficultyList.Add(dd);
            }
            // Sorting comes after all entries are added, so plate order on screen follows widgetId
            // and not config order.
            this.difficultyList.Sort(this.CompareByWidgetIdAtDifficluty);
            break;
        case DivergenceProxy.ListMode.Leagues:
            opt.NumItems = this.selectedDifficultyMatchConfig.leaguesMap.Count;
            opt.OnLoadItem = this.OnLoadItemLeagues;

            this.leagueTbl = new List<LeagueData>();
            // Items come from the chosen difficulty's leaguesMap. Each league's id is later stored
            // as the selected league.
            foreach (KeyValuePair<int, DivergenceMatchLeagueConfig> prefabData in this.selectedDifficultyMatchConfig.leaguesMap) {
                DivergenceMatchLeagueConfig itemConfig = prefabData.Value;
                LeagueData ld = new LeagueData(itemConfig);

                /// 解錠状態を更新
                ld.nowUnlocked = divHistory.IsUnlockedNowLeagueAndUpdate(itemConfig);
                if (ld.nowUnlocked == true) {
                    bUnlock = true;
                    bNeedSaveHistory = true;
                }
                this.leagueTbl.Add(ld);
            }
            this.leagueTbl.Sort(this.CompareByWidgetIdAtLeague);
            break;
        }

        WidgetCommonScrollView.Create(this.paramsTop.scrollListObj.GetComponent<WidgetCommonScrollViewHelper>(), opt);

        if (bNeedSaveHistory == true) {
            /// 履歴情報が更新された。今見ている画面が解錠がされたので、
            SingletonMono<UserData>.instance.divergenceHistory = divHistory;
            SingletonMono<UserData>.instance.ForceSave();
        }

        if (bUnlock == true) {
            this.mode = Mode.WaitUnlock;
        } else {
            this.mode = Mode.Nop;
        }
    }

    /// <summary>
    /// Orders by widgetId, breaking ties by id. Example: widgetIds 2 and 1 give a positive result,
    /// so the entry with widgetId 1 comes first.
    /// </summary>
    private int CompareByWidgetIdAtDifficluty(DifficultyData a, DifficultyData b) {
        int widgetIdCompare = a.config.difficulty.widgetId - b.config.difficulty.widgetId;
        if (widgetIdCompare == 0) {
            widgetIdCompare = a.config.difficulty.id - b.config.difficulty.id;
        }
        return widgetIdCompare;
    }
    private int CompareByWidgetIdAtLeague(LeagueData a, LeagueData b) {
        int widgetIdCompare = a.config.league.widgetId - b.config.league.widgetId;
        if (widgetIdCompare == 0) {
            widgetIdCompare = a.config.league.id - b.config.league.id;
        }

        return widgetIdCompare;
    }
    
    /// <summary>
    /// itemNumber indexes the sorted leagueTbl. The plate is stored back so PlayUnlockEffect can
    /// reach it.
    /// </summary>
    private void OnLoadItemLeagues(GameObject go, int itemNumber) {
        int itemIndex = itemNumber;
        LeagueData ld = this.leagueTbl[itemIndex];

        WidgetDivergenceListPlate plateWidget = go.GetComponent<WidgetDivergenceListPlate>();

        WidgetDivergenceListPlate.Options opt = new WidgetDivergenceListPlate.Options();
        opt.callbackFunc = this.OnCheckedWidgetLeagues;
        opt.callbackParam = ld.config;
        opt.leagueMatchConfig = ld.config;
        opt.id = ld.config.league.id;
        opt.nowUnlocked = ld.nowUnlocked;

        plateWidget.Setup(opt);
        ld.plateWidget = plateWidget;
    }

    private void OnLoadItemDifficulty(GameObject go, int itemNumber) {
        int itemIndex = itemNumber;
        DifficultyData dd = this.difficultyList[itemIndex];

        WidgetDivergenceListPlate plateWidget = go.GetComponent<WidgetDivergenceListPlate>();

        WidgetDivergenceListPlate.Options opt = new WidgetDivergenceListPlate.Options();
        opt.callbackFunc = this.OnCheckedWidgetDifficulty;
        // The config is both the click parameter and display data. OnCheckedWidgetDifficulty casts
        // the parameter back to this type.
        opt.callbackParam = dd.config;
        opt.difficultyMatchConfig = dd.config;
        opt.id = dd.config.difficulty.id;
        opt.nowUnlocked = dd.nowUnlocked;

        plateWidget.Setup(opt);

        dd.plateWidget = plateWidget;
    }

    /// <summary>
    /// From the league list, back returns to the difficulty list by reloading this scene. From the
    /// difficulty list it leaves for the event list.
    /// </summary>
    private void OnBackButtonPressed(object param) {
        switch (SingletonMono<DivergenceProxy>.instance.listMode) {
        case DivergenceProxy.ListMode.Leagues:
            /// イベントの難易度選択画面に飛ぶ
            SingletonMono<DivergenceProxy>.instance.listMode = DivergenceProxy.ListMode.Difficulty;
            this.nextSceneName = SceneManager.SceneName.DivergenceList;
            break;
        case DivergenceProxy.ListMode.Difficulty:
            /// 最初に画面を開いた状態によってはこちらに来る
            this.nextSceneName = SceneManager.SceneName.EventList;
            break;
        }
        this.isFinish = true;
    }

    private void OnCheckedWidgetLeagues(object param) {
        if (this.bWidgetPressed == true) {
            return;
        }
        this.bWidgetPressed = true;

        // Stores both the league config and its id in the proxy before the difficulty is
        // confirmed.
        DivergenceMatchLeagueConfig config = (DivergenceMatchLeagueConfig)param;
        SingletonMono<DivergenceProxy>.instance.selectedMatchLeagueConfig = config;

        SingletonMono<DivergenceProxy>.instance.NowSelectedInfo.leagueId = config.league.id;

        /// ロードマップに飛ぶ
        this.GotoRoadMap();
    }
    
    /// <summary>
    /// On success the scene ends and opens the road map. On failure only bWidgetPressed is cleared
    /// so the player can pick again.
    /// </summary>
    private void GotoRoadMap() {
        /// 難易度確定
        SingletonMono<DivergenceProxy>.instance.RequestSelectDivergenceDifficulty(delegate(HttpCommand commond, BaseDto baseDto) {
            this.nextSceneName = SceneManager.SceneName.DivergenceRoadMap;
            this.isFinish = true;
        }, delegate(BaseDto _param) {
            this.bWidgetPressed = false;
        }
        );
    }

    private void OnCheckedWidgetDifficulty(object param) {
        if (this.bWidgetPressed == true) {
            return;
        }
        this.bWidgetPressed = true;

        DivergenceMatchDifficultyConfig config = (DivergenceMatchDifficultyConfig)param;
        SingletonMono<DivergenceProxy>.instance.NowSelectedInfo.difficultyId = config.difficulty.id;

        /// 開くべきリーグの数を数える
        int leagueNum = SingletonMono<DivergenceProxy>.instance.GetLeagueNum(SingletonMono<DivergenceProxy>.instance.NowSelectedInfo.difficultyId);
        // With one league or none, its config is taken directly and the road map opens without
        // showing a league list.
        if (leagueNum <= 1) {

            DivergenceMatchLeagueConfig config2 = SingletonMono<DivergenceProxy>.instance.GetOneDivergenceMatchLeagueConfig(config);
            SingletonMono<DivergenceProxy>.instance.selectedMatchLeagueConfig = config2;

            SingletonMono<DivergenceProxy>.instance.NowSelectedInfo.leagueId = config2.league.id;

            /// ロードマップに飛ぶ
            this.GotoRoadMap();
        }
        else {
            /// 画面を描きなおす
            SingletonMono<DivergenceProxy>.instance.listMode = DivergenceProxy.ListMode.Leagues;
            this.nextSceneName = SceneManager.SceneName.DivergenceList;
            this.isFinish = true;
        }
    }

    protected override bool UpdateScene() {
        this.CalcEndTime();

        // The countdown starts only after FinishedFadeInScene sets finishedFadeIn. The unlock
        // effect then runs once, and Nop stops it from repeating.
        switch (this.mode) {
        case Mode.Init:
            break;
        case Mode.WaitUnlock:
            /// 入室時演出がおわっていたら、そのあと「新規追加されたウィジェット」の解錠演出を行う
            if (this.finishedFadeIn == true) {
                waitUnlockCount -= Time.deltaTime;
                if (waitUnlockCount <= 0.0f) {
                    /// 解錠演出を行う
                    this.PlayUnlockEffect();
                    this.mode = Mode.Nop;
                }
            }
            break;
        case Mode.Nop:
            break;
        }

        // A true result lets the scene flow call FinishScene, which changes to nextSceneName.
        return isFinish;
    }

    protected override void FinishScene() {
        SingletonMono<SceneManager>.instance.ChangeScene(nextSceneName, true);
    }

    /// <summary>
    /// Only plates the scroll view has loaded get the call. Each plate receives its own nowUnlocked
    /// flag, and at most one of the two lists exists.
    /// </summary>
    private void PlayUnlockEffect() {
        if (this.difficultyList != null) {
            for (int i = 0; i < this.difficultyList.Count; i++) {
                if (this.difficultyList[i].plateWidget != null) {
                    this.difficultyList[i].plateWidget.FinishedFadeIn(this.difficultyList[i].nowUnlocked);
                }
            }
        }
        if (this.leagueTbl != null) {
            for (int i = 0; i < this.leagueTbl.Count; i++) {
                if (this.leagueTbl[i].plateWidget != null) {
                    this.leagueTbl[i].plateWidget.FinishedFadeIn(this.leagueTbl[i].nowUnlocked);
                }
            }
        }
    }

    protected override void FinishedFadeInScene() {
        this.finishedFadeIn = true;
    }
}
