// Game server stand-in: the sound master data (ConfigSound): the music clips, which scene plays which,
// and the sound effects of the client's own catalogue.
using System.Collections.Generic;
using System.Linq;
using FOX3api;

namespace GameServer
{
	public static class SoundMaster
	{
		// Music by kind of screen: 0 title, 1 home and menus, 2 shop and scouting, 3 matches, 4 team and
		// players, 5 events and challenges.
		static readonly Dictionary<int, string[]> screens = new Dictionary<int, string[]>
		{
			{ 0, new[] { "LanguageSelect", "Licenses", "Title", "TitleOption", "Download", "TutorialAgreement", "TutorialInputName" } },
			{ 1, new[] { "Home", "HomeOtherMenu", "HomeOption", "HomeSerialCode", "Information", "PresentBox", "Achievement", "Inventory", "Friend", "FriendDeck", "FriendSearch" } },
			{ 2, new[] { "ShopCoin", "ShopGacha", "ShopGachaDetail", "ShopGachaFree", "GachaResult" } },
			{ 3, new[] { "MatchTop", "MatchSetting", "MatchResult", "MatchResultFormation", "MatchResultAbility", "PvpLeagueTop", "PvpLeagueRanking", "PvpLeagueSeasonHistory", "PvpLeagueTournament" } },
			{ 4, new[] { "TeamDeck", "TeamAutoPreview", "PlayerList", "PlayerTraining", "PlayerEvolution", "PlayerRebirth", "EvolutionResult", "TrainingResult", "TransferMain", "TransferConfirm", "HeadCoachList", "KadaiHeadCoach", "KadaiHeadCoachCompare", "KadaiPlayer", "KadaiPlayerDetail" } },
			{ 5, new[] { "EventList", "EventStageSelect", "DivergenceList", "ChallengeKadaiSelect", "ChallengeKadaiReady", "ChallengeTrainingSelect", "ChallengeTrainingResult", "ChallengeRest" } },
		};

		public static void Build(ConfigSound c)
		{
			c.configBGM = new List<ConfigBGM>();
			for (int id = 0; id <= 16; id++) c.configBGM.Add(new ConfigBGM { id = id, name = "bgm" + id.ToString("00") });
			c.configScreenToBGM = new List<ConfigScreenToBGM>();
			foreach (var pair in screens)
				foreach (var screen in pair.Value) c.configScreenToBGM.Add(new ConfigScreenToBGM { id = pair.Key, screenName = screen });
			var catalogue = SoundLabel.defaultConfigSound;
			c.configSE = catalogue.configSE.GroupBy(s => s.id).Select(g => new ConfigSE { id = g.Key, name = g.First().name }).ToList();
			c.configEventToSE = catalogue.configEventToSE.Select(e => new ConfigEventToSE { id = e.id, eventName = e.eventName }).ToList();
		}
	}
}
