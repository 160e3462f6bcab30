// Game server stand-in: the match events of the event list (special matches and a divergence event),
// built in code, and the event images that the client fetches by URL (ImagePool): a small PNG made
// here for every path under images/.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using FOX3api;

namespace GameServer
{
	public class MatchEvents
	{
		public const int CupGroup = 1;
		public const int DivergenceEventId = 7101;
		const long Day = 86400000L;

		readonly Server server;
		readonly Dictionary<string, Dictionary<int, CountAndResetTime>> plays = new Dictionary<string, Dictionary<int, CountAndResetTime>>();

		internal MatchEvents(Server server)
		{
			this.server = server;
			long now = server.Now();
			SpecialMatches = new List<ClientSpecialMatchEvent>
			{
				Special(7001, "Cup Round 1", "Normal", 3, 5, 1, 0, now),
				Special(7002, "Cup Final", "Hard", 1, 10, 2, 1, now),
			};
			Divergences = new List<ClientDivergentMatchEvent>
			{
				new ClientDivergentMatchEvent
				{
					id = DivergenceEventId, titleText = "Crossroads", detailsText = "Pick a road and see where it leads", difficultiesIdCSV = "1,2",
					showMatchEvent = true, canReplayPreviousMatch = true,
					eventMeta = Meta(DivergenceEventId, "Crossroads", 1, ConfigEventListType.STANDARD, now),
				},
			};
		}

		public List<ClientSpecialMatchEvent> SpecialMatches { get; private set; }

		public List<ClientDivergentMatchEvent> Divergences { get; private set; }

		ClientSpecialMatchEvent Special(int eventId, string title, string level, int limit, int stamina, int priority, int opponentIndex, long now)
		{
			return new ClientSpecialMatchEvent
			{
				id = eventId, groupId = CupGroup, titleText = title, subtitleText = level, detailsText = title + " of the stand-in cup",
				limit = limit, limitType = ConfigLimitType.DAILY, requiredStaminaPoints = stamina, opponentTeamId = 1, opponentDescription = "",
				showMatchEvent = true, afterMatchBannerUrl = "", opponentBannerUrl = "",
				eventPoints = new List<EventPoint>(), joinConditions = new List<ConfigJoinCondition>(),
				opponent = League.Opponent(server, League.DivisionCount, opponentIndex),
				eventMeta = Meta(eventId, title, priority, ConfigEventListType.FEATURED, now),
			};
		}

		static EventMeta Meta(int eventId, string title, int priority, ConfigEventListType listType, long now)
		{
			return new EventMeta
			{
				eventId = eventId, titleText = title, subtitleText = "", detailsText = title, priority = priority, eventListType = listType,
				start = now - 86400000L, end = now + 60L * 86400000L, gateOpen = now - 86400000L, gateClose = now + 60L * 86400000L,
			};
		}

		public ClientSpecialMatchEvent Special(int eventId)
		{
			return SpecialMatches.Find(e => e.eventMeta.eventId == eventId);
		}

		/// <summary>The plays of a special match left to the user until its reset (the next day), counted down by start_special_quest.</summary>
		public CountAndResetTime Plays(GameUser user, ClientSpecialMatchEvent ev)
		{
			Dictionary<int, CountAndResetTime> mine;
			if (!plays.TryGetValue(user.ClientId, out mine)) plays[user.ClientId] = mine = new Dictionary<int, CountAndResetTime>();
			CountAndResetTime left;
			long now = server.Now();
			if (!mine.TryGetValue(ev.eventMeta.eventId, out left) || left.resetTime <= now)
				mine[ev.eventMeta.eventId] = left = new CountAndResetTime { remainingCount = ev.limit, resetTime = (now / Day + 1) * Day };
			return left;
		}

		/// <summary>The plays left of each special match (eventsCountStatus), which the stage select shows.</summary>
		public CountStatus Counts(GameUser user)
		{
			var left = new Dictionary<int, CountAndResetTime>();
			foreach (var e in SpecialMatches) left[e.eventMeta.eventId] = Plays(user, e);
			return new CountStatus { status = new Dictionary<ConfigEventType, Dictionary<int, CountAndResetTime>> { { ConfigEventType.COUNT_LIMITED, left } } };
		}

		public ClientDivergentMatchEvent Divergence(int eventId)
		{
			return Divergences.Find(e => e.eventMeta.eventId == eventId);
		}

		/// <summary>Puts the events in what get_events and login answer; image and page URLs point at this server.</summary>
		public void Fill(ClientEvents events)
		{
			foreach (var e in SpecialMatches) Urls(e.eventMeta);
			foreach (var e in Divergences) Urls(e.eventMeta);
			events.specialMatchEvents = SpecialMatches;
			events.divergentMatchEvents = Divergences;
		}

		void Urls(EventMeta meta)
		{
			server.Events.Images(meta);
			meta.webview = server.BaseUrl + "news/event" + meta.eventId + ".html";
		}
	}

	public class EventServices : ServiceSet
	{
		[Fetch("images/")]
		Answer Image(FetchCall call)
		{
			var answer = Answer.Binary(Png(16, 16, (byte)(call.Path.Length * 37)));
			answer.ContentType = "image/png";
			return answer;
		}

		/// <summary>A width x height PNG of one grey shade (8-bit greyscale, no filter).</summary>
		static byte[] Png(int width, int height, byte shade)
		{
			var raw = new byte[(width + 1) * height];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++) raw[y * (width + 1) + 1 + x] = shade;
			byte[] data;
			using (var ms = new MemoryStream())
			{
				using (var z = new ZLibStream(ms, CompressionLevel.Fastest, true)) z.Write(raw, 0, raw.Length);
				data = ms.ToArray();
			}
			using (var png = new MemoryStream())
			{
				png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
				var header = new byte[13];
				BigEndian(header, 0, width);
				BigEndian(header, 4, height);
				header[8] = 8;
				Chunk(png, "IHDR", header);
				Chunk(png, "IDAT", data);
				Chunk(png, "IEND", new byte[0]);
				return png.ToArray();
			}
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			var head = new byte[4];
			BigEndian(head, 0, data.Length);
			s.Write(head, 0, 4);
			var body = new byte[4 + data.Length];
			Encoding.ASCII.GetBytes(type, 0, 4, body, 0);
			Buffer.BlockCopy(data, 0, body, 4, data.Length);
			s.Write(body, 0, body.Length);
			BigEndian(head, 0, (int)Crc(body));
			s.Write(head, 0, 4);
		}

		static void BigEndian(byte[] b, int at, int value)
		{
			b[at] = (byte)(value >> 24); b[at + 1] = (byte)(value >> 16); b[at + 2] = (byte)(value >> 8); b[at + 3] = (byte)value;
		}

		static uint Crc(byte[] data)
		{
			uint c = 0xFFFFFFFF;
			foreach (byte b in data)
			{
				c ^= b;
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
			}
			return c ^ 0xFFFFFFFF;
		}
	}
}
