/// <summary>
/// Holds named integer depths for UI layering: BaseDepth for widgets and PanelDepth for panels.
/// Several members share a value (Header, Footer and Page are all 1; MenuCollisionMask and
/// FadePanel are both 80), so converting one of those numbers back to a name can give any of the
/// sharing members.
/// </summary>
public class UIDef
{
	public enum BaseDepth
	{
		Background = 0,
		Header = 1,
		Footer = 1,
		Page = 1,
		HomePlayerItem = 2
	}

	public enum PanelDepth
	{
		Root = 0,
		Scroll01 = 10,
		Scroll02 = 12,
		Scroll03 = 14,
		Swipe01 = 16,
		DragAndDrop01 = 18,
		PlayerListPanel = 30,
		PlayerListDialog = 33,
		DragAndDrop02 = 35,
		HomeFade = 37,
		HomeFooter = 39,
		MenuHeader = 39,
		FilterBG = 39,
		Filter = 40,
		HomeMask = 40,
		ScrollPanel = 45,
		MatchSummary = 50,
		MatchResultScrollView = 55,
		MatchResultTopPanel = 56,
		MatchResultKadaiRewardPanel = 57,
		MatchResultKadaiRewardScrollView = 58,
		MatchResultPlayerRewardScrollView = 59,
		MatchSummaryTopic = 70,
		TutorialPanel = 75,
		MenuCollisionMask = 80,
		FadePanel = 80,
		CommMarkPanel = 90,
		InformationDialogPanel = 100,
		NormalDialogPanel = 100,
		SecondDialogPanel = 110,
		DragAndDrop03 = 120
	}
}
