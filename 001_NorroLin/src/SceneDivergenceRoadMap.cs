/*
 * Lets the player pick the next stage of a divergence road and start its match. InitScene copies
 * the status's difficulty and league into DivergenceProxy's selection, finds that league's config,
 * fills the event labels and builds the stage list: the entry stages when no stage has been
 * played, otherwise the next tier ordered by stage id. Missing banners are downloaded through
 * ImagePool, and SetupStages then builds one of two layouts. IsFinishInitScene holds the scene
 * until that is done. A plate tap goes straight to the match, while the map needs a stage picked
 * and then the start button; GotoMatch sets up MatchProxy once and moves to match setting.
 */
using UnityEngine;
using System.Collections.Generic;

using Torravan;
using Menu;
using Header;
using FOX3api;

/// <summary>
/// The road map of a divergence league: the stages the player can take next, as plates for the
/// road's entry stages, or on the map after the stage the player last won, where the road divides;
/// the chosen stage's match follows.
/// </summary>
public class SceneDivergenceRoadMap : SceneTop<SceneDivergenceRoadMap> {
    private GameObject ui;
    private ParamsDivergenceRoadMap paramsTop;
    private GetDivergenceMatchOutDto status;
    /// <summary>
    /// The list order gives both the plate index and the map slot index.
    /// </summary>
    private List<DivergenceMatchStageConfig> stages;
    /// <summary>
    /// Null until an unlocked map stage is picked; the start button does nothing before then.
    /// </summary>
    private DivergenceMatchStageConfig mapStage;
    /// <summary>
    /// Set only after SetupStages has run, whether a download was needed or not.
    /// </summary>
    private bool bPrepEnd;
    /// <summary>
    /// Guards GotoMatch, which plates and the start button both reach, against a second call.
    /// </summary>
    private bool bSelected;

    protected override void InitScene() {
        this.ui = SingletonMono<SceneManager>.instance.GetNowSceneUI();
        this.paramsTop = this.ui.GetComponent<ParamsDivergenceRoadMap>();
        MenuHeader.ShowInGameObject(this.ui, false);
        SingletonMono<MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_PvpLeague.png");
        WidgetCommonTitleBar.Create(this.ui, "Icons_Divergence", SingletonMono<LocalizationProxy>.instance.GetKey("Divergence.RoadMap.Header"));

        WidgetCommonFooter.Options optFooter = new WidgetCommonFooter.Options();
        optFooter.backButtonPressed = this.OnBackButtonPressed;
        WidgetCommonFooter.Create(this.ui, optFooter);

        DivergenceProxy proxy = SingletonMono<DivergenceProxy>.instance;
        this.status = proxy.NowGetDivergenceMatchOutDto;
        // The event list opens the map of a road left unfinished: the choice is the status's.
        proxy.NowSelectedInfo.difficultyId = this.status.currentDifficulty;
        proxy.NowSelectedInfo.leagueId = this.status.currentLeague;
        DivergenceMatchDifficultyConfig difficulty = proxy.GetDifficlutyConfigById(this.status.currentDifficulty);
        // When several leagues match, the last one wins; when none does, the field keeps the value
        // it already had, which the stage count label reads below.
        foreach (DivergenceMatchLeagueConfig league in difficulty.leaguesMap.Values) {
            if (league.league.id == this.status.currentLeague) {
                proxy.selectedMatchLeagueConfig = league;
            }
        }

        ClientDivergentMatchEvent divergentMatchEvent = SingletonMono<EventProxy>.instance.GetDivergentMatchEventById(proxy.NowSelectedInfo.eventId);
        this.paramsTop.eventNameLabel.text = divergentMatchEvent.eventMeta.titleText;
        this.paramsTop.eventPointLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Divergence.List.EventPointValue", proxy.GetNowEventPoint().ToString());
        this.paramsTop.allStageLabel.text = proxy.selectedMatchLeagueConfig.league.depth.ToString();
        // Depth is shown plus one: for example, a status depth of 2 shows stage 3.
        this.paramsTop.nowStageLabel.text = (this.status.depth + 1).ToString();

        this.stages = new List<DivergenceMatchStageConfig>();
        // A zero currentStageId means the road has not started and its entry stages are offered.
        // Otherwise the next tier is listed by ascending stage id so slots keep a fixed order: for
        // example, keys 12, 7 and 30 fill slots 0, 1 and 2 with 7, 12 and 30.
        if (this.status.currentStageId == 0) {
            this.stages.AddRange(this.status.entryStages);
        } else {
            List<int> stageIds = new List<int>(this.status.nextTier.Keys);
            stageIds.Sort();
            foreach (int stageId in stageIds) {
                this.stages.Add(this.status.nextTier[stageId]);
            }
        }

        /// 足りない画像はダウンロードする
        List<string> banners = new List<string>();
        foreach (DivergenceMatchStageConfig stage in this.stages) {
            banners.Add(stage.banner);
        }
        // PrepareDownload gives the number of banners still needed. If it is above zero, setup
        // waits for the download callback; if not, it runs at once.
        if (SingletonMono<ImagePool>.instance.PrepareDownload(banners.ToArray()) > 0) {
            SingletonMono<ImagePool>.instance.StartDownload(delegate() {
                this.SetupStages();
                this.bPrepEnd = true;
            });
        } else {
            this.SetupStages();
            this.bPrepEnd = true;
        }
    }

    protected override bool IsFinishInitScene() {
        return this.bPrepEnd;
    }

    private void SetupStages() {
        // The empty notice shows when there are no stages, in either layout.
        this.paramsTop.noneDataObj.SetActive(this.stages.Count == 0);
        if (this.status.currentStageId == 0) {
            WidgetCommonScrollView.Options opt = new WidgetCommonScrollView.Options();
            opt.WidgetPrefabPath = @"Prefabs/SceneUI/SceneDivergenceRoadMap/WidgetRoadMapPlate.prefab";
            opt.NumItems = this.stages.Count;
            opt.OnLoadItem = this.OnLoadItemStage;
            WidgetCommonScrollView.Create(this.paramsTop.scrollListObj.GetComponent<WidgetCommonScrollViewHelper>(), opt);
            return;
        }

        // The stage last played, and the stages it leads to: open once it was won.
        this.paramsTop.nowStageObj.SetActive(true);
        // Slots past the stage count are hidden. Locked stages are shown but get no button, and
        // the first unlocked slot is picked automatically, so mapStage stays null only if every
        // shown stage is locked.
        for (int i = 0; i < this.paramsTop.nextStageObjs.Length; i++) {
            bool shown = i < this.stages.Count;
            this.paramsTop.nextStageObjs[i].SetActive(shown);
            // The unlock table is looked up only for shown slots, keyed by the slot's stage id.
            if (shown && this.status.nextTierUnlock[this.stages[i].stage.stageId]) {
                SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(this.paramsTop.nextStageObjs[i], this.OnSelectMapStage, i);
                if (this.mapStage == null) {
                    this.SelectMapStage(i);
                }
            }
        }
        // The start button is always hooked, but it only acts once mapStage is set.
        SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(this.paramsTop.matchStartButtonObj, this.OnMatchStartButtonPressed, null);
    }

    private void OnLoadItemStage(GameObject go, int itemNumber) {
        DivergenceMatchStageConfig stage = this.stages[itemNumber];
        WidgetRoadMapPlate.Options opt = new WidgetRoadMapPlate.Options();
        opt.id = stage.stage.stageId;
        opt.index = itemNumber;
        opt.matchStageConfig = stage;
        // The plate hands itself to the callback, and OnSelectPlate takes the stage from the
        // plate's options.
        opt.callbackFunc = this.OnSelectPlate;
        go.GetComponent<WidgetRoadMapPlate>().Setup(opt);
    }

    private void OnSelectPlate(object param) {
        this.GotoMatch(((WidgetRoadMapPlate)param).options.matchStageConfig);
    }

    private void OnSelectMapStage(object param) {
        // The parameter is the slot index boxed when the button was created.
        this.SelectMapStage((int)param);
    }

    /// <summary>
    /// Shows the stage picked on the map as the next match.
    /// </summary>
    private void SelectMapStage(int index) {
        this.mapStage = this.stages[index];
        ConfigDivergenceMatchStage stage = this.mapStage.stage;
        this.paramsTop.matchTitleLabel.text = stage.titleText;
        this.paramsTop.matchSubTitleLabel.text = stage.subtitleText;
        this.paramsTop.matchDescriptionLabel.text = stage.opponentDescription;
        this.paramsTop.matchCostLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Divergence.RoadMap.MatchCoast", stage.requiredStaminaPoints.ToString());
        // The road icon is chosen by slot index, not by stage id.
        this.paramsTop.matchRoadIconSprite.spriteName = SingletonMono<DivergenceProxy>.instance.GetRoadIconSpriteName(index);
        SingletonMono<DivergenceProxy>.instance.SetupTicketOrPlayerIcon(stage, this.paramsTop.matchTicketIconObj, this.paramsTop.matchPlayerIconObj);
    }

    private void OnMatchStartButtonPressed(object param) {
        if (this.mapStage != null) {
            this.GotoMatch(this.mapStage);
        }
    }

    /// <summary>
    /// The match setting fixes the stage (select_divergence_stage) and starts the match.
    /// </summary>
    private void GotoMatch(DivergenceMatchStageConfig stage) {
        if (this.bSelected == true) {
            return;
        }
        this.bSelected = true;

        SingletonMono<DivergenceProxy>.instance.selectedMatchStageConfig = stage;
        // MatchProxy is told the match type, event and opponent here because match setting follows
        // directly.
        SingletonMono<MatchProxy>.instance.matchType = MatchProxy.MatchTypes.Divergence;
        SingletonMono<MatchProxy>.instance.divergenceEventId = SingletonMono<DivergenceProxy>.instance.NowSelectedInfo.eventId;
        SingletonMono<MatchProxy>.instance.divergenceOpponent = stage.opponent;
        this.nextSceneName = SceneManager.SceneName.MatchSetting;
        this.isFinish = true;
    }

    private void OnBackButtonPressed(object param) {
        // A road left unfinished cannot be changed on the list, so it goes back to the event list.
        if (this.status.isStagesRouteLocked == true) {
            this.nextSceneName = SceneManager.SceneName.EventList;
        } else {
            this.nextSceneName = SceneManager.SceneName.DivergenceList;
        }
        this.isFinish = true;
    }

    protected override bool UpdateScene() {
        return isFinish;
    }

    protected override void FinishScene() {
        SingletonMono<SceneManager>.instance.ChangeScene(nextSceneName, true);
    }
}
