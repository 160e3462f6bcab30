using UnityEngine;
using FOX3api;
using Torravan;

/// <summary>
/// Opening of a PvP league season: the season and the player's league, and the entry to it while
/// the season takes entries; the entered league's top follows.
/// </summary>
public class ScenePvpLeagueOpening : SceneTop<ScenePvpLeagueOpening>
{
    private int m_LeagueId;
    private bool m_Joining;

    protected override void InitScene()
    {
        GameObject nowSceneUI = SingletonMono<SceneManager>.instance.GetNowSceneUI ();
        SingletonMono<Menu.MenuBG>.instance.ShowBackground ("Init/SingleFiles/BG/BG_PvpLeague.png", false);
        Header.MenuHeader.ShowInGameObject (nowSceneUI, false);
        WidgetCommonTitleBar.Create (nowSceneUI, "Icons_PVP", SingletonMono<LocalizationProxy>.instance.GetKey("PvP.Match"));

        // The PvP league of the player's soccer league
        m_LeagueId = SingletonMono<GameWork>.instance.FoxUser.leagueId;
        PvpGetStatusOutDto seasonInfo = SingletonMono<PvpLeagueProxy>.instance.GetStatusResponseDto;
        nowSceneUI.transform.FindChild ("SeasonName").GetComponent<UILabel>().text = seasonInfo.season.seasonName;
        nowSceneUI.transform.FindChild ("LeagueName").GetComponent<UILabel>().text = SingletonMono<PvpLeagueProxy>.instance.FindPvpLeagueDefinition (m_LeagueId).leagueName;

        WidgetCommonFooter.Options footerOption = new WidgetCommonFooter.Options () {
            backButtonPressed = OnBackButtonPressed,
        };
        // Only a season that takes entries offers one.
        if (SingletonMono<HomeProxy>.instance.LoginOutDto.pvpState == PvpEntryState.OPEN_ENTRYABLE) {
            footerOption.nextButtonPressed = OnEntryButtonPressed;
            footerOption.nextButtonLabel = SingletonMono<LocalizationProxy>.instance.GetKey ("PvP.Entry");
        }
        WidgetCommonFooter.Create (nowSceneUI, footerOption);
    }

    private void OnBackButtonPressed(object param)
    {
        nextSceneName = SceneManager.SceneName.Home;
        isFinish = true;
    }

    private void OnEntryButtonPressed(object param)
    {
        if (m_Joining) {
            return;
        }
        m_Joining = true;
        // The league top reads the entered league.
        SingletonMono<PvpLeagueProxy>.instance.JoinLeague (SingletonMono<MatchProxy>.instance.ChosenDeckId, m_LeagueId, (PvpJoinLeagueInDto dto) => {
            SingletonMono<PvpLeagueProxy>.instance.CurrentLeagueId = dto.leagueId;
            nextSceneName = SceneManager.SceneName.PvpLeagueTop;
            isFinish = true;
        }, () => {
            m_Joining = false;
        });
    }

    protected override bool UpdateScene ()
    {
        return isFinish;
    }

    protected override void FinishScene ()
    {
        SingletonMono<SceneManager>.instance.ChangeScene (nextSceneName, true);
    }
}
