/*
 * Builds and runs the home screen. InitScene creates each page prefab from the page table under
 * the scene UI, keeps it hidden, and asks HomeProxy for home data. When that data arrives,
 * HomeProxyCallback passes the events to the gacha proxy and calls endPrepEnd, which shows the top
 * page and then either steps the tutorial or starts the post-login dialog chain. That chain offers
 * to resume an interrupted match, then an interrupted retry gacha, then shows login bonus
 * campaigns one at a time, and ends with the news web view. Navigation methods set nextSceneName
 * and isFinish; UpdateScene returns isFinish, and FinishScene then changes to that scene.
 */
using System.Collections.Generic;
using UnityEngine;
using Torravan;
using static MenuFlow;
using RendaLor;
using FOX3api;

public class SceneHome : SceneTop<SceneHome>
{
    /// <summary>
    /// Static, so the value lives beyond any single SceneHome instance; it starts as Home.
    /// </summary>
    public static RendaLor.Page nowPage = RendaLor.Page.Home;
    /// <summary>
    /// A single entry. Index 0 is taken to be the RendaLorTop page by endPrepEnd, ShowTutorial,
    /// TutorialDelegate and IsFinishInitScene.
    /// </summary>
    private PageObject[] pageObjectTbl = new PageObject[]
    {
        new PageObject("RendaLorTop", PageName.HomeTop),
    };

    //
    //! ログインボーナス（インスタンス）
    //
    private LoginBonusDialog loginBonusDialog;

    private Step step;
    /// <summary>
    /// Shared by every resume dialog handler, so only the first OK press starts a resume request.
    /// InitScene resets it to false.
    /// </summary>
    private bool bOnResumeDialogOk = false;

    //
    //! 遷移先のMatchMode
    //
    public PageName SelectedMatchMode;

    private Mode mode;

    /// <summary>
    /// Each table entry is loaded from "Prefabs/SceneUI/SceneHome/" plus its objName, so the single
    /// entry loads "Prefabs/SceneUI/SceneHome/RendaLorTop". The instance is placed under the scene
    /// UI, named and hidden.
    /// </summary>
    protected override void InitScene()
    {
        DebugUtils.Log("InitScene");
        GameObject sceneUI = SceneManager.instance.GetNowSceneUI();
        bOnResumeDialogOk = false;

        for (int i = 0; i < pageObjectTbl.Length; ++i)
        {
            DebugUtils.Log("" + i);
            Transform targetTransform = null;
            GameObject prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneHome/" + pageObjectTbl[i].objName);
            GameObject instance =
                (GameObject)Instantiate(prefab, transform.position, Quaternion.identity);
            // Assigning transform.parent keeps the world transform, so scale and local position
            // are reset on the following lines.
            instance.transform.parent = sceneUI.transform;
            instance.transform.localScale = Vector3.one;
            // HomeProxyCallback finds the page under the scene UI by this name, so it must stay
            // equal to objName.
            instance.name = pageObjectTbl[i].objName;
            // The page stays inactive until endPrepEnd activates the top page once home data has
            // arrived.
            instance.SetActive(false);
            pageObjectTbl[i].obj = instance;
            targetTransform = pageObjectTbl[i].obj.transform;
            if (targetTransform != null)
            {
                pageObjectTbl[i].menuBase = targetTransform.gameObject.GetComponent<GameMenuBase>();
                pageObjectTbl[i].obj.transform.localPosition = new Vector3(0, 0, 0);
                // Taken after local position is zeroed, so it holds the world position of the page
                // at the UI origin.
                pageObjectTbl[i].outsidePosition = pageObjectTbl[i].obj.transform.position;
            }
        }
        // Mode stays PrepWait until endPrepEnd sets StartPage.
        mode = Mode.PrepWait;
        PrepRequest();
    }

    /// <summary>
    /// Runs once fade-in is done: it lifts the forced hiding of the comm mark panel and turns the
    /// menu collision mask off.
    /// </summary>
    protected override void FinishedFadeInScene()
    {
        CommMarkPanel.instance.SetDispForceOff(false);
        Menu.MenuCollisionMask.instance.Off();
    }

    /// <summary>
    /// PrepWait lasts until data is ready, StartPage lasts for one UpdateScene call, and Update
    /// follows.
    /// </summary>
    private enum Mode
    {
        PrepWait,
        StartPage,
        Update
    }

    private enum Step
    {
        Init,
        Wait,
        End
    }

    /// <summary>
    /// False from PrepRequest until the end of endPrepEnd. While it is false, IsFinishInitScene
    /// reports that init is not finished.
    /// </summary>
    private bool bPrepEnd;

    /// <summary>
    /// The comm mark is shown while waiting. The callback is registered before GetHomeData so that
    /// the response reaches HomeProxyCallback.
    /// </summary>
    private void PrepRequest()
    {
        bPrepEnd = false;
        CommMarkPanel.instance.SetDisp(true);
        HomeProxy.instance.SetCompleteCallback(HomeProxyCallback);
        HomeProxy.instance.GetHomeData();
    }

    /// <summary>
    /// Activates the top page before calling Setup on its GameMenuBase. The dialog chain runs when
    /// the tutorial is finished or a QUEST match is in progress. For example, an unfinished
    /// tutorial with a QUEST match in progress shows the quest resume dialog instead of the
    /// tutorial.
    /// </summary>
    private void endPrepEnd()
    {
        EventProxy.instance.DeleteUnusedImagePoolImages();
        EventProxy.instance.UpdateNewEventFlags();
        PageObject top = pageObjectTbl[0];
        top.obj.SetActive(true);

        GameMenuBase menu = top.obj.GetComponent<GameMenuBase>();
        menu.Setup();

        // SocialProxyのフレンド状態をリセット
        SocialProxy.instance.onEnterHomeScreen();

        if (TutorialProxy.instance.IsTutorialFinished || HomeProxy.instance.GetMatchTypeInProgress() == MatchType.QUEST)
        {
            ShowLoginBonus();
        }
        else
        {
            ShowTutorial();
        }

        // bPrepEnd is set last, so IsFinishInitScene can only succeed after all of the setup
        // above.
        mode = Mode.StartPage;
        CommMarkPanel.instance.SetDisp(false);
        bPrepEnd = true;
    }

    // 遊び方。初期化処理が完了してから表示する
    private void ShowTutorial()
    {
        RendaLorTop top = pageObjectTbl[0].obj.GetComponent<RendaLorTop>();

        switch (TutorialProxy.instance.CurrentStep)
        {
            case TutorialProxy.TUTORIAL_STEP.START_HOME_1: // チュートリアル - ホーム画面
                TutorialHelper.instance.ProgressTutorial(top.GetTeamFooterButton());
                break;
            case TutorialProxy.TUTORIAL_STEP.HOME_MANAGER_1: // チュートリアル - マネージャー(GT) 
                TutorialHelper.instance.ProgressTutorial(top.GetManagerButton());
                break;
            case TutorialProxy.TUTORIAL_STEP.HOME_SHOP_1: // チュートリアル - ガチャ
                TutorialHelper.instance.ProgressTutorial(top.GetGachaButton());
                break;
            case TutorialProxy.TUTORIAL_STEP.HOME_TEAM_1: // チュートリアル - チーム編成
                TutorialHelper.instance.ProgressTutorial(top.GetTeamButton());
                break;
            case TutorialProxy.TUTORIAL_STEP.HOME_MATCH_1: // チュートリアル - 公式戦
                TutorialHelper.instance.ProgressTutorial(top.GetMatchButton());
                break;
            case TutorialProxy.TUTORIAL_STEP.HOME_CHALLENGE_1: // チュートリアル - 挑戦
                TutorialHelper.instance.ProgressTutorial(top.GetExhibitionButton());
                break;
            case TutorialProxy.TUTORIAL_STEP.TUTORIAL_FINISH_HOME_1: // チュートリアル - ホーム画面終了案内
                TutorialHelper.instance.ProgressTutorial(null, TutorialDelegate);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Only TUTORIAL_FINISH_HOME_3 has an effect: it turns on swipe and navigation on the top page.
    /// All other steps are ignored.
    /// </summary>
    private void TutorialDelegate(TutorialProxy.TUTORIAL_STEP currentStep)
    {
        if (currentStep == TutorialProxy.TUTORIAL_STEP.TUTORIAL_FINISH_HOME_3)
        {
            RendaLorTop top = pageObjectTbl[0].obj.GetComponent<RendaLorTop>();
            top.EnableSwipe();
            top.SetupNavi();

        }
    }

    /// <summary>
    /// Kept so OnInfoWebViewButton can close the news dialog that ShowLoginBonus opens.
    /// </summary>
    private InfoWebViewDialog infoWebViewDialog;

    private void OnInfoWebViewButton(object param)
    {
        infoWebViewDialog.Close();
    }

    /// <summary>
    /// Sends the resume request first and closes the dialog afterwards. The other resume handlers
    /// below follow the same guard-then-resume pattern, each with its own match kind.
    /// </summary>
    private void OnClickResumeMatchExhibitionDialog(object param)
    {
        if (bOnResumeDialogOk)
        {
            return;
        }

        bOnResumeDialogOk = true;
        ResumeExhibitionMatch();

        DialogBase.CurrentClose();
    }

    private void OnClickResumeMatchQuestDialog(object param)
    {
        if (bOnResumeDialogOk)
        {
            return;
        }

        bOnResumeDialogOk = true;
        ResumeQuestLeagueMatch();
        DialogBase.CurrentClose();
    }

    private void OnClickResumeMatchSpecialDialog(object param)
    {
        if (bOnResumeDialogOk)
        {
            return;
        }

        bOnResumeDialogOk = true;
        ResumeSpecialMatch();
        DialogBase.CurrentClose();
    }

    private void OnClickResumeMatchFriendlyDialog(object param)
    {
        if (bOnResumeDialogOk)
        {
            return;
        }

        bOnResumeDialogOk = true;
        ResumeFriendlyMatch();
        DialogBase.CurrentClose();
    }

    private void OnClickResumeMatchPvpLeagueDialog(object param)
    {
        if (bOnResumeDialogOk)
        {
            return;
        }

        bOnResumeDialogOk = true;
        ResumePvpLeague();
        DialogBase.CurrentClose();
    }

    private void OnClickResumeMatchDivergenceLeagueDialog(object param)
    {
        if (bOnResumeDialogOk)
        {
            return;
        }

        bOnResumeDialogOk = true;
        ResumeDivergenceMatch();
        DialogBase.CurrentClose();
    }


    /// <summary>
    /// Saves user data, sets the match type and ends the stored match in resume mode, passing both
    /// scores as 0. On the response it clears the in-progress match type and finishes toward
    /// MatchResult.
    /// </summary>
    private void ResumeSpecialMatch()
    {
        MatchProxy.instance.SaveCurrentUserData();
        MatchProxy.instance.matchType = MatchProxy.MatchTypes.Special;
        int battingScore = 0;
        int patingScore = 0;
        MatchProxy.instance.EndSpecialDivisionMatch(battingScore, patingScore, (HttpCommand endCommand, FOX3api.BaseDto endResult) =>
        {
            HomeProxy.instance.ClearMatchTypeInProgress();
            // UpdateScene returns isFinish, so FinishScene then changes to this scene.
            nextSceneName = Torravan.SceneManager.SceneName.MatchResult;
            isFinish = true;
            return;
        }, MatchProxy.ResumeMode.ON);
    }

    private void ResumeFriendlyMatch()
    {
        MatchProxy.instance.SaveCurrentUserData();
        MatchProxy.instance.matchType = MatchProxy.MatchTypes.Friendly;
        // The friendly resume also switches the friend list mode to Match before ending the match.
        FriendProxy.instance.friendListMode = FriendProxy.FriendListMode.Match;
        int battingScore = 0;
        int patingScore = 0;
        MatchProxy.instance.EndFriendlyDivisionMatch(battingScore, patingScore, (HttpCommand endCommand, FOX3api.BaseDto endResult) =>
        {
            HomeProxy.instance.ClearMatchTypeInProgress();
            nextSceneName = Torravan.SceneManager.SceneName.MatchResult;
            isFinish = true;
            return;
        }, MatchProxy.ResumeMode.ON);
    }

    private void ResumeQuestLeagueMatch()
    {
        MatchProxy.instance.SaveCurrentUserData();
        // The quest resume sets no match type or scores and does not clear the in-progress match
        // type here.
        MatchProxy.instance.ResumeOfficialDivisionMatch((HttpCommand command, FOX3api.BaseDto result) =>
        {
            nextSceneName = Torravan.SceneManager.SceneName.MatchResult;
            isFinish = true;
            return;
        });
    }

    /// <summary>
    /// Works in two requests. It first asks for challenge status, then fills the exhibition fields
    /// from that report inside the callback, and only then ends the match.
    /// </summary>
    private void ResumeExhibitionMatch()
    {
        MatchProxy.instance.SaveCurrentUserData();
        MatchProxy.instance.matchType = MatchProxy.MatchTypes.Exhibition;

        ChallengeProxy.instance.SetCompleteCallback((HttpCommand command, FOX3api.BaseDto result) =>
        {
            // Only the challenge_status response is handled; the callback ignores any other
            // command.
            if (command == HttpCommand.challenge_status)
            {
                ChallengeStatusReport challengeStatus = ChallengeProxy.instance.challengeStatusOutDto.report;
                ChallengeProxy.instance.ResumePlayerKadai(challengeStatus);
                // Id and opponent come from the first entry of matchTurns, so the report needs at
                // least one turn.
                MatchProxy.instance.exhibitionMatchId = challengeStatus.matchTurns[0].id;
                // Reads selectedChallengeStory, which must already be set on MatchProxy.
                MatchProxy.instance.exhibitionStoryId = MatchProxy.instance.selectedChallengeStory.id;
                MatchProxy.instance.exhibitionTurnNo = challengeStatus.turnSchedule.currentTurn;
                MatchProxy.instance.exhibitionOpponent = challengeStatus.matchTurns[0].opponent;
                int battingScore = 0;
                int patingScore = 0;
                MatchProxy.instance.EndExhibitionDivisionMatch(battingScore, patingScore, (HttpCommand endCommand, FOX3api.BaseDto endResult) =>
                {
                    // Hides the comm mark that was shown right after RequestChallengeStatus.
                    CommMarkPanel.instance.SetDisp(false);
                    HomeProxy.instance.ClearMatchTypeInProgress();
                    MatchProxy.instance.completedQuestStatus = false;
                    MatchProxy.instance.isRequestQuestStatus = false;
                    nextSceneName = Torravan.SceneManager.SceneName.MatchResult;
                    isFinish = true;
                    return;
                }, MatchProxy.ResumeMode.ON);

            }
        });
        // The callback is registered above before this request is sent.
        ChallengeProxy.instance.RequestChallengeStatus();
        CommMarkPanel.instance.SetDisp(true);
    }

    private void ResumePvpLeague()
    {
        MatchProxy.instance.SaveCurrentUserData();
        MatchProxy.instance.matchType = MatchProxy.MatchTypes.Pvp;
        int battingScore = 0;
        int patingScore = 0;
        // Campaign id and phase are passed as 0, like the two scores.
        int pvpCampaignId = 0;
        int pvpPhase = 0;
        MatchProxy.instance.EndPvpLeagueMatch(battingScore, patingScore, pvpCampaignId, pvpPhase, (HttpCommand endCommand, FOX3api.BaseDto endResult) =>
        {
            HomeProxy.instance.ClearMatchTypeInProgress();
            nextSceneName = Torravan.SceneManager.SceneName.MatchResult;
            isFinish = true;
            return;
        }, MatchProxy.ResumeMode.ON);
    }

    /// <summary>
    /// Looks up the in-progress status for the event id from home data. It copies difficulty,
    /// league and stage into NowSelectedInfo and sets divergenceEventId before ending the match.
    /// </summary>
    private void ResumeDivergenceMatch()
    {
        MatchProxy.instance.SaveCurrentUserData();
        MatchProxy.instance.matchType = MatchProxy.MatchTypes.Divergence;
        int eventId = HomeProxy.instance.GetEventIdInProgress();
        DivergenceMatchStatus loginOutDivergenceStatus = DivergenceProxy.instance.GetInProgressStatus(eventId);
        DivergenceProxy.instance.NowSelectedInfo.eventId = eventId;
        DivergenceProxy.instance.NowSelectedInfo.difficultyId = loginOutDivergenceStatus.currentDifficulty;
        DivergenceProxy.instance.NowSelectedInfo.leagueId = loginOutDivergenceStatus.currentLeague;
        DivergenceProxy.instance.NowSelectedInfo.stageId = loginOutDivergenceStatus.currentStage;
        CommMarkPanel.instance.SetDisp(true);
        int battingScore = 0;
        int patingScore = 0;
        MatchProxy.instance.divergenceEventId = eventId;
        MatchProxy.instance.EndDivergenceMatch(battingScore, patingScore, (HttpCommand endCommand, FOX3api.BaseDto endResult) =>
        {
            CommMarkPanel.instance.SetDisp(false);
            HomeProxy.instance.ClearMatchTypeInProgress();
            nextSceneName = Torravan.SceneManager.SceneName.MatchResult;
            isFinish = true;
            return;
        }, MatchProxy.ResumeMode.ON);
    }

    // 対戦中断処理を解決する
    // true: 試合中断表示、continue実行
    private bool CheckMatchResume(MatchType matchTypeInProgress)
    {
        switch (matchTypeInProgress)
        {
            case MatchType.QUEST:
                DialogOk.InitParam initParBasicQuest = DialogOk.InitParam.Create(
                    DialogOk.InitParam.defaultSize,
                    LocalizationProxy.instance.GetKey("ResumeMatch.Dialog.QuestTitle"),
                    LocalizationProxy.instance.GetKey("ResumeMatch.Dialog.QuestMessage"),
                    OnClickResumeMatchQuestDialog,
                    null
                    );
                DialogOk.Create(gameObject, initParBasicQuest);
                return true;
            case MatchType.EXHIBITION:
                DialogOk.InitParam initParBasicChallenge = DialogOk.InitParam.Create(
                    DialogOk.InitParam.defaultSize,
                    LocalizationProxy.instance.GetKey("ResumeMatch.Dialog.ChallengeTitle"),
                    LocalizationProxy.instance.GetKey("ResumeMatch.Dialog.ChallengeMessage"),
                    OnClickResumeMatchExhibitionDialog,
                    null
                    );
                DialogOk.Create(gameObject, initParBasicChallenge);
                return true;
            case MatchType.FRIENDLY:
                DialogOk.InitParam initParBasicFriendly = DialogOk.InitParam.Create(
                    DialogOk.InitParam.defaultSize,
                    LocalizationProxy.instance.GetKey("ResumeMatch.Dialog.FriendlyMatchTitle"),
                    LocalizationProxy.instance.GetKey("ResumeMatch.Dialog.FriendlyMatchMessage"),
                    OnClickResumeMatchFriendlyDialog,
                    null
                    );
                DialogOk.Create(gameObject, initParBasicFriendly);
                return true;
            case MatchType.SPECIAL:
                DialogOk.InitParam initParBasicSpecial = DialogOk.InitParam.Create(
                    DialogOk.InitParam.defaultSize,
                    LocalizationProxy.instance.GetKey("ResumeMatch.Dialog.SpecialMatchTitle"),
                    LocalizationProxy.instance.GetKey("ResumeMatch.Dialog.SpecialMatchMessage"),
                    OnClickResumeMatchSpecialDialog,
                    null
                    );
                DialogOk.Create(gameObject, initParBasicSpecial);
                return true;
            case MatchType.PVP:
                DialogOk.InitParam initParBasicPvp = DialogOk.InitParam.Create(
                    DialogOk.InitParam.defaultSize,
                    LocalizationProxy.instance.GetKey("ResumeMatch.Dialog.PvPMatchTitle"),
                    LocalizationProxy.instance.GetKey("ResumeMatch.Dialog.PvPMatchMessage"),
                    OnClickResumeMatchPvpLeagueDialog,
                    null
                    );
                DialogOk.Create(gameObject, initParBasicPvp);
                return true;
            case MatchType.DIVERGENCE:
                DialogOk.InitParam initParBasicDivergence = DialogOk.InitParam.Create(
                    DialogOk.InitParam.defaultSize,
                    LocalizationProxy.instance.GetKey("ResumeMatch.Dialog.DivergenceMatchTitle"),
                    LocalizationProxy.instance.GetKey("ResumeMatch.Dialog.DivergenceMatchMessage"),
                    OnClickResumeMatchDivergenceLeagueDialog,
                    null
                    );
                DialogOk.Create(gameObject, initParBasicDivergence);
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Stores the retry data on GachaProxy for the result scene and finishes toward GachaResult.
    /// </summary>
    private void ResumeRetryGacha(RetryGacha retryGacha, List<GachaAnimationEffect> animationEffects, ClientGachaEvent gachaEvent)
    {
        GachaProxy.instance.SetResumeRetryGachaData(retryGacha, animationEffects, gachaEvent);
        nextSceneName = SceneManager.SceneName.GachaResult;
        isFinish = true;
    }


    // リトライガチャ中断処理を解決する
    // true: リトライガチャ中断表示、continue実行
    private bool CheckRetryGachaResume(RetryGacha retryGacha)
    {
        if (retryGacha == null)
        {
            return false;
        }

        string title = null;
        string message = null;
        SimpleButtonBase.buttonCallBack callBack = null;

        ClientGachaEvent gachaEvent = GachaProxy.instance.GetClientGachaEventById(retryGacha.gachaId);
        if (gachaEvent == null || gachaEvent.eventMeta == null)
        {
            // ガチャイベント期限切れ
            title = "ResumeGacha.Dialog.ExpireRetryGachaTitle";
            message = "ResumeGacha.Dialog.ExpireRetryGachaMessage";
            callBack = (object param) =>
            {
                // The completion callback is set before GachaRetryAcceptCard so its response
                // closes the dialog.
                GachaProxy.instance.SetCompleteCallback((command, dto) =>
                {
                    DialogBase.CurrentClose();
                });
                GachaProxy.instance.GachaRetryAcceptCard();
            };
        }
        else
        {
            title = "ResumeGacha.Dialog.RetryGachaTitle";
            message = "ResumeGacha.Dialog.RetryGachaMessage";
            callBack = (object param) =>
            {
                DialogBase.CurrentClose();
                List<GachaAnimationEffect> animationEffects = HomeProxy.instance.GetAnimationEffects();
                ResumeRetryGacha(retryGacha, animationEffects, gachaEvent);
            };
        }

        DialogOk.InitParam initParBasic = DialogOk.InitParam.Create(
            DialogOk.InitParam.defaultSize,
            LocalizationProxy.instance.GetKey(title),
            LocalizationProxy.instance.GetKey(message),
            callBack,
            null
            );
        DialogOk.Create(gameObject, initParBasic);
        return true;
    }

    // ログインボーナスダイアログを表示する
    private void ShowLoginBonus()
    {
        MatchType matchTypeInProgress = HomeProxy.instance.GetMatchTypeInProgress();
        bool isSkipMatchResumeProcess = CheckMatchResume(matchTypeInProgress);
        if (isSkipMatchResumeProcess)
        {
            return;
        }


        RetryGacha retryGacha = HomeProxy.instance.GetRetryGacha();
        bool isSkipRetryGachaResumeProcess = CheckRetryGachaResume(retryGacha);
        if (isSkipRetryGachaResumeProcess)
        {
            return;
        }

        // ログインキャンペーンがない
        if (HomeProxy.instance.LoginBonusOutDto == null || HomeProxy.instance.LoginBonusOutDto.campaignItems.Count == 0)
        {
            // The flag lives on HomeProxy and is set right after the dialog is created, so later
            // calls skip the news view while it stays true.
            if (!HomeProxy.instance.bInformationWebView)
            {
                InfoWebViewDialog.InitParam initParBasic = InfoWebViewDialog.InitParam.Create(
                    InfoWebViewDialog.InitParam.defaultSize,
                    LocalizationProxy.instance.GetKey("Home.OtherMenu.News"),
                    LocalizationProxy.instance.GetKey("Common.Close"),
                    OnInfoWebViewButton,
                    HomeProxy.instance.LoginOutDto.newsUrl,
                    true
                    );
                infoWebViewDialog = InfoWebViewDialog.Create(SceneManager.instance.GetNowSceneGameObject(), initParBasic);
                HomeProxy.instance.bInformationWebView = true;
            }

            // Closes the bonus dialog left open by the previous campaign once none remain.
            if (loginBonusDialog != null) {
                loginBonusDialog.Close();
                loginBonusDialog = null;
            }

            return;
        }

        // ログインボーナスがある

        // とりあえず、先頭のキャンペーンを使う
        CampaignItems campaignItems = HomeProxy.instance.LoginBonusOutDto.campaignItems[0];

        // displayしたログインキャンペーンは消しておく
        HomeProxy.instance.LoginBonusOutDto.campaignItems.RemoveAt(0);

        // キャンペーンのID
        int campaignId = campaignItems.campaignId;

        // 表示するログインボーナスのオプション情報
        LoginBonusDialog.Options loginOptions = new LoginBonusDialog.Options();
        loginOptions.campaignItems = campaignItems;
        // Both schedule and claimed-days data are looked up by the campaign's id, so they must
        // have entries for that id.
        loginOptions.dayToItemId = HomeProxy.instance.LoginBonusOutDto.campaignSchedules[campaignId];
        loginOptions.daysCampaignClaimed = HomeProxy.instance.LoginBonusOutDto.daysCampaignClaimed[campaignId];
        loginOptions.OnDialogButtonPressed = OnDialogButtonPressed;
        DebugUtils.Log("Show login bonus" + campaignId + " " + campaignItems.campaignMode);

        // ログインボーナスダイアログ
        if (loginBonusDialog != null)
        {
            loginBonusDialog.Recreate(loginOptions);
        }
        else
        {
            loginBonusDialog = LoginBonusDialog.Create(SceneManager.instance.GetNowSceneUI(), loginOptions);
        }
    }

    /// <summary>
    /// ログインボーナスダイアログでボタンが押された
    /// </summary>
    /// <param name="param"></param>
    private void OnDialogButtonPressed(object param)
    {
        ShowLoginBonus();
    }

    /// <summary>
    /// ホーム画面データ取得完了コールバック
    /// </summary>
    /// <param name="command"></param>
    /// <param name="baseDto"></param>
    private void HomeProxyCallback(HttpCommand command, BaseDto baseDto)
    {
        // 全イベント群受領
        if (baseDto != null) {
            LoginOutDto loginOutDto = baseDto as LoginOutDto;
            if (loginOutDto.events != null)
            {
                GachaProxy.instance.SetLoadedGachaEvents(loginOutDto.events);
            }
        }

        GameObject sceneUI = SceneManager.instance.GetNowSceneUI();
        RendaLorTop homeTop = sceneUI.transform.FindChild("RendaLorTop").GetComponent<RendaLorTop>();
        homeTop.EventsReady();
        homeTop.HomeDataReady();
        endPrepEnd();
    }

    /// <summary>
    /// Init counts as finished only after endPrepEnd has run and the top page reports its menus
    /// ready.
    /// </summary>
    protected override bool IsFinishInitScene()
    {
        if (bPrepEnd == true)
        {
            RendaLorTop homeTop = pageObjectTbl[0].obj.GetComponent<RendaLorTop>();
            return homeTop.IsMenusReady();
        }
        else
        {
            return false;
        }
    }

    //
    //! 背景ファイル名を得る
    //
    public static string GetBgFilename(RendaLor.Page page)
    {
        switch (page)
		{
            case RendaLor.Page.Shop:
                return "Init/SingleFiles/BG/BG_Common01.png";
            case RendaLor.Page.Match:
			    return "Init/SingleFiles/BG/BG_Common01.png";
            case RendaLor.Page.Home:
                return "Init/SingleFiles/BG/BG_Common01.png";
            case RendaLor.Page.Team:
                return "Init/SingleFiles/BG/BG_Common01.png";
            case RendaLor.Page.Player:
                return "Init/SingleFiles/BG/BG_Common01.png";
            default:
                return null;
        }
    }

    private int localFrame;

    /// <summary>
    /// Runs the base update before the back-key check.
    /// </summary>
    public override void Update()
    {
        base.Update();
        localFrame++;
        CheckBackKey();
    }

    /// <summary>
    /// The back key sends the app to the Android home screen through an intent instead of going
    /// back a scene.
    /// </summary>
    private void CheckBackKey() {
        if (DetectBackKey.IsBackKey()) {
            NativeIntentInvoker.GoToAndroidHomeIntent();
        }
    }

    //
    //! 親クラスからコールされる
    //
    protected override bool UpdateScene()
    {
        switch (mode)
        {
            case Mode.PrepWait:
                break;
            case Mode.StartPage:
                mode = Mode.Update;
                break;
            case Mode.Update:
                break;
        }

        return isFinish;
    }

    //
    //! 親クラスからコールされる
    //
    protected override void FinishScene()
    {
        Torravan.SceneManager.instance.ChangeScene(nextSceneName);
    }

    //
    //! 戻りなしで遷移する（予定）
    //
    public void GotoTeamDeckScreen()
    {
        nextSceneName = Torravan.SceneManager.SceneName.TeamDeck;
        isFinish = true;
    }

    //
    //! 戻りなしで遷移する
    //
    public void GotoKadaiHeadCoachScreen()
    {
        // Before the tutorial is finished, the head coach list opens instead; it runs the tutorial.
        nextSceneName = TutorialProxy.instance.IsTutorialFinished
            ? SceneManager.SceneName.KadaiHeadCoach
            : SceneManager.SceneName.HeadCoachList;
        isFinish = true;
    }
    public void GotoKadaiPlayerScreen()
    {
        nextSceneName = Torravan.SceneManager.SceneName.KadaiPlayer;
        isFinish = true;
    }

    public void GotoPlayerManagementScene()
    {
        nextSceneName = Torravan.SceneManager.SceneName.PlayerTraining;
        isFinish = true;
    }

    public void GotoPresentBoxScene()
    {
        nextSceneName = Torravan.SceneManager.SceneName.PresentBox;
        isFinish = true;
    }

    /// <summary>
    /// General form of the Goto methods: any scene name, changed to through FinishScene.
    /// </summary>
    public void GotoScene(Torravan.SceneManager.SceneName sceneName)
    {
        nextSceneName = sceneName;
        isFinish = true;
    }

    public void InitMatchQuestLeague()
    {
    }

    //
    //! 戻りなしで遷移する
    //! ShopTopに入る前にinit
    //
    public void InitShop(ShopProxy.Mode mode)
    {
        nextSceneName = SceneManager.SceneName.ShopCoin;
        ShopProxy.instance.mode = mode;
        isFinish = true;
    }


    public void GotoShopGachaScene()
    {
        nextSceneName = SceneManager.SceneName.ShopGacha;
        isFinish = true;
    }

    public void GotoPointExchangeScene()
    {
        InitShop(ShopProxy.Mode.PointExchange);
    }

    //
    //! 戻りなしで遷移する
    //
    public void GotoHomeScene()
    {
        nextSceneName = SceneManager.SceneName.Home;
        isFinish = true;
    }

    /// <summary>
    /// Destroys the page objects and changes to Title right away, without going through isFinish
    /// and FinishScene.
    /// </summary>
    public void GotoTitle()
    {
        for (int i = 0; i < pageObjectTbl.Length; i++)
        {
            Destroy(pageObjectTbl[i].obj);
        }
        SceneManager.instance.ChangeScene(SceneManager.SceneName.Title);
    }

    /// <summary>
    /// Same deferred path as GotoScene; the banner redirects below use it.
    /// </summary>
    public void ChangeScene(Torravan.SceneManager.SceneName next)
    {
        nextSceneName = next;
        isFinish = true;
    }

    //
    //! PageObjectのデータ
    //
    private class PageObject
    {
        public string objName;
        public GameObject obj;
        public GameMenuBase menuBase;
        public PageName pageName;
        public Vector3 outsidePosition; // オブジェクトがワールド座標で画面外にあるときの位置情報
        public PageObject(string _objName, PageName _pageName)
        {
            objName = _objName;
            pageName = _pageName;
        }
    }

    /// <summary>
    /// The banner web view is not kept in a field, so the current dialog is closed instead.
    /// </summary>
    private void OnInfoWebViewButtonBanner(object param)
    {
        DialogBase.currentDialog.Close();
    }

    // イベントバナーをタップしたときの遷移先を処理する
    public void ExecFromBannerRedirectType(ConfigRedirectType redirectType, BannerProperty param)
    {
        switch (redirectType)
        {
            case ConfigRedirectType.EVENT: // イベントぺージ
                // 何もしない
                break;
            case ConfigRedirectType.URI: // 外部ページ
                string targetUrl = param.GetWebViewUrl();
                InfoWebViewDialog.InitParam initParBasic = InfoWebViewDialog.InitParam.Create(
                    InfoWebViewDialog.InitParam.defaultSize,
                    LocalizationProxy.instance.GetKey("Home.OtherMenu.News"),
                    LocalizationProxy.instance.GetKey("Common.Close"),
                    OnInfoWebViewButtonBanner,
                    targetUrl,
                    true
                    );
                InfoWebViewDialog.Create(SceneManager.instance.GetNowSceneGameObject(), initParBasic);
                break;
            case ConfigRedirectType.HOME: // ホーム画面
                ChangeScene(SceneManager.SceneName.Home);
                break;
            case ConfigRedirectType.GACHA_EVENT: // ガチャ（限定ガチャ）
            case ConfigRedirectType.GACHA_TOP:
                GachaEventGroupDetail gachaEventGroupDetail = param.GetGachaEventGroupDetail();
                ClientGachaEvent gachaEvent = param.GetGachaEvent();
                // Without group detail or event data, ShopGacha opens with no group selected.
                if (gachaEventGroupDetail == null || gachaEvent == null)
                {
                    // ガチャイベント情報なし
                    ChangeScene(SceneManager.SceneName.ShopGacha);
                }
                else if (GachaProxy.instance.IsFreeGachaByGroupDetail(gachaEventGroupDetail))
                {
                    SceneShopGachaFree.selectPageCategory = gachaEventGroupDetail.categoryType;
                    SceneShopGachaFree.selectGachaEventId = gachaEvent.id;
                    ChangeScene(SceneManager.SceneName.ShopGachaFree);
                }
                else
                {
                    // Paid gacha: the event's group id is stored statically on SceneShopGacha.
                    SceneShopGacha.selectGroupId = gachaEvent.groupId;
                    ChangeScene(SceneManager.SceneName.ShopGacha);
                }
                break;
            case ConfigRedirectType.POINT: // ポイント交換
                GotoPointExchangeScene();
                break;
            case ConfigRedirectType.ITEM: // アイテム購入
                // Item and Coin both go through InitShop, so they reach ShopCoin with different
                // ShopProxy modes.
                InitShop(ShopProxy.Mode.Item);
                break;
            case ConfigRedirectType.COIN: // スタジアム購入
                InitShop(ShopProxy.Mode.Coin);
                break;
            case ConfigRedirectType.TEAM_MEMBER: // チーム
                ChangeScene(SceneManager.SceneName.TeamDeck);
                break;
            case ConfigRedirectType.TEAM_EVENT: // チーム（イベント）
                ChangeScene(SceneManager.SceneName.TeamDeck);
                break;
            case ConfigRedirectType.OFFICIAL: // 公式 
                ChangeScene(SceneManager.SceneName.MatchTop);
                break;
            case ConfigRedirectType.CHALLENGE: // チャレンジ
                // 未設定
                break;
            case ConfigRedirectType.ENHANCE: // チーム（育成）
                ChangeScene(SceneManager.SceneName.PlayerList);
                break;
            default:
                break;
        }
    }
}
