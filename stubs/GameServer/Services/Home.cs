// Game server stand-in: the home screen's services and events. The login bonus (a campaign whose day's
// item goes into the present box on the first login of each day), achievements counted from the login
// days (claim_achievement), serial codes (serial_code_claim) and invitations (accept_user_invite).
using System;
using System.Collections.Generic;
using System.Linq;
using FOX3api;

namespace GameServer
{
	public class HomeServices : ServiceSet
	{
		HomeEvents Home { get { return Server.Events.Home; } }

		[Service(HttpCommand.claim_achievement)]
		BaseDto ClaimAchievement(Call call)
		{
			var input = call.Input<IdInDto>();
			var user = call.User;
			var ev = Home.Achievements.FirstOrDefault(a => a.id == input.id);
			if (ev == null || !Home.Open(ev.eventMeta))
				throw new ServiceError("EVENT_NOT_ACTIVE", HttpResponseError.Handling.OK_DIALOG, "This achievement is not running.");
			var progress = Home.Progress(user, ev);
			ClientAchievementStage stage;
			if (!ev.stages.TryGetValue(progress.lastClaimedStage + 1, out stage))
				throw new ServiceError("LIMIT_REACHED", HttpResponseError.Handling.OK_DIALOG, "Every reward of this achievement was received.");
			if (progress.count < stage.req)
				throw new ServiceError("EVENT_CONDITION_NOT_MEET", HttpResponseError.Handling.OK_DIALOG, "This achievement is not reached yet (" + progress.count + "/" + stage.req + ").");
			progress.lastClaimedStage = stage.stage;
			user.AddItem(stage.rewardId, 1);
			Home.Count(user);
			return Blank.Fill(new LeagueEmblemsOutDto { foxUser = user.Fox }, false);
		}

		[Service(HttpCommand.serial_code_claim)]
		BaseDto ClaimSerialCode(Call call)
		{
			var input = call.Input<SerialCodeClaimInDto>();
			var user = call.User;
			var ev = Home.SerialCodes.FirstOrDefault(e => e.id == input.eventId);
			if (ev == null || !Home.Open(ev.eventMeta))
				throw new ServiceError("EVENT_NOT_ACTIVE", HttpResponseError.Handling.OK_DIALOG, "This serial code campaign is not running.");
			string code = (input.code ?? "").Trim().ToUpperInvariant();
			HashSet<string> usedBy;
			if (!Home.Codes.TryGetValue(code, out usedBy) || Home.CodeEvent[code] != ev.id)
				throw new ServiceError("SERIAL_CODE_WRONG_CODE", HttpResponseError.Handling.OK_DIALOG, "This serial code is not valid.");
			var state = Home.State(user);
			if (state.SerialEvents.Contains(ev.id))
				throw new ServiceError("SERIAL_CODE_MULTIPLE_CLAIM_RESTRICTION", HttpResponseError.Handling.OK_DIALOG, "You already received this campaign's reward.");
			if (ev.codeToUser == ConfigCodeToUserType.ONE_TO_ONE && usedBy.Count > 0)
				throw new ServiceError("SERIAL_CODE_ALREADY_USED", HttpResponseError.Handling.OK_DIALOG, "This serial code was already used.");
			usedBy.Add(user.ClientId);
			state.SerialEvents.Add(ev.id);
			user.AddPresent(ev.configId, 1, ev.presentTitle, ev.presentMessage);
			return Blank.Fill(new SerialCodeClaimOutDto { foxUser = user.Fox, rewards = new List<PresentedItem> { new PresentedItem { itemId = ev.configId } } }, false);
		}

		[Service(HttpCommand.accept_user_invite)]
		BaseDto AcceptInvite(Call call)
		{
			var input = call.Input<AcceptUserInviteInDto>();
			var user = call.User;
			var other = Server.Users.Find((input.otherUserId ?? "").Trim());
			if (other == null)
				throw new ServiceError("USER_DOES_NOT_EXIST", HttpResponseError.Handling.OK_DIALOG, "No manager has this ID.");
			if (other == user)
				throw new ServiceError("INVALID_UID", HttpResponseError.Handling.OK_DIALOG, "This is your own ID.");
			var state = Home.State(user);
			if (state.InvitedBy != null)
				throw new ServiceError("LIMIT_REACHED", HttpResponseError.Handling.OK_DIALOG, "You already accepted an invitation.");
			state.InvitedBy = other.ClientId;
			user.AddPresent(HomeEvents.InviteRewardItemId, 1, "Invitation", "A reward for joining on " + other.Fox.name + "'s invitation");
			other.AddPresent(HomeEvents.InviteRewardItemId, 1, "Invitation", "A reward for inviting " + user.Fox.name);
			// The other user as a friend list shows them, without their account's secrets.
			var shown = new FoxUser { clientId = other.ClientId, name = other.Fox.name, level = other.Fox.level, profile = other.Fox.profile };
			return Blank.Fill(new AcceptUserInviteOutDto { foxUser = user.Fox, otherUser = shown, present = new PresentedItem { itemId = HomeEvents.InviteRewardItemId }, overflowPresents = new List<PresentedItem>() }, false);
		}
	}

	/// <summary>The home's events (login campaign, achievements, serial codes) and each user's progress in them.</summary>
	public class HomeEvents
	{
		public const int InviteRewardItemId = 11;
		const long Day = 86400000L;

		readonly Server server;
		readonly Random random = new Random();
		readonly Dictionary<string, UserState> states = new Dictionary<string, UserState>();

		public class UserState
		{
			public long LastLoginDay = -1;
			public int LoginDays;
			public readonly List<int> BonusDaysClaimed = new List<int>();
			public readonly HashSet<int> SerialEvents = new HashSet<int>();
			public string InvitedBy;
		}

		internal HomeEvents(Server server)
		{
			this.server = server;
			long now = server.Now();
			LoginCampaign = new ClientCampaignEvent
			{
				id = 1, mode = ConfigCampaignMode.NORMAL, limitType = ConfigLimitType.DAILY, limit = 1,
				titleText = "Login Bonus", subText = "Welcome back! Here is today's login bonus.", detailsText = "Log in every day for a reward in your present box.",
				eventMeta = Meta(7001, "Login Bonus", now),
			};
			// The item each day of the campaign gives; after the last day it starts again from day 1.
			LoginSchedule = new Dictionary<int, int> { { 1, 1 }, { 2, 11 }, { 3, 2 }, { 4, 1 }, { 5, 11 }, { 6, 2 }, { 7, 11 } };
			// The first login day's stage gives 100 coins (ConfigCurrencyItem 101), the coins a new user earns in play.
			Achievements = new List<ClientAchievementEvent>
			{
				Achievement(1, "Regular Manager", "LOGIN_DAYS", ConfigLimitType.ONE_TIME, now, new[] { 1, 3, 7 }, new[] { 101, 1, 11 }, "Log in on {0} days"),
				Achievement(2, "Daily Visit", "LOGIN_TODAY", ConfigLimitType.DAILY, now, new[] { 1 }, new[] { 1 }, "Log in today"),
			};
			SerialCodes = new List<ClientSerialCodeEvent>
			{
				new ClientSerialCodeEvent
				{
					id = 1, titleText = "Serial Code Campaign", codeToUser = ConfigCodeToUserType.ONE_TO_ONE, configId = 11,
					presentTitle = "Serial Code", presentMessage = "Your serial code reward",
					eventMeta = Meta(7101, "Serial Code Campaign", now),
				},
			};
		}

		public ClientCampaignEvent LoginCampaign { get; private set; }

		/// <summary>Day of the campaign (1..) to the ConfigItems id given that day.</summary>
		public Dictionary<int, int> LoginSchedule { get; private set; }

		public List<ClientAchievementEvent> Achievements { get; private set; }

		public List<ClientSerialCodeEvent> SerialCodes { get; private set; }

		/// <summary>The issued serial codes, each with the users who used it.</summary>
		public Dictionary<string, HashSet<string>> Codes { get; } = new Dictionary<string, HashSet<string>>();

		/// <summary>The serial code event each issued code belongs to.</summary>
		public Dictionary<string, int> CodeEvent { get; } = new Dictionary<string, int>();

		/// <summary>Issues a new code of a serial code event, as the operator hands one out.</summary>
		public string IssueCode(int serialEventId)
		{
			const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
			string code;
			do code = new string(Enumerable.Range(0, 12).Select(_ => chars[random.Next(chars.Length)]).ToArray());
			while (Codes.ContainsKey(code));
			Codes[code] = new HashSet<string>();
			CodeEvent[code] = serialEventId;
			return code;
		}

		public UserState State(GameUser user)
		{
			UserState state;
			if (!states.TryGetValue(user.ClientId, out state)) states[user.ClientId] = state = new UserState();
			return state;
		}

		public bool Open(EventMeta meta)
		{
			long now = server.Now();
			return meta != null && meta.start <= now && now <= meta.end;
		}

		/// <summary>Puts the home's events in what the client gets as its events.</summary>
		public void Fill(ClientEvents events)
		{
			events.campaignEvents = new List<ClientCampaignEvent> { LoginCampaign };
			events.achievementEvents = Achievements;
			events.serialCodeEvents = SerialCodes;
		}

		/// <summary>
		/// What login and get_home_data answer of the home's state. The first login of a day gives the
		/// campaign's item of the next day into the present box and answers it in campaignItems; only
		/// login carries the campaign (get_home_data leaves it out, so the client keeps login's).
		/// </summary>
		public void OnHome(GameUser user, LoginOutDto dto, bool login)
		{
			// The page the home's news dialog opens.
			dto.newsUrl = server.BaseUrl + "news/home.html";
			dto.campaignItems = null;
			dto.campaignSchedules = null;
			dto.daysCampaignClaimed = null;
			if (login)
			{
				var state = State(user);
				long today = server.Now() / Day;
				dto.campaignItems = new List<CampaignItems>();
				if (today > state.LastLoginDay)
				{
					state.LastLoginDay = today;
					state.LoginDays++;
					// The daily achievements start again each day.
					foreach (var ev in Achievements.Where(a => a.limitType == ConfigLimitType.DAILY)) Progress(user, ev).lastClaimedStage = 0;
					if (Open(LoginCampaign.eventMeta))
					{
						if (state.BonusDaysClaimed.Count >= LoginSchedule.Count) state.BonusDaysClaimed.Clear();
						int day = state.BonusDaysClaimed.Count + 1;
						state.BonusDaysClaimed.Add(day);
						int itemId = LoginSchedule[day];
						user.AddPresent(itemId, 1, LoginCampaign.titleText, "Day " + day + " of the login bonus");
						dto.campaignItems.Add(new CampaignItems
						{
							campaignId = LoginCampaign.id, campaignMode = ModeName(LoginCampaign.mode), backgroundPattern = "BG_LoginBonus01", naviPattern = "default",
							campaignItems = new List<PresentedItem> { new PresentedItem { itemId = itemId } },
						});
					}
				}
				dto.campaignSchedules = new Dictionary<int, Dictionary<int, int>> { { LoginCampaign.id, new Dictionary<int, int>(LoginSchedule) } };
				dto.daysCampaignClaimed = new Dictionary<int, List<int>> { { LoginCampaign.id, new List<int>(state.BonusDaysClaimed) } };
			}
			Count(user);
		}

		/// <summary>The user's record of an achievement (made at count 0).</summary>
		public Achievement Progress(GameUser user, ClientAchievementEvent ev)
		{
			var map = user.Fox.achievements.achievementMap;
			Achievement a;
			if (!map.TryGetValue(ev.id, out a)) map[ev.id] = a = new Achievement();
			return a;
		}

		/// <summary>Works out the achievements' counts from the login days and how many stages wait to be claimed.</summary>
		public void Count(GameUser user)
		{
			var state = State(user);
			int unclaimed = 0;
			foreach (var ev in Achievements)
			{
				var a = Progress(user, ev);
				a.count = ev.type == "LOGIN_TODAY" ? (state.LastLoginDay == server.Now() / Day ? 1 : 0) : state.LoginDays;
				a.highestStageAchieved = ev.stages.Values.Where(s => s.req <= a.count).Select(s => s.stage).DefaultIfEmpty(0).Max();
				ClientAchievementStage next;
				if (ev.stages.TryGetValue(a.lastClaimedStage + 1, out next) && a.count >= next.req) unclaimed++;
			}
			user.Fox.status.unclaimedAchCount = unclaimed;
		}

		/// <summary>The campaign mode as the client's login bonus dialog names it.</summary>
		static string ModeName(ConfigCampaignMode mode)
		{
			switch (mode)
			{
				case ConfigCampaignMode.MONTHLY_SKIP: return "monthlySkip";
				default: return mode.ToString().ToLowerInvariant();
			}
		}

		static EventMeta Meta(int eventId, string title, long now)
		{
			return new EventMeta { eventId = eventId, titleText = title, subtitleText = "", detailsText = title, start = now - Day, end = now + 30 * Day, gateOpen = now - Day, gateClose = now + 30 * Day, eventListType = ConfigEventListType.STANDARD };
		}

		static ClientAchievementEvent Achievement(int id, string title, string type, ConfigLimitType limitType, long now, int[] reqs, int[] rewards, string description)
		{
			var ev = new ClientAchievementEvent { id = id, titleText = title, type = type, limitType = limitType, eventMeta = Meta(7200 + id, title, now), stages = new Dictionary<int, ClientAchievementStage>() };
			for (int i = 0; i < reqs.Length; i++)
				ev.stages[i + 1] = new ClientAchievementStage { stage = i + 1, req = reqs[i], rewardId = rewards[i], description = string.Format(description, reqs[i]) };
			return ev;
		}
	}
}
