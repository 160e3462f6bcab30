// Game server stand-in: the in-memory users. Each GameUser holds the game's own FOX3api.FoxUser, which
// the services change and send back, and the user's present box.
using System;
using System.Collections.Generic;
using System.Linq;
using FOX3api;

namespace GameServer
{
	public class UserStore
	{
		readonly Server server;
		readonly Dictionary<string, GameUser> byClientId = new Dictionary<string, GameUser>();

		internal UserStore(Server server) { this.server = server; }

		// Client ids are numbers, as the client reads them (PvpLeagueProxy parses FoxUser.clientId).
		int lastClientNumber = 100000;

		public IEnumerable<GameUser> All { get { return byClientId.Values; } }

		public GameUser Find(string clientId)
		{
			GameUser user;
			return clientId != null && byClientId.TryGetValue(clientId, out user) ? user : null;
		}

		/// <summary>A new user with the initial team, items and presents of the master data (ConfigUser, ConfigInitialTeam).</summary>
		public GameUser Create(string name, int chosenTeamId, string deviceId)
		{
			var user = new GameUser(server, System.Threading.Interlocked.Increment(ref lastClientNumber).ToString(), Guid.NewGuid().ToString("N"), name, chosenTeamId);
			user.DeviceId = deviceId;
			byClientId[user.ClientId] = user;
			return user;
		}
	}

	public class GameUser
	{
		readonly Server server;
		int nextInventoryId = 1;
		int nextPresentId = 1;

		internal GameUser(Server server, string clientId, string token, string name, int teamId)
		{
			this.server = server;
			ClientId = clientId;
			Token = token;
			Presents = new List<Present>();
			LastLogin = server.Now();
			var db = server.Master.Database;
			var initial = db.ConfigUser.configInitialUser;
			var level1 = db.ConfigUser.configLevelInformation.FirstOrDefault(l => l.level == 1);
			long now = server.Now();
			Fox = new FoxUser
			{
				clientId = clientId,
				name = name,
				level = 1,
				experience = 0,
				leagueId = 1,
				auth = new Auth { token = token, csToken = Guid.NewGuid().ToString("N") },
				bank = new Bank { appleBalance = 0, googleBalance = initial.soccerCoins, spentByType = new Dictionary<SpentType, long>() },
				points = new Points { scout = initial.scout, training = initial.training, fifa = 0 },
				profile = new Profile { clubName = name + " FC" },
				status = new Status
				{
					stamina = new Stamina { currentValue = level1 != null ? level1.maxStamina : 20, maxValue = level1 != null ? level1.maxStamina : 20, lastRestoreTime = now },
					challengeTickets = new RecoverableItem { currentValue = initial.maxChallengeTickets, maxValue = initial.maxChallengeTickets, lastRestoreTime = now },
				},
				items = new Items(),
				players = new Players
				{
					maxDeckSize = initial.deckNumber,
					maxInventorySize = initial.inventorySize,
					playersByInventoryId = new Dictionary<int, Player>(),
					decks = new Dictionary<int, Deck>(),
					kadaiManager = new KadaiManager { managerId = initial.defaultKadaiManagerId, lastPermanentManagerId = initial.defaultKadaiManagerId },
				},
				questHeader = new QuestHeader { division = 1, leagueDivision = 1 },
			};
			Blank.Fill(Fox, false);
			Fox.achievements = Blank.Fill(new Achievements(), false);
			Fox.battleHistory = Blank.Fill(new BattleHistory(), false);
			Fox.eventStatus = Blank.Fill(new EventStatus(), false);
			Fox.gacha = Blank.Fill(new Gacha(), false);
			Fox.quest = new Quest();
			Fox.awayDeckStats = Blank.Fill(new PlayerStats(), false);

			foreach (var item in db.ConfigUser.configInitialItem) AddItem(item.itemId, item.count);
			foreach (var present in db.ConfigUser.configInitialPresent) AddPresent(present.itemId, present.count, present.presentTitle, present.presentMessage);

			// The initial team: its players, and deck 1 (the current and away deck) in its formation.
			var meta = db.ConfigInitialTeam.configTeamItemMeta.FirstOrDefault(m => m.id == teamId) ?? db.ConfigInitialTeam.configTeamItemMeta.First();
			var members = db.ConfigInitialTeam.configTeamItemPlayers.Where(p => p.teamId == meta.id).ToList();
			var invIds = new List<int>();
			foreach (var member in members) invIds.Add(AddPlayer(member.membershipId, member.rarity, member.playerLevel).inventoryId);
			var deck = new Deck { deckId = 1, formationId = meta.formationId, tactic = ConfigTactic.BALANCE, playersInvIdToPositions = new Dictionary<int, int>(), substitutesByInvId = new List<int>() };
			var formation = db.ConfigFormation.configFormationDefinition.First(f => f.id == meta.formationId);
			var positions = FormationPositions(formation);
			for (int i = 0; i < invIds.Count; i++)
			{
				if (i < positions.Count) deck.playersInvIdToPositions[invIds[i]] = positions[i];
				else deck.substitutesByInvId.Add(invIds[i]);
			}
			var captain = invIds.FirstOrDefault(inv => Fox.players.playersByInventoryId[inv].id == meta.captainId);
			deck.captainInvId = captain != 0 ? captain : invIds[0];
			PutDeck(deck);
			Fox.players.currentTeamDeckId = 1;
			Fox.players.awayTeamDeckId = 1;
		}

		public string ClientId { get; private set; }

		public string Token { get; private set; }

		public string DeviceId { get; set; }

		/// <summary>The password set for a device transfer (set_password); null until one is set.</summary>
		public string Password { get; set; }

		/// <summary>A new session token (the old one no longer answers), as a device transfer gives.</summary>
		public void NewToken()
		{
			Token = Guid.NewGuid().ToString("N");
			Fox.auth.token = Token;
		}

		/// <summary>The user as the client sees it; services change it and answer it whole.</summary>
		public FoxUser Fox { get; private set; }

		/// <summary>The present box (claimed presents leave it).</summary>
		public List<Present> Presents { get; private set; }

		public int LoginCount { get; set; }

		/// <summary>The furthest tutorial step the client reported (tutorial service).</summary>
		public int TutorialStep { get; set; }

		/// <summary>When the user last logged in (ms; made at creation).</summary>
		public long LastLogin { get; set; }

		/// <summary>The position ids of a formation, position 1 first.</summary>
		public static List<int> FormationPositions(ConfigFormationDefinition f)
		{
			return new List<int> { f.position1Id, f.position2Id, f.position3Id, f.position4Id, f.position5Id, f.position6Id, f.position7Id, f.position8Id, f.position9Id, f.position10Id, f.position11Id };
		}

		/// <summary>A new player of the master's ConfigPlayer playerId in the user's inventory.</summary>
		public Player AddPlayer(int playerId, int rarity = 1, int level = 1)
		{
			var config = server.Master.Player(playerId);
			if (config == null) throw new ServiceError("PLAYER_NOT_FOUND", HttpResponseError.Handling.OK_DIALOG, "no player " + playerId);
			var stats = InitialParameters(config);
			stats.subParams[config.subparam1] = config.subparam1Init;
			stats.subParams[config.subparam2] = config.subparam2Init;
			stats.subParams[config.subparam3] = config.subparam3Init;
			stats.subParams[config.subparam4] = config.subparam4Init;
			stats.subParams[config.subparam5] = config.subparam5Init;
			stats.subParamsSum = stats.subParams.Values.Sum();
			var player = new Player
			{
				id = playerId,
				inventoryId = nextInventoryId++,
				level = level,
				rarity = rarity,
				experience = 0,
				potentialRating = config.initialRating,
				baseParameters = stats,
				parameters = Copy(stats),
				boost = Blank.Fill(new PlayerStats(), false),
				kadais = new Dictionary<int, Kadai>(),
				kadaiSkills = new Dictionary<int, Kadai>(),
			};
			Fox.players.playersByInventoryId[player.inventoryId] = player;
			return player;
		}

		/// <summary>The primary parameters a player of the ConfigPlayer starts with (its sub-parameters left empty).</summary>
		public static PlayerStats InitialParameters(ConfigPlayer config)
		{
			var stats = new PlayerStats { parameters = new Dictionary<ConfigPlayerPrimaryParameter, int>(), subParams = new Dictionary<ConfigPlayerSubParameter, int>() };
			stats.parameters[config.param1] = config.param1Init;
			stats.parameters[config.param2] = config.param2Init;
			stats.parameters[config.param3] = config.param3Init;
			stats.parameters[config.param4] = config.param4Init;
			stats.parameters[config.param5] = config.param5Init;
			stats.paramsSum = stats.parameters.Values.Sum();
			return stats;
		}

		static PlayerStats Copy(PlayerStats s)
		{
			return new PlayerStats { parameters = new Dictionary<ConfigPlayerPrimaryParameter, int>(s.parameters), subParams = new Dictionary<ConfigPlayerSubParameter, int>(s.subParams), paramsSum = s.paramsSum, subParamsSum = s.subParamsSum };
		}

		readonly Dictionary<int, int> presentCounts = new Dictionary<int, int>();

		/// <summary>
		/// Puts a present in the box: an item of ConfigItems (count of it) or a player of ConfigPlayers
		/// (rarityId, level); expirationTime 0 never expires.
		/// </summary>
		public Present AddPresent(int itemId, int count, string title, string text, long expirationTime = 0, int rarityId = 0, int level = 0)
		{
			var present = new Present { presentId = nextPresentId++, itemId = itemId, level = level, rarityId = rarityId, title = title, text = text, timestamp = server.Now(), expirationTime = expirationTime };
			presentCounts[present.presentId] = count;
			Presents.Add(present);
			Fox.status.presentCount = Presents.Count;
			Fox.status.newPresent = true;
			return present;
		}

		/// <summary>Takes a present out of the box and gives what it holds.</summary>
		public void Claim(Present present)
		{
			Presents.Remove(present);
			int count;
			presentCounts.TryGetValue(present.presentId, out count);
			presentCounts.Remove(present.presentId);
			if (server.Master.Player(present.itemId) != null) AddPlayer(present.itemId, Math.Max(1, present.rarityId), Math.Max(1, present.level));
			else AddItem(present.itemId, Math.Max(1, count));
			Fox.status.presentCount = Presents.Count;
			Fox.status.newPresent = Presents.Count > 0;
		}

		/// <summary>Gives an item of the master's ConfigItems (recovery item, gacha ticket or coins) count times.</summary>
		public void AddItem(int itemId, int count)
		{
			var items = server.Master.Database.ConfigItems;
			var recovery = items.configRecoveryItem.FirstOrDefault(i => i.id == itemId);
			if (recovery != null)
			{
				int have;
				Fox.items.recoveryItems.TryGetValue(recovery.type, out have);
				Fox.items.recoveryItems[recovery.type] = have + count;
				return;
			}
			var ticket = items.configGachaTicketItem.FirstOrDefault(i => i.id == itemId);
			if (ticket != null)
			{
				int have;
				Fox.items.gachaTicketItems.TryGetValue(ticket.type, out have);
				Fox.items.gachaTicketItems[ticket.type] = have + count;
				return;
			}
			var coins = items.configCurrencyItem.FirstOrDefault(i => i.id == itemId);
			if (coins != null)
			{
				Fox.bank.googleBalance += coins.amount * count;
				return;
			}
			throw new ServiceError("ITEM_NOT_FOUND", HttpResponseError.Handling.OK_DIALOG, "no item " + itemId);
		}

		/// <summary>Takes amount of a currency; the error answer when the user has too little.</summary>
		public void Spend(ConfigCostType type, int amount, string ticketType = null)
		{
			if (amount <= 0) return;
			switch (type)
			{
				case ConfigCostType.COINS:
					if (Fox.bank.googleBalance < amount) throw new ServiceError("INSUFFICIENT_COINS", HttpResponseError.Handling.OK_DIALOG, "not enough coins");
					Fox.bank.googleBalance -= amount;
					break;
				case ConfigCostType.SCOUT:
					if (Fox.points.scout < amount) throw new ServiceError("INSUFFICIENT_POINTS_BALANCE", HttpResponseError.Handling.OK_DIALOG, "not enough scout points");
					Fox.points.scout -= amount;
					break;
				case ConfigCostType.FIFA:
					if (Fox.points.fifa < amount) throw new ServiceError("INSUFFICIENT_POINTS_BALANCE", HttpResponseError.Handling.OK_DIALOG, "not enough points");
					Fox.points.fifa -= amount;
					break;
				case ConfigCostType.TRAINING:
					if (Fox.points.training < amount) throw new ServiceError("UNSUFFICIENT_TRAINING_POINTS", HttpResponseError.Handling.OK_DIALOG, "not enough training points");
					Fox.points.training -= amount;
					break;
				case ConfigCostType.TICKET:
					int have;
					if (ticketType == null || !Fox.items.gachaTicketItems.TryGetValue(ticketType, out have) || have < amount)
						throw new ServiceError("INSUFFICIENT_TICKETS", HttpResponseError.Handling.OK_DIALOG, "not enough tickets");
					Fox.items.gachaTicketItems[ticketType] = have - amount;
					break;
				default:
					throw new ServiceError("INVALID_COST_TYPE", HttpResponseError.Handling.OK_DIALOG, type.ToString());
			}
		}

		/// <summary>
		/// Stores a deck and works out what the server computes for it (stats, rating, jersey numbers): the
		/// client's own rule (DeckProxy.LocalBaseDeckStats, GetDeckPotentialRating), each player of the deck,
		/// the bench at position -1, counted by the master data's formation parameters.
		/// </summary>
		public void PutDeck(Deck deck)
		{
			var players = Fox.players.playersByInventoryId;
			foreach (var inv in deck.playersInvIdToPositions.Keys.Concat(deck.substitutesByInvId ?? new List<int>()))
				if (!players.ContainsKey(inv)) throw new ServiceError("PLAYER_NOT_OWNED", HttpResponseError.Handling.OK_DIALOG, "no player with inventory id " + inv);
			var total = new PlayerStats { parameters = new Dictionary<ConfigPlayerPrimaryParameter, int>(), subParams = new Dictionary<ConfigPlayerSubParameter, int>() };
			deck.playerParamTotalsByInvId = new Dictionary<int, PlayerStats>();
			deck.playerPositionCoefficientsByInvId = new Dictionary<int, float>();
			deck.playerInvIdByJerseyNumber = new Dictionary<int, int>();
			deck.playerBonusEffectsByInvId = deck.playerBonusEffectsByInvId ?? new Dictionary<int, PlayerStats>();
			deck.playerBonusTypesByInvId = deck.playerBonusTypesByInvId ?? new Dictionary<int, List<ConfigPlayerBonusEventType>>();
			if (deck.substitutesByInvId == null) deck.substitutesByInvId = new List<int>();
			int jersey = 1;
			var inDeck = deck.playersInvIdToPositions.OrderBy(p => p.Value).Concat(deck.substitutesByInvId.Select(inv => new KeyValuePair<int, int>(inv, -1)));
			foreach (var pair in inDeck)
			{
				var player = players[pair.Key];
				float coefficient = PositionMultiplier(player, pair.Value);
				deck.playerPositionCoefficientsByInvId[pair.Key] = coefficient;
				deck.playerParamTotalsByInvId[pair.Key] = Copy(player.parameters);
				deck.playerInvIdByJerseyNumber[jersey++] = pair.Key;
				foreach (var p in player.parameters.parameters)
				{
					int sum;
					total.parameters.TryGetValue(p.Key, out sum);
					total.parameters[p.Key] = sum + Convert.ToInt32(Math.Ceiling(p.Value * coefficient));
				}
			}
			total.paramsSum = total.parameters.Values.Sum();
			deck.deckStats = total;
			deck.teamRating = UnityEngine.Mathf.RoundToInt(total.paramsSum / server.Master.Database.ConfigGame.configClientParams.teamRatingCoefficient);
			Fox.players.decks[deck.deckId] = deck;
		}

		/// <summary>
		/// The formation parameters' multiplier of a player at a position (PlayerProxy.GetPlayerStatsInPosition):
		/// the bench (-1) subMult, a position of the subgroup of one of the player's first four positions
		/// primaryPositionMatchMult, any other noMatchMult.
		/// </summary>
		float PositionMultiplier(Player player, int positionId)
		{
			var formation = server.Master.Database.ConfigFormation;
			if (positionId == -1) return formation.configFormationParameters.subMult;
			Func<int, int> subGroup = id => formation.configPlayerPosition.First(p => p.id == id).subGroupId;
			var config = server.Master.Player(player.id);
			var own = new[] { config.position1, config.position2, config.position3, config.position4 };
			return own.Any(p => p > -1 && subGroup(p) == subGroup(positionId)) ? formation.configFormationParameters.primaryPositionMatchMult : formation.configFormationParameters.noMatchMult;
		}
	}
}
