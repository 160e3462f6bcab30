// Game server stand-in: the master records the match needs. The teams' kits (ConfigPlayerTeam's
// uniform fields and ConfigTeamKits' hotspots, which PlayerProxy reads for every player model) of the
// club and of the pseudo teams that hold the bib and EA uniforms (PlayerProxy.OriginalUniformTeamIds),
// and the scenario flow: the 3D scenes the server's matches play (ConfigScenarioFlow).
using System.Collections.Generic;
using System.Linq;
using FOX3api;

namespace GameServer
{
	public static class MatchMaster
	{
		/// <summary>The teams that wear the bib and EA uniforms (PlayerProxy.OriginalUniformTeamIds).</summary>
		static readonly int[] UniformTeams = { 1000001, 1000002, 1000003, 1000004 };

		public static void Build(ServerMasterDatabase db, ConfigTeamKits kits)
		{
			var teams = db.ConfigPlayers.configPlayerTeam;
			foreach (int id in UniformTeams)
				if (!teams.Any(t => t.id == id))
					teams.Add(new ConfigPlayerTeam { id = id, leagueId = 1, name = id % 2 == 1 ? "Own" : "Rival", teamJerseyName = "", teamColor1 = id % 2 == 1 ? "0,0,255" : "255,0,0", teamColor2 = "255,255,255" });
			foreach (var team in teams)
			{
				Uniform(team);
				if (!kits.configTeamKit.Any(k => k.teamId == team.id)) kits.configTeamKit.Add(new ConfigTeamKit { teamId = team.id });
			}
			foreach (var kit in kits.configTeamKit)
				kit.configKit = new List<ConfigKit> { Kit(ConfigKitType.HOME), Kit(ConfigKitType.AWAY), Kit(ConfigKitType.GOALIE_HOME) };
			ScenarioFlow(db.ConfigScenarioFlow);
		}

		/// <summary>
		/// A chance begins with the duel (the initial scene, whose bundle PreloadSequence mounts); the scenes
		/// the match reads (JuegoSceneManager.CanUseScene, ChallengeEffectManager's match-up keys: the slots
		/// of the attacker and the defender, -1 for none) are every scene the server plays, the scoring shot
		/// with the miss as its fail scene.
		/// </summary>
		static void ScenarioFlow(ConfigScenarioFlow flow)
		{
			flow.configInitialScene = new List<ConfigInitialScene> { new ConfigInitialScene { id = Simulation.DuelScene } };
			flow.configScene = new List<ConfigScene>
			{
				new ConfigScene { id = Simulation.KickoffScene, offKey = -1, defKey = -1 },
				new ConfigScene { id = Simulation.DuelScene, offKey = 1, defKey = 0 },
				new ConfigScene { id = Simulation.ShotScene, failSceneId = Simulation.MissScene },
				new ConfigScene { id = Simulation.MissScene },
			};
		}

		/// <summary>A team's home, away and goalkeeper uniforms: textures named after the team, white names and numbers.</summary>
		static void Uniform(ConfigPlayerTeam t)
		{
			string name = "Team" + t.id;
			t.homeJerseyTexture = name + "_Home_Jersey"; t.homeShortsTexture = name + "_Home_Shorts"; t.homeShoeTexture = name + "_Home_Shoe"; t.homeCrestTexture = name + "_Crest";
			t.awayJerseyTexture = name + "_Away_Jersey"; t.awayShortsTexture = name + "_Away_Shorts"; t.awayShoeTexture = name + "_Away_Shoe"; t.awayCrestTexture = name + "_Crest";
			t.goalieHomeJerseyTexture = name + "_Goalie_Jersey"; t.goalieHomeShortsTexture = name + "_Goalie_Shorts"; t.goalieHomeShoeTexture = name + "_Goalie_Shoe"; t.goalieHomeCrestTexture = name + "_Crest"; t.goalieHomeGloveTexture = name + "_Goalie_Glove";
			t.homeJerseyNameFont = t.awayJerseyNameFont = t.goalieJerseyNameFont = "JerseyName";
			t.homeJerseyNumberBackFont = t.awayJerseyNumberBackFont = t.goalieJerseyNumberBackFont = "JerseyNumber";
			t.homeJerseyNumberFrontFont = t.awayJerseyNumberFrontFont = t.goalieJerseyNumberFrontFont = "JerseyNumber";
			t.homeShortsNumberFont = t.awayShortsNumberFont = t.goalieShortsNumberFont = "JerseyNumber";
			t.homeJerseyNameFontColor = t.awayJerseyNameFontColor = t.goalieJerseyNameFontColor = "255,255,255";
			t.homeJerseyNumberBackFontColor = t.awayJerseyNumberBackFontColor = t.goalieJerseyNumberBackFontColor = "255,255,255";
			t.homeJerseyNumberFrontFontColor = t.awayJerseyNumberFrontFontColor = t.goalieJerseyNumberFrontFontColor = "255,255,255";
			t.homeShortsNumberFontColor = t.awayShortsNumberFontColor = t.goalieShortsNumberFontColor = "255,255,255";
			t.homeJerseyNameFontCase = t.awayJerseyNameFontCase = t.goalieJerseyNameFontCase = PlayerJerseyNameFontCase.UPPER_CASE.ToString();
			t.homeJerseyNumberFrontPlacement = t.awayJerseyNumberFrontPlacement = t.goalieJerseyNumberFrontPlacement = PlayerJerseyFrontNumberPlacement.ON.ToString();
			t.homeShortsNumberPlacement = t.awayShortsNumberPlacement = t.goalieShortsNumberPlacement = PlayerShortsNumberPlacement.LEFT.ToString();
		}

		/// <summary>Where the crest, name and numbers sit on the jersey and the shorts (texture coordinates 0..1).</summary>
		static ConfigKit Kit(ConfigKitType type)
		{
			return new ConfigKit
			{
				type = type,
				configKitPiece = new List<ConfigKitPiece>
				{
					new ConfigKitPiece
					{
						type = ConfigKitHotspotsType.JERSEY,
						configKitHotspot = new List<ConfigKitHotspot>
						{
							new ConfigKitHotspot { name = ConfigKitHotspotType.TEAM, left = 0.55f, top = 0.15f, right = 0.65f, bottom = 0.25f },
							new ConfigKitHotspot { name = ConfigKitHotspotType.NAME, left = 0.1f, top = 0.1f, right = 0.4f, bottom = 0.18f },
							new ConfigKitHotspot { name = ConfigKitHotspotType.NUMBER_BACK, left = 0.15f, top = 0.2f, right = 0.35f, bottom = 0.45f },
							new ConfigKitHotspot { name = ConfigKitHotspotType.NUMBER_FRONT, left = 0.7f, top = 0.2f, right = 0.8f, bottom = 0.3f },
						},
					},
					new ConfigKitPiece
					{
						type = ConfigKitHotspotsType.SHORTS,
						configKitHotspot = new List<ConfigKitHotspot>
						{
							new ConfigKitHotspot { name = ConfigKitHotspotType.NUMBER, left = 0.1f, top = 0.6f, right = 0.2f, bottom = 0.7f },
						},
					},
				},
			};
		}
	}
}
