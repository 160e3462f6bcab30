// Game server stand-in: friends (get_friends_list, friend_operation, get_public_profile,
// get_random_friendList). Who is whose friend, and who asked whom, is kept by Friendships.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using FOX3api;

namespace GameServer
{
	public class FriendServices : ServiceSet
	{
		readonly Random random = new Random();

		ConfigFriends Limits { get { return Master.Database.ConfigGame.configFriends; } }

		[Service(HttpCommand.get_friends_list)]
		BaseDto GetFriendsList(Call call)
		{
			var friends = Friendships.Of(Server);
			var list = new List<SimpleFriend>();
			foreach (var pair in friends.Of(call.User))
			{
				var other = Server.Users.Find(pair.Key);
				if (other != null) list.Add(ToSimpleFriend(other, pair.Value));
			}
			return new GetFriendsListOutDto { friends = list };
		}

		[Service(HttpCommand.friend_operation)]
		BaseDto Operate(Call call)
		{
			var input = call.Input<FriendOperationInDto>();
			var user = call.User;
			var other = Server.Users.Find(input.otherUserId);
			if (other == null) throw new ServiceError("FRIEND_DOES_NOT_EXIST", HttpResponseError.Handling.OK_DIALOG, "no user " + input.otherUserId);
			if (other == user) throw new ServiceError("CANNOT_FRIEND_YOURSELF", HttpResponseError.Handling.OK_DIALOG, "this is your own id");
			var friends = Friendships.Of(Server);
			var status = friends.Between(user, other);
			switch (input.operation)
			{
				case FriendCurrentUserOperation.SEND_REQUEST:
					if (status == FriendStatus.FRIEND) throw new ServiceError("ALREADY_FRIENDS", HttpResponseError.Handling.OK_DIALOG, "you are already friends");
					if (status == FriendStatus.REQUEST_SENT) throw new ServiceError("REQUEST_ALREADY_SENT", HttpResponseError.Handling.OK_DIALOG, "you already asked this user");
					if (status == FriendStatus.REQUEST_RECEIVED)
					{
						// Both asked: they become friends.
						CheckFriendLimit(friends, user, other);
						friends.Set(user, other, FriendStatus.FRIEND);
						break;
					}
					CheckFriendLimit(friends, user, other);
					if (friends.Count(user, FriendStatus.REQUEST_SENT) >= Limits.maxNumberOfRequestSent)
						throw new ServiceError("FRIEND_REQUEST_SENT_LIMIT", HttpResponseError.Handling.OK_DIALOG, "you have asked too many users");
					if (friends.Count(other, FriendStatus.REQUEST_RECEIVED) >= Limits.maxNumberOfRequestReceived)
						throw new ServiceError("FRIEND_REQUEST_RECEIVED_LIMIT", HttpResponseError.Handling.OK_DIALOG, "this user has too many requests");
					friends.Set(user, other, FriendStatus.REQUEST_SENT);
					break;
				case FriendCurrentUserOperation.APPROVE_RECEIVED_REQUEST:
					if (status != FriendStatus.REQUEST_RECEIVED) throw new ServiceError("FRIEND_REQUEST_NOT_FOUND", HttpResponseError.Handling.OK_DIALOG, "this user has not asked you");
					CheckFriendLimit(friends, user, other);
					friends.Set(user, other, FriendStatus.FRIEND);
					break;
				case FriendCurrentUserOperation.REJECT_RECEIVED_REQUEST:
					if (status != FriendStatus.REQUEST_RECEIVED) throw new ServiceError("FRIEND_REQUEST_NOT_FOUND", HttpResponseError.Handling.OK_DIALOG, "this user has not asked you");
					friends.Set(user, other, FriendStatus.NONE);
					break;
				case FriendCurrentUserOperation.CANCEL_SEND_REQUEST:
					if (status != FriendStatus.REQUEST_SENT) throw new ServiceError("FRIEND_REQUEST_NOT_FOUND", HttpResponseError.Handling.OK_DIALOG, "you have not asked this user");
					friends.Set(user, other, FriendStatus.NONE);
					break;
				case FriendCurrentUserOperation.REMOVE_FRIEND:
					if (status != FriendStatus.FRIEND) throw new ServiceError("NOT_FRIENDS", HttpResponseError.Handling.OK_DIALOG, "you are not friends");
					friends.Set(user, other, FriendStatus.NONE);
					break;
				default:
					throw new ServiceError("INVALID_OPERATION", HttpResponseError.Handling.OK_DIALOG, input.operation.ToString());
			}
			Server.Log("friends: " + user.ClientId + " " + input.operation + " " + other.ClientId);
			return Blank.Fill(new FriendOpOutDto { friend = ToSimpleFriend(other, friends.Between(user, other)), foxUser = user.Fox }, false);
		}

		void CheckFriendLimit(Friendships friends, GameUser user, GameUser other)
		{
			if (friends.Count(user, FriendStatus.FRIEND) >= Limits.maxNumberOfFriends)
				throw new ServiceError("FRIEND_LIMIT_REACHED", HttpResponseError.Handling.OK_DIALOG, "you have as many friends as you can");
			if (friends.Count(other, FriendStatus.FRIEND) >= Limits.maxNumberOfFriends)
				throw new ServiceError("FRIEND_LIMIT_REACHED_OTHER", HttpResponseError.Handling.OK_DIALOG, "this user has as many friends as they can");
		}

		[Service(HttpCommand.get_public_profile)]
		BaseDto GetPublicProfile(Call call)
		{
			var input = call.Input<GetPublicProfileInDto>();
			var other = Server.Users.Find(input.otherUserId);
			if (other == null) throw new ServiceError("FRIEND_DOES_NOT_EXIST", HttpResponseError.Handling.CUSTOM, "no user " + input.otherUserId);
			return Profile(other);
		}

		// Users to ask: others the caller has no tie with yet, in random order.
		[Service(HttpCommand.get_random_friendList)]
		BaseDto GetRandomFriends(Call call)
		{
			var input = call.Input<GetRandomFriendsInDto>();
			var user = call.User;
			var friends = Friendships.Of(Server);
			var candidates = Server.Users.All.Where(u => u != user && friends.Between(user, u) == FriendStatus.NONE).OrderBy(u => random.Next()).Take(Math.Max(0, input.pickupCount));
			return new MultiPublicUserOutDto { publicUsers = candidates.Select(Profile).ToList() };
		}

		GetPublicProfileOutDto Profile(GameUser user)
		{
			var friends = Friendships.Of(Server);
			var dto = new GetPublicProfileOutDto
			{
				user = new PublicUser { clientId = user.ClientId, name = user.Fox.name, level = user.Fox.level, divisionId = user.Fox.questHeader.division, players = user.Fox.players },
				lastLogin = user.LastLogin,
				numberOfFriends = friends.Count(user, FriendStatus.FRIEND),
				numberOfFriendReqSent = friends.Count(user, FriendStatus.REQUEST_SENT),
				numberOfFriendReqReceived = friends.Count(user, FriendStatus.REQUEST_RECEIVED),
			};
			Blank.Fill(dto, false);
			Blank.Fill(dto.user, false);
			return dto;
		}

		SimpleFriend ToSimpleFriend(GameUser other, FriendStatus status)
		{
			return new SimpleFriend
			{
				clientId = other.ClientId, name = other.Fox.name, level = other.Fox.level, divisionId = other.Fox.questHeader.division,
				lastLogin = other.LastLogin, players = other.Fox.players, status = status,
			};
		}
	}

	/// <summary>The ties between users: for each user, the other users and how each stands to them.</summary>
	public class Friendships
	{
		static readonly ConditionalWeakTable<Server, Friendships> all = new ConditionalWeakTable<Server, Friendships>();

		readonly Dictionary<string, Dictionary<string, FriendStatus>> ties = new Dictionary<string, Dictionary<string, FriendStatus>>();

		public static Friendships Of(Server server) { return all.GetValue(server, s => new Friendships()); }

		/// <summary>The others the user has a tie with, by client id, as the user sees each.</summary>
		public IEnumerable<KeyValuePair<string, FriendStatus>> Of(GameUser user)
		{
			lock (ties) return Ties(user.ClientId).ToList();
		}

		public FriendStatus Between(GameUser user, GameUser other)
		{
			FriendStatus status;
			lock (ties) return Ties(user.ClientId).TryGetValue(other.ClientId, out status) ? status : FriendStatus.NONE;
		}

		public int Count(GameUser user, FriendStatus status)
		{
			lock (ties) return Ties(user.ClientId).Values.Count(s => s == status);
		}

		/// <summary>Sets how user stands to other (REQUEST_SENT: user asked other); other sees the mirror.</summary>
		public void Set(GameUser user, GameUser other, FriendStatus status)
		{
			lock (ties)
			{
				if (status == FriendStatus.NONE)
				{
					Ties(user.ClientId).Remove(other.ClientId);
					Ties(other.ClientId).Remove(user.ClientId);
					return;
				}
				Ties(user.ClientId)[other.ClientId] = status;
				Ties(other.ClientId)[user.ClientId] = status == FriendStatus.REQUEST_SENT ? FriendStatus.REQUEST_RECEIVED : status == FriendStatus.REQUEST_RECEIVED ? FriendStatus.REQUEST_SENT : status;
			}
		}

		Dictionary<string, FriendStatus> Ties(string clientId)
		{
			Dictionary<string, FriendStatus> mine;
			if (!ties.TryGetValue(clientId, out mine)) ties[clientId] = mine = new Dictionary<string, FriendStatus>();
			return mine;
		}
	}
}
