// Game server stand-in: the events the server runs now (get_events), built in code: three gachas, one
// paid with scout points, one with coins, and one with scout points whose draw can be retried once. A
// gacha meta's drawGroupIds is, on this server, the comma-separated ConfigPlayer ids it draws from.
using System.Collections.Generic;
using System.Linq;
using FOX3api;

namespace GameServer
{
	public class EventCatalog
	{
		readonly Server server;

		internal EventCatalog(Server server)
		{
			this.server = server;
			GachaEvents = new List<ClientGachaEvent>();
			GachaGroups = new Dictionary<int, GachaEventGroupDetail>();
			AddGacha(1, 5001, "Scout Gacha", ConfigGachaCategoryType.POINTS, ConfigCostType.SCOUT, 100, "1012,1013,1014,1015,1016", "1015,4");
			AddGacha(2, 5002, "Premium Gacha", ConfigGachaCategoryType.Standard, ConfigCostType.COINS, 50, "1015,1016", "1016,5");
			AddGacha(3, 5003, "Retry Scout", ConfigGachaCategoryType.POINTS, ConfigCostType.SCOUT, 100, "1012,1013,1014", "1012,2").metas[0].retryCount = 1;
			AddShopEvents();
			Home = new HomeEvents(server);
			Matches = new MatchEvents(server);
		}

		/// <summary>The event list's special matches and divergence event (Services/Events.cs).</summary>
		public MatchEvents Matches { get; private set; }

		/// <summary>The home's events: login campaign, achievements, serial codes (Services/Home.cs).</summary>
		public HomeEvents Home { get; private set; }

		public List<ClientGachaEvent> GachaEvents { get; private set; }

		public Dictionary<int, GachaEventGroupDetail> GachaGroups { get; private set; }

		/// <summary>A gacha (sheet id = id) in its own group (groupId = id) drawing one player of pool at a time.</summary>
		public ClientGachaEvent AddGacha(int id, int eventId, string title, ConfigGachaCategoryType category, ConfigCostType costType, int cost, string pool, string featured)
		{
			long now = server.Now();
			var meta = new GachaConfigMeta
			{
				id = id, costType = costType, costAmount = cost, drawMin = 1, drawMax = 1, drawGroupIds = pool,
				costText = cost + " " + costType, noCostText = "", numScoutsPossibleText = "", omakeDetailsTxt = "", pickupTeamIds = "", remainingTimeText = "",
				titleText = title, detailsText = title, goButtonText = "Scout",
				omakeItems = new List<int>(), limitType = ConfigLimitType.NONE,
			};
			var gacha = new ClientGachaEvent
			{
				id = id, groupId = id, isStep = false, isBoxGacha = false, totalSteps = 0,
				metas = new List<GachaConfigMeta> { meta },
				eventMeta = Images(new EventMeta { eventId = eventId, titleText = title, subtitleText = "", detailsText = title, start = now - 86400000L, end = now + 30L * 86400000L, gateOpen = now - 86400000L, gateClose = now + 30L * 86400000L, priority = id, eventListType = ConfigEventListType.STANDARD }),
			};
			GachaEvents.Add(gacha);
			GachaGroups[id] = new GachaEventGroupDetail
			{
				id = id, categoryType = category, gachaMetaIds = new List<int> { id }, featuredPlayerIdAndRarity = new List<string> { featured },
				showScoutTop = true, showScoutBanner = true, scoutTopPriority = id, showHomeButton = false, showHomeTop = false,
				background = "", eyeCatcher = "", webview = "",
				bannerImage = server.BaseUrl + "images/gacha/" + id + "_banner.png", buttonImage = server.BaseUrl + "images/gacha/" + id + "_button.png", topImage = server.BaseUrl + "images/gacha/" + id + "_top.png",
			};
			return gacha;
		}

		/// <summary>Point exchanges (id = what the client sends as eventId): items bought with the points of targetEventId.</summary>
		public List<ClientPointExchange> PointExchanges { get; private set; }

		/// <summary>Point transfers: points of an earlier game's account moved to the points of targetId.</summary>
		public List<ClientPointTransfer> PointTransfers { get; private set; }

		public List<ClientShopBundleEvent> ShopBundles { get; private set; }

		EventMeta Meta(int eventId, string title, int priority)
		{
			long now = server.Now();
			return Images(new EventMeta { eventId = eventId, titleText = title, subtitleText = "", detailsText = title, webview = "", start = now - 86400000L, end = now + 30L * 86400000L, gateOpen = now - 86400000L, gateClose = now + 30L * 86400000L, priority = priority, eventListType = ConfigEventListType.STANDARD });
		}

		/// <summary>An event's banner, button, event and top images: URLs this server answers (images/).</summary>
		internal EventMeta Images(EventMeta meta)
		{
			string image = server.BaseUrl + "images/events/" + meta.eventId;
			meta.bannerImage = image + "_banner.png";
			meta.buttonImage = image + "_button.png";
			meta.eventImage = image + "_event.png";
			meta.topImage = image + "_top.png";
			return meta;
		}

		// One point exchange (recovery items and a scout ticket for the points of event 6101), one
		// point transfer into those points, and one bundle sold for coins.
		void AddShopEvents()
		{
			PointExchanges = new List<ClientPointExchange>
			{
				new ClientPointExchange
				{
					id = 11, targetEventId = 6101, titleText = "Point Exchange", buttonText = "", exchangeId = "", pointsText = "",
					eventMeta = Meta(6001, "Point Exchange", 1),
					items = new List<ConfigExchange>
					{
						new ConfigExchange { id = "1", itemId = 1, cost = 50, limit = 3 },
						new ConfigExchange { id = "2", itemId = 11, cost = 200, limit = 0 },
					},
				},
			};
			PointTransfers = new List<ClientPointTransfer>
			{
				new ClientPointTransfer { id = 21, targetId = 6101, titleText = "Point Transfer", eventMeta = Meta(6201, "Point Transfer", 1) },
			};
			ShopBundles = new List<ClientShopBundleEvent>
			{
				new ClientShopBundleEvent
				{
					id = 6301, titleText = "Starter Bundle", detailsText = "Recovery items and a scout ticket", price = 30, priceType = ConfigShopCostType.SoccerCoin, limit = 1, filterGroupId = 0,
					eyeCatcher = "", discountText = "", afterPurchaseText = "", iconText = "",
					eventMeta = Meta(6301, "Starter Bundle", 1),
					bundleItems = new List<IncludedItem> { new IncludedItem { itemId = 1, amount = 2 }, new IncludedItem { itemId = 11, amount = 1 } },
				},
			};
		}

		public ClientGachaEvent FindGacha(int sheetId, int eventId)
		{
			return GachaEvents.FirstOrDefault(g => g.id == sheetId && g.eventMeta.eventId == eventId);
		}

		/// <summary>The events as the client reads them (GetEventsOutDto.events, LoginOutDto.events).</summary>
		public ClientEvents ToClient()
		{
			var events = Blank.Fill(new ClientEvents(), false);
			events.gachaEvents = GachaEvents;
			events.gachaEventGroupDetails = GachaGroups;
			events.pointsExchangeEvents = PointExchanges;
			events.pointsTransferEvents = PointTransfers;
			events.shopBundleEvents = ShopBundles;
			Home.Fill(events);
			Matches.Fill(events);
			return events;
		}

		/// <summary>A digest of the events (ToClient's), which the client sends back as eventsMd5.</summary>
		public static string Md5(ClientEvents events)
		{
			return MasterData.Md5(System.Text.Encoding.UTF8.GetBytes(Pathfinding.Serialization.JsonFx.JsonWriter.Serialize(events)));
		}
	}
}
