/*
 * Builds and drives a deck header panel under NGUI. Create loads the prefab, adds it under a
 * parent and calls Init, which hides the comparison panels, clears both ratings and uses the
 * background type from the options to choose between user and opponent parts. That background type
 * decides which skill pentagon, bar and parts root every later call writes to, so Init must run
 * before any setter. SetDeckText fills formation, tactic, name, pentagon and potential rating for
 * one deck, while CompareDecks and ShowCompPlayer fill the comparison panels. Labels and tactic
 * icons are found by child path at call time, so those paths must exist in the prefab.
 */
using FOX3api;
using UnityEngine;
using Torravan;

/// <summary>
/// Header widget for a deck: shows the bar for the current view and takes a deck to fill in the stats.
/// </summary>
public class WidgetDeckHeader : MonoBehaviour
{
	/// <summary>
	/// Settings passed to Init: backgroundType selects user or opponent view and the bar child to
	/// show, and clubName becomes the deck name outside the user view.
	/// </summary>
	public struct Options
	{
		public PlayerItemEnums.BackgroundTypes backgroundType;
		public string clubName;
	}

	[SerializeField]
	private Vector2 kantokuScale;
	[SerializeField]
	private PlayerItem compPlayer1;
	[SerializeField]
	private PlayerItem compPlayer2;
	[SerializeField]
	private SkillsPentagon skillPentagonUser;
	[SerializeField]
	private SkillsPentagon skillPentagonOpponent;
	[SerializeField]
	private GameObject inParts;
	[SerializeField]
	private GameObject outParts;
	[SerializeField]
	private GameObject userParts;
	[SerializeField]
	private GameObject opponentParts;
	[SerializeField]
	private UILabel potentialRatingIn;
	[SerializeField]
	private UILabel potentialRatingOut;
	[SerializeField]
	private WidgetCommonTeamTypeIcon tacticWidgetIn;
	[SerializeField]
	private WidgetCommonTeamTypeIcon tacticWidgetOut;
	[SerializeField]
	private GameObject leftBar;
	[SerializeField]
	private GameObject rightBar;
	[SerializeField]
	private UIWidget tutorialBoxArea;

	/// <summary>
	/// Kept from Init and read by every view check, so later calls follow the view chosen at setup.
	/// </summary>
	private Options options;

	public static WidgetDeckHeader Create(GameObject parent, Options options)
	{
		ProfilerUtility.BeginSample("WidgetDeckHeader.Create");
		GameObject deckHeaderObject = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneTeamDeck/WidgetDeckHeader.prefab");
		GameObject wdhObj = NGUITools.AddChild(parent, deckHeaderObject);
		WidgetDeckHeader wdh = wdhObj.GetComponent<WidgetDeckHeader>();
		wdh.gameObject.name = "WidgetDeckHeader";

		wdh.Init(options);
		ProfilerUtility.EndSample();
		return wdh;
	}

	public void Init(Options options)
	{
		this.options = options;
		inParts.SetActive(false);
		outParts.SetActive(false);
		potentialRatingIn.text = string.Empty;
		potentialRatingOut.text = string.Empty;
		skillPentagonUser.Init();
		skillPentagonOpponent.Init();
		skillPentagonUser.gameObject.SetActive(IsUserView());
		skillPentagonOpponent.gameObject.SetActive(!IsUserView());
		// Both comparison items only display players, so their drag-drop is turned off.
		compPlayer1.GetDragDropComponent().enabled = false;
		compPlayer2.GetDragDropComponent().enabled = false;

		SetBackground();
	}

	private bool IsUserView()
	{
		return PlayerItemUtility.IsUserView(options.backgroundType);
	}

	private bool IsFriendView()
	{
		return PlayerItemUtility.IsFriendView(options.backgroundType);
	}

	private SkillsPentagon CurrentSkillsPentagon()
	{
		return (IsUserView() ? skillPentagonUser : skillPentagonOpponent);
	}

	private void SetBackground()
	{
		bool isUser = IsUserView();
		GameObject barRoot = (isUser ? leftBar : rightBar); 
		userParts.SetActive(isUser);
		opponentParts.SetActive(!isUser);
		leftBar.SetActive(isUser);
		rightBar.SetActive(!isUser);
		// The chosen bar must have a child named exactly after the backgroundType enum member; if
		// FindChild finds none it returns null and this line throws.
		barRoot.transform.FindChild(options.backgroundType.ToString()).gameObject.SetActive(true);
	}

	public UIWidget GetTutorialBoxArea()
	{
		return tutorialBoxArea;
	}

	public void SetCompPlayerVisible(bool isPlayer1, bool isVisible)
	{
		// Player 1 maps to inParts and player 2 to outParts; hiding player 1 also hides outParts.
		// userParts shows only while both panels are inactive, so showing player 1 hides
		// userParts, and hiding player 1 brings it back.
		GameObject playerRoot = (isPlayer1 ? inParts : outParts);
		playerRoot.SetActive(isVisible);
		if (isPlayer1 && !isVisible)
		{
			outParts.SetActive(false);
		}
		userParts.SetActive(!inParts.activeSelf && !outParts.activeSelf);
	}

	public void ShowCompPlayer(bool isPlayer1, BasePlayerItem subject)
	{
		PlayerItem compPlayer = (isPlayer1 ? compPlayer1 : compPlayer2);
		// The item is rebuilt only when it holds a different player, so showing the same player
		// twice keeps the existing item.
		if (compPlayer.player != subject.player)
		{
			compPlayer.Init(compPlayer, subject.player, null);
		}
		SetCompPlayerVisible(isPlayer1, true);
	}

	public void CompareDecks(Deck deck1, Deck deck2, PlayerStats deck1Stats = null, bool isFromReserve = false)
	{
		SkillsPentagon skillPentagon = CurrentSkillsPentagon();
		skillPentagon.mode = SkillsPentagon.PentagonMode.FOR_DECK;
		// Deck 1 stats are always computed locally; deck 2 is computed the same way only when it
		// comes from the reserve, otherwise its stored deckStats are used.
		deck1Stats = DeckProxy.instance.LocalBaseDeckStats(deck1);
		PlayerStats deck2Stats = isFromReserve ? DeckProxy.instance.LocalBaseDeckStats(deck2) : deck2.deckStats;
		skillPentagon.PentagonColor1 = skillPentagon.CompareColor1;
		skillPentagon.PentagonColor2 = skillPentagon.CompareColor2;
		skillPentagon.SetParametersCompare(deck1Stats, deck2Stats, true);
		potentialRatingIn.text = GetPotentialRating(deck1).ToString();
		potentialRatingOut.text = GetPotentialRating(deck2).ToString();
		tacticWidgetIn.Setup(deck1.tactic, true);
		tacticWidgetOut.Setup(deck2.tactic, true);
	}

	public void SetFormationText(ConfigFormationDefinition configFormationDefinition, ConfigTactic configTactic)
	{
		SetLabel("PlayerBar/FormationName", configFormationDefinition.name);
		SetTactic(configTactic);
	}

	public void SetTactic(ConfigTactic configTactic)
	{
		GameObject root = IsUserView() ? userParts : opponentParts;
		WidgetCommonTeamTypeIcon tacticWidget = root.transform.FindChild("Formation/TacticWidget").GetComponent<WidgetCommonTeamTypeIcon>();
		tacticWidget.Setup(configTactic, true);
	}

	public void SetDeckText(Deck deck, PlayerStats deckStats = null, PlayerStats baseStats = null)
	{
		SetFormationText(DeckProxy.instance.GetDeckFormationDefinition(deck), deck.tactic);

		string deckName = IsUserView() ? DeckProxy.instance.GetDeckName(deck) : options.clubName;
		SetLabel("PlayerBar/DeckName", deckName);
		SetLabel("Update", string.Empty);

		// In the user view the stats are recomputed locally and baseStats is cleared, so the bonus
		// comparison only happens in other views.
		if (IsUserView())
		{
			deckStats = DeckProxy.instance.LocalBaseDeckStats(deck);
			baseStats = null;
		}

		// Without passed stats the deck's stored deckStats are used.
		if (deckStats == null)
		{
			deckStats = deck.deckStats;
		}

		if (baseStats != null)
		{
			SetDeckStatsWithBonuses(baseStats, deckStats);
		}
		else
		{
			SetDeckStats(deckStats);
		}
		
		SetPotentialRatingText(GetPotentialRating(deck));
	}

	private void SetDeckStats(FOX3api.PlayerStats deckStats)
	{
		SkillsPentagon skillPentagon = CurrentSkillsPentagon();
		skillPentagon.mode = SkillsPentagon.PentagonMode.FOR_DECK;
		// User view uses BaseColor, friend view BaseColorFriend, any other view BaseColorOpponent;
		// the second colour is the bonus colour.
		skillPentagon.PentagonColor1 = (IsUserView() ? skillPentagon.BaseColor : (IsFriendView() ? skillPentagon.BaseColorFriend : skillPentagon.BaseColorOpponent));
		skillPentagon.PentagonColor2 = skillPentagon.BonusColor;
		skillPentagon.SetParameters(deckStats);
	}

	private void SetDeckStatsWithBonuses(FOX3api.PlayerStats baseStats, FOX3api.PlayerStats statsAfterBonuses)
	{
		SkillsPentagon skillPentagon = CurrentSkillsPentagon();
		skillPentagon.mode = SkillsPentagon.PentagonMode.FOR_DECK;
		skillPentagon.PentagonColor1 = skillPentagon.BaseColor;
		skillPentagon.PentagonColor2 = skillPentagon.BonusColor;
		// Base stats go first and after-bonus stats second, matching BaseColor and BonusColor
		// above.
		skillPentagon.SetParametersCompare(baseStats, statsAfterBonuses, true);
	}

	private void SetPotentialRatingText(int rating)
	{
		// The label is looked up under whichever parts root matches the view, so both roots need
		// this path.
		GameObject root = IsUserView() ? userParts : opponentParts;
		UILabel potentialLabel = root.transform.FindChild("Formation/TeamLevel/PotentialRating").GetComponent<UILabel>();
		potentialLabel.text = rating.ToString();
	}

	private int GetPotentialRating(Deck deck)
	{
		return DeckProxy.instance.GetDeckPotentialRating(deck);
	}

	public void SetLabel(string tag, string val)
	{
		// The assert names the path when the child lacks a UILabel.
		DebugUtils.Assert(this.transform.FindChild(tag).gameObject.GetComponent<UILabel>() != null, tag + " has no label in prefab");
		this.transform.FindChild(tag).gameObject.GetComponent<UILabel>().text = val;
	}
}
