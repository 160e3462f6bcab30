// Game server stand-in: the gacha (gacha_draw). The events it draws from are the server's EventCatalog.
using System;
using System.Collections.Generic;
using System.Linq;
using FOX3api;

namespace GameServer
{
	public class GachaServices : ServiceSet
	{
		readonly Random random = new Random();

		[Service(HttpCommand.gacha_draw)]
		BaseDto Draw(Call call)
		{
			var input = call.Input<GachaDrawInDto>();
			var user = call.User;
			var gacha = Server.Events.FindGacha(input.sheetId, input.eventId);
			long now = Server.Now();
			if (gacha == null || now < gacha.eventMeta.start || now > gacha.eventMeta.end)
				throw new ServiceError("EVENT_NOT_ACTIVE", HttpResponseError.Handling.CUSTOM, "this scout is not open");
			var meta = gacha.metas[0];
			int count = meta.drawMax > 0 ? meta.drawMax : 1;
			// A retry gacha (retryCount > 0) holds its cards until they are accepted; a retry draws
			// them again for free while retries are left.
			var pending = user.Fox.gacha.retryGacha;
			if (input.retry)
			{
				if (pending == null || pending.gachaId != gacha.id || pending.remainingCount <= 0)
					throw new ServiceError("RETRY_NOT_AVAILABLE", HttpResponseError.Handling.OK_DIALOG, "no retry is left for this draw");
			}
			else
			{
				if (pending != null)
					throw new ServiceError("RETRY_GACHA_PENDING", HttpResponseError.Handling.OK_DIALOG, "the last draw waits to be accepted");
				if (user.Fox.players.playersByInventoryId.Count + count > user.Fox.players.maxInventorySize)
					throw new ServiceError("INVENTORY_FULL", HttpResponseError.Handling.OK_DIALOG, "the squad is full");
				user.Spend(meta.costType, meta.costAmount, meta.costTicketType);
			}

			var pool = meta.drawGroupIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
			var dto = new GachaDrawOutDto { players = new List<PlayerReturnType>(), animationEffects = new List<GachaAnimationEffect>(), animationId = meta.clientAnimationId ?? "", foxUser = user.Fox };
			for (int i = 0; i < count; i++)
			{
				int playerId = pool[random.Next(pool.Count)];
				// A scout paid with scout points draws one to four stars, any other two to five.
				int roll = random.Next(100);
				int rarity = (meta.costType == ConfigCostType.SCOUT ? 1 : 2) + (roll < 60 ? 0 : roll < 90 ? 1 : roll < 98 ? 2 : 3);
				if (meta.retryCount > 0)
					dto.players.Add(new PlayerReturnType { playerTypeId = playerId, player = Reward(playerId, rarity) });
				else
				{
					var player = user.AddPlayer(playerId, rarity);
					dto.players.Add(new PlayerReturnType
					{
						inventoryId = player.inventoryId,
						playerTypeId = player.id,
						player = new PlayerReward { playerId = player.id, level = player.level, rarity = player.rarity, potentialRating = player.potentialRating, skillLevel = 1, parameters = player.parameters },
					});
				}
				// The draw's show: rarer cards come in more shining balls and special colours.
				string colour = rarity >= 5 ? "special_2" : rarity >= 4 ? "special_1" : "standard";
				dto.animationEffects.Add(new GachaAnimationEffect { playerId = playerId, shinyBallCount = rarity, lastBallColor = colour, billboardColor = colour });
				Server.Log("gacha " + gacha.id + ": player " + playerId + " (rarity " + rarity + ") to " + user.ClientId);
			}
			if (meta.retryCount > 0)
			{
				var retry = new RetryGacha { gachaId = gacha.id, drawnPlayers = dto.players, remainingCount = input.retry ? pending.remainingCount - 1 : meta.retryCount };
				user.Fox.gacha.retryGacha = retry;
				dto.retryGacha = retry;
			}
			Blank.Fill(dto, false);
			return dto;
		}

		// A drawn card not yet in the squad, at level 1 with the player's initial parameters.
		PlayerReward Reward(int playerId, int rarity)
		{
			var c = Master.Player(playerId);
			return new PlayerReward { playerId = playerId, level = 1, rarity = rarity, potentialRating = c.initialRating, skillLevel = 1, parameters = GameUser.InitialParameters(c) };
		}
	}
}
