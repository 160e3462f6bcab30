// Game server stand-in: the player services (player_training, player_training_preview, player_evolve,
// player_rebirth, player_transfer). Costs, experience, success rates and points follow the master data
// the way the client works them out before it sends; a player's parameters follow its level along its
// rarity's from..to percent of the way from the ConfigPlayer init to max value, plus its rebirth effects.
using System;
using System.Collections.Generic;
using System.Linq;
using FOX3api;

namespace GameServer
{
	public class PlayerServices : ServiceSet
	{
		readonly Random random = new Random();

		[Service(HttpCommand.player_training_preview)]
		BaseDto TrainingPreview(Call call)
		{
			return Train(call, true);
		}

		[Service(HttpCommand.player_training)]
		BaseDto Training(Call call)
		{
			return Train(call, false);
		}

		/// <summary>The partners' experience goes to the trained player and the partners leave the inventory; a preview changes nothing.</summary>
		PlayerTrainingOutDto Train(Call call, bool preview)
		{
			var input = call.Input<PlayerTrainingInDto>();
			var user = call.User;
			var target = Owned(user, input.trainedPlayerInventoryId);
			var partners = Partners(user, target, input.usedPlayersInventoryId);
			var rarity = Rarity(target.rarity);
			if (target.level >= rarity.maxLevel) throw new ServiceError("PLAYER_MAX_LEVEL", HttpResponseError.Handling.OK_DIALOG, "the player is at its highest level");
			var training = Master.Database.ConfigTraining;

			int xp = 0, inheritance = 0;
			foreach (var partner in partners)
			{
				int gain = PartnerXp(target, partner);
				xp += gain;
				if (partner.id == target.id) inheritance += (int)(gain * training.configTrainingBase.inheritanceXpCoefficient);
			}
			xp = (int)(xp * TrainingEventCoefficient(ConfigTrainingEventType.XP_UP));
			int degree = !preview && random.NextDouble() * 100 < training.configTrainingBase.bigSuccessBasePercentage ? 1 : 0;
			if (degree == 1) xp *= 2;

			var trained = preview ? Torravan.JsonParser.DeepCopy(target) : target;
			if (!preview)
			{
				user.Spend(ConfigCostType.TRAINING, TrainingCost(target, partners.Count));
				Remove(user, partners);
			}
			int before = trained.level;
			int maxExperience = LevelExperience(trained.rarity, rarity.maxLevel);
			trained.experience = Math.Min(trained.experience + xp + inheritance, maxExperience);
			while (trained.level < rarity.maxLevel && LevelExperience(trained.rarity, trained.level + 1) <= trained.experience) trained.level++;
			Grow(trained);
			if (!preview) RefreshDecks(user);
			return new PlayerTrainingOutDto
			{
				foxUser = user.Fox, trainedPlayer = trained, degreeOfSuccess = degree, gainedXp = xp, inheritanceBonusXp = inheritance,
				levelUpCount = trained.level - before, skillLevelUpCount = 0,
			};
		}

		/// <summary>
		/// A player at its rarity's highest level, fed reqNumForEvolution partners of the same stars at their
		/// highest level, moves to the next rarity at level 1; a failure costs it evolutionFailedLevelPenaltyPerc
		/// of its levels. The partners are used up either way.
		/// </summary>
		[Service(HttpCommand.player_evolve)]
		BaseDto Evolve(Call call)
		{
			var input = call.Input<PlayerTrainingInDto>();
			var user = call.User;
			var target = Owned(user, input.trainedPlayerInventoryId);
			var partners = Partners(user, target, input.usedPlayersInventoryId);
			var rarity = Rarity(target.rarity);
			var next = Master.Database.ConfigCardTable.configRarity.Where(r => r.stars == rarity.stars + 1).OrderBy(r => r.id).FirstOrDefault();
			if (next == null || target.level != rarity.maxLevel)
				throw new ServiceError("PLAYER_NOT_EVOLVABLE", HttpResponseError.Handling.OK_DIALOG, "only a player at its highest level below the highest rarity evolves");
			if (partners.Count != rarity.reqNumForEvolution || partners.Any(p => Rarity(p.rarity).stars != rarity.stars || p.level != Rarity(p.rarity).maxLevel))
				throw new ServiceError("INVALID_PARTNERS", HttpResponseError.Handling.OK_DIALOG, rarity.reqNumForEvolution + " partners of the same rarity at their highest level are needed");
			var bonus = Master.Database.ConfigTraining.configTrainingRarityBonus.FirstOrDefault(b => b.rarity == target.rarity);
			int cost = bonus == null ? 0 : (int)Math.Ceiling(bonus.evolutionBaseValue * rarity.maxLevel * TrainingEventCoefficient(ConfigTrainingEventType.RarityEvolutionCost));
			user.Spend(ConfigCostType.TRAINING, cost);
			Remove(user, partners);

			// The chance is the mean of the partners' coefficients: a partner that is the same player counts more.
			double chance = bonus == null ? 1 : partners.Average(p => (double)(p.id == target.id ? bonus.evolutionCoeffSameFifaId : bonus.evolutionCoeffDifferentFifaId));
			bool success = random.NextDouble() < chance;
			if (success)
			{
				target.rarity = next.id;
				target.level = 1;
				target.experience = 0;
			}
			else
			{
				int penalty = bonus == null ? 0 : (target.level - 1) * bonus.evolutionFailedLevelPenaltyPerc / 100;
				target.level -= penalty;
				target.experience = LevelExperience(target.rarity, target.level);
			}
			Grow(target);
			RefreshDecks(user);
			return new PlayerEvolutionOutDto { foxUser = user.Fox, trainedPlayer = target, success = success, consumedTp = cost };
		}

		/// <summary>
		/// The material, the same player, is used up; with the chance the client shows the target gains a
		/// rebirth (count 1), else by the failure weights nothing happens (0) or it loses one (-1).
		/// </summary>
		[Service(HttpCommand.player_rebirth)]
		BaseDto Rebirth(Call call)
		{
			var input = call.Input<PlayerRebirthInDto>();
			var user = call.User;
			var target = Owned(user, input.targetPlayerInventoryId);
			var material = Partners(user, target, new List<int> { input.materialPlayerInventoryId }).Single();
			var training = Master.Database.ConfigTraining;
			var stars = Rarity(target.rarity).stars;
			if (material.id != target.id) throw new ServiceError("INVALID_PARTNERS", HttpResponseError.Handling.OK_DIALOG, "the material must be the same player");
			if (target.rebirths >= training.configRebirthParameters.maxRebirth || !Master.Database.ConfigCardTable.configGrowthType.Any(g => g.id == Rarity(target.rarity).growthTypeId && g.rebirthable))
				throw new ServiceError("PLAYER_NOT_REBIRTHABLE", HttpResponseError.Handling.OK_DIALOG, "the player can not be reborn again");

			int cost = (int)Math.Ceiling(training.configRebirthCostStarsCoefficient.Last(c => c.stars == stars).coefficient
				* training.configRebirthCostGradeCoefficient.Last(c => c.grade == target.rebirths + 1).coefficient
				* TrainingEventCoefficient(ConfigTrainingEventType.TRAINING_POINT_LIMITBREAK_CHEAPER));
			float chance = Math.Min(training.configRebirthMaterialStarsCoefficient.Last(c => c.stars == Rarity(material.rarity).stars).coefficient
				* training.configRebirthMaterialGradeCoefficient.Last(c => c.grade == material.rebirths).coefficient
				/ (training.configRebirthTargetStarsCoefficient.Last(c => c.stars == stars).coefficient
				* training.configRebirthTargetGradeCoefficient.Last(c => c.grade == target.rebirths).coefficient), 1f);
			chance = (float)Math.Round(chance, 3);
			user.Spend(ConfigCostType.TRAINING, cost);
			Remove(user, new List<Player> { material });

			int count;
			if (random.NextDouble() < chance) count = 1;
			else
			{
				var weights = training.configRebirthParameters;
				int total = weights.failureWeight + weights.massiveFailureWeight;
				count = total > 0 && random.Next(total) < weights.massiveFailureWeight ? -1 : 0;
			}
			target.rebirths = Math.Max(0, target.rebirths + count);
			Grow(target);
			RefreshDecks(user);
			return new PlayerRebirthOutDto { foxUser = user.Fox, targetPlayer = target, count = count };
		}

		/// <summary>The players leave the inventory for training points (per rarity and level, plus their mastered kadais) and a chance of bonus items.</summary>
		[Service(HttpCommand.player_transfer)]
		BaseDto Transfer(Call call)
		{
			var input = call.Input<PlayerTransferInDto>();
			var user = call.User;
			var players = Partners(user, null, input.transferedPlayersInventoryId);
			var transfer = Master.Database.ConfigTransfer;
			var events = Server.Events.ToClient().transferEvents;
			float coefficient = events != null && events.Count > 0 ? events[0].coefficient : 1f;
			int points = 0;
			var bonusItems = new List<int>();
			foreach (var player in players)
			{
				var rarity = Rarity(player.rarity);
				var row = transfer.configTransferTrainingPoints.FirstOrDefault(t => t.raretyLevel == rarity.stars);
				if (row == null) throw new ServiceError("PLAYER_NOT_TRANSFERABLE", HttpResponseError.Handling.OK_DIALOG, "no transfer points for rarity " + rarity.stars);
				points += (int)((row.baseTP + player.level * row.bonusPerLv + KadaiBonus(player)) * coefficient);
				foreach (var drop in transfer.configTransferDropRate.Where(d => d.rarety == player.rarity && d.growthType == rarity.growthTypeId))
				{
					if (random.Next(100) >= drop.dropRate) continue;
					var group = transfer.configTransferBonusItem.Where(b => b.group == drop.group).ToList();
					int roll = random.Next(Math.Max(1, group.Sum(b => b.weight)));
					foreach (var item in group)
					{
						if ((roll -= item.weight) >= 0) continue;
						bonusItems.Add(item.itemId);
						break;
					}
				}
			}
			Remove(user, players);
			user.Fox.points.training += points;
			foreach (var itemId in bonusItems) user.AddItem(itemId, 1);
			return new PlayerTransferOutDto { foxUser = user.Fox, bonusItems = bonusItems };
		}

		static Player Owned(GameUser user, int inventoryId)
		{
			Player player;
			if (!user.Fox.players.playersByInventoryId.TryGetValue(inventoryId, out player))
				throw new ServiceError("PLAYER_NOT_OWNED", HttpResponseError.Handling.OK_DIALOG, "no player with inventory id " + inventoryId);
			return player;
		}

		/// <summary>The players to use up: owned, each once, not the target and in no deck.</summary>
		static List<Player> Partners(GameUser user, Player target, List<int> inventoryIds)
		{
			var ids = inventoryIds ?? new List<int>();
			if (ids.Count == 0 || ids.Distinct().Count() != ids.Count)
				throw new ServiceError("INVALID_PARTNERS", HttpResponseError.Handling.OK_DIALOG, "each player is chosen once");
			var inDecks = new HashSet<int>(user.Fox.players.decks.Values.SelectMany(d => d.playersInvIdToPositions.Keys.Concat(d.substitutesByInvId ?? new List<int>())));
			var players = ids.Select(id => Owned(user, id)).ToList();
			if (players.Any(p => p == target || inDecks.Contains(p.inventoryId)))
				throw new ServiceError("PLAYER_IN_DECK", HttpResponseError.Handling.OK_DIALOG, "a player in a deck or the trained player can not be used up");
			return players;
		}

		static void Remove(GameUser user, IEnumerable<Player> players)
		{
			foreach (var player in players) user.Fox.players.playersByInventoryId.Remove(player.inventoryId);
		}

		/// <summary>Works the decks' stats out again after their players changed.</summary>
		static void RefreshDecks(GameUser user)
		{
			foreach (var deck in user.Fox.players.decks.Values.ToList()) user.PutDeck(deck);
		}

		ConfigRarity Rarity(int id)
		{
			var rarity = Master.Database.ConfigCardTable.configRarity.FirstOrDefault(r => r.id == id);
			if (rarity == null) throw new ServiceError("INVALID_RARITY", HttpResponseError.Handling.OK_DIALOG, "no rarity " + id);
			return rarity;
		}

		/// <summary>The experience a player of that rarity has on reaching the level.</summary>
		int LevelExperience(int rarity, int level)
		{
			var row = Master.Database.ConfigCardTable.configCardLevelsPerRarity.FirstOrDefault(l => l.rarity == rarity && l.level == level);
			return row == null ? 0 : row.experience;
		}

		float TrainingEventCoefficient(ConfigTrainingEventType type)
		{
			float coefficient = 1f;
			foreach (var e in Server.Events.ToClient().trainingEvents ?? new List<ClientTrainingEvent>())
				if (e.eventType == type) coefficient *= e.coefficient;
			return coefficient;
		}

		/// <summary>round(level * tpCoefficientByLevel) per partner, times the rarity's tpExtraCoefficient and the events'.</summary>
		int TrainingCost(Player target, int partners)
		{
			var training = Master.Database.ConfigTraining;
			int perPartner = (int)Math.Round(target.level * training.configTrainingBase.tpCoefficientByLevel);
			var bonus = training.configTrainingRarityBonus.LastOrDefault(b => b.rarity == target.rarity);
			float cost = perPartner * partners * (bonus != null ? bonus.tpExtraCoefficient : 1f) * TrainingEventCoefficient(ConfigTrainingEventType.ConfigTrainingEventType_normal);
			return (int)Math.Round(cost, MidpointRounding.ToEven);
		}

		/// <summary>A partner gives minXp..maxXp of its rarity by its level (a coach its coachXp), more for the same position group.</summary>
		int PartnerXp(Player target, Player partner)
		{
			var training = Master.Database.ConfigTraining;
			var bonus = training.configTrainingRarityBonus.First(b => b.rarity == partner.rarity);
			var config = Master.Player(partner.id);
			double xp;
			if (config.playerItemType == ConfigPlayerItemType.maxWfExp) return target.level >= Rarity(target.rarity).maxLevel ? 0 : Rarity(target.rarity).maxLevel;
			if (PlayerProxy.isPlayerCoach(config)) xp = bonus.coachXp;
			else
			{
				int maxLevel = Rarity(partner.rarity).maxLevel;
				xp = Math.Floor(bonus.minXp + (bonus.maxXp - bonus.minXp) * ((partner.level - 1) / (float)(maxLevel - 1)));
			}
			// As the client reckons it: some position group holds both primary positions among its subgroup ids.
			var formation = Master.Database.ConfigFormation;
			int targetPosition = Master.Player(target.id).position1;
			foreach (var g in formation.configPlayerPositionGroup)
			{
				var subGroups = formation.configPlayerPositionSubGroup.Where(s => s.groupId == g.id).Select(s => s.id).ToList();
				if (!subGroups.Contains(targetPosition)) continue;
				if (subGroups.Contains(config.position1))
				{
					xp *= training.configTrainingBase.xpCoefficientBySamePosition;
					break;
				}
			}
			return (int)Math.Floor(xp);
		}

		/// <summary>The transfer points of the player's mastered kadais (the first row of each kadai's rarity).</summary>
		int KadaiBonus(Player player)
		{
			var kadais = (player.kadais ?? new Dictionary<int, Kadai>()).Values.Concat((player.kadaiSkills ?? new Dictionary<int, Kadai>()).Values).ToList();
			if (player.inTrainingKadai != null) kadais.Add(player.inTrainingKadai);
			int bonus = 0;
			foreach (var kadai in kadais.Where(k => k.achieved))
			{
				var item = Master.Database.ConfigKadaiSystem.configKadaiItem.FirstOrDefault(i => i.id == kadai.id);
				var row = item == null ? null : Master.Database.ConfigTransfer.configTransferKadaiTrainingPoints.FirstOrDefault(t => t.raretyId == item.rarity);
				if (row != null) bonus += row.masterBonusTP;
			}
			return bonus;
		}

		/// <summary>
		/// Sets the player's base parameters for its level and rarity (from% of the way from the ConfigPlayer init
		/// to max value at level 1, to% at the rarity's highest level) and its parameters: the base raised by the
		/// rebirth effect (percent, floored) of the grade it has reached, as the rebirth screen previews it.
		/// </summary>
		void Grow(Player player)
		{
			var config = Master.Player(player.id);
			var rarity = Rarity(player.rarity);
			float along = rarity.maxLevel > 1 ? (player.level - 1) / (float)(rarity.maxLevel - 1) : 1f;
			float percent = rarity.from + (rarity.to - rarity.from) * along;
			var effect = Master.Database.ConfigTraining.configRebirthEffect.LastOrDefault(e => e.grade == player.rebirths);
			float coefficient = effect == null ? 0f : effect.coefficient / 100f;
			var bases = new Dictionary<ConfigPlayerPrimaryParameter, int>();
			var parameters = new Dictionary<ConfigPlayerPrimaryParameter, int>();
			Action<ConfigPlayerPrimaryParameter, int, int> set = (p, init, max) =>
			{
				bases[p] = init + (int)Math.Round((max - init) * percent / 100f);
				parameters[p] = bases[p] + (int)Math.Floor(bases[p] * coefficient);
			};
			set(config.param1, config.param1Init, config.param1Max);
			set(config.param2, config.param2Init, config.param2Max);
			set(config.param3, config.param3Init, config.param3Max);
			set(config.param4, config.param4Init, config.param4Max);
			set(config.param5, config.param5Init, config.param5Max);
			player.baseParameters.parameters = bases;
			player.baseParameters.paramsSum = bases.Values.Sum();
			player.parameters.parameters = parameters;
			player.parameters.paramsSum = parameters.Values.Sum();
			player.potentialRating = player.parameters.paramsSum / parameters.Count;
		}
	}
}
