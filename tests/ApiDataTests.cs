/*
 * Checks that the API request and answer classes survive the JSON handling the client uses.
 * Requests are serialized with the JsonFx JsonWriter and read back through a Newtonsoft JObject,
 * so each field can be checked by name. Answers are parsed with the JsonFx JsonParser from fixed
 * JSON strings. The claim-all test parses into a response that already holds a user, so it checks
 * both the new values and which old ones stay. The tests share no state and can run in any order.
 */
using System.Collections.Generic;
using FOX3api;
using Newtonsoft.Json.Linq;
using Pathfinding.Serialization.JsonFx;
using Torravan;
using Xunit;

namespace NorroLin.Tests
{
	// Part 002: the request and answer classes as HttpSendRequest writes and reads them.
	public class ApiDataTests
	{
		// What the server gets in the form field "data": the request written as CreateRequest does.
		private static JObject Sent(BaseInputDto request)
		{
			return JObject.Parse(JsonWriter.Serialize(request));
		}

		[Fact]
		public void Request_WrittenWithTheClientsJsonWriter()
		{
			// Enums are expected to appear as their names, so DeviceType.NA must come out as the
			// string "NA" and not as a number.
			var sent = Sent(new NewUserInDto { chosenTeamId = 1, deviceType = DeviceType.NA, eaDeviceId = "ea-1", hardwareId = "hw-1", userName = "Coach" });

			Assert.Equal(1, (int)sent["chosenTeamId"]);
			Assert.Equal("NA", (string)sent["deviceType"]);
			Assert.Equal("ea-1", (string)sent["eaDeviceId"]);
			Assert.Equal("hw-1", (string)sent["hardwareId"]);
			Assert.Equal("Coach", (string)sent["userName"]);
		}

		[Fact]
		public void Request_EnumAliasIsWrittenUnderTheServersName()
		{
			// FriendProxy sends the alias REQUEST; the server knows the value as SEND_REQUEST.
			Assert.Equal("SEND_REQUEST", (string)Sent(new FriendOperationInDto { operation = FriendCurrentUserOperation.REQUEST })["operation"]);
		}

		/// <summary>
		/// The fixed answer covers the shapes the parser must handle: times wider than int,
		/// dictionaries keyed by numeric strings, enum names as keys and as values, null optional
		/// objects and an empty array.
		/// </summary>
		private const string ClaimAllAnswer = @"{
			""serverTime"": 1700000000000, ""mdversion"": 42, ""token"": ""t-2"",
			""foxUser"": {
				""level"": 6,
				""players"": {
					""currentTeamDeckId"": 1,
					""playersByInventoryId"": {
						""11"": { ""id"": 102, ""inventoryId"": 11, ""level"": 3, ""rarity"": 4, ""boost"": null,
							""parameters"": { ""parameters"": { ""PASS"": 50, ""SHOOT"": 70 }, ""paramsSum"": 120 },
							""kadais"": { ""3"": { ""id"": 3, ""xp"": 10, ""achieved"": true } } }
					},
					""decks"": { ""1"": { ""deckId"": 1, ""formationId"": 2, ""tactic"": ""SPEED"", ""playersInvIdToPositions"": { ""11"": 9 } } }
				}
			},
			""presents"": [ { ""presentId"": 7, ""itemId"": 501, ""title"": ""Gift"", ""expirationTime"": 1700000999000, ""statsBoost"": null } ],
			""expiredPresents"": [],
			""leagueEmblemsConverted"": { ""EU"": { ""3"": { ""value"": 2 } } }
		}";

		[Fact]
		public void Answer_ReadIntoTheResponseAsTheClientDoes()
		{
			// CreateRequest puts the current user into the response before the answer is parsed.
			var current = new FoxUser { name = "Old name", level = 5, players = new Players { playersByInventoryId = new Dictionary<int, Player> { { 10, new Player() } } } };
			object response = new ClaimAllPresentsOutDto { foxUser = current };

			// The ref overload is expected to fill the object passed in rather than create a new
			// one. That is why the same response and the same FoxUser are checked afterwards.
			JsonParser.Deserialize(ref response, ClaimAllAnswer);

			var answer = (ClaimAllPresentsOutDto)response;
			Assert.Equal(1700000000000L, answer.serverTime);
			Assert.Equal(42L, answer.mdversion);

			// The user is filled in place: what the answer does not carry stays, a table it carries is replaced.
			Assert.Same(current, answer.foxUser);
			Assert.Equal("Old name", answer.foxUser.name);
			Assert.Equal(6, answer.foxUser.level);
			// Single shows the old table was replaced and not merged: the prior entry under key 10
			// is gone, and only key 11 from the answer remains.
			Player player = Assert.Single(answer.foxUser.players.playersByInventoryId).Value;
			Assert.Equal(102, player.id);
			Assert.Null(player.boost);
			Assert.Equal(50, player.parameters.parameters[ConfigPlayerPrimaryParameter.PASS]);
			Assert.Equal(70, player.parameters.parameters[ConfigPlayerPrimaryParameter.SHOOT]);
			Assert.True(player.kadais[3].achieved);
			Deck deck = answer.foxUser.players.decks[1];
			Assert.Equal(ConfigTactic.SPEED, deck.tactic);
			Assert.Equal(9, deck.playersInvIdToPositions[11]);

			Present present = Assert.Single(answer.presents);
			// Comparing as one array checks all four fields at once. The expiration time is a
			// long, so the expected value carries the L suffix to match its boxed type.
			Assert.Equal(new object[] { 7, 501, "Gift", 1700000999000L }, new object[] { present.presentId, present.itemId, present.title, present.expirationTime });
			Assert.Null(present.statsBoost);
			Assert.Empty(answer.expiredPresents);
			Assert.Equal(2, answer.leagueEmblemsConverted["EU"][3].value);
		}

		[Fact]
		public void ErrorAnswer_ReadAsDeserializeJsonErrorDoes()
		{
			// The handling string is expected to map onto the nested Handling enum. The
			// maintenance subtype is expected to read its extra field from the same kind of body.
			var error = JsonParser.Deserialize<HttpResponseError>(@"{ ""type"": ""NOT_ENOUGH_COINS"", ""message"": ""m"", ""details"": ""d"", ""handling"": ""OK_DIALOG"" }");
			Assert.Equal("NOT_ENOUGH_COINS", error.type);
			Assert.Equal(HttpResponseError.Handling.OK_DIALOG, error.handling);

			var maintenance = JsonParser.Deserialize<HttpResponseErrorMaintenance>(@"{ ""type"": ""MAINTENANCE"", ""maintenanceUrl"": ""http://example.invalid/m"" }");
			Assert.Equal("http://example.invalid/m", maintenance.maintenanceUrl);
		}
	}
}
