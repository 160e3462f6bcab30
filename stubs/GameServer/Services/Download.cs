// Game server stand-in: what the start-up and download steps fetch. The server list (SceneLanguageSelect),
// the manifest service and the mother of manifests, asset manifest and asset bundles
// (AssetBundleSequence, AssetBundleLoader), the master data list and tables (MasterDataSequence), and
// the news page the download screen shows. Asset bundles are zip archives (as the engine stand-in reads
// them) holding no art: the engine gives blank placeholders for what they would hold; a juego scene's
// bundle describes its ball controller (the ball's clip, as the engine stand-in reads it).
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using FOX3api;
using Torravan;

namespace GameServer
{
	public class DownloadServices : ServiceSet
	{
		const string ManifestName = "init";

		/// <summary>
		/// The bundles the client mounts up to Home and for a match (PreloadSequence's own lists), and the
		/// animation bundles of the scenes the server's matches play.
		/// </summary>
		public static readonly List<string> Bundles = PreloadBundles("mountBundlesForHome").Concat(PreloadBundles("mountBundlesForJuegoScenes"))
			.Concat(new[] { Simulation.KickoffScene, Simulation.DuelScene, Simulation.ShotScene, Simulation.MissScene }.Select(scene => "init/matchbundles/juegoanimations/" + scene + ".unity3d")).ToList();

		/// <summary>
		/// The ball's clip of each scene (JuegoSceneManager plays the state "Ball" and reads the ball at its
		/// AITrajectory child): on the centre spot at the kick-off, carried up the pitch in the duel toward the
		/// goal at z = 52.5 (the goal of the side attacked, as the stadium's markers stand), and shot from the
		/// edge of the box: in the net for the scoring shot, wide of the post for the miss, where it rests
		/// for the scene's last second and a half.
		/// </summary>
		static readonly Dictionary<int, string> BallClips = new Dictionary<int, string>
		{
			{ Simulation.KickoffScene, "clip Ball 1 AITrajectory:0,0.11,0@0" },
			{ Simulation.DuelScene, "clip Ball 1 AITrajectory:0,0.11,20@0 AITrajectory:0,0.11,36@1" },
			{ Simulation.ShotScene, "clip Ball 3 AITrajectory:0,0.11,36@0 AITrajectory:0,0.5,54@1.5" },
			{ Simulation.MissScene, "clip Ball 3 AITrajectory:0,0.11,36@0 AITrajectory:6,0.5,54@1.5" },
		};

		static IEnumerable<string> PreloadBundles(string field)
		{
			return (IEnumerable<string>)typeof(PreloadSequence).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		readonly Dictionary<string, byte[]> bundleData = new Dictionary<string, byte[]>();

		[Fetch("server-select/live/servers.json")]
		Answer ServerList(FetchCall call)
		{
			var entries = new Dictionary<string, object>
			{
				{ "Singapore_English", new Dictionary<string, string> { { "name", "Singapore_English" }, { "url", Server.BaseUrl }, { "language", "eng" }, { "message", "Connect to the English server?" } } },
				{ "Japan_Japanese", new Dictionary<string, string> { { "name", "Japan_Japanese" }, { "url", Server.BaseUrl }, { "language", "jpn" }, { "message", "Connect to the Japanese server?" } } },
			};
			return Answer.Json(new Dictionary<string, object> { { Server.ClientVersion, entries } });
		}

		[Service(HttpCommand.manifest, Anonymous = true)]
		BaseDto Manifest(Call call)
		{
			var input = call.Input<DeviceInDto>();
			Server.Log("manifest for client " + input.clientVersion + (input.isFirstTimeDownload ? " (first download)" : ""));
			return new GetManifestOutDto
			{
				defaultLanguage = new Language { name = "eng" },
				supportedLanguages = new List<Language> { new Language { name = "eng" }, new Language { name = "jpn" } },
				manifestUrlBase = Server.BaseUrl + "assets/{lang}/mother_of_manifests.json",
				downloadNewsUrl = Server.BaseUrl + "news/download.html",
				downloadNewsUrls = new Dictionary<string, string> { { "eng", Server.BaseUrl + "news/download.html?lang=eng" }, { "jpn", Server.BaseUrl + "news/download.html?lang=jpn" } },
			};
		}

		public static AssetBundleConfig BundleConfig()
		{
			return new AssetBundleConfig
			{
				// a juego scene's animations (its controllers) come from that scene's bundle
				assetBundleNameRules = new List<AssetBundleNameRule> { new AssetBundleNameRule { regExp = "^Init/MatchBundles/JuegoAnimations/([0-9]+)/", format = "init/matchbundles/juegoanimations/{1}" } },
				assetBundleInfoRules = new List<AssetBundleInfoRule>
				{
					new AssetBundleInfoRule { filter = new List<AssetBundleFilter> { new AssetBundleFilter { tag = AssetBundleFilter.FilterTag.startsWith, param = new List<string> { "init/" } } }, category = "init", compressOnDisk = false, compressOnTransfer = false },
					new AssetBundleInfoRule { filter = null, category = "jit", compressOnDisk = false, compressOnTransfer = false },
				},
			};
		}

		string MotherOfManifests()
		{
			var mom = new HttpGetMotherOfManifestResponse
			{
				MoM = new Dictionary<string, HttpGetMotherOfManifestResponse.ManifestInfo>
				{
					{ ManifestName, new HttpGetMotherOfManifestResponse.ManifestInfo { url = Server.BaseUrl + "assets/manifests/" + ManifestName + ".json", md5 = MasterData.Md5(Encoding.UTF8.GetBytes(AssetManifest())) } },
				},
				asset_bundle_config = BundleConfig(),
			};
			return Pathfinding.Serialization.JsonFx.JsonWriter.Serialize(mom);
		}

		string AssetManifest()
		{
			var manifest = new HttpGetAssetManifestResponse
			{
				url = Server.BaseUrl + "assets/bundles",
				resources = Bundles.Select(b => { var data = Bundle(b); return new HttpGetAssetManifestResponse.Resources { name = "/" + b, md5 = MasterData.Md5(data), size = data.Length }; }).ToList(),
			};
			return Pathfinding.Serialization.JsonFx.JsonWriter.Serialize(manifest);
		}

		/// <summary>A bundle: a zip archive with one entry telling what it stands for.</summary>
		byte[] Bundle(string name)
		{
			byte[] data;
			if (bundleData.TryGetValue(name, out data)) return data;
			using (var ms = new MemoryStream())
			{
				using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
				{
					var entry = zip.CreateEntry(Path.GetFileNameWithoutExtension(name) + ".txt");
					using (var w = new StreamWriter(entry.Open())) w.Write("asset bundle " + name + " (no art)");
					string clip;
					int scene;
					if (int.TryParse(Path.GetFileNameWithoutExtension(name), out scene) && BallClips.TryGetValue(scene, out clip))
						using (var w = new StreamWriter(zip.CreateEntry("Init/MatchBundles/JuegoAnimations/" + scene + "/Controllers/BallController.controller").Open())) w.Write(clip);
				}
				data = ms.ToArray();
			}
			bundleData[name] = data;
			return data;
		}

		[Fetch("assets/")]
		Answer Assets(FetchCall call)
		{
			string path = call.Path.Substring("assets/".Length);
			if (path.StartsWith("bundles/"))
			{
				string name = path.Substring("bundles/".Length);
				return Bundles.Contains(name) ? Answer.Binary(Bundle(name)) : Answer.NotFound();
			}
			if (path == "manifests/" + ManifestName + ".json") return Answer.Json(AssetManifest());
			if (path.EndsWith("/mother_of_manifests.json.md5")) return Answer.Text(MasterData.Md5(Encoding.UTF8.GetBytes(MotherOfManifests())));
			if (path.EndsWith("/mother_of_manifests.json")) return Answer.Json(MotherOfManifests());
			return Answer.NotFound();
		}

		[Fetch("describe-master-data")]
		Answer DescribeMasterData(FetchCall call)
		{
			var answer = new HttpGetMasterDataResponse
			{
				version = Master.Version,
				masterDataNameToDescriptor = new Dictionary<string, HttpGetMasterDataItem>(),
				masterDataNameToMd5 = new Dictionary<string, string>(),
			};
			foreach (var name in Master.Names)
			{
				var item = Master.Describe(name);
				answer.masterDataNameToDescriptor[name] = item;
				answer.masterDataNameToMd5[name] = item.md5;
			}
			return Answer.Json(answer);
		}

		[Fetch("get-master-data")]
		Answer GetMasterData(FetchCall call)
		{
			string name;
			call.Query.TryGetValue("name", out name);
			string lang;
			call.Query.TryGetValue("lang", out lang);
			var json = name != null ? Master.File(name, lang) : null;
			return json != null ? Answer.Json(json) : Answer.NotFound();
		}

		/// <summary>The pages of ConfigLinks (terms, privacy policy, help...): a title and the server's name.</summary>
		[Fetch("pages/")]
		Answer Page(FetchCall call)
		{
			string name = System.IO.Path.GetFileNameWithoutExtension(call.Path);
			if (System.Array.IndexOf(MasterData.LinkNames, name) < 0) return Answer.NotFound();
			var answer = Answer.Text("<html><body><h1>" + System.Net.WebUtility.HtmlEncode(name) + "</h1><p>Game server stand-in on " + Server.BaseUrl + "</p></body></html>");
			answer.ContentType = "text/html; charset=utf-8";
			return answer;
		}

		/// <summary>
		/// The news: links of the web view's scheme that the client's news dialog takes, to the Information
		/// screen, to each open gacha's screen (ShopGachaFree for all but Standard ones, as GachaProxy.IsFreeGacha
		/// tells the client's banners) and to close the window.
		/// </summary>
		[Fetch("news/")]
		Answer News(FetchCall call)
		{
			var sb = new StringBuilder("<html><body><h1>News</h1><p><a href=\"uniwebview://scenechange?scene=Information\">Information</a></p><ul>");
			foreach (var gacha in Server.Events.GachaEvents)
				sb.Append("<li><a href=\"uniwebview://scenechange?scene=").Append(Server.Events.GachaGroups[gacha.groupId].categoryType == ConfigGachaCategoryType.Standard ? "ShopGacha" : "ShopGachaFree").Append("\">")
					.Append(System.Net.WebUtility.HtmlEncode(gacha.eventMeta.titleText)).Append("</a> is open</li>");
			sb.Append("</ul><p><a href=\"uniwebview://close\">Close</a></p></body></html>");
			var answer = Answer.Text(sb.ToString());
			answer.ContentType = "text/html; charset=utf-8";
			return answer;
		}
	}
}
