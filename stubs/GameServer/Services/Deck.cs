// Game server stand-in: the team decks (change_formation, change_formation_preview, add_deck, auto_formation).
using System.Collections.Generic;
using System.Linq;
using FOX3api;

namespace GameServer
{
	public class DeckServices : ServiceSet
	{
		/// <summary>The deck the request describes, checked against the user's players and the master's formations.</summary>
		Deck FromInput(GameUser user, DeckBaseInDto input, int deckId)
		{
			var formation = Master.Database.ConfigFormation.configFormationDefinition.FirstOrDefault(f => f.id == input.formationId);
			if (formation == null) throw new ServiceError("INVALID_FORMATION", HttpResponseError.Handling.OK_DIALOG, "no formation " + input.formationId);
			var positions = input.playersInvIdToPositions ?? new Dictionary<int, int>();
			var allowed = GameUser.FormationPositions(formation);
			if (positions.Count != allowed.Count || positions.Values.Distinct().Count() != allowed.Count || positions.Values.Any(p => !allowed.Contains(p)))
				throw new ServiceError("INVALID_DECK", HttpResponseError.Handling.OK_DIALOG, "a deck needs one player in each position of its formation");
			var subs = input.substitutesByInvId ?? new List<int>();
			if (subs.Any(positions.ContainsKey) || subs.Distinct().Count() != subs.Count)
				throw new ServiceError("INVALID_DECK", HttpResponseError.Handling.OK_DIALOG, "a player stands twice in the deck");
			Deck old;
			user.Fox.players.decks.TryGetValue(deckId, out old);
			return new Deck
			{
				deckId = deckId,
				formationId = input.formationId,
				captainInvId = positions.ContainsKey(input.captainInvId) ? input.captainInvId : positions.Keys.First(),
				playersInvIdToPositions = new Dictionary<int, int>(positions),
				substitutesByInvId = new List<int>(subs),
				tactic = old != null ? old.tactic : ConfigTactic.BALANCE,
			};
		}

		[Service(HttpCommand.change_formation)]
		BaseDto ChangeFormation(Call call)
		{
			var input = call.Input<DeckChangeInDto>();
			var user = call.User;
			if (input.deckId < 1 || input.deckId > user.Fox.players.maxDeckSize)
				throw new ServiceError("INVALID_DECK", HttpResponseError.Handling.OK_DIALOG, "no deck " + input.deckId);
			user.PutDeck(FromInput(user, input, input.deckId));
			if (input.currentTeamDeck) user.Fox.players.currentTeamDeckId = input.deckId;
			if (input.awayTeamDeck) user.Fox.players.awayTeamDeckId = input.deckId;
			return new SingleFoxUserOutDto { foxUser = user.Fox };
		}

		[Service(HttpCommand.change_formation_preview)]
		BaseDto ChangeFormationPreview(Call call)
		{
			var input = call.Input<DeckChangeInDto>();
			var user = call.User;
			var deck = FromInput(user, input, input.deckId);
			// The preview is worked out on a copy; the user's own decks stay as they are.
			var saved = user.Fox.players.decks;
			user.Fox.players.decks = new Dictionary<int, Deck>(saved);
			user.PutDeck(deck);
			var preview = Torravan.JsonParser.DeepCopy(user.Fox);
			user.Fox.players.decks = saved;
			return new ViewOnlySingleFoxUserOutDto { foxUser = preview, foxUserPreview = preview };
		}

		[Service(HttpCommand.add_deck)]
		BaseDto AddDeck(Call call)
		{
			var input = call.Input<DeckBaseInDto>();
			var user = call.User;
			int deckId = user.Fox.players.decks.Count == 0 ? 1 : user.Fox.players.decks.Keys.Max() + 1;
			if (deckId > user.Fox.players.maxDeckSize)
				throw new ServiceError("DECK_LIMIT_REACHED", HttpResponseError.Handling.OK_DIALOG, "no room for another deck");
			user.PutDeck(FromInput(user, input, deckId));
			return new SingleFoxUserOutDto { foxUser = user.Fox };
		}

		/// <summary>Fills each position of the deck's formation with the strongest free player of that role, without saving it.</summary>
		[Service(HttpCommand.auto_formation)]
		BaseDto AutoFormation(Call call)
		{
			var input = call.Input<OptimizeDeckInDto>();
			var user = call.User;
			Deck old;
			if (!user.Fox.players.decks.TryGetValue(input.deckId, out old))
				throw new ServiceError("INVALID_DECK", HttpResponseError.Handling.OK_DIALOG, "no deck " + input.deckId);
			var formation = Master.Database.ConfigFormation.configFormationDefinition.First(f => f.id == old.formationId);
			var free = user.Fox.players.playersByInventoryId.Values.OrderByDescending(p => p.parameters.paramsSum).ToList();
			var positions = new Dictionary<int, int>();
			foreach (int position in GameUser.FormationPositions(formation))
			{
				int role = MasterData.RoleOf(position);
				var pick = free.FirstOrDefault(p => MasterData.RoleOf(Master.Player(p.id).position1) == role) ?? free.First();
				free.Remove(pick);
				positions[pick.inventoryId] = position;
			}
			var input2 = new DeckBaseInDto { formationId = old.formationId, captainInvId = old.captainInvId, playersInvIdToPositions = positions, substitutesByInvId = free.Take(old.substitutesByInvId.Count).Select(p => p.inventoryId).ToList() };
			// A preview, as change_formation_preview: answered on a copy; change_formation saves it.
			var saved = user.Fox.players.decks;
			user.Fox.players.decks = new Dictionary<int, Deck>(saved);
			user.PutDeck(FromInput(user, input2, input.deckId));
			var preview = Torravan.JsonParser.DeepCopy(user.Fox);
			user.Fox.players.decks = saved;
			return new SingleFoxUserOutDto { foxUser = preview };
		}
	}
}
