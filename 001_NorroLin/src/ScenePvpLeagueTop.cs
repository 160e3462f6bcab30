/*
 * Runs the PvP league top scene. InitScene reads the cached status response and league data from
 * PvpLeagueProxy and fills the day bar, the global ranking and the order panel. The order panel
 * gets the player's division and the league's friends, split by whether their division id equals
 * the player's or differs from it by one. Footer and dialog buttons only choose nextSceneName and
 * then raise isFinish; UpdateScene reports that flag, and FinishScene changes to the chosen scene.
 * The ranking and tournament buttons first send a proxy request and switch scenes only in its
 * success callback.
 */
using UnityEngine;
using System.Collections.Generic;
using PvpLeague;
using FOX3api;
using Torravan;

public class ScenePvpLeagueTop : SceneTop<ScenePvpLeagueTop>
{
    /// <summary>
    /// Holds the most recently opened info dialog so that its close handler can close it; each tap
    /// on the web view button replaces it.
    /// </summary>
    private InfoWebViewDialog m_InfoWebViewDialog;

    protected override void InitScene()
    {
        GameObject nowSceneUI = SingletonMono<SceneManager>.instance.GetNowSceneUI ();
        SingletonMono<Menu.MenuBG>.instance.ShowBackground ("Init/SingleFiles/BG/BG_PvpLeague.png", false);
        Header.MenuHeader.ShowInGameObject (nowSceneUI, false);
       
        WidgetCommonTitleBar.Create (nowSceneUI, "Icons_PVP", Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("PvP.Match"));
       
        Transform webviewButton = nowSceneUI.transform.FindChild ("WebviewButton");
        // Each tap creates a new dialog under the current scene object and passes
        // OnInfoWebViewButton as its button handler.
        SimpleButtonUtility.GetOrCreate<SimpleSpriteButton> (webviewButton.gameObject, (object param) => {
            InfoWebViewDialog.InitParam initParam = InfoWebViewDialog.InitParam.Create (
            InfoWebViewDialog.InitParam.defaultSize,
            "PvP",
            SingletonMono<LocalizationProxy>.instance.GetKey ("Common.Close"),
            OnInfoWebViewButton,
            "http://www.publisher.example",
            true,
            "Normal");
            m_InfoWebViewDialog = InfoWebViewDialog.Create (SceneManager.instance.GetNowSceneGameObject (), initParam);
        }, null);
        
        // 現在のリーグ
        int leagueId = SingletonMono<PvpLeagueProxy>.instance.CurrentLeagueId;
        FOX3api.PvpLeague seasonPvpLeague = SingletonMono<PvpLeagueProxy>.instance.GetSeasonPvpLeague (leagueId);
        // The status response is read directly rather than requested, so the proxy must already
        // hold it when this scene starts.
        PvpGetStatusOutDto seasonInfo = SingletonMono<PvpLeagueProxy>.instance.GetStatusResponseDto;

        // 今のDay
        int currentDay = seasonInfo.userData.dayOfSeason;
        PvpLeagueTopDaysController days = nowSceneUI.transform.FindChild ("Days").GetComponent<PvpLeagueTopDaysController>();
        days.SetCurrentDay (currentDay);
        
        // グローバルランキング
        PvpLeagueTopGlobalRanking globalRanking = nowSceneUI.transform.FindChild ("GlobalRanking").GetComponent<PvpLeagueTopGlobalRanking>();
        int current = seasonInfo.userData.globalRankingPosition;
        int allUsersCount = seasonInfo.userData.globalRankingSize;
        globalRanking.SetRank (current, allUsersCount);
    
        // リーグ
        int minDivision = seasonPvpLeague.minDivision; // 1部
        int maxDivision = seasonPvpLeague.maxDivision; // 3部
        int userDivision = SingletonMono<UserProxy>.instance.GetLocalDivisionId (); // 2部
        
        // Neighbouring divisions are the player's id plus and minus one. With userDivision 2,
        // friends in division 3 go to the upper list and friends in division 1 go to the lower
        // list.
        int upperDivision = userDivision + 1; // 上の部
        int lowerDivision = userDivision - 1; // 下の部
        
        // 現在リーグのフレンド
        List<DetailedRankingData> upperLeagueUsers = new List<DetailedRankingData> ();
        List<DetailedRankingData> currentLeagueUsers = new List<DetailedRankingData> ();
        List<DetailedRankingData> lowerLeagueUsers = new List<DetailedRankingData> ();
        Dictionary<int, List<DetailedRankingData>> friendsRanking = SingletonMono<PvpLeagueProxy>.instance.GetStatusResponseDto.friendsRankingPerLeague;
        // friendsRanking must contain leagueId, or the indexer throws KeyNotFoundException.
        // Entries more than one division away from the player's are left out of all three lists.
        foreach(DetailedRankingData data in friendsRanking [leagueId])
        {
            if(data.pvpDivisionId == upperDivision)
            {
                upperLeagueUsers.Add (data);
            }
            else if(data.pvpDivisionId == userDivision)
            {
                currentLeagueUsers.Add (data);
            }
            else if(data.pvpDivisionId == lowerDivision)
            {
                lowerLeagueUsers.Add (data);
            }
        }
        
        SeasonResult result = (SeasonResult)Random.Range (0, 3);

        PvpLeagueTopOrderController order = nowSceneUI.transform.FindChild ("Order").GetComponent<PvpLeagueTopOrderController> ();
        order.SetDivisionConfig (userDivision, minDivision, maxDivision);
        
        order.SetUpperLeague (upperLeagueUsers);
        order.SetCurrentLeague (result, currentLeagueUsers);
        order.SetLowerLeague (lowerLeagueUsers);
       
        WidgetCommonFooter.Options footerOption = new WidgetCommonFooter.Options () {
            backButtonPressed = OnBackButtonPressed,
            middleButtonPressed = OnMiddleButtonPressed,
            middleButtonLabel = SingletonMono<LocalizationProxy>.instance.GetKey ("PvP.Ranking"),
            nextButtonPressed = OnNextButtonPressed,
            nextButtonLabel = SingletonMono<LocalizationProxy>.instance.GetKey ("Common.Next"),
        };
        WidgetCommonFooter.Create (nowSceneUI, footerOption);
    }
    
    protected override void FinishedFadeInScene()
    {
    }

    private void OnInfoWebViewButton(object param)
    {
        // The null check covers a close event that arrives before any dialog has been stored.
        if (m_InfoWebViewDialog != null) {
            m_InfoWebViewDialog.Close ();
        }
    }
    
    private void OnBackButtonPressed(object param)
    {
        nextSceneName = SceneManager.SceneName.Home;
        isFinish = true;
    }
    
    private void OnMiddleButtonPressed(object param)
    {
        // Nothing changes until the ranking request succeeds; the null last argument means no
        // failure handler is given here.
        SingletonMono<PvpLeagueProxy>.instance.GetRanking (1, 1, (RankingOutDto dto) => {
            nextSceneName = SceneManager.SceneName.PvpLeagueRanking;
            isFinish = true;
        }, null);
    }
    
    private void OnNextButtonPressed(object param)
    {
        // An expired head coach is handled before entering the tournament. The dialog either sends
        // the player to the head coach list or, once a default coach has been selected, continues
        // to the tournament.
        if (SingletonMono<KadaiProxy>.instance.IsExpireCurrentHeadCoach ()) {
            ShowHeadCoachChangeDialog ();
        } else {
            GoToPvpTournamentScreen ();
        }
    }
    
    private void ShowHeadCoachChangeDialog()
    {
        RendaLor.HeadCoachChange.InitParam param = new RendaLor.HeadCoachChange.InitParam () {
            callback = (RendaLor.HeadCoachChange.ResultType resultType) =>
            {
                // GotoSelectHeadCoach falls into the default label, so it and any unlisted result
                // go to the head coach list; only SelectedDefaultHeadCoach goes on to the
                // tournament.
                switch (resultType)
                {
                    case RendaLor.HeadCoachChange.ResultType.GotoSelectHeadCoach:
                        
                    default:
                        GotoChangeManager();
                        break;
                    case RendaLor.HeadCoachChange.ResultType.SelectedDefaultHeadCoach:
                        GoToPvpTournamentScreen();
                        break;
                }
            },
        };
        RendaLor.HeadCoachChange.Create (this.gameObject, param);
    }
    
    // 監督変更画面へ
    private void GotoChangeManager()
    {
        nextSceneName = SceneManager.SceneName.HeadCoachList;
        isFinish = true;
    }
    
    // トーナメント画面へ
    private void GoToPvpTournamentScreen()
    {
        // リーグ
        int leagueId = SingletonMono<PvpLeagueProxy>.instance.CurrentLeagueId;
        // The tournament response is fetched before the switch, and the tournament scene reads it
        // back through GetTournamentResponseDto.
        SingletonMono<PvpLeagueProxy>.instance.GetTournament (leagueId, (PvpGetTournamentOutDto dto) => {
            nextSceneName = SceneManager.SceneName.PvpLeagueTournament;
            isFinish = true;
        }, null);
    }
    
    protected override bool UpdateScene ()
    {
        return isFinish;
    }
    
    protected override void FinishScene ()
    {
        // nextSceneName was set by whichever handler raised isFinish.
        SingletonMono<SceneManager>.instance.ChangeScene (nextSceneName, true);
    }
}
