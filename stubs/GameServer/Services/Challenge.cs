// Game server stand-in: head coaches and their kadais (change_manager, delete_kadai_from_slot) and the
// challenge mode (challenge_status, start_challenge, kadai_training, rest_challenge,
// challenge_shuffling, discontinue_challenge, finalize_challenge). A head coach deals its kadai items (ConfigKadaiFilter)
// to the players of the current deck whose position fits; a challenge trains one of those kadais over
// the turns of a story, with the stamina (power), accidents and specials of the story, and its match
// days (start_exhibition_match, end_exhibition_match, played by MatchPlay).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using FOX3api;

namespace GameServer
{
	/// <summary>The master records of kadais and challenges, added to the database the server builds.</summary>
	public static class ChallengeMaster
	{
		public const int FullPower = 100;

		static readonly string[] categories = { "1", "2", "3", "4", "5" };
		static readonly string[] names = { "Through ball", "Step over", "Long shot", "Sliding tackle", "Shoulder charge" };
		static readonly ConfigKadaiPosition[] positions = { ConfigKadaiPosition.MF, ConfigKadaiPosition.FW, ConfigKadaiPosition.FW, ConfigKadaiPosition.DF, ConfigKadaiPosition.DF };

		public static void Build(ConfigKadaiSystem c)
		{
			c.configKadaiItemRarity = new List<ConfigKadaiItemRarity>();
			// The stat bonus a completed kadai of each rarity gives its player.
			c.configPlayerParameterRarity = new List<ConfigPlayerParameterRarity>();
			for (int r = 1; r <= 4; r++)
			{
				c.configKadaiItemRarity.Add(new ConfigKadaiItemRarity { id = r, name = r + " star", shortName = r.ToString(), stars = r, cost = r * 10, xpToActivate = r * 100 });
				c.configPlayerParameterRarity.Add(new ConfigPlayerParameterRarity { id = r, name = r + " star", shortName = r.ToString(), reward = r * 2, rewardType = ConfigPlayerParameterValueType.FIXED });
			}
			// Items 1-5 (one star) and 6-10 (two stars), one per category; manager 1 gives the one-star ones, manager 2 all of them.
			c.configKadaiItem = new List<ConfigKadaiItem>();
			c.configKadaiFilter = new List<ConfigKadaiFilter>();
			for (int i = 0; i < 10; i++)
			{
				int k = i % 5, rarity = 1 + i / 5;
				var item = new ConfigKadaiItem { id = i + 1, name = names[k] + (rarity > 1 ? " II" : ""), description = "Master the " + names[k].ToLowerInvariant(), category = categories[k], rarity = rarity, pos = positions[k], imageName = "Kadai" + (k + 1), target = "", trialLimit = 10 };
				c.configKadaiItem.Add(item);
				if (rarity == 1) c.configKadaiFilter.Add(new ConfigKadaiFilter { id = c.configKadaiFilter.Count + 1, kadaiManagerId = 1, kadaiItemId = item.id, kadaiItemCategory = item.category, kadaiItemRarity = rarity });
				c.configKadaiFilter.Add(new ConfigKadaiFilter { id = c.configKadaiFilter.Count + 1, kadaiManagerId = 2, kadaiItemId = item.id, kadaiItemCategory = item.category, kadaiItemRarity = rarity });
			}
			c.configKadaiManagerMessage = new List<ConfigKadaiManagerMessage>
			{
				new ConfigKadaiManagerMessage { id = 1, kadaiManagerId = 1, message = "Basics first, then the rest." },
				new ConfigKadaiManagerMessage { id = 2, kadaiManagerId = 2, message = "No pain, no gain." },
			};
			c.configChallengePower = new ConfigChallengePower { full = FullPower };
			c.configTrainingSettings = new List<ConfigTrainingSettings>
			{
				new ConfigTrainingSettings { id = 1, title = "Passing drill", achievementText = "Crisp passes", boostedAchievementText = "Perfect passes", trainingType = TrainingType.TRAINING, requiredPower = 20, expBase = 30, weight = 30 },
				new ConfigTrainingSettings { id = 2, title = "Shooting drill", achievementText = "On target", boostedAchievementText = "Top corner", trainingType = TrainingType.TRAINING, requiredPower = 30, expBase = 45, weight = 30 },
				new ConfigTrainingSettings { id = 3, title = "Sprints", achievementText = "Quick legs", boostedAchievementText = "Lightning legs", trainingType = TrainingType.TRAINING, requiredPower = 15, expBase = 20, weight = 30 },
				new ConfigTrainingSettings { id = 4, title = "Rest day", achievementText = "Stamina back", boostedAchievementText = "Fully rested", trainingType = TrainingType.REST, requiredPower = 0, expBase = 0, weight = 20 },
			};
			c.configChallengeSpecialEffect = new List<ConfigChallengeSpecialEffect>
			{
				new ConfigChallengeSpecialEffect { id = 1, effectType = ChallengeSpecialEffectType.FULL_STAMINA_RECOVERY, effectTitle = "Second wind", shortTitle = "Wind", description = "Stamina back to full", duration = 0, appliedCoeff = 1f },
				new ConfigChallengeSpecialEffect { id = 2, effectType = ChallengeSpecialEffectType.EXTEND_TURN, effectTitle = "Extra day", shortTitle = "Day", description = "One more day of training", duration = 0, appliedCoeff = 1f },
				new ConfigChallengeSpecialEffect { id = 3, effectType = ChallengeSpecialEffectType.XP_TRAIN_AND_MATCH, effectTitle = "Focus", shortTitle = "Focus", description = "XP x1.5 in the next training", duration = 1, appliedCoeff = 1.5f },
			};
			c.configChallengeSpecialTurns = new List<ConfigChallengeSpecialTurns>
			{
				new ConfigChallengeSpecialTurns { id = 1, conditionType = ChallengeSpecialConditionType.TRAINING, conditionCount = 2, effectId = 1, description = "Train twice", appearanceProbability = 100 },
				new ConfigChallengeSpecialTurns { id = 2, conditionType = ChallengeSpecialConditionType.CONSEC_TRAININGS, conditionCount = 3, effectId = 2, description = "Train three days in a row", appearanceProbability = 100 },
				new ConfigChallengeSpecialTurns { id = 3, conditionType = ChallengeSpecialConditionType.TRAINING_SUCCESSES, conditionCount = 1, effectId = 3, description = "One training without accident", appearanceProbability = 100 },
			};
			c.configChallengeStory = new List<ConfigChallengeStory>
			{
				new ConfigChallengeStory { id = 1, managerId = 1, abilityType = ConfigAbilityType.ORDER, kadaiRarity = 1, trainingTurns = 6, requiredTickets = 1, matchesPositionsCSV = "6", matchesGroupsCSV = "1", specialPatternCSV = "1,3" },
				new ConfigChallengeStory { id = 2, managerId = 1, abilityType = ConfigAbilityType.UNIQUE, kadaiRarity = 1, trainingTurns = 8, requiredTickets = 2, matchesPositionsCSV = "4,8", matchesGroupsCSV = "1,1", specialPatternCSV = "1,2,3" },
				new ConfigChallengeStory { id = 3, managerId = 2, abilityType = ConfigAbilityType.ORDER, kadaiRarity = 2, trainingTurns = 8, requiredTickets = 2, matchesPositionsCSV = "8", matchesGroupsCSV = "2", specialPatternCSV = "2,3" },
			};
		}
	}

	/// <summary>What the head coach gives the players.</summary>
	public static class Kadais
	{
		/// <summary>
		/// Makes managerId the user's head coach: the kadais the former one dealt and nobody has
		/// mastered leave their slots, and each kadai item of the new one goes into the first free slot
		/// of a current-deck player of its position (slots per the player's rarity).
		/// </summary>
		public static void Deal(Server server, GameUser user, int managerId)
		{
			var db = server.Master.Database;
			var players = user.Fox.players;
			var manager = players.kadaiManager;
			if (manager.playersInvIdImpactedByManagerToKadaiList != null)
			{
				foreach (var pair in manager.playersInvIdImpactedByManagerToKadaiList)
				{
					Player held;
					if (!players.playersByInventoryId.TryGetValue(pair.Key, out held) || held.kadais == null) continue;
					foreach (var slot in held.kadais.Where(s => pair.Value.Contains(s.Value.id) && !s.Value.achieved).Select(s => s.Key).ToList())
						held.kadais.Remove(slot);
				}
			}
			manager.managerId = managerId;
			manager.playersInvIdImpactedByManagerToKadaiList = new Dictionary<int, List<int>>();
			Deck deck;
			if (!players.decks.TryGetValue(players.currentTeamDeckId, out deck)) return;
			var items = db.ConfigKadaiSystem.configKadaiFilter.Where(f => f.kadaiManagerId == managerId)
				.Select(f => db.ConfigKadaiSystem.configKadaiItem.FirstOrDefault(i => i.id == f.kadaiItemId)).Where(i => i != null).ToList();
			foreach (var item in items)
			{
				foreach (var pair in deck.playersInvIdToPositions.OrderBy(p => p.Value))
				{
					var player = players.playersByInventoryId[pair.Key];
					if (!Fits(item.pos, MasterData.RoleOf(pair.Value))) continue;
					if (player.kadais == null) player.kadais = new Dictionary<int, Kadai>();
					if (player.kadais.Values.Any(k => k.id == item.id) || (player.inTrainingKadai != null && player.inTrainingKadai.id == item.id)) continue;
					var rarity = db.ConfigCardTable.configRarity.FirstOrDefault(r => r.id == player.rarity);
					int slots = rarity != null ? rarity.numKadaiSlot : 1;
					int free = Enumerable.Range(1, slots).FirstOrDefault(s => !player.kadais.ContainsKey(s));
					if (free == 0) continue;
					player.kadais[free] = new Kadai { id = item.id, xp = 0, achieved = false };
					List<int> list;
					if (!manager.playersInvIdImpactedByManagerToKadaiList.TryGetValue(player.inventoryId, out list))
						manager.playersInvIdImpactedByManagerToKadaiList[player.inventoryId] = list = new List<int>();
					list.Add(item.id);
					break;
				}
			}
		}

		static bool Fits(ConfigKadaiPosition pos, int role)
		{
			switch (pos)
			{
				case ConfigKadaiPosition.GK: return role == 1;
				case ConfigKadaiPosition.DF: return role == 2;
				case ConfigKadaiPosition.MF: return role == 3;
				default: return role == 4;
			}
		}
	}

	/// <summary>A user's running challenge.</summary>
	public class ChallengeState
	{
		static readonly ConditionalWeakTable<GameUser, ChallengeState> states = new ConditionalWeakTable<GameUser, ChallengeState>();

		public static ChallengeState Of(GameUser user) { return states.GetValue(user, u => new ChallengeState()); }

		/// <summary>The story being played; 0 when no challenge runs.</summary>
		public int StoryId;
		public int Turn;
		public int TotalTurns;
		public List<int> MatchTurns = new List<int>();
		public int Power;
		public int AccidentRatio;
		public int Balls;
		public int Tickets;
		public int Points;
		public int ConsecutiveTrainings;
		public int Successes;
		public int Trainings;
		public int RecoveryCount;
		public KadaiSelectedForTraining Trainee;
		public List<TrainingOption> Menu = new List<TrainingOption>();
		public Dictionary<int, int> TrainingLevels = new Dictionary<int, int>();
		public List<ClientViewChallengeSpecialBoost> Specials = new List<ClientViewChallengeSpecialBoost>();

		public bool Running { get { return StoryId > 0; } }
	}

	public class ChallengeServices : ServiceSet
	{
		readonly Random random = new Random();

		ConfigKadaiSystem Kadai { get { return Master.Database.ConfigKadaiSystem; } }

		[Service(HttpCommand.change_manager)]
		BaseDto ChangeManager(Call call)
		{
			var input = call.Input<ChangeKadaiManagerInDto>();
			var user = call.User;
			var config = Kadai.configKadaiManager.FirstOrDefault(m => m.id == input.newManagerId);
			if (config == null) throw new ServiceError("KADAI_MANAGER_NOT_FOUND", HttpResponseError.Handling.OK_DIALOG, "no head coach " + input.newManagerId);
			if (config.unlockWithDivision > League.State(Server, user).DivisionId)
				throw new ServiceError("KADAI_MANAGER_LOCKED", HttpResponseError.Handling.OK_DIALOG, "this head coach is not available yet");
			if (ChallengeState.Of(user).Running) throw new ServiceError("CHALLENGE_IN_PROGRESS", HttpResponseError.Handling.OK_DIALOG, "a challenge is running");
			var manager = user.Fox.players.kadaiManager;
			if (manager.managerId != config.id) user.Spend(config.costType, config.cost);
			Kadais.Deal(Server, user, config.id);
			manager.expiration = config.duration > 0 ? Server.Now() + config.duration * 86400000L : 0;
			if (config.duration <= 0) manager.lastPermanentManagerId = config.id;
			Server.Log("head coach " + config.id + " for " + user.ClientId);
			return Blank.Fill(new SingleFoxUserOutDto { foxUser = user.Fox }, false);
		}

		[Service(HttpCommand.delete_kadai_from_slot)]
		BaseDto DeleteKadai(Call call)
		{
			var input = call.Input<DeleteKadaiFromSlotInDto>();
			var user = call.User;
			foreach (var data in input.data ?? new List<KadaiSlotData>())
			{
				Player player;
				if (!user.Fox.players.playersByInventoryId.TryGetValue(data.playerInvId, out player))
					throw new ServiceError("PLAYER_NOT_OWNED", HttpResponseError.Handling.OK_DIALOG, "no player with inventory id " + data.playerInvId);
				if (data.slotId == 0)
				{
					if (player.inTrainingKadai == null || player.inTrainingKadai.id != data.kadaiId)
						throw new ServiceError("KADAI_NOT_FOUND", HttpResponseError.Handling.OK_DIALOG, "no kadai " + data.kadaiId + " in training");
					if (player.inTrainingKadai.inChallenge) throw new ServiceError("CHALLENGE_IN_PROGRESS", HttpResponseError.Handling.OK_DIALOG, "the kadai is in a challenge");
					player.inTrainingKadai = null;
				}
				else
				{
					Kadai kadai;
					if (player.kadais == null || !player.kadais.TryGetValue(data.slotId, out kadai) || kadai.id != data.kadaiId)
						throw new ServiceError("KADAI_NOT_FOUND", HttpResponseError.Handling.OK_DIALOG, "no kadai " + data.kadaiId + " in slot " + data.slotId);
					player.kadais.Remove(data.slotId);
				}
				List<int> impacted;
				var lists = user.Fox.players.kadaiManager.playersInvIdImpactedByManagerToKadaiList;
				if (lists != null && lists.TryGetValue(data.playerInvId, out impacted)) impacted.Remove(data.kadaiId);
			}
			return Blank.Fill(new SingleFoxUserOutDto { foxUser = user.Fox }, false);
		}

		[Service(HttpCommand.challenge_status)]
		BaseDto Status(Call call)
		{
			var input = call.Input<ChallengeStatusInDto>();
			var user = call.User;
			var state = ChallengeState.Of(user);
			if (input != null && input.activatedSpecials != null && input.activatedSpecials.Count > 0)
			{
				if (!state.Running) throw new ServiceError("CHALLENGE_NOT_STARTED", HttpResponseError.Handling.OK_DIALOG, "no challenge is running");
				foreach (int id in input.activatedSpecials) Activate(state, id);
			}
			return StatusDto(user, state);
		}

		[Service(HttpCommand.start_challenge)]
		BaseDto Start(Call call)
		{
			var input = call.Input<StartChallengeInDto>();
			var user = call.User;
			var state = ChallengeState.Of(user);
			if (state.Running) throw new ServiceError("CHALLENGE_IN_PROGRESS", HttpResponseError.Handling.OK_DIALOG, "a challenge is running");
			var story = Kadai.configChallengeStory.FirstOrDefault(s => s.id == input.storyId);
			if (story == null || story.managerId != user.Fox.players.kadaiManager.managerId)
				throw new ServiceError("CHALLENGE_NOT_FOUND", HttpResponseError.Handling.OK_DIALOG, "no story " + input.storyId + " for this head coach");
			var selected = input.kadaisSelectedForTraining != null ? input.kadaisSelectedForTraining.FirstOrDefault() : null;
			if (selected == null) throw new ServiceError("KADAI_NOT_FOUND", HttpResponseError.Handling.OK_DIALOG, "no kadai chosen");
			var player = Trainee(user, selected);
			var tickets = user.Fox.status.challengeTickets;
			if (tickets.currentValue < story.requiredTickets) throw new ServiceError("UNSUFFICIENT_STAMINA", HttpResponseError.Handling.CUSTOM, "not enough challenge tickets");
			tickets.currentValue -= story.requiredTickets;
			tickets.lastRestoreTime = Server.Now();

			// The kadai leaves its slot for the training slot while the challenge runs.
			int kadaiId = selected.kadaiSkillId != 0 ? selected.kadaiSkillId : selected.kadaiId;
			var slot = player.kadais.First(s => s.Value.id == kadaiId);
			player.kadais.Remove(slot.Key);
			slot.Value.inChallenge = true;
			slot.Value.psuedoXp = 0;
			slot.Value.psuedoXpAchieved = false;
			player.inTrainingKadai = slot.Value;

			state.StoryId = story.id;
			state.Turn = 1;
			// The tutorial's challenge is three training days (TutorialProxy's CHALLENGE steps) and no match.
			bool tutorial = user.TutorialStep < (int)TutorialProxy.TUTORIAL_STEP.FINISH;
			state.TotalTurns = tutorial ? 3 : story.trainingTurns;
			state.MatchTurns = tutorial ? new List<int>() : Csv(story.matchesPositionsCSV);
			state.Power = ChallengeMaster.FullPower;
			state.AccidentRatio = 0;
			state.Balls = state.Tickets = state.Points = state.ConsecutiveTrainings = state.Successes = state.Trainings = state.RecoveryCount = 0;
			state.Trainee = new KadaiSelectedForTraining { kadaiId = kadaiId, kadaiSkill = selected.kadaiSkill, kadaiSkillId = kadaiId, playerInvId = player.inventoryId };
			state.TrainingLevels = new Dictionary<int, int>();
			state.Specials = Csv(story.specialPatternCSV).Select(id => new ClientViewChallengeSpecialBoost { conditionId = id, conditionProgressCount = 0, duration = 0, status = BoostActiveType.Charging }).ToList();
			Draw(state);
			Server.Log("challenge " + story.id + " for " + user.ClientId + ": kadai " + kadaiId + " of player " + player.inventoryId);
			return StatusDto(user, state);
		}

		[Service(HttpCommand.kadai_training)]
		BaseDto Train(Call call)
		{
			var input = call.Input<KadaiTrainingInDto>();
			var user = call.User;
			var state = Running(user, input.storyId);
			if (input.turn != state.Turn) throw new ServiceError("CHALLENGE_WRONG_TURN", HttpResponseError.Handling.OK_DIALOG, "turn " + input.turn + " is not today (" + state.Turn + ")");
			var option = state.Menu.FirstOrDefault(o => o.id == input.settingsId && o.trainingType == TrainingType.TRAINING);
			if (option == null) throw new ServiceError("TRAINING_NOT_AVAILABLE", HttpResponseError.Handling.OK_DIALOG, "training " + input.settingsId + " is not on today's menu");
			var kadai = TrainedKadai(user, state);

			// The lower the power left after the training, the likelier an accident.
			int left = state.Power - option.requiredPower;
			int accidentChance = Math.Max(state.AccidentRatio, left < 0 ? 60 : left < 20 ? 25 : 0);
			var pending = state.Specials.Where(s => s.status == BoostActiveType.PENDING).ToList();
			float coeff = 1f;
			foreach (var s in pending)
			{
				var effect = Effect(s.conditionId);
				if (effect == null) continue;
				if (effect.effectType == ChallengeSpecialEffectType.ACCIDENT_RATE_ZERO) accidentChance = 0;
				if (effect.effectType == ChallengeSpecialEffectType.ACCIDENT_RATE_HALF) accidentChance /= 2;
				if (effect.effectType == ChallengeSpecialEffectType.XP_TRAIN_AND_MATCH) coeff *= effect.appliedCoeff;
				s.status = BoostActiveType.DONE;
			}
			state.Power = Math.Max(0, left);
			SuccessType success;
			int roll = random.Next(100);
			if (roll < accidentChance) success = SuccessType.ACCIDENT;
			else if (roll < accidentChance + (100 - accidentChance) / 2) success = SuccessType.NICE;
			else if (roll < 90) success = SuccessType.GREAT;
			else success = SuccessType.EXCELLENT;
			int xp = success == SuccessType.ACCIDENT ? 0 : (int)(option.grantXP * (success == SuccessType.EXCELLENT ? 2f : success == SuccessType.GREAT ? 1.5f : 1f) * coeff);
			if (success == SuccessType.ACCIDENT)
			{
				state.AccidentRatio = Math.Min(100, state.AccidentRatio + 10);
				state.RecoveryCount++;
				state.ConsecutiveTrainings = 0;
			}
			else
			{
				state.Successes++;
				state.ConsecutiveTrainings++;
			}
			state.Trainings++;
			int level;
			state.TrainingLevels.TryGetValue(option.id, out level);
			state.TrainingLevels[option.id] = Math.Max(1, level) + 1;
			kadai.psuedoXp += xp;
			int needed = KadaiRarity(kadai.id).xpToActivate;
			bool completed = !kadai.psuedoXpAchieved && kadai.xp + kadai.psuedoXp >= needed;
			if (completed) kadai.psuedoXpAchieved = true;
			int balls = success == SuccessType.ACCIDENT ? 0 : 1 + (int)success;
			state.Balls += balls;
			state.Points += xp;
			Progress(state);
			state.Turn++;
			Draw(state);
			var report = new EndTrainingReport
			{
				balls = balls, tickets = 0, trainingPts = xp, successLevel = success, kadaiCompleted = completed, levelUp = false,
				completedTraining = option, trainee = state.Trainee,
			};
			return Blank.Fill(new KadaiTrainingOutDto { foxUser = user.Fox, endTrainingReport = report }, false);
		}

		[Service(HttpCommand.rest_challenge)]
		BaseDto Rest(Call call)
		{
			var input = call.Input<RestChallengeInDto>();
			var user = call.User;
			var state = Running(user, input.storyId);
			var option = state.Menu.FirstOrDefault(o => o.id == input.settingsId && o.trainingType == TrainingType.REST);
			if (option == null) throw new ServiceError("TRAINING_NOT_AVAILABLE", HttpResponseError.Handling.OK_DIALOG, "no rest on today's menu");
			if (state.Power >= ChallengeMaster.FullPower) throw new ServiceError("CHALLENGE_FULL_POWER", HttpResponseError.Handling.OK_DIALOG, "stamina is full");
			state.Power = Math.Min(ChallengeMaster.FullPower, state.Power + ChallengeMaster.FullPower / 2);
			state.AccidentRatio = 0;
			state.RecoveryCount = 0;
			state.ConsecutiveTrainings = 0;
			state.Turn++;
			Draw(state);
			return Blank.Fill(new RestChallengeOutDto { foxUser = user.Fox, turnSkipped = false }, false);
		}

		[Service(HttpCommand.challenge_shuffling)]
		BaseDto Shuffle(Call call)
		{
			var user = call.User;
			var state = ChallengeState.Of(user);
			if (!state.Running) throw new ServiceError("CHALLENGE_NOT_STARTED", HttpResponseError.Handling.OK_DIALOG, "no challenge is running");
			if (state.MatchTurns.Contains(state.Turn)) throw new ServiceError("CHALLENGE_MATCH_DAY", HttpResponseError.Handling.OK_DIALOG, "today is a match day");
			Draw(state);
			return StatusDto(user, state);
		}

		[Service(HttpCommand.discontinue_challenge)]
		BaseDto Discontinue(Call call)
		{
			var state = ChallengeState.Of(call.User);
			if (!state.Running) throw new ServiceError("CHALLENGE_NOT_STARTED", HttpResponseError.Handling.OK_DIALOG, "no challenge is running");
			return Close(call.User, state, false);
		}

		/// <summary>The end of a challenge whose last day is over or whose kadai is mastered: the kadai keeps the challenge's XP.</summary>
		[Service(HttpCommand.finalize_challenge)]
		BaseDto Finalize(Call call)
		{
			var user = call.User;
			var state = ChallengeState.Of(user);
			if (!state.Running) throw new ServiceError("CHALLENGE_NOT_STARTED", HttpResponseError.Handling.OK_DIALOG, "no challenge is running");
			if (state.Turn <= state.TotalTurns && !TrainedKadai(user, state).psuedoXpAchieved)
				throw new ServiceError("CHALLENGE_NOT_FINISHED", HttpResponseError.Handling.OK_DIALOG, "the challenge has days left");
			return Close(user, state, true);
		}

		/// <summary>Ends the challenge: its balls are the reward, and the kadai goes back to a slot, with the pseudo XP made real (kept) or lost.</summary>
		BaseDto Close(GameUser user, ChallengeState state, bool keepXp)
		{
			var report = new FinalizedChallengeReport { ballRewards = new List<int>(), ticketRewards = new List<PlayerReward>(), conditionalRewards = new List<ConditionalRewardStatus>(), highestPts = state.Points };
			if (state.Balls > 0) report.ballRewards.Add(state.Balls);
			Player player;
			if (user.Fox.players.playersByInventoryId.TryGetValue(state.Trainee.playerInvId, out player) && player.inTrainingKadai != null)
			{
				var kadai = player.inTrainingKadai;
				player.inTrainingKadai = null;
				kadai.inChallenge = false;
				if (keepXp)
				{
					int needed = KadaiRarity(kadai.id).xpToActivate;
					kadai.xp = Math.Min(needed, kadai.xp + kadai.psuedoXp);
					kadai.achieved = kadai.xp >= needed;
				}
				kadai.psuedoXp = 0;
				kadai.psuedoXpAchieved = false;
				int slot = 1;
				while (player.kadais.ContainsKey(slot)) slot++;
				player.kadais[slot] = kadai;
			}
			ChallengeState fresh = new ChallengeState();
			state.StoryId = 0;
			state.Menu = fresh.Menu;
			state.Specials = fresh.Specials;
			Server.Log("challenge " + (keepXp ? "finalized" : "discontinued") + " for " + user.ClientId);
			return Blank.Fill(new FinalizeChallengeOutDto { foxUser = user.Fox, report = report }, false);
		}

		[Service(HttpCommand.start_exhibition_match)]
		BaseDto StartMatch(Call call)
		{
			var input = call.Input<StartExhibitionMatchInDto>();
			var user = call.User;
			var state = Running(user, input.storyId);
			if (input.turn != state.Turn || !state.MatchTurns.Contains(state.Turn) || input.matchId != MatchId(state))
				throw new ServiceError("CHALLENGE_WRONG_TURN", HttpResponseError.Handling.OK_DIALOG, "today is not match " + input.matchId);
			var match = MatchPlay.Start(Server, user, HttpCommand.start_exhibition_match, input.matchId, input.deckId, Opponent(state));
			return new StartMatchOutDto { foxUser = user.Fox, scenarios = match.Scenarios, stadium = MatchPlay.Stadium(), stamina = user.Fox.status.stamina, expectedResult = new SimpleMatchResult(), allMatchGroupKadais = new List<GroupKadai>() };
		}

		/// <summary>The match day of a challenge: a win brings balls and, as a training does, XP to the challenge kadai.</summary>
		[Service(HttpCommand.end_exhibition_match)]
		BaseDto EndMatch(Call call)
		{
			var input = call.Input<EndExhibitionMatchInDto>();
			var user = call.User;
			var state = Running(user, input.storyId);
			var end = MatchPlay.End(Server, user, HttpCommand.start_exhibition_match, input.matchId, input.match);
			var kadai = TrainedKadai(user, state);
			var xpConfig = Kadai.configKadaiXP;
			int xp = end.Cleared == ClearedType.WIN ? xpConfig.winMatch : end.Cleared == ClearedType.DRAW ? xpConfig.drawMatch : xpConfig.lossMatch;
			kadai.psuedoXp += xp;
			bool completed = !kadai.psuedoXpAchieved && kadai.xp + kadai.psuedoXp >= KadaiRarity(kadai.id).xpToActivate;
			if (completed) kadai.psuedoXpAchieved = true;
			int balls = end.Cleared == ClearedType.WIN ? 5 : end.Cleared == ClearedType.DRAW ? 2 : 0;
			state.Balls += balls;
			state.Points += xp;
			state.Turn++;
			Draw(state);
			return Blank.Fill(new EndExhibitionDivisionMatchOutDto
			{
				foxUser = user.Fox, clearedType = end.Cleared, levelUpInfo = end.LevelUp, matchReport = end.Report, reward = end.Reward,
				balls = balls, tickets = 0, psuedoKadaiCompleted = completed,
				upgradedKadaiList = new List<UpgradedKadai> { new UpgradedKadai { kadaiId = kadai.id, playerInvId = state.Trainee.playerInvId, xp = kadai.xp + kadai.psuedoXp, achieved = kadai.psuedoXpAchieved } },
			}, false);
		}

		static int MatchId(ChallengeState state) { return state.StoryId * 100 + state.Turn; }

		PublicUser Opponent(ChallengeState state) { return League.Opponent(Server, 1, state.MatchTurns.IndexOf(state.Turn) % League.MatchesPerDivision); }

		ChallengeState Running(GameUser user, int storyId)
		{
			var state = ChallengeState.Of(user);
			if (!state.Running || state.StoryId != storyId) throw new ServiceError("CHALLENGE_NOT_STARTED", HttpResponseError.Handling.OK_DIALOG, "story " + storyId + " is not running");
			if (state.Turn > state.TotalTurns) throw new ServiceError("CHALLENGE_FINISHED", HttpResponseError.Handling.OK_DIALOG, "the last day has passed");
			return state;
		}

		static Player Trainee(GameUser user, KadaiSelectedForTraining selected)
		{
			Player player;
			int kadaiId = selected.kadaiSkillId != 0 ? selected.kadaiSkillId : selected.kadaiId;
			if (!user.Fox.players.playersByInventoryId.TryGetValue(selected.playerInvId, out player))
				throw new ServiceError("PLAYER_NOT_OWNED", HttpResponseError.Handling.OK_DIALOG, "no player with inventory id " + selected.playerInvId);
			if (player.kadais == null || !player.kadais.Values.Any(k => k.id == kadaiId && !k.achieved))
				throw new ServiceError("KADAI_NOT_FOUND", HttpResponseError.Handling.OK_DIALOG, "the player has no kadai " + kadaiId + " to train");
			return player;
		}

		static Kadai TrainedKadai(GameUser user, ChallengeState state)
		{
			Player player;
			if (!user.Fox.players.playersByInventoryId.TryGetValue(state.Trainee.playerInvId, out player) || player.inTrainingKadai == null)
				throw new ServiceError("KADAI_NOT_FOUND", HttpResponseError.Handling.OK_DIALOG, "the challenge kadai is gone");
			return player.inTrainingKadai;
		}

		ConfigKadaiItemRarity KadaiRarity(int kadaiId)
		{
			var item = Kadai.configKadaiItem.First(i => i.id == kadaiId);
			return Kadai.configKadaiItemRarity.First(r => r.id == item.rarity);
		}

		ConfigChallengeSpecialEffect Effect(int specialId)
		{
			var turns = Kadai.configChallengeSpecialTurns.FirstOrDefault(t => t.id == specialId);
			return turns == null ? null : Kadai.configChallengeSpecialEffect.FirstOrDefault(e => e.id == turns.effectId);
		}

		/// <summary>Moves the specials' conditions on after a training; a met condition makes the special usable.</summary>
		void Progress(ChallengeState state)
		{
			foreach (var s in state.Specials.Where(x => x.status == BoostActiveType.Charging))
			{
				var turns = Kadai.configChallengeSpecialTurns.First(t => t.id == s.conditionId);
				switch (turns.conditionType)
				{
					case ChallengeSpecialConditionType.TRAINING: s.conditionProgressCount = state.Trainings; break;
					case ChallengeSpecialConditionType.TRAINING_SUCCESSES: s.conditionProgressCount = state.Successes; break;
					case ChallengeSpecialConditionType.CONSEC_TRAININGS: s.conditionProgressCount = Math.Max(s.conditionProgressCount, state.ConsecutiveTrainings); break;
				}
				if (s.conditionProgressCount >= turns.conditionCount) s.status = BoostActiveType.Unlocked;
			}
		}

		/// <summary>Uses a special: stamina and extra days act now, training effects wait for the next training.</summary>
		void Activate(ChallengeState state, int specialId)
		{
			var special = state.Specials.FirstOrDefault(s => s.conditionId == specialId);
			if (special == null || special.status != BoostActiveType.Unlocked)
				throw new ServiceError("CHALLENGE_SPECIAL_NOT_AVAILABLE", HttpResponseError.Handling.OK_DIALOG, "special " + specialId + " cannot be used now");
			var effect = Effect(specialId);
			switch (effect.effectType)
			{
				case ChallengeSpecialEffectType.FULL_STAMINA_RECOVERY:
					state.Power = ChallengeMaster.FullPower;
					state.AccidentRatio = 0;
					special.status = BoostActiveType.DONE;
					break;
				case ChallengeSpecialEffectType.EXTEND_TURN:
					state.TotalTurns++;
					special.status = BoostActiveType.DONE;
					break;
				default:
					special.status = BoostActiveType.PENDING;
					special.duration = effect.duration;
					break;
			}
		}

		/// <summary>
		/// Today's three options (none on a match day): trainings drawn by weight from the training
		/// settings, the last one a rest day whenever stamina is not full.
		/// </summary>
		void Draw(ChallengeState state)
		{
			state.Menu = new List<TrainingOption>();
			if (state.MatchTurns.Contains(state.Turn) || state.Turn > state.TotalTurns) return;
			bool tired = state.Power < ChallengeMaster.FullPower;
			var pool = Kadai.configTrainingSettings.Where(s => s.trainingType == TrainingType.TRAINING).ToList();
			for (int i = 0; i < (tired ? 2 : 3) && pool.Count > 0; i++)
			{
				int roll = random.Next(pool.Sum(s => s.weight));
				var pick = pool.First(s => (roll -= s.weight) < 0);
				pool.Remove(pick);
				state.Menu.Add(Option(state, pick));
			}
			var rest = Kadai.configTrainingSettings.FirstOrDefault(s => s.trainingType == TrainingType.REST);
			if (tired && rest != null) state.Menu.Add(Option(state, rest));
		}

		static TrainingOption Option(ChallengeState state, ConfigTrainingSettings s)
		{
			int level;
			if (!state.TrainingLevels.TryGetValue(s.id, out level)) level = 1;
			return new TrainingOption { id = s.id, title = s.title, achievementText = s.achievementText, trainingType = s.trainingType, requiredPower = s.requiredPower, grantXP = s.expBase * level, trainingLevel = level };
		}

		ChallengeStatusOutDto StatusDto(GameUser user, ChallengeState state)
		{
			var dto = new ChallengeStatusOutDto { foxUser = user.Fox, challengeTickets = user.Fox.status.challengeTickets };
			if (state.Running)
			{
				var trainee = new KadaiSelectedForTraining { kadaiId = state.Trainee.kadaiId, kadaiSkill = state.Trainee.kadaiSkill, kadaiSkillId = state.Trainee.kadaiSkillId, playerInvId = state.Trainee.playerInvId, recoveryCount = state.RecoveryCount };
				dto.report = new ChallengeStatusReport
				{
					challengeId = state.StoryId, kadaiMgrId = user.Fox.players.kadaiManager.managerId,
					currentPower = state.Power, accidentRatio = state.AccidentRatio, balls = state.Balls, tickets = state.Tickets, challengePts = state.Points,
					kadaiSelectedForTraining = trainee, trainingMenu = state.Menu, trainingLevel = new Dictionary<int, int>(state.TrainingLevels),
					challengeSpecialStatuses = state.Specials, pseudoKadaiXpCompleted = TrainedKadai(user, state).psuedoXpAchieved,
					turnSchedule = new TurnSchedule { currentTurn = state.Turn, totalTurns = state.TotalTurns, matchPositions = state.MatchTurns },
					matchTurns = state.MatchTurns.Contains(state.Turn) ? new List<MatchTurn> { new MatchTurn { id = MatchId(state), opponent = Opponent(state) } } : new List<MatchTurn>(),
				};
			}
			return Blank.Fill(dto, false);
		}

		static List<int> Csv(string csv)
		{
			return (csv ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => int.Parse(s.Trim())).ToList();
		}
	}
}
