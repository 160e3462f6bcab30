using System.Collections.Generic;
using FOX3api;
using Torravan;

/// <summary>
/// The team after a match: the deck it ended with (substitutions included), each player marked
/// where he levelled up or moved on a kadai, the experience the players earned and the change of
/// the team rating. Next goes on to the match top, or to the divergence result after a divergence
/// match; the middle button opens the abilities fired.
/// </summary>
public class SceneMatchResultFormation : SceneTop<SceneMatchResultFormation>
{
	private WidgetTeamDeck widgetTeamDeck;

	protected override void InitScene()
	{
		var ui = SceneManager.instance.GetNowSceneUI();
		Menu.MenuBG.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png", false);
		Header.MenuHeader.ShowInGameObject(ui, false);

		MatchProxy matchProxy = MatchProxy.instance;
		EndComMatchOutDto result = matchProxy.EndMatchOutDto as EndComMatchOutDto;

		WidgetTeamDeck.Options options = new WidgetTeamDeck.Options();
		options.decks = matchProxy.EndMatchCopy;
		options.playersByInventoryId = DeckProxy.instance.GetLocalPlayersByInvId();
		options.startDeckId = matchProxy.ChosenDeckId;
		options.clubName = UserProxy.instance.GetLocalClubName();
		options.isEditable = false;
		options.isDeckSelectable = false;
		options.matchResultPlayerData = GetPlayerExtensions();
		options.isShowAcquiredExperience = result != null && result.reward != null;
		options.acquiredExperience = options.isShowAcquiredExperience ? result.reward.playerExp : 0;
		options.middleButtonLabel = LocalizationProxy.instance.GetKey("MatchResult.AbilityList.Title");
		options.middleButtonPressed = OnAbilityButtonPressed;
		options.nextButtonPressed = OnNextButtonPressed;
		options.backgroundType = PlayerItemEnums.BackgroundTypes.BLUE;
		widgetTeamDeck = WidgetTeamDeck.Spawn(ui.transform, options);

		TransitionManager.instance.PlayLoadingAnimation();
	}

	/// <summary>
	/// The players of the chosen deck who levelled up in the match (against the user before it)
	/// or whose kadai was dropped, raised or mastered.
	/// </summary>
	private Dictionary<int, PlayerIconExtensionData> GetPlayerExtensions()
	{
		var extensions = new Dictionary<int, PlayerIconExtensionData>();
		FoxUser before = MatchProxy.instance.PreviousFoxUser;
		foreach (var pair in DeckProxy.instance.GetLocalPlayersByInvId())
		{
			Player previous;
			if (before != null && before.players.playersByInventoryId.TryGetValue(pair.Key, out previous) && previous.level < pair.Value.level)
			{
				extensions[pair.Key] = new PlayerIconExtensionData { IsLevelUp = true };
			}
		}
		foreach (KadaiProxy.PlayerKadai playerKadai in MatchProxy.instance.LastKadaiList())
		{
			int inventoryId = playerKadai.player.inventoryId;
			PlayerIconExtensionData data;
			extensions.TryGetValue(inventoryId, out data);
			data.KadaiProgressType = playerKadai.isAchieved ? KadaiProgressType.Master : (playerKadai.kadai.xp > 0 ? KadaiProgressType.Learning : KadaiProgressType.New);
			extensions[inventoryId] = data;
		}
		return extensions;
	}

	protected override bool IsFinishInitScene()
	{
		return widgetTeamDeck.IsWidgetLoaded;
	}

	/// <summary>
	/// The marks play once the screen is in, then the team rating moves from the deck the match
	/// began with to the one it ended with.
	/// </summary>
	protected override void FinishedFadeInScene()
	{
		widgetTeamDeck.PlayPlayerIconExtensionAnimation();

		int deckId = MatchProxy.instance.ChosenDeckId;
		Dictionary<int, Deck> startDecks = MatchProxy.instance.StartMatchCopy;
		Dictionary<int, Deck> endDecks = MatchProxy.instance.EndMatchCopy;
		if (startDecks != null && startDecks.ContainsKey(deckId) && endDecks.ContainsKey(deckId))
		{
			int beforeRating = DeckProxy.instance.GetDeckPotentialRating(startDecks[deckId]);
			int afterRating = DeckProxy.instance.GetDeckPotentialRating(endDecks[deckId]);
			if (beforeRating != afterRating)
			{
				widgetTeamDeck.PlayTeamRatingChangeAnimation(beforeRating, afterRating);
			}
		}
	}

	private void OnAbilityButtonPressed(object param)
	{
		if (isFinish)
		{
			return;
		}
		nextSceneName = SceneManager.SceneName.MatchResultAbility;
		isFinish = true;
	}

	private void OnNextButtonPressed(object param)
	{
		if (isFinish)
		{
			return;
		}
		if (MatchProxy.instance.matchType != MatchProxy.MatchTypes.Divergence)
		{
			nextSceneName = SceneManager.SceneName.MatchTop;
			isFinish = true;
			return;
		}
		// The divergence result tells what the match unlocked from the event's status, fetched again on the way.
		DivergenceProxy.instance.RequestGetDivergenceStatus((command, dto) =>
		{
			nextSceneName = SceneManager.SceneName.DivergenceResult;
			isFinish = true;
		}, dto => { });
	}

	protected override bool UpdateScene()
	{
		return isFinish;
	}

	protected override void FinishScene()
	{
		// The pooled deck widget goes back before the scene changes.
		SpawnPoolUtility.SafeDespawn(widgetTeamDeck);
		SceneManager.instance.ChangeScene(nextSceneName, true);
	}
}
