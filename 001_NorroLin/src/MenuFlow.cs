/*
 * Holds the fixed scene order for startup and the menu's page-navigation state. GetNextScene looks
 * up the current scene in a small table to find where to go next. Page changes are staged by
 * writing NextPageName and then calling ChangeNextPage, which shifts the names along and remembers
 * the last footer tab page reached.
 */
using UnityEngine;
using Torravan;
using FOX3api;
using Menu;

public static class MenuFlow {

	private class SceneFlow {
		public SceneManager.SceneName now;
		public SceneManager.SceneName next;
		public SceneFlow( SceneManager.SceneName _now, SceneManager.SceneName _next ) {
			now = _now;
			next = _next;
		}
	}

	/// <summary>
	/// Only the first entry whose now matches is used; a scene missing from the table maps to
	/// Invalid. For example, Download leads to Home, and Home itself leads to Invalid.
	/// </summary>
	private static SceneFlow[] sceneFlowTbl = new SceneFlow[] {
		new SceneFlow( SceneManager.SceneName.Licenses, SceneManager.SceneName.Title ),
		new SceneFlow( SceneManager.SceneName.Title, SceneManager.SceneName.Download ), 
		new SceneFlow( SceneManager.SceneName.Download, SceneManager.SceneName.Home ), 
		new SceneFlow( SceneManager.SceneName.Information, SceneManager.SceneName.Home ), 
	};

	private static SceneFlow SearchSecneFlow( SceneManager.SceneName nowScene ) {
		for( int i = 0 ; i < sceneFlowTbl.Length; ++i ) {
			if( sceneFlowTbl[i].now == nowScene ) {
				return sceneFlowTbl[i];
			}
		}
		return null;
	}

	public static SceneManager.SceneName GetNextScene( SceneManager.SceneName nowScene ) {
		SceneFlow tree = SearchSecneFlow( nowScene );
		if( tree == null ) {
			return SceneManager.SceneName.Invalid;
		}
		return tree.next;
	}

	public enum PageName {
		Invalid,
		Back,
		HomeTop,
		MatchTop,
		MatchQuest,
		MatchUltimateCup,
		MatchPvP,
		MatchLocalTournament,
		MatchTeamSetup,
		MatchPlayerRental,
		MatchScene,
		MatchReplay,
		MatchQuestLeague,
		MatchExhibition,
		MatchQuestLeagueSetting,
		MatchExhibitionSetting,
		TeamTop,
		TeamFormation,
		TeamDeck,
		PlayerList,
		PlayerTraining,
		PlayerClassChange,
		PlayerEvolution,
		PlayerAwake,
		PlayerRebirth,
		PlayerTransfers,
		PlayerSkill,
		PlayerChallenge,
		PlayerDetail,
		AbilityCard,
		AbilityCardSetting,
		ShopTop,
		ShopSoccerCoin,
		ShopAbilityCard,
		ShopHealing,
		ShopPlayerExtension,
		ShopItem,
		ShopToto,
		ShopPointExchange,
		EventTop,
		EventMatch,
		EventOther,
		EventRewardList,
		PresentTop,
		PresentBox,
		PresentLoginBonus,
		OtherTop,
		OtherAchievement,
		OtherClubGrade,
		OtherPoints,
		OtherClubHistory,
		OtherClubTotalResult,
		OtherClubMedal,
		OtherReplay,
		OtherItemList,
		OtherFriendList,
		OtherFriendGreeting,
		OtherFriendSearch,
		OtherCommunity,
		OtherHelp,
		OtherOption,
		OtherUserSupport,
		OtherUserInfo,
		OtherLegalInfo,
		KadaiHeadCoach,
	}

	public class PageTree {
		public PageName myName;
		public PageName prevName;
		public PageTree( PageName _myName ) {
			myName = _myName;
		}
	}

	/// <summary>
	/// Shared static page state: NextPageName is staged by callers, and FooterPageName keeps the
	/// last page that was one of the footer tabs.
	/// </summary>
	public static PageName PrevPageName = PageName.Invalid;
	public static PageName NowPageName = PageName.HomeTop;
	public static PageName NextPageName = PageName.HomeTop;
	public static PageName FooterPageName = PageName.Invalid;

	/// <summary>
	/// The staged name is consumed and reset to Invalid. Example: Now HomeTop and Next ShopItem
	/// become Prev HomeTop and Now ShopItem, while Footer stays HomeTop because ShopItem is not a
	/// footer page.
	/// </summary>
	public static void ChangeNextPage() {
		PrevPageName = NowPageName;
		NowPageName = NextPageName;
		NextPageName = PageName.Invalid;
		
		if ( IsFooterPage( NowPageName ) ) {
			FooterPageName = NowPageName;
			UnityEngine.Debug.Log("ChangeNextPage:" + FooterPageName);
		}

	}
	
	/// <summary>
	/// True only for the six tab top pages listed below; this builds a new array on every call.
	/// </summary>
	public static bool IsFooterPage( PageName name ) {
		PageName[] footer = {
			PageName.HomeTop,
			PageName.MatchTop,
			PageName.ShopTop,
			PageName.EventTop,
			PageName.PresentTop,
			PageName.OtherTop,
		};
		for( int i = 0 ; i < footer.Length; ++i ) {
			if ( footer[i] == name ) {
				return true;
			}
		}
		return false;
	}
}
