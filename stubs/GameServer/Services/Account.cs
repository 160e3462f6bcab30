// Game server stand-in: accounts and the home screen (create_user, login, get_home_data, get_events).
using System.Collections.Generic;
using FOX3api;

namespace GameServer
{
	public class AccountServices : ServiceSet
	{
		[Service(HttpCommand.create_user, Anonymous = true)]
		BaseDto CreateUser(Call call)
		{
			var input = call.Input<NewUserInDto>();
			string name = string.IsNullOrEmpty(input.userName) ? "Manager" : input.userName;
			var user = Server.Users.Create(name, input.chosenTeamId, input.eaDeviceId);
			Kadais.Deal(Server, user, user.Fox.players.kadaiManager.managerId);
			Server.World.Welcome(user);
			Server.Log("new user " + user.ClientId + " (" + name + ")");
			return new NewUserOutDto { foxUser = user.Fox, token = user.Token, newsUrl = Server.BaseUrl + "news/home.html" };
		}

		[Service(HttpCommand.login)]
		BaseDto Login(Call call)
		{
			call.User.LoginCount++;
			call.User.LastLogin = Server.Now();
			return Home(call.User, true);
		}

		[Service(HttpCommand.get_home_data)]
		BaseDto GetHomeData(Call call)
		{
			return Home(call.User);
		}

		[Service(HttpCommand.get_events)]
		BaseDto GetEvents(Call call)
		{
			return new GetEventsOutDto { events = Server.Events.ToClient(), totoVoteDistribution = new Dictionary<int, Dictionary<string, Dictionary<TotoMatchVoteType, int>>>() };
		}

		/// <summary>What login and get_home_data answer: the user, the events and the home screen's state.</summary>
		LoginOutDto Home(GameUser user, bool login = false)
		{
			var events = Server.Events.ToClient();
			var dto = new LoginOutDto
			{
				foxUser = user.Fox,
				events = new GetEventsOutDto { events = events, serverTime = Server.Now(), mdversion = Master.Version },
				eventsMd5 = EventCatalog.Md5(events),
				lifetimeLoginDayCount = user.LoginCount,
				pvpCurrentSeason = 1,
				pvpState = PvpServices.EntryState(Server, user),
				currentQuestStatus = League.QuestStatus(Server, user),
				leagueDivisions = League.Leagues(),
				matchTypeInProgress = MatchPlay.InProgress(user),
				pointsExchangeStatus = ShopServices.ExchangeStatus(Server, user),
				eventsCountStatus = Server.Events.Matches.Counts(user),
				friendRequestCount = Friendships.Of(Server).Count(user, FriendStatus.REQUEST_RECEIVED),
			};
			Blank.Fill(dto, false);
			Server.Events.Home.OnHome(user, dto, login);
			return dto;
		}
	}
}
