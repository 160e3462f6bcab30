// Game server stand-in: the server's master data, a small database built in code with the game's own
// master table classes (ServerMasterDatabase). The client fetches it as describe-master-data (the list
// with MD5 and sizes) and get-master-data?name=X (one table as JSON under its name), as
// MasterDataSequence and ServerMasterData.SetDataFromJSON read it.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using FOX3api;
using Pathfinding.Serialization.JsonFx;

namespace GameServer
{
	public class MasterData
	{
		/// <summary>The master data version (TokenOutputDto.mdversion).</summary>
		public long Version { get; private set; }

		public ServerMasterDatabase Database { get; private set; }

		/// <summary>Served as "ConfigTeamKits"; the client turns it into ClientTeamKits.</summary>
		public ConfigTeamKits TeamKits { get; private set; }

		readonly Dictionary<string, string> files = new Dictionary<string, string>();

		public MasterData()
		{
			Version = 1;
			Database = Build();
			TeamKits = new ConfigTeamKits { configTeamKit = new List<ConfigTeamKit> { new ConfigTeamKit { teamId = 1, configKit = new List<ConfigKit>() } } };
			MatchMaster.Build(Database, TeamKits);
			Render();
		}

		/// <summary>The names the client asks for, one per table (ServerMasterDatabase.classToCommand).</summary>
		public IEnumerable<string> Names { get { return files.Keys; } }

		/// <summary>The pages the client opens by link name (ConfigLinks): the server's own pages/ under baseUrl.</summary>
		public static readonly string[] LinkNames = { "TutorialEndURL", "privacy-policy", "term-of-use", "eula", "help", "cs-website", "user-support", "friends_event_banner" };

		internal void UseBaseUrl(string baseUrl)
		{
			Database.ConfigLinks.configLink = new List<ConfigLink>();
			foreach (var name in LinkNames)
				Database.ConfigLinks.configLink.Add(new ConfigLink { id = name, url = baseUrl + (name == "friends_event_banner" ? "images/friends_banner.png" : "pages/" + name + ".html") });
			Render();
		}

		/// <summary>One table as the client fetches it; the localized strings in the language asked for.</summary>
		public string File(string name, string lang = null)
		{
			if (name == "ClientLocalizedStrings" && lang != null && lang != "eng")
				return JsonWriter.Serialize(new Dictionary<string, object> { { name, new ClientLocalizedStrings { lang = lang, localized = LocalizedStrings(lang) } } });
			string json;
			return files.TryGetValue(name, out json) ? json : null;
		}

		/// <summary>
		/// The client's texts in one language: the ones it has built in (FoxLocalization's
		/// pre-download texts; English for a language it has none of).
		/// </summary>
		public static Dictionary<string, string> LocalizedStrings(string lang)
		{
			string text = lang == "jpn" ? FoxLocalization.PRELOADED_TEXT_JPN : FoxLocalization.PRELOADED_TEXT_ENG;
			var builtIn = Torravan.JsonParser.Deserialize<Dictionary<string, ClientLocalizedStrings>>(text)["ClientLocalizedStrings"];
			var result = new Dictionary<string, string>(builtIn.localized);
			LocalizationData.Merge(result, lang);
			return result;
		}

		public HttpGetMasterDataItem Describe(string name)
		{
			var json = files[name];
			var bytes = Encoding.UTF8.GetBytes(json);
			return new HttpGetMasterDataItem { md5 = Md5(bytes), length = bytes.Length, gzipLength = Gzip.Compress(bytes).Length };
		}

		public ConfigPlayer Player(int id)
		{
			return Database.ConfigPlayers.configPlayer.Find(p => p.id == id);
		}

		public static string Md5(byte[] data)
		{
			using (var md5 = MD5.Create())
			{
				var sb = new StringBuilder();
				foreach (var b in md5.ComputeHash(data)) sb.Append(b.ToString("x2"));
				return sb.ToString();
			}
		}

		void Render()
		{
			files.Clear();
			foreach (var pair in ServerMasterDatabase.classToCommand)
			{
				object table = pair.Value == "ConfigTeamKits" ? TeamKits : typeof(ServerMasterDatabase).GetProperty(pair.Key).GetValue(Database, null);
				var wrapper = new Dictionary<string, object> { { pair.Value, table } };
				files[pair.Value] = JsonWriter.Serialize(wrapper);
			}
		}

		static ServerMasterDatabase Build()
		{
			var db = new ServerMasterDatabase();
			foreach (var p in typeof(ServerMasterDatabase).GetProperties())
			{
				if (p.Name == "classHashValues" || p.Name == "ClientTeamKits") continue;
				p.SetValue(db, Activator.CreateInstance(p.PropertyType), null);
			}

			BuildFormation(db.ConfigFormation);
			BuildMoreFormations(db.ConfigFormation);
			BuildPlayers(db.ConfigPlayers);
			BuildCards(db.ConfigCardTable);
			BuildUser(db.ConfigUser);
			BuildInitialTeam(db.ConfigInitialTeam);
			BuildGame(db.ConfigGame);
			BuildKadai(db.ConfigKadaiSystem);
			ChallengeMaster.Build(db.ConfigKadaiSystem);
			PvpMaster.Build(db.ConfigPvp);
			BuildNavigators(db.ConfigNavigators);
			TutorialMaster.Build(db.ConfigNavigators);
			BuildItems(db.ConfigItems);
			BuildStore(db.ConfigStore);
			BuildShops(db.ConfigShops);
			SoundMaster.Build(db.ConfigSound);
			BuildTraining(db.ConfigTraining);
			BuildTransfer(db.ConfigTransfer);
			db.ConfigDefaultUserNames.configDefaultUserName = new List<ConfigDefaultUserName>
			{
				new ConfigDefaultUserName { id = 1, name = "Manager" },
			};
			db.ClientLocalizedStrings.lang = "eng";
			db.ClientLocalizedStrings.localized = LocalizedStrings("eng");
			db.ConfigTeamStrategy.configTeamTactic = new List<ConfigTeamTactic>
			{
				new ConfigTeamTactic { id = 1, tactic = ConfigTactic.POWER, advantage = ConfigTactic.SPEED, threshold = 0, physicalCoefficient = 1.1f, shootCoefficient = 1f, passCoefficient = 1f, dribbleCoefficient = 1f, defenseCoefficient = 1f },
				new ConfigTeamTactic { id = 2, tactic = ConfigTactic.TECHNIQUE, advantage = ConfigTactic.POWER, threshold = 0, physicalCoefficient = 1f, shootCoefficient = 1f, passCoefficient = 1f, dribbleCoefficient = 1.1f, defenseCoefficient = 1f },
				new ConfigTeamTactic { id = 3, tactic = ConfigTactic.SPEED, advantage = ConfigTactic.TECHNIQUE, threshold = 0, physicalCoefficient = 1f, shootCoefficient = 1f, passCoefficient = 1.1f, dribbleCoefficient = 1f, defenseCoefficient = 1f },
			};
			// What a mastered kadai adds to the deck's tactic (DeckProxy.DeckTacticAfterSwap): its stars, to the
			// tactic of its action's parameter (the one ConfigTeamTactic favours).
			db.ConfigTeamStrategy.configTacticPoint = new List<ConfigTacticPoint>();
			foreach (ConfigPlayerPrimaryParameter action in new[] { ConfigPlayerPrimaryParameter.PASS, ConfigPlayerPrimaryParameter.DRIBBLE, ConfigPlayerPrimaryParameter.SHOOT, ConfigPlayerPrimaryParameter.DEFENSE, ConfigPlayerPrimaryParameter.PHYSICAL })
				for (int stars = 1; stars <= 5; stars++)
					db.ConfigTeamStrategy.configTacticPoint.Add(new ConfigTacticPoint { id = db.ConfigTeamStrategy.configTacticPoint.Count + 1, kadaiType = action, stars = stars, power = action == ConfigPlayerPrimaryParameter.PHYSICAL ? stars : 0, technique = action == ConfigPlayerPrimaryParameter.DRIBBLE ? stars : 0, speed = action == ConfigPlayerPrimaryParameter.PASS ? stars : 0, balance = action == ConfigPlayerPrimaryParameter.SHOOT || action == ConfigPlayerPrimaryParameter.DEFENSE ? stars : 0 });

			Blank.Fill(db);
			return db;
		}

		// The first formation (4-4-2): positions 1 GK, 2-5 DF, 6-9 MF, 10-11 FW.
		// The client takes position group 4 for the goalkeepers (PlayerProxy.IsGoalKeeperByPositionId), so the
		// group (and subgroup) id of a RoleOf role is 5 - role.
		static void BuildFormation(ConfigFormation f)
		{
			f.configPlayerPositionGroup = new List<ConfigPlayerPositionGroup>
			{
				new ConfigPlayerPositionGroup { id = 4, name = "Goalkeeper", shortName = "GK" },
				new ConfigPlayerPositionGroup { id = 3, name = "Defender", shortName = "DF" },
				new ConfigPlayerPositionGroup { id = 2, name = "Midfielder", shortName = "MF" },
				new ConfigPlayerPositionGroup { id = 1, name = "Forward", shortName = "FW" },
			};
			f.configPlayerPositionSubGroup = new List<ConfigPlayerPositionSubGroup>();
			foreach (var g in f.configPlayerPositionGroup)
				f.configPlayerPositionSubGroup.Add(new ConfigPlayerPositionSubGroup { id = g.id, groupId = g.id, name = g.name, shortName = g.shortName });
			float[][] xy =
			{
				new[] { 0.5f, 0.05f },
				new[] { 0.15f, 0.25f }, new[] { 0.38f, 0.22f }, new[] { 0.62f, 0.22f }, new[] { 0.85f, 0.25f },
				new[] { 0.15f, 0.5f }, new[] { 0.38f, 0.47f }, new[] { 0.62f, 0.47f }, new[] { 0.85f, 0.5f },
				new[] { 0.38f, 0.75f }, new[] { 0.62f, 0.75f },
			};
			f.configPlayerPosition = new List<ConfigPlayerPosition>();
			for (int i = 0; i < 11; i++)
				f.configPlayerPosition.Add(new ConfigPlayerPosition { id = i + 1, subGroupId = 5 - RoleOf(i + 1), screenX = xy[i][0], screenY = xy[i][1] });
			f.configFormationDefinition = new List<ConfigFormationDefinition>
			{
				new ConfigFormationDefinition
				{
					id = 1, name = "4-4-2", description = "Four defenders, four midfielders, two forwards",
					position1Id = 1, position2Id = 2, position3Id = 3, position4Id = 4, position5Id = 5, position6Id = 6,
					position7Id = 7, position8Id = 8, position9Id = 9, position10Id = 10, position11Id = 11,
				},
			};
			f.configFormationParameters = new ConfigFormationParameters { primaryPositionMatchMult = 1f, subMult = 0.9f, noMatchMult = 0.7f };
		}

		/// <summary>The position group (1 GK, 2 DF, 3 MF, 4 FW) of a formation position id.</summary>
		public static int RoleOf(int positionId)
		{
			int role;
			if (moreRoles.TryGetValue(positionId, out role)) return role;
			return positionId == 1 ? 1 : positionId <= 5 ? 2 : positionId <= 9 ? 3 : 4;
		}

		static readonly string[] playerNames =
		{
			"A. Keeper", "B. Back", "C. Stopper", "D. Sweeper", "E. Wingback", "F. Anchor", "G. Playmaker",
			"H. Winger", "I. Runner", "J. Striker", "K. Poacher", "L. Reserve", "M. Bench", "N. Youth",
			"O. Star", "P. Legend",
		};

		// Sixteen players: 1001-1011 start, 1012-1014 sit on the bench, 1015-1016 only come from the gacha.
		static void BuildPlayers(ConfigPlayers c)
		{
			c.configPlayerLeague = new List<ConfigPlayerLeague> { new ConfigPlayerLeague { id = 1, name = "Stand-in League" } };
			c.configPlayerNationality = new List<ConfigPlayerNationality> { new ConfigPlayerNationality { id = 1, name = "Nowhere" } };
			c.configPlayerTeam = new List<ConfigPlayerTeam> { new ConfigPlayerTeam { id = 1, leagueId = 1, name = "Stand-in FC", teamJerseyName = "STAND-IN", teamColor1 = "FFFFFF", teamColor2 = "000000" } };
			c.configPlayer = new List<ConfigPlayer>();
			int[] positions = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 3, 7, 10, 10, 7 };
			for (int i = 0; i < playerNames.Length; i++)
			{
				int strength = 40 + i * 2;
				var p = new ConfigPlayer
				{
					id = 1001 + i, name = playerNames[i], nameShort = playerNames[i], playerJerseyName = playerNames[i].Substring(3).ToUpperInvariant(),
					teamId = 1, leagueId = 1, nationalityId = 1, teamJerseyNumber = i + 1, growthType = 1, initialRating = strength,
					position1 = positions[i], position2 = -1, position3 = -1, position4 = -1, position5 = -1, height = 180, weight = 75, birthday = "1990-01-01", releaseDate = "2015-01-01",
					param1 = ConfigPlayerPrimaryParameter.PASS, param1Init = strength, param1Max = strength + 40,
					param2 = ConfigPlayerPrimaryParameter.DRIBBLE, param2Init = strength, param2Max = strength + 40,
					param3 = ConfigPlayerPrimaryParameter.SHOOT, param3Init = strength + (RoleOf(positions[i]) == 4 ? 10 : 0), param3Max = strength + 50,
					param4 = ConfigPlayerPrimaryParameter.DEFENSE, param4Init = strength + (RoleOf(positions[i]) == 2 ? 10 : 0), param4Max = strength + 50,
					param5 = ConfigPlayerPrimaryParameter.PHYSICAL, param5Init = strength, param5Max = strength + 40,
					subparam1 = ConfigPlayerSubParameter.STAMINA, subparam1Init = 50, subparam1Max = 90,
					subparam2 = ConfigPlayerSubParameter.MENTAL, subparam2Init = 50, subparam2Max = 90,
					subparam3 = ConfigPlayerSubParameter.SPEED, subparam3Init = 50, subparam3Max = 90,
					subparam4 = ConfigPlayerSubParameter.LEFT_FOOT, subparam4Init = 50, subparam4Max = 90,
					subparam5 = ConfigPlayerSubParameter.RIGHT_FOOT, subparam5Init = 50, subparam5Max = 90,
				};
				c.configPlayer.Add(p);
			}
		}

		static void BuildCards(ConfigCardTable c)
		{
			c.configGrowthType = new List<ConfigGrowthType> { new ConfigGrowthType { id = 1, name = "Normal", limitBreakable = true, rebirthable = true } };
			string[] names = { "Bronze", "Silver", "Gold", "Platinum", "Legend" };
			c.configRarity = new List<ConfigRarity>();
			c.configCardLevelsPerRarity = new List<ConfigCardLevelsPerRarity>();
			for (int r = 1; r <= names.Length; r++)
			{
				c.configRarity.Add(new ConfigRarity { id = r, name = names[r - 1], shortName = names[r - 1].Substring(0, 1), stars = r, maxLevel = 10 + r * 10, maxSkillLevel = 5, numKadaiSlot = 1 + r / 2, limitbreaks = 4, reqNumForEvolution = 2, growthTypeId = 1, from = (r - 1) * 20, to = r * 20 });
				// A level takes 5 r² experience: 95 bring a one-star player to level 20, less than one training partner gives.
				for (int level = 1; level <= 10 + r * 10; level++)
					c.configCardLevelsPerRarity.Add(new ConfigCardLevelsPerRarity { rarity = r, level = level, experience = (level - 1) * 5 * r * r });
			}
			// Every colour of a rarity's icon and item ("r,g,b", as PlayerProxy.TryParseColor reads it).
			string[] colours = { "205,127,50", "192,192,192", "255,215,0", "229,228,226", "255,80,80" };
			foreach (var rarity in c.configRarity)
				foreach (var p in typeof(ConfigRarity).GetProperties())
					if (p.PropertyType == typeof(string) && p.Name.EndsWith("Color")) p.SetValue(rarity, colours[rarity.id - 1], null);
		}

		static void BuildUser(ConfigUser c)
		{
			c.configInitialUser = new ConfigInitialUser { id = 1, deckNumber = 3, defaultKadaiManagerId = 1, inventorySize = 100, maxChallengeTickets = 5, scout = 1000, soccerCoins = 0, training = 500 };
			c.configMaxUser = new ConfigMaxUser { id = 1, maxDeckNumber = 5, maxInventorySize = 300, maxPresentBoxSize = 100 };
			c.configLevelInformation = new List<ConfigLevelInformation>();
			for (int level = 1; level <= 20; level++)
				c.configLevelInformation.Add(new ConfigLevelInformation { id = level, level = level, maxStamina = 20 + level, xpToLevelUp = level * 100, unlockedManagerIds = level == 1 ? "1" : "" });
			c.configInitialItem = new List<ConfigInitialItem> { new ConfigInitialItem { id = 1, itemId = 1, count = 2 } };
			c.configInitialPresent = new List<ConfigInitialPresent>
			{
				new ConfigInitialPresent { id = 1, itemId = 1, count = 1, presentTitle = "Welcome", presentMessage = "A recovery item to start with" },
				new ConfigInitialPresent { id = 2, itemId = 11, count = 1, presentTitle = "Welcome", presentMessage = "A scout ticket to start with" },
			};
		}

		// The team a new user starts with (chosenTeamId 1): the first fourteen players.
		static void BuildInitialTeam(ConfigInitialTeam c)
		{
			c.configTeamItemMeta = new List<ConfigTeamItemMeta>
			{
				new ConfigTeamItemMeta { id = 1, teamName = "Stand-in FC", clubId = 1, leagueId = 1, nationalityId = 1, formationId = 1, captainId = 1010, managerId = 1, teamLvl = 1 },
			};
			c.configTeamItemPlayers = new List<ConfigTeamItemPlayers>();
			for (int i = 0; i < 14; i++)
				c.configTeamItemPlayers.Add(new ConfigTeamItemPlayers { id = i + 1, teamId = 1, membershipId = 1001 + i, playerLevel = 1, rarity = i < 11 ? 1 + i % 2 : 1, skillLevel = 1 });
		}

		static void BuildGame(ConfigGame c)
		{
			c.configClientParams = new ConfigClientParams { id = 1, bannerRotateSpeed = 5f, tutorialGachaGroupId = 1, highRarityPlayer = 4, highRarityKadai = 4, teamRatingCoefficient = 1f, triggerRateMyAppLvlCSV = "", gachaShareMessagePattern = "", inviteUserMessagePattern = "" };
			c.configStamina = new ConfigStamina { secondsToRecoverOneStamina = 300, numberOfCoinsRequiredToRecoverStamina = 10 };
			c.configChallengeTickets = new ConfigChallengeTickets { secondsToRecoverOneTicket = 1800 };
			c.configFriends = new ConfigFriends { id = 1, maxNumberOfFriends = 30, maxNumberOfRequestReceived = 30, maxNumberOfRequestSent = 30, requestExpirationInNumberOfDays = 7, gachaRarityForActivityCSV = "4,5" };
			c.configMatch = new ConfigMatch { id = 1, battleHistorySize = 10, baseScoutPointsEarnedWhenWin = 30, baseScoutPointsEarnedWhenDraw = 20, baseScoutPointsEarnedWhenLose = 10 };
			c.configQuests = new ConfigQuests { id = 1, pointsWin = 3, pointsDraw = 1, pointsLoss = 0, winXpEarnedPerOpponentLevel = 10f, drawXpEarnedPerOpponentLevel = 6f, loseXpEarnedPerOpponentLevel = 3f };
		}

		// Kadai (challenge) managers: the head coaches a user can hire; 1 is the one a new user has.
		static void BuildKadai(ConfigKadaiSystem c)
		{
			c.configKadaiManagerRarity = new List<ConfigKadaiManagerRarity>
			{
				new ConfigKadaiManagerRarity { id = 1, name = "Rookie", shortName = "R", stars = 1 },
				new ConfigKadaiManagerRarity { id = 2, name = "Veteran", shortName = "V", stars = 2 },
			};
			c.configKadaiManager = new List<ConfigKadaiManager>
			{
				new ConfigKadaiManager { id = 1, name = "Coach Able", description = "A steady hand", level = 1, rarity = 1, cost = 0, costType = ConfigCostType.TRAINING, duration = 0, easyStageRate = 60, mediumStageRate = 30, hardStageRate = 10, nationalityId = 1, ability = "" },
				new ConfigKadaiManager { id = 2, name = "Coach Bold", description = "Asks much, gives much", level = 5, rarity = 2, cost = 300, costType = ConfigCostType.TRAINING, duration = 7, easyStageRate = 30, mediumStageRate = 40, hardStageRate = 30, nationalityId = 1, ability = "", unlockWithDivision = 0 },
			};
			c.configKadaiXP = new ConfigKadaiXP { winMatch = 30, drawMatch = 20, lossMatch = 10, succesfulAction = 5, failedAction = 1 };
		}

		// Navigators: the helper characters of the home screen and what they say.
		static void BuildNavigators(ConfigNavigators c)
		{
			c.configNaviCondition = new List<ConfigNaviCondition>
			{
				new ConfigNaviCondition { id = 1, name = "level 1 or more", condition = ConfigNaviConditionType.PLAYER_LEVEL, operatorType = ConfigNaviOperatorType.GREATER_THAN_OR_EQUAL, value = "1" },
			};
			c.configNavigatorDetail = new List<ConfigNavigatorDetail>
			{
				new ConfigNavigatorDetail { id = 1, comment = "Welcome back, manager!", action = "", image = "Navi01", conditionIdCsv = "1", priority = 1, probability = 100, occurrence = 0, season = "", screen = ConfigScreenType.HOME },
				new ConfigNavigatorDetail { id = 2, comment = "Your squad is waiting in Team.", action = "", image = "Navi02", conditionIdCsv = "1", priority = 2, probability = 50, occurrence = 0, season = "", screen = ConfigScreenType.HOME },
				// the other screens whose lines the client asks for: the match, the league's season result, the event list
				new ConfigNavigatorDetail { id = 3, comment = "Call a time-out to bring on a substitute.", action = "", image = "Navi01", conditionIdCsv = "1", priority = 1, probability = 100, occurrence = 0, season = "", screen = ConfigScreenType.MATCH },
				new ConfigNavigatorDetail { id = 4, comment = "The season is over. A new one starts now!", action = "", image = "Navi01", conditionIdCsv = "1", priority = 1, probability = 100, occurrence = 0, season = "", screen = ConfigScreenType.MATCH_RESULT },
				new ConfigNavigatorDetail { id = 5, comment = "Events come and go. Play them while they last.", action = "", image = "Navi01", conditionIdCsv = "1", priority = 1, probability = 100, occurrence = 0, season = "", screen = ConfigScreenType.EVENT_LIST },
			};
		}

		static void BuildItems(ConfigItems c)
		{
			c.configRecoveryItem = new List<ConfigRecoveryItem>
			{
				new ConfigRecoveryItem { id = 1, type = ConfigRecoveryType.STAMINA, amount = 10, description = "Recovers 10 stamina", imageName = "Item_Stamina", subdescription = "" },
				new ConfigRecoveryItem { id = 2, type = ConfigRecoveryType.CHALLENGE_TICKETS, amount = 1, description = "Recovers a challenge ticket", imageName = "Item_Ticket", subdescription = "" },
			};
			c.configGachaTicketItem = new List<ConfigGachaTicketItem>
			{
				new ConfigGachaTicketItem { id = 11, type = "SCOUT_TICKET", amount = 1, description = "One free scout", imageName = "Item_ScoutTicket", subdescription = "" },
			};
			// The coins the store's products give (ConfigGoogleItem.gameItemId).
			c.configCurrencyItem = new List<ConfigCurrencyItem>
			{
				new ConfigCurrencyItem { id = 101, type = ConfigCurrencyType.COINS, amount = 100, description = "100 Coins", imageName = "Item_Coin01", subdescription = "" },
				new ConfigCurrencyItem { id = 102, type = ConfigCurrencyType.COINS, amount = 550, description = "550 Coins", imageName = "Item_Coin02", subdescription = "" },
			};
		}

		// The store's products (coins); the store stand-in answers every purchase unpaid.
		static void BuildStore(ConfigStore c)
		{
			c.configGoogleItem = new List<ConfigGoogleItem>
			{
				new ConfigGoogleItem { id = "coins_100", cost = 0.99f, gameItemId = 101 },
				new ConfigGoogleItem { id = "coins_550", cost = 4.99f, gameItemId = 102 },
			};
			c.configAppleItem = new List<ConfigAppleItem>();
		}

		// What the shop sells for coins (buy_item).
		static void BuildShops(ConfigShops c)
		{
			c.configShopItem = new List<ConfigShopItem>
			{
				new ConfigShopItem { id = 1, shopId = 1, gameItemId = 1, price = 10, priceType = ConfigShopCostType.SoccerCoin },
				new ConfigShopItem { id = 2, shopId = 1, gameItemId = 2, price = 20, priceType = ConfigShopCostType.SoccerCoin },
			};
		}

		// Training, evolution and rebirth, per rarity (1..5 stars) and rebirth grade (0..5).
		static void BuildTraining(ConfigTraining c)
		{
			c.configTrainingBase = new ConfigTrainingBase { tpCoefficientByLevel = 10f, tpCoefficientBySkillLevel = 1f, xpCoefficientByLevel = 1f, xpCoefficientBySamePosition = 1.5f, inheritanceXpCoefficient = 0.5f, bigSuccessBasePercentage = 0f, superSuccessBasePercentage = 0f, skillLotteryHitCount = 1 };
			c.configTrainingRarityBonus = new List<ConfigTrainingRarityBonus>();
			c.configRebirthCostStarsCoefficient = new List<ConfigRebirthCostStarsCoefficient>();
			c.configRebirthTargetStarsCoefficient = new List<ConfigRebirthTargetStarsCoefficient>();
			c.configRebirthMaterialStarsCoefficient = new List<ConfigRebirthMaterialStarsCoefficient>();
			for (int r = 1; r <= 5; r++)
			{
				c.configTrainingRarityBonus.Add(new ConfigTrainingRarityBonus { rarity = r, minXp = 100 * r, maxXp = 300 * r, coachXp = 500 * r, tpExtraCoefficient = 1f + (r - 1) * 0.5f, evolutionBaseValue = 5 * r, evolutionCoeffSameFifaId = 1f, evolutionCoeffDifferentFifaId = 1f, evolutionFailedLevelPenaltyPerc = 50 });
				c.configRebirthCostStarsCoefficient.Add(new ConfigRebirthCostStarsCoefficient { stars = r, coefficient = 100 * r });
				c.configRebirthTargetStarsCoefficient.Add(new ConfigRebirthTargetStarsCoefficient { stars = r, coefficient = 10 * r });
				c.configRebirthMaterialStarsCoefficient.Add(new ConfigRebirthMaterialStarsCoefficient { stars = r, coefficient = 10 * r });
			}
			c.configRebirthCostGradeCoefficient = new List<ConfigRebirthCostGradeCoefficient>();
			c.configRebirthTargetGradeCoefficient = new List<ConfigRebirthTargetGradeCoefficient>();
			c.configRebirthMaterialGradeCoefficient = new List<ConfigRebirthMaterialGradeCoefficient>();
			c.configRebirthEffect = new List<ConfigRebirthEffect>();
			for (int grade = 0; grade <= 5; grade++)
			{
				c.configRebirthCostGradeCoefficient.Add(new ConfigRebirthCostGradeCoefficient { grade = grade, coefficient = grade });
				c.configRebirthTargetGradeCoefficient.Add(new ConfigRebirthTargetGradeCoefficient { grade = grade, coefficient = 1f + grade * 0.5f });
				c.configRebirthMaterialGradeCoefficient.Add(new ConfigRebirthMaterialGradeCoefficient { grade = grade, coefficient = 1f + grade * 0.5f });
				c.configRebirthEffect.Add(new ConfigRebirthEffect { grade = grade, coefficient = 5 * grade });
			}
			c.configRebirthParameters = new ConfigRebirthParameters { maxRebirth = 5, failureWeight = 3, massiveFailureWeight = 1 };
		}

		// Transfer: training points per rarity (stars) and level; players of 3 stars or more always bring a recovery item.
		static void BuildTransfer(ConfigTransfer c)
		{
			c.configTransferTrainingPoints = new List<ConfigTransferTrainingPoints>();
			c.configTransferKadaiTrainingPoints = new List<ConfigTransferKadaiTrainingPoints>();
			c.configTransferDropRate = new List<ConfigTransferDropRate>();
			for (int r = 1; r <= 5; r++)
			{
				c.configTransferTrainingPoints.Add(new ConfigTransferTrainingPoints { raretyLevel = r, baseTP = 50 * r, bonusPerLv = 5 * r });
				c.configTransferKadaiTrainingPoints.Add(new ConfigTransferKadaiTrainingPoints { raretyId = r, masterBonusTP = 20 * r });
				c.configTransferDropRate.Add(new ConfigTransferDropRate { id = r, rarety = r, growthType = 1, group = 1, dropRate = r >= 3 ? 100 : 0 });
			}
			c.configTransferBonusItem = new List<ConfigTransferBonusItem> { new ConfigTransferBonusItem { id = 1, group = 1, itemId = 1, weight = 1 } };
		}

		// The positions of BuildMoreFormations (id 12 on) and their group.
		static readonly Dictionary<int, int> moreRoles = new Dictionary<int, int>();

		// Nineteen formations more, from id 2 (the team deck's formation list shows twenty): the goalkeeper's
		// position 1, then the lines from the back (defenders, midfield lines, forwards) on positions of their own.
		static void BuildMoreFormations(ConfigFormation f)
		{
			string[] shapes = { "4-3-3", "3-5-2", "3-4-3", "5-3-2", "5-4-1", "4-5-1", "4-2-4", "3-6-1", "4-1-4-1", "4-2-3-1", "4-3-2-1", "3-4-2-1", "4-4-1-1", "5-2-3", "4-1-3-2", "3-1-4-2", "4-3-1-2", "3-4-1-2", "5-2-1-2" };
			var byPlace = new Dictionary<string, int>();
			int nextId = 12;
			for (int n = 0; n < shapes.Length; n++)
			{
				var lines = Array.ConvertAll(shapes[n].Split('-'), int.Parse);
				var ids = new List<int> { 1 };
				for (int line = 0; line < lines.Length; line++)
				{
					int role = line == 0 ? 2 : line == lines.Length - 1 ? 4 : 3;
					float y = 0.22f + 0.55f * line / (lines.Length - 1);
					for (int k = 0; k < lines[line]; k++)
					{
						float x = (k + 1f) / (lines[line] + 1f);
						string place = role + ":" + x.ToString("0.000") + ":" + y.ToString("0.000");
						int id;
						if (!byPlace.TryGetValue(place, out id))
						{
							id = byPlace[place] = nextId++;
							moreRoles[id] = role;
							f.configPlayerPosition.Add(new ConfigPlayerPosition { id = id, subGroupId = 5 - role, screenX = x, screenY = y });
						}
						ids.Add(id);
					}
				}
				f.configFormationDefinition.Add(new ConfigFormationDefinition
				{
					id = n + 2, name = shapes[n], description = n == 0 ? "Four defenders, three midfielders, three forwards" : shapes[n],
					position1Id = ids[0], position2Id = ids[1], position3Id = ids[2], position4Id = ids[3], position5Id = ids[4], position6Id = ids[5],
					position7Id = ids[6], position8Id = ids[7], position9Id = ids[8], position10Id = ids[9], position11Id = ids[10],
				});
			}
		}
	}
}
