/*
 * Runs the PvP league tournament scene from the status and tournament responses the proxy already
 * holds. InitScene fills the header with the current phase, leg and match record, or with empty
 * placeholders when the phase is None or Promoted. It then sets up the tournament scroll view with
 * its flick icons and pager, and adds the footer. The match button requests an opponent and, on
 * success, marks the match as PvP for this league and moves to match setting. The back button
 * returns to the league top scene.
 */
using UnityEngine;
using Torravan;
using FOX3api;
using PvpLeague;

public class ScenePvpLeagueTournament : SceneTop<ScenePvpLeagueTournament>
{
    /// <summary>
    /// TournamentMatchCount is the page count given to the pager. TournamentMatchMaxCount is the
    /// leg total shown in the header and also both of the first two arguments to SetTournament.
    /// </summary>
    private const int TournamentMatchCount = 4;
    private const int TournamentMatchMaxCount = 3;

    protected override void InitScene()
    {
        GameObject nowSceneUI = SingletonMono<SceneManager>.instance.GetNowSceneUI ();
        
        SingletonMono<Menu.MenuBG>.instance.ShowBackground ("Init/SingleFiles/BG/BG_PvpLeague.png", false);
        
        // 今まで
        PvpGetStatusOutDto statusDto = SingletonMono<PvpLeagueProxy>.instance.GetStatusResponseDto;
        
        // トーナメント情報 出力
        PvpGetTournamentOutDto tournamentDto = SingletonMono<PvpLeagueProxy>.instance.GetTournamentResponseDto;
        
        // ヘッダー
        PvpLeagueTournamentHeader header = nowSceneUI.transform.FindChild ("Header").GetComponent<PvpLeagueTournamentHeader> ();
        
        int days = statusDto.userData.dayOfSeason;
        string tournamentName = tournamentDto.season.seasonName;
        TournamentPhase currentPhase = tournamentDto.userData.currentTournamentPhase;
        int currentLeg = tournamentDto.userData.matchRound;
        
        // トーナメントの名前
        header.SetTournament (days, tournamentName);
        
        // None and Promoted have no running phase, so the header shows blanks instead of legs and
        // a record.
        if (currentPhase == TournamentPhase.Promoted || currentPhase == TournamentPhase.None) {
            header.SetEmptyPhase ();
            header.SetEmptyMatchHistory ();
        } else {
            // 現在進行中のフェーズ情報
            header.SetPhase (currentPhase, currentLeg + 1, TournamentMatchMaxCount);
            // 今の試合成績
            PvpLeagueTournamentMatchHistory matchHistory = SingletonMono<PvpLeagueProxy>.instance.CalcTournamentMatchHistory (currentPhase);
            // The leg shown is matchRound plus one out of TournamentMatchMaxCount; for example,
            // matchRound 0 displays as 1 of 3. The record comes from PvpLeagueProxy for the same
            // phase.
            header.SetMatchHistory (matchHistory);
        }

        PvpLeagueTournament tournament = nowSceneUI.transform.FindChild ("Tournament Scroll View").GetComponent<PvpLeagueTournament> ();
        
        Transform flickIcons = nowSceneUI.transform.FindChild ("FlickIcon");
        Transform flickLeft = flickIcons.FindChild ("LeftFlick");
        Transform flickRight = flickIcons.FindChild ("RightFlick");
        
        Transform pager = nowSceneUI.transform.FindChild ("Pager");
        
        // The phase's underlying integer value is handed to the pager as an offset, so reordering
        // TournamentPhase changes what the pager receives.
        int noneAndPromotedPhaseOffset = (int)tournamentDto.userData.currentTournamentPhase;
        
        tournament.SetFlickIcons (flickLeft, flickRight);
        tournament.SetPager (pager, TournamentMatchCount, noneAndPromotedPhaseOffset);
        
        tournament.SetTournament (TournamentMatchMaxCount, TournamentMatchMaxCount, tournamentDto.userData.currentTournamentPhase, tournamentDto.userData.tournament);
        
        WidgetCommonFooter.Options footerOption = new WidgetCommonFooter.Options () {
            backButtonPressed = OnBackButtonPressed,
            nextButtonPressed = OnNextButtonPressed,
            nextButtonLabel = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey ("Footer.MatchButton"),
        };
        WidgetCommonFooter.Create (nowSceneUI, footerOption);
    }

    protected override void FinishedFadeInScene()
    {
    }
    
    /// <summary>
    /// Looks up the league definition by the current league id and the division config by the
    /// player's division, and takes both display names from their leagueName fields. The day comes
    /// from the status response.
    /// </summary>
    private void PlayResultAnimation(bool isWin)
    {
        PvpGetStatusOutDto statusDto = SingletonMono<PvpLeagueProxy>.instance.GetStatusResponseDto;
        PvpGetTournamentOutDto tournamentDto = SingletonMono<PvpLeagueProxy>.instance.GetTournamentResponseDto;
        
        int leagueId = SingletonMono<PvpLeagueProxy>.instance.CurrentLeagueId;
        ConfigPvpLeagueDefinition pvpLeagueDefinition = SingletonMono<PvpLeagueProxy>.instance.FindPvpLeagueDefinition (leagueId);
        int divisionId = SingletonMono<UserProxy>.instance.GetLocalDivisionId ();
        ConfigPvpLeagueDivision pvpDivision = SingletonMono<PvpLeagueProxy>.instance.FindPvpLeagueDivision (divisionId);

        string leagueName = pvpLeagueDefinition.leagueName;
        string seasonName = tournamentDto.season.seasonName;
        string divisionName = pvpDivision.leagueName;
        string tournamentName = "トーナメント名";
        
        int day = statusDto.userData.dayOfSeason;
        
        GameObject nowSceneUI = SingletonMono<SceneManager>.instance.GetNowSceneUI ();
        // Create parents the overlay under the scene UI, and the overlay destroys itself when
        // tapped.
        PvpLeagueResultAnimation resultAnimationUI = PvpLeagueResultAnimation.Create (nowSceneUI);
        
        if (isWin) {
            resultAnimationUI.PlayVictoryAnimation (leagueName, seasonName, divisionName, day, tournamentName);
        } else {
            resultAnimationUI.PlayLoseAnimation (leagueName, seasonName, divisionName, day, tournamentName);
        }
    }

    private void OnBackButtonPressed(object param)
    {
        nextSceneName = SceneManager.SceneName.PvpLeagueTop;
        isFinish = true;
    }
    
    private void OnNextButtonPressed(object param)
    {
        int leagueId = SingletonMono<PvpLeagueProxy>.instance.CurrentLeagueId;
        // MatchProxy is set to PvP for this league only inside the success callback. Unless the
        // opponent request succeeds, nothing here changes any state and the scene stays where it
        // is.
        SingletonMono<PvpLeagueProxy>.instance.GetOpponent (leagueId, (PvpOpponentOutputDto dto) => {
            SingletonMono<MatchProxy>.instance.matchType = MatchProxy.MatchTypes.Pvp;
            SingletonMono<MatchProxy>.instance.SetPvpMatchLeagueId (leagueId);
            nextSceneName = SceneManager.SceneName.MatchSetting;
            isFinish = true;
        }, null);
    }
    
    protected override bool UpdateScene ()
    {
        return isFinish;
    }
    
    protected override void FinishScene ()
    {
        SingletonMono<SceneManager>.instance.ChangeScene (nextSceneName, true);
    }

    public struct DummyOrderUser
    {
        public int Ranking;
        public int Points;
        public string Name;
        public bool IsUser;
    }

}
