/*
 * Checks how AssetBundleConfig maps a resource path to a bundle, and checks several path, string
 * and math helpers. Each test builds a fresh config from MakeConfig, so the tests share no state.
 * A path is tried against the name rules in list order. The first matching rule's regex capture
 * fills its format to give a bundle name. The info rules then match that name to set the category
 * and compression flags.
 */
using System.Collections.Generic;
using Torravan;
using Xunit;

namespace NorroLin.Tests
{
	// Part 004: the rules that the asset bundle download and the resource loads rest on.
	public class TorravanLibraryTests
	{
		/// <summary>
		/// Rule order matters here: the ignore rule sits before the UI rule, so UI/Ignored/ paths
		/// meet it first.
		/// </summary>
		private static AssetBundleConfig MakeConfig()
		{
			return new AssetBundleConfig
			{
				assetBundleNameRules = new List<AssetBundleNameRule>
				{
					// format empty: the match is an ignored bundle
					new AssetBundleNameRule { regExp = "^UI/Ignored/", format = "" },
					new AssetBundleNameRule
					{
						filter = new List<AssetBundleFilter> { new AssetBundleFilter { tag = AssetBundleFilter.FilterTag.startsWith, param = new List<string> { "UI/" } } },
						regExp = "^UI/([A-Za-z]+)/", format = "ui_{1}",
					},
					new AssetBundleNameRule { regExp = "^Players/(\\d+)", format = "player_{1}" },
				},
				assetBundleInfoRules = new List<AssetBundleInfoRule>
				{
					new AssetBundleInfoRule
					{
						filter = new List<AssetBundleFilter> { new AssetBundleFilter { tag = AssetBundleFilter.FilterTag.regExp, param = new List<string> { "^ui_" } } },
						category = "ui", compressOnDisk = true,
					},
					new AssetBundleInfoRule { category = "other", compressOnTransfer = true },
				},
			};
		}

		[Fact]
		public void GetInfo_MapsResourcePathToBundleThroughNameAndInfoRules()
		{
			var config = MakeConfig();

			// Traced: the ignore rule misses, and the UI rule captures Shop to give ui_Shop. That
			// name comes back lowercased with .unity3d added, and ^ui_ then selects the ui info
			// rule.
			var ui = config.GetInfo("UI/Shop/Button.prefab", false);
			Assert.Equal("ui_shop.unity3d", ui.name);
			Assert.Equal("ui", ui.category);
			Assert.True(ui.compressOnDisk);

			// player_123 fails ^ui_, so the info rule without a filter catches it.
			var player = config.GetInfo("Players/123/face.png", false);
			Assert.Equal("player_123.unity3d", player.name);
			Assert.Equal("other", player.category);
			Assert.True(player.compressOnTransfer);

			// No name rule matches this path, so no info is returned at all.
			Assert.Null(config.GetInfo("Sound/bgm.ogg", false));
		}

		[Fact]
		public void GetInfo_IgnoredRuleStopsTheSearchUnlessSkipped()
		{
			var config = MakeConfig();

			Assert.Null(config.GetInfo("UI/Ignored/x.prefab", false));
			// Skipping ignored rules lets the UI rule map the same path.
			Assert.Equal("ui_ignored.unity3d", config.GetInfo("UI/Ignored/x.prefab", true).name);
		}

		[Fact]
		public void GetInfoByAssetBundleName_AddsExtensionOnce()
		{
			var config = MakeConfig();

			Assert.Equal("ui_a.unity3d", config.GetInfoByAssetBundleName("ui_a").name);
			Assert.Equal("ui_a.unity3d", config.GetInfoByAssetBundleName("ui_a.unity3d").name);
		}

		[Fact]
		public void PathAndStringHelpers()
		{
			Assert.Equal("a/b.tar", PathUtility.GetPathWithoutExtension("a/b.tar.gz"));
			Assert.Equal("a/b", PathUtility.GetPathWithoutExtension("a/b"));
			Assert.Equal("x\ny", "x\\ny".ReplaceLineFeed());
			Assert.Null(((string)null).ReplaceLineFeed());
			Assert.True("Assets/UI".FastStartsWith("Assets/"));
			Assert.False("UI/Assets/".FastStartsWith("Assets/"));
			Assert.True("Home".EqualsIgnoreCase("HOME"));
			Assert.Equal(System.DayOfWeek.Friday, "Friday".ToEnum<System.DayOfWeek>());
			// C#'s % gives -1 here, but Mod returns 3, in the range 0..3.
			Assert.Equal(3, MathUtility.Mod(-1, 4));
			Assert.True(MathUtility.IsPowerOfTwo(64));
			Assert.False(MathUtility.IsPowerOfTwo(0));
		}
	}
}
