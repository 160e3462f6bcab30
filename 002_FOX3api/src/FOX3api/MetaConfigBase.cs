/*
 * Config data contracts for protobuf-net. Each ProtoContract class is encoded by its ProtoMember
 * numbers rather than its property names, and ProtoInclude links a base class to its subclasses so
 * that a base-typed field can round-trip the concrete type. Three base classes declare long
 * subtype lists: ConfigBaseObject with an int id, ConfigBaseObject2 with a string id, and
 * ConfigBaseLocalization with a localized field list. ConfigBaseReward sits under
 * ConfigBaseLocalization and declares a further subtype of its own. Changing any member or include
 * number breaks reading data written with the old numbers.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FOX3api
{
	/// <summary>
	/// Standalone contract with no base. protobuf-net writes the string-to-string dictionary as
	/// repeated key/value entries under field 2.
	/// </summary>
	[ProtoContract]
	public class ClientLocalizedStrings
	{
		public ClientLocalizedStrings()
		{
		}

		[ProtoMember(1)]
		public string lang { get; set; }

		[ProtoMember(2)]
		public Dictionary<string, string> localized { get; set; }
	}
	/// <summary>
	/// Each subclass numbers its own members from 1. protobuf-net nests subtype fields in a
	/// separate message under the base's include tag, so member 1 here does not clash with the
	/// inherited id, which is also member 1.
	/// </summary>
	[ProtoContract]
	public class ConfigActionType : ConfigBaseObject
	{
		public ConfigActionType()
		{
		}

		[ProtoMember(1)]
		public string description { get; set; }

		[ProtoMember(2)]
		public ConfigPlayerPrimaryParameter type { get; set; }
	}
	/// <summary>
	/// Inherits the string id from ConfigBaseObject2 rather than the int id used by
	/// ConfigBaseObject subclasses.
	/// </summary>
	[ProtoContract]
	public class ConfigAppleItem : ConfigBaseObject2
	{
		public ConfigAppleItem()
		{
		}

		[ProtoMember(1)]
		public float cost { get; set; }

		[ProtoMember(2)]
		public int gameItemId { get; set; }
	}
	[ProtoContract]
	public class ConfigBGM : ConfigBaseObject
	{
		public ConfigBGM()
		{
		}

		[ProtoMember(1)]
		public string name { get; set; }
	}
	[ProtoContract]
	public class ConfigBackgroundParams : ConfigBaseObject
	{
		public ConfigBackgroundParams()
		{
		}

		[ProtoMember(1)]
		public string backgroundImage { get; set; }

		[ProtoMember(2)]
		public ConfigScreenEffectType effect { get; set; }

		[ProtoMember(3)]
		public string screenName { get; set; }
	}
	/// <summary>
	/// Include tags here run from 100 to 120 without gaps, listed in no particular order. Order
	/// means nothing to protobuf-net, only the tag does, so a new subtype needs an unused tag such
	/// as 121, and existing tags must never be reused or moved. Starting at 100 keeps them clear of
	/// this class's own member 1.
	/// </summary>
	[ProtoContract, ProtoInclude(106, typeof(ConfigItems)), ProtoInclude(120, typeof(ConfigUser)), ProtoInclude(119, typeof(ConfigTransfer)), ProtoInclude(118, typeof(ConfigTraining)), ProtoInclude(117, typeof(ConfigTeamStrategy)), ProtoInclude(116, typeof(ConfigStore)), ProtoInclude(115, typeof(ConfigSound)), ProtoInclude(114, typeof(ConfigSkill)), ProtoInclude(113, typeof(ConfigShops)), ProtoInclude(112, typeof(ConfigScenarioFlow)), ProtoInclude(111, typeof(ConfigPlayers)), ProtoInclude(110, typeof(ConfigNavigators)), ProtoInclude(109, typeof(ConfigMatchExperiences)), ProtoInclude(108, typeof(ConfigLinks)), ProtoInclude(107, typeof(ConfigKadaiSystem)), ProtoInclude(105, typeof(ConfigHelp)), ProtoInclude(104, typeof(ConfigGame)), ProtoInclude(103, typeof(ConfigFormation)), ProtoInclude(102, typeof(ConfigDefaultUserNames)), ProtoInclude(101, typeof(ConfigCardTable)), ProtoInclude(100, typeof(ConfigBaseReward))]
	public class ConfigBaseLocalization
	{
		public ConfigBaseLocalization()
		{
		}

		[ProtoMember(1)]
		public List<ConfigLocalizedField> configLocalizedField { get; set; }
	}
	/// <summary>
	/// The two subtypes reuse tags 100 and 101. Include tags only need to be unique per base class,
	/// so they do not clash with the same numbers on other bases.
	/// </summary>
	[ProtoContract, ProtoInclude(100, typeof(ConfigInitialTeam)), ProtoInclude(101, typeof(ConfigPvp))]
	public class ConfigBaseMatch : ConfigRangeRewards
	{
		public ConfigBaseMatch()
		{
		}

		[ProtoMember(1)]
		public List<ConfigTeamItemMeta> configTeamItemMeta { get; set; }

		[ProtoMember(2)]
		public List<ConfigTeamItemPlayers> configTeamItemPlayers { get; set; }
	}
	// Tags across both attribute lists form one set for this base and run from 100 to 168 with no
	// gaps. Splitting them over two attributes changes nothing, and a new subtype takes 169.
	[ProtoContract, ProtoInclude(157, typeof(ConfigScreenToBGM)), ProtoInclude(156, typeof(ConfigRarity)), ProtoInclude(160, typeof(ConfigSelectionInfo)), ProtoInclude(155, typeof(ConfigRangeRewardTable)), ProtoInclude(130, typeof(ConfigLevelInformation)), ProtoInclude(159, typeof(ConfigSE)), ProtoInclude(158, typeof(ConfigScreenTopNotice)), ProtoInclude(165, typeof(ConfigTeamTactic)), ProtoInclude(131, typeof(ConfigLocalizedField)), ProtoInclude(119, typeof(ConfigItem)), ProtoInclude(129, typeof(ConfigKadaiManagerRarity)), ProtoInclude(128, typeof(ConfigKadaiManagerMessage)), ProtoInclude(127, typeof(ConfigKadaiManager)), ProtoInclude(126, typeof(ConfigKadaiItemRarity)), ProtoInclude(125, typeof(ConfigKadaiItem)), ProtoInclude(166, typeof(ConfigTournamentName)), ProtoInclude(124, typeof(ConfigKadaiFilter)), ProtoInclude(123, typeof(ConfigKadaiCondition)), ProtoInclude(122, typeof(ConfigItemTableReward)), ProtoInclude(121, typeof(ConfigItemRewards)), ProtoInclude(120, typeof(ConfigItemReward)), ProtoInclude(111, typeof(ConfigExtraJunkPlayers)), ProtoInclude(112, typeof(ConfigFormationDefinition)), ProtoInclude(113, typeof(ConfigFriends)), ProtoInclude(114, typeof(ConfigGrowthType)), ProtoInclude(115, typeof(ConfigHelpItem)), ProtoInclude(116, typeof(ConfigInitialItem)), ProtoInclude(117, typeof(ConfigInitialPresent)), ProtoInclude(118, typeof(ConfigInitialUser)), ProtoInclude(161, typeof(ConfigShopItem)), ProtoInclude(162, typeof(ConfigTacticPoint))]
	[ProtoInclude(100, typeof(ConfigActionType)), ProtoInclude(101, typeof(ConfigBackgroundParams)), ProtoInclude(167, typeof(ConfigTrainingSettings)), ProtoInclude(168, typeof(ConfigTutorialTrainingSteps)), ProtoInclude(102, typeof(ConfigBasicScene)), ProtoInclude(103, typeof(ConfigBGM)), ProtoInclude(104, typeof(ConfigChallengeSpecialEffect)), ProtoInclude(154, typeof(ConfigQuests)), ProtoInclude(153, typeof(ConfigPvpStadium)), ProtoInclude(152, typeof(ConfigPvpSeason)), ProtoInclude(151, typeof(ConfigPvpRewardsByRank)), ProtoInclude(150, typeof(ConfigPvpLeagueDivision)), ProtoInclude(149, typeof(ConfigPvpLeagueDetail)), ProtoInclude(105, typeof(ConfigChallengeSpecialTurns)), ProtoInclude(148, typeof(ConfigPvpLeagueDefinition)), ProtoInclude(147, typeof(ConfigPresentBoxExpiration)), ProtoInclude(146, typeof(ConfigPlayerTeam)), ProtoInclude(145, typeof(ConfigPlayerTableReward)), ProtoInclude(144, typeof(ConfigPlayerRewards)), ProtoInclude(143, typeof(ConfigPlayerPositionSubGroup)), ProtoInclude(142, typeof(ConfigPlayerPositionGroup)), ProtoInclude(141, typeof(ConfigPlayerPosition)), ProtoInclude(140, typeof(ConfigPlayerParameterRarity)), ProtoInclude(139, typeof(ConfigPlayerNationality)), ProtoInclude(106, typeof(ConfigChallengeStory)), ProtoInclude(163, typeof(ConfigTeamItemPlayers)), ProtoInclude(107, typeof(ConfigChallengeSuccessCoeff)), ProtoInclude(138, typeof(ConfigPlayerLeague)), ProtoInclude(164, typeof(ConfigTeamMetaBase)), ProtoInclude(108, typeof(ConfigClientParams)), ProtoInclude(109, typeof(ConfigDefaultUserName)), ProtoInclude(137, typeof(ConfigPlayer)), ProtoInclude(136, typeof(ConfigNavigatorDetail)), ProtoInclude(135, typeof(ConfigNaviCondition)), ProtoInclude(134, typeof(ConfigMaxUser)), ProtoInclude(133, typeof(ConfigMatchExperience)), ProtoInclude(132, typeof(ConfigMatch)), ProtoInclude(110, typeof(ConfigEventToSE))]
	public class ConfigBaseObject
	{
		public ConfigBaseObject()
		{
		}

		// Every class under this base inherits this int id, written as field 1 of the base
		// message.
		[ProtoMember(1)]
		public int id { get; set; }
	}
	/// <summary>
	/// Six subtypes use tags 100 to 105. They carry a string id instead of the int id from
	/// ConfigBaseObject.
	/// </summary>
	[ProtoContract, ProtoInclude(100, typeof(ConfigAppleItem)), ProtoInclude(103, typeof(ConfigGoogleItem)), ProtoInclude(104, typeof(ConfigLink)), ProtoInclude(105, typeof(ConfigPersonalSkill)), ProtoInclude(101, typeof(ConfigCaptainSkill)), ProtoInclude(102, typeof(ConfigChallengeCoeff))]
	public class ConfigBaseObject2
	{
		public ConfigBaseObject2()
		{
		}

		[ProtoMember(1)]
		public string id { get; set; }
	}
	/// <summary>
	/// This class is both a subtype of ConfigBaseLocalization (tag 100 there) and a base with its
	/// own subtype at tag 100. A serialized ConfigRangeRewards therefore nests three levels:
	/// localization fields, then these reward lists, then the subtype's own fields.
	/// </summary>
	[ProtoContract, ProtoInclude(100, typeof(ConfigRangeRewards))]
	public class ConfigBaseReward : ConfigBaseLocalization
	{
		public ConfigBaseReward()
		{
		}

		/// <summary>
		/// The five reward lists sit at members 1 to 5. A new list should take 6, since a member
		/// number must not collide with the include tag 100 on this same class.
		/// </summary>
		[ProtoMember(1)]
		public List<ConfigItemReward> configItemReward { get; set; }

		[ProtoMember(2)]
		public List<ConfigItemRewards> configItemRewards { get; set; }

		[ProtoMember(3)]
		public List<ConfigItemTableReward> configItemTableReward { get; set; }

		[ProtoMember(4)]
		public List<ConfigPlayerRewards> configPlayerRewards { get; set; }

		[ProtoMember(5)]
		public List<ConfigPlayerTableReward> configPlayerTableReward { get; set; }
	}
	/// <summary>
	/// The two subtypes use tags 100 and 101, kept clear of the 26 member numbers below.
	/// </summary>
	[ProtoContract, ProtoInclude(100, typeof(ConfigInitialScene)), ProtoInclude(101, typeof(ConfigScene))]
	public class ConfigBasicScene : ConfigBaseObject
	{
		public ConfigBasicScene()
		{
		}

		[ProtoMember(1)]
		public ConfigSide allows { get; set; }

		/// <summary>
		/// Member numbers follow the string sort of the names, so d10 is 4 (between d1 and d2) and
		/// o10 is 16 (between o1 and o2). Wire position depends only on these numbers, so renaming
		/// or reordering properties is harmless, but renumbering is not.
		/// </summary>
		[ProtoMember(2)]
		public string d0 { get; set; }

		[ProtoMember(3)]
		public string d1 { get; set; }

		[ProtoMember(4)]
		public string d10 { get; set; }

		[ProtoMember(5)]
		public string d2 { get; set; }

		[ProtoMember(6)]
		public string d3 { get; set; }

		[ProtoMember(7)]
		public string d4 { get; set; }

		[ProtoMember(8)]
		public string d5 { get; set; }

		[ProtoMember(9)]
		public string d6 { get; set; }

		[ProtoMember(10)]
		public string d7 { get; set; }

		[ProtoMember(11)]
		public string d8 { get; set; }

		[ProtoMember(12)]
		public string d9 { get; set; }

		[ProtoMember(13)]
		public int failSceneId { get; set; }

		[ProtoMember(14)]
		public string o0 { get; set; }

		[ProtoMember(15)]
		public string o1 { get; set; }

		[ProtoMember(16)]
		public string o10 { get; set; }

		[ProtoMember(17)]
		public string o2 { get; set; }

		[ProtoMember(18)]
		public string o3 { get; set; }

		[ProtoMember(19)]
		public string o4 { get; set; }

		[ProtoMember(20)]
		public string o5 { get; set; }

		[ProtoMember(21)]
		public string o6 { get; set; }

		[ProtoMember(22)]
		public string o7 { get; set; }

		[ProtoMember(23)]
		public string o8 { get; set; }

		[ProtoMember(24)]
		public string o9 { get; set; }

		[ProtoMember(25)]
		public int sceneActionType { get; set; }

		[ProtoMember(26)]
		public int sceneArea { get; set; }
	}
	[ProtoContract]
	public class ConfigCaptainSkill : ConfigBaseObject2
	{
		public ConfigCaptainSkill()
		{
		}

		[ProtoMember(1)]
		public string activateCondition { get; set; }

		[ProtoMember(2)]
		public string description { get; set; }

		[ProtoMember(3)]
		public string rank { get; set; }

		[ProtoMember(4)]
		public int targetId { get; set; }
	}
	/// <summary>
	/// Standalone row with no base and no id. Each row pairs a rarity and a level with an
	/// experience int, and nothing here keeps those pairs unique.
	/// </summary>
	[ProtoContract]
	public class ConfigCardLevelsPerRarity
	{
		public ConfigCardLevelsPerRarity()
		{
		}

		[ProtoMember(1)]
		public int experience { get; set; }

		[ProtoMember(2)]
		public int level { get; set; }

		[ProtoMember(3)]
		public int rarity { get; set; }
	}
	/// <summary>
	/// Collects three lists: the standalone rows above, plus two lists of ConfigBaseObject
	/// subtypes. The class itself is a ConfigBaseLocalization subtype at tag 101.
	/// </summary>
	[ProtoContract]
	public class ConfigCardTable : ConfigBaseLocalization
	{
		public ConfigCardTable()
		{
		}

		[ProtoMember(1)]
		public List<ConfigCardLevelsPerRarity> configCardLevelsPerRarity { get; set; }

		[ProtoMember(2)]
		public List<ConfigGrowthType> configGrowthType { get; set; }

		[ProtoMember(3)]
		public List<ConfigRarity> configRarity { get; set; }
	}
	[ProtoContract]
	public class ConfigChallengeCoeff : ConfigBaseObject2
	{
		public ConfigChallengeCoeff()
		{
		}

		[ProtoMember(1)]
		public float value { get; set; }
	}
	/// <summary>
	/// Standalone contract with a single int at field 1 and no id.
	/// </summary>
	[ProtoContract]
	public class ConfigChallengePower
	{
		public ConfigChallengePower()
		{
		}

		[ProtoMember(1)]
		public int full { get; set; }
	}
	/// <summary>
	/// Included in ConfigBaseObject at tag 104. protobuf-net writes effectType as its integer
	/// value, so renumbering that enum's members changes what old data decodes to.
	/// </summary>
	[ProtoContract]
	public class ConfigChallengeSpecialEffect : ConfigBaseObject
	{
		public ConfigChallengeSpecialEffect()
		{
		}

		[ProtoMember(1)]
		public float appliedCoeff { get; set; }

		[ProtoMember(2)]
		public string description { get; set; }

		[ProtoMember(3)]
		public int duration { get; set; }

		[ProtoMember(4)]
		public string effectTitle { get; set; }

		[ProtoMember(5)]
		public ChallengeSpecialEffectType effectType { get; set; }

		[ProtoMember(6)]
		public string shortTitle { get; set; }
	}
	/// <summary>
	/// Included at tag 105. conditionCount pairs with conditionType, and effectId is only an int;
	/// nothing here checks it against a ConfigChallengeSpecialEffect id.
	/// </summary>
	[ProtoContract]
	public class ConfigChallengeSpecialTurns : ConfigBaseObject
	{
		public ConfigChallengeSpecialTurns()
		{
		}

		[ProtoMember(1)]
		public int appearanceProbability { get; set; }

		[ProtoMember(2)]
		public int conditionCount { get; set; }

		[ProtoMember(3)]
		public ChallengeSpecialConditionType conditionType { get; set; }

		[ProtoMember(4)]
		public string description { get; set; }

		[ProtoMember(5)]
		public int effectId { get; set; }
	}
}
