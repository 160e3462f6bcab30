// Game server stand-in: the small world the server starts with, so that a new user reaches every job
// with the game's screens alone: other managers with their teams (the first asks each new user to be
// friends), issued serial codes and an earlier game's account for the point transfer. The start prints
// what a player needs to type, with the retryable scout, the coins to be had in play and what an evolution takes.
using System;
using System.Collections.Generic;
using System.Linq;
using FOX3api;

namespace GameServer
{
	public class World
	{
		readonly Server server;

		internal World(Server server)
		{
			this.server = server;
			var random = new Random();
			Managers = new List<GameUser>();
			string[] names = { "Alex Ward", "Rio Banks", "Sam Cole" };
			for (int i = 0; i < names.Length; i++)
			{
				var manager = server.Users.Create(names[i], 1, "world-" + (i + 1));
				manager.Fox.profile.clubName = names[i].Split(' ')[1] + " United";
				League.GainExperience(server, manager, 300 * (i + 1));
				Managers.Add(manager);
				// Each team plays a star of its own (1014-1016); the player of that role goes to the bench.
				var star = manager.AddPlayer(1014 + i, 3 + i);
				var deck = manager.Fox.players.decks[1];
				var spot = deck.playersInvIdToPositions.First(p => MasterData.RoleOf(p.Value) == MasterData.RoleOf(server.Master.Player(star.id).position1));
				deck.playersInvIdToPositions.Remove(spot.Key);
				deck.playersInvIdToPositions[star.inventoryId] = spot.Value;
				deck.substitutesByInvId.Add(spot.Key);
				manager.PutDeck(deck);
				server.Log("manager " + manager.ClientId + " " + names[i] + " (" + manager.Fox.profile.clubName + ", level " + manager.Fox.level + "): deck 1 with " + server.Master.Player(star.id).name + ", rating " + deck.teamRating
					+ (manager == Asker ? "; asks each new manager to be friends" : ""));
			}

			var campaign = server.Events.Home.SerialCodes[0];
			SerialCodes = new List<string>();
			for (int i = 0; i < 3; i++)
			{
				SerialCodes.Add(server.Events.Home.IssueCode(campaign.id));
				server.Log("serial code " + SerialCodes[i] + ": " + campaign.titleText + " (present: " + ItemName(campaign.configId) + ")");
			}

			EarlierId = "F2-" + random.Next(100000, 1000000);
			EarlierPassword = new string(Enumerable.Range(0, 8).Select(_ => "abcdefghjkmnpqrstuvwxyz23456789"[random.Next(31)]).ToArray());
			EarlierPoints = 250;
			EarlierAccounts.Of(server).Add(EarlierId, EarlierPassword, EarlierPoints);
			server.Log("earlier-game account " + EarlierId + ", password " + EarlierPassword + ": " + EarlierPoints + " points for " + server.Events.PointTransfers[0].titleText);

			foreach (var gacha in server.Events.GachaEvents.Where(g => g.metas[0].retryCount > 0))
				server.Log("scout " + gacha.metas[0].titleText + ": a draw can be retried " + gacha.metas[0].retryCount + " time(s)");
			foreach (var ev in server.Events.Home.Achievements)
				foreach (var stage in ev.stages.Values.Where(s => server.Master.Database.ConfigItems.configCurrencyItem.Any(c => c.id == s.rewardId)))
					server.Log("achievement " + ev.titleText + " (" + stage.description + "): " + ItemName(stage.rewardId));

			// What an evolution of the lowest rarity takes, and where its players come from.
			var cards = server.Master.Database.ConfigCardTable;
			var lowest = cards.configRarity.OrderBy(r => r.stars).First();
			int top = cards.configCardLevelsPerRarity.First(l => l.rarity == lowest.id && l.level == lowest.maxLevel).experience;
			server.Log("evolution of a " + lowest.stars + "-star player at level " + lowest.maxLevel + ": " + lowest.reqNumForEvolution + " partners of " + lowest.stars + " star at level " + lowest.maxLevel
				+ " from outside the decks; a " + lowest.stars + "-star player has " + top + " experience at level " + lowest.maxLevel + ", and a training partner gives " + server.Master.Database.ConfigTraining.configTrainingRarityBonus.Min(b => b.minXp)
				+ " or more; " + string.Join(" and ", server.Events.GachaEvents.Where(g => g.metas[0].costType == ConfigCostType.SCOUT).Select(g => g.metas[0].titleText)) + " draw players of one to four stars, one star 60 times in 100");
		}

		/// <summary>The other managers, each with the initial team and a star in deck 1.</summary>
		public List<GameUser> Managers { get; private set; }

		/// <summary>The manager who asks each new user to be friends.</summary>
		public GameUser Asker { get { return Managers[0]; } }

		/// <summary>Codes of the serial code campaign, unused.</summary>
		public List<string> SerialCodes { get; private set; }

		public string EarlierId { get; private set; }

		public string EarlierPassword { get; private set; }

		public int EarlierPoints { get; private set; }

		/// <summary>What the world does for a new user (create_user): the asker's friend request.</summary>
		public void Welcome(GameUser user)
		{
			Friendships.Of(server).Set(Asker, user, FriendStatus.REQUEST_SENT);
		}

		string ItemName(int itemId)
		{
			var items = server.Master.Database.ConfigItems;
			return ((IEnumerable<ConfigItem>)items.configRecoveryItem).Concat(items.configGachaTicketItem).Concat(items.configCurrencyItem).First(i => i.id == itemId).description;
		}
	}
}
