// Game server stand-in: the shop (buy_item, buy_bundle, apply_receipt), the point exchange
// (exchange_points), the point transfer from an earlier game's account (get_transfer_event_reward)
// and the acceptance of a retry gacha's cards (gacha_retry_accept_card).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using FOX3api;
using Newtonsoft.Json.Linq;

namespace GameServer
{
	public class ShopServices : ServiceSet
	{
		// Store orders already turned into coins: a receipt is applied once.
		readonly HashSet<string> appliedOrders = new HashSet<string>();

		[Service(HttpCommand.buy_item)]
		BaseDto BuyItem(Call call)
		{
			var input = call.Input<BuyItemInDto>();
			var user = call.User;
			var item = Master.Database.ConfigShops.configShopItem.FirstOrDefault(i => i.id == input.itemId && i.shopId == input.shopId);
			if (item == null) throw new ServiceError("ITEM_NOT_FOUND", HttpResponseError.Handling.OK_DIALOG, "the shop does not sell this");
			user.Spend(ConfigCostType.COINS, item.price);
			user.AddItem(item.gameItemId, 1);
			return Blank.Fill(new BuyItemOutDto { itemId = input.itemId, shopId = input.shopId, foxUser = user.Fox }, false);
		}

		[Service(HttpCommand.buy_bundle)]
		BaseDto BuyBundle(Call call)
		{
			var input = call.Input<BuyBundleInDto>();
			var user = call.User;
			var bundle = Server.Events.ShopBundles.FirstOrDefault(b => b.id == input.bundleId);
			long now = Server.Now();
			if (bundle == null || now < bundle.eventMeta.start || now > bundle.eventMeta.end)
				throw new ServiceError("EVENT_NOT_ACTIVE", HttpResponseError.Handling.OK_DIALOG, "this bundle is not on sale");
			Dictionary<int, JsonPair<long, int>> limits;
			if (!user.Fox.eventStatus.shopEventLimits.TryGetValue(bundle.id, out limits))
				user.Fox.eventStatus.shopEventLimits[bundle.id] = limits = new Dictionary<int, JsonPair<long, int>>();
			JsonPair<long, int> bought;
			if (!limits.TryGetValue(bundle.id, out bought)) limits[bundle.id] = bought = new JsonPair<long, int>();
			if (bundle.limit > 0 && bought.right >= bundle.limit)
				throw new ServiceError("PURCHASE_LIMIT_REACHED", HttpResponseError.Handling.OK_DIALOG, "this bundle is sold out");
			user.Spend(ConfigCostType.COINS, bundle.price);
			foreach (var included in bundle.bundleItems) user.AddItem(included.itemId, included.amount);
			bought.left = now;
			bought.right++;
			return Blank.Fill(new BuyBundleOutDto { includedItems = bundle.bundleItems, foxUser = user.Fox }, false);
		}

		// A paid store order: the signed purchase data names the product and carries the receipt
		// as its purchase token; its coins go to the user once.
		[Service(HttpCommand.apply_receipt)]
		BaseDto ApplyReceipt(Call call)
		{
			var input = call.Input<ApplyReceiptInputDto>();
			var user = call.User;
			JObject purchase;
			try { purchase = JObject.Parse(input.googleSignedData ?? ""); }
			catch (Exception) { throw new ServiceError("INVALID_RECEIPT", HttpResponseError.Handling.OK_DIALOG, "the purchase data can't be read"); }
			string orderId = (string)purchase["orderId"];
			string sku = (string)purchase["productId"];
			if (string.IsNullOrEmpty(input.receipt) || (string)purchase["purchaseToken"] != input.receipt || string.IsNullOrEmpty(orderId))
				throw new ServiceError("INVALID_RECEIPT", HttpResponseError.Handling.OK_DIALOG, "the receipt does not match the purchase");
			var product = Master.Database.ConfigStore.configGoogleItem.FirstOrDefault(g => g.id == sku);
			var coins = product == null ? null : Master.Database.ConfigItems.configCurrencyItem.FirstOrDefault(c => c.id == product.gameItemId);
			if (coins == null) throw new ServiceError("INVALID_RECEIPT", HttpResponseError.Handling.OK_DIALOG, "no product " + sku);
			if (!appliedOrders.Add(orderId)) throw new ServiceError("RECEIPT_ALREADY_APPLIED", HttpResponseError.Handling.OK_DIALOG, "this order was already applied");
			user.Fox.bank.googleBalance += coins.amount;
			Server.Log("receipt " + orderId + ": " + coins.amount + " coins to " + user.ClientId);
			return Blank.Fill(new ApplyReceiptOutputDto { item = coins, bonusAmount = 0, omakeItems = new List<int>(), foxUser = user.Fox }, false);
		}

		[Service(HttpCommand.exchange_points)]
		BaseDto ExchangePoints(Call call)
		{
			var input = call.Input<ExchangePointsInDto>();
			var user = call.User;
			var exchange = Server.Events.PointExchanges.FirstOrDefault(e => e.id == input.eventId);
			long now = Server.Now();
			if (exchange == null || now < exchange.eventMeta.start || now > exchange.eventMeta.end)
				throw new ServiceError("EVENT_NOT_ACTIVE", HttpResponseError.Handling.OK_DIALOG, "this exchange is over");
			var entry = exchange.items.FirstOrDefault(i => i.itemId == input.itemId);
			if (entry == null) throw new ServiceError("ITEM_NOT_FOUND", HttpResponseError.Handling.OK_DIALOG, "this exchange has no item " + input.itemId);
			var counts = BuyCounts(user, exchange.id);
			JsonCompatibleMutableInt bought;
			if (!counts.TryGetValue(entry.itemId, out bought)) counts[entry.itemId] = bought = new JsonCompatibleMutableInt();
			if (entry.limit > 0 && bought.value >= entry.limit)
				throw new ServiceError("EXCHANGE_LIMIT_REACHED", HttpResponseError.Handling.OK_DIALOG, "no more of this item");
			var points = EventPoints(user, exchange.targetEventId);
			if (points.left.value < entry.cost)
				throw new ServiceError("INSUFFICIENT_POINTS_BALANCE", HttpResponseError.Handling.OK_DIALOG, "not enough points");
			points.left.value -= entry.cost;
			user.AddItem(entry.itemId, 1);
			bought.value++;
			ConfigItem boughtItem = (ConfigItem)Master.Database.ConfigItems.configRecoveryItem.FirstOrDefault(i => i.id == entry.itemId)
				?? Master.Database.ConfigItems.configGachaTicketItem.FirstOrDefault(i => i.id == entry.itemId);
			return Blank.Fill(new ExchangePointsOutDto { boughtItem = boughtItem, pointsExchangeStatus = ExchangeStatus(Server, user), foxUser = user.Fox }, false);
		}

		/// <summary>What is left to exchange of each item of each running point exchange (LoginOutDto.pointsExchangeStatus).</summary>
		public static List<PointExchangeStatus> ExchangeStatus(Server server, GameUser user)
		{
			var result = new List<PointExchangeStatus>();
			foreach (var exchange in server.Events.PointExchanges)
			{
				var counts = BuyCounts(user, exchange.id);
				var status = new PointExchangeStatus { exchangeEventId = exchange.id, itemsStatus = new List<ItemBuyCount>() };
				foreach (var entry in exchange.items)
				{
					JsonCompatibleMutableInt bought;
					int done = counts.TryGetValue(entry.itemId, out bought) ? bought.value : 0;
					status.itemsStatus.Add(new ItemBuyCount { id = entry.itemId, remainingCount = entry.limit > 0 ? Math.Max(0, entry.limit - done) : 0 });
				}
				result.Add(status);
			}
			return result;
		}

		static Dictionary<int, JsonCompatibleMutableInt> BuyCounts(GameUser user, int exchangeId)
		{
			Dictionary<int, JsonCompatibleMutableInt> counts;
			if (!user.Fox.eventStatus.eventItemBuyCount.TryGetValue(exchangeId, out counts))
				user.Fox.eventStatus.eventItemBuyCount[exchangeId] = counts = new Dictionary<int, JsonCompatibleMutableInt>();
			return counts;
		}

		/// <summary>The user's points of an event: left what is held, right all ever earned.</summary>
		public static JsonPair<JsonCompatibleMutableInt, JsonCompatibleMutableInt> EventPoints(GameUser user, int eventId)
		{
			JsonPair<JsonCompatibleMutableInt, JsonCompatibleMutableInt> points;
			if (!user.Fox.eventStatus.eventPoints.TryGetValue(eventId, out points))
			{
				points = new JsonPair<JsonCompatibleMutableInt, JsonCompatibleMutableInt> { left = new JsonCompatibleMutableInt(), right = new JsonCompatibleMutableInt() };
				user.Fox.eventStatus.eventPoints[eventId] = points;
			}
			return points;
		}

		// Moves the points of an earlier game's account (id and password) into the points of the
		// running transfer's target event; an account moves once.
		[Service(HttpCommand.get_transfer_event_reward)]
		BaseDto TransferPoints(Call call)
		{
			var input = call.Input<TransferPointsInDto>();
			var user = call.User;
			long now = Server.Now();
			var transfer = Server.Events.PointTransfers.FirstOrDefault(t => now >= t.eventMeta.start && now <= t.eventMeta.end);
			if (transfer == null) throw new ServiceError("EVENT_NOT_ACTIVE", HttpResponseError.Handling.CUSTOM, "no point transfer is running");
			var account = EarlierAccounts.Of(Server).Find(input.originUid);
			if (account == null || account.Password != input.password)
				throw new ServiceError("DEVICE_TRANSFER_PASSWORD_MISMATCH", HttpResponseError.Handling.CUSTOM, "no account with this id and password");
			if (account.TransferredTo != null)
				throw new ServiceError("ALREADY_TRANSFERRED", HttpResponseError.Handling.CUSTOM, "this account was already transferred");
			var points = EventPoints(user, transfer.targetId);
			points.left.value += account.Points;
			points.right.value += account.Points;
			account.TransferredTo = user.ClientId;
			Server.Log("transfer " + input.originUid + ": " + account.Points + " points to " + user.ClientId);
			var reward = Blank.Fill(new PlayersAndItemsReward(), false);
			reward.eventPoints.Add(new EventPoint { eventId = transfer.targetId, basePoints = account.Points, newPoints = account.Points, points = points.left.value, totalPoints = points.right.value, items = new List<int>(), players = new List<PlayerReturnType>() });
			var dto = new TransferPointsOutDto { rewards = new Dictionary<int, PlayersAndItemsReward> { { transfer.eventMeta.eventId, reward } }, foxUser = user.Fox };
			return Blank.Fill(dto, false);
		}

		// The cards a retry gacha drew last go into the squad; the retries end.
		[Service(HttpCommand.gacha_retry_accept_card)]
		BaseDto AcceptRetryGacha(Call call)
		{
			var user = call.User;
			var retry = user.Fox.gacha.retryGacha;
			if (retry == null) throw new ServiceError("RETRY_GACHA_NOT_FOUND", HttpResponseError.Handling.OK_DIALOG, "there is no draw to accept");
			foreach (var drawn in retry.drawnPlayers)
			{
				var player = user.AddPlayer(drawn.playerTypeId, drawn.player.rarity, Math.Max(1, drawn.player.level));
				drawn.inventoryId = player.inventoryId;
			}
			user.Fox.gacha.retryGacha = null;
			Server.Log("retry gacha " + retry.gachaId + ": " + retry.drawnPlayers.Count + " players accepted by " + user.ClientId);
			return new TokenOutputDto();
		}
	}

	/// <summary>The accounts of the earlier game whose points a point transfer moves (the world adds one).</summary>
	public class EarlierAccounts
	{
		static readonly ConditionalWeakTable<Server, EarlierAccounts> all = new ConditionalWeakTable<Server, EarlierAccounts>();

		readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();

		public static EarlierAccounts Of(Server server) { return all.GetValue(server, s => new EarlierAccounts()); }

		public class Account
		{
			public string Password;
			public int Points;
			public string TransferredTo;
		}

		public Account Add(string id, string password, int points)
		{
			lock (accounts) return accounts[id] = new Account { Password = password, Points = points };
		}

		public Account Find(string id)
		{
			Account account;
			lock (accounts) return id != null && accounts.TryGetValue(id, out account) ? account : null;
		}
	}
}
