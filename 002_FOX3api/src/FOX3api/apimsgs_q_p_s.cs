using System.Collections.Generic;

namespace FOX3api
{
    /// <summary>
    /// Each ProtoMember number is the field's identity on the wire, not its name or position.
    /// Renaming a property is harmless, but changing or reusing a number breaks every payload
    /// already produced with this contract.
    /// </summary>
    [ProtoBuf.ProtoContract]
    public class ConfigPvpStadium : ConfigBaseObject
    {
        /// <summary>
        /// protobuf-net builds instances through this parameterless constructor before filling in
        /// properties. Keep it, and keep it free of side effects, because it runs once per
        /// deserialized record.
        /// </summary>
        public ConfigPvpStadium()
        {
        }

        /// <summary>
        /// divisionId and leagueId are plain ints. Nothing here validates them against division or
        /// league records.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public int divisionId { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public int leagueId { get; set; }

        [ProtoBuf.ProtoMember(3)]
        public ConfigStadium stadium { get; set; }

        [ProtoBuf.ProtoMember(4)]
        public ConfigStadiumEnvironment stadiumEnvironment { get; set; }

        [ProtoBuf.ProtoMember(5)]
        public ConfigStadiumLighting stadiumLighting { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigPvpStatic
    {
        public ConfigPvpStatic()
        {
        }

        /// <summary>
        /// A field missing from the payload leaves the default, so the coefficient becomes 0f
        /// rather than failing to load.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public float autoMatchCoeff { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public int levelToUnlockPvp { get; set; }

        [ProtoBuf.ProtoMember(3)]
        public int maxLeagueJoinCount { get; set; }

        [ProtoBuf.ProtoMember(4)]
        public int maxSeasonsInHistory { get; set; }

        /// <summary>
        /// The date stays an unparsed string, and this record applies no format check. Any parsing
        /// and its failure handling happen wherever the string is read.
        /// </summary>
        [ProtoBuf.ProtoMember(5)]
        public string pvpOriginDate { get; set; }

        /// <summary>
        /// Season length is a day count with no lower bound enforced here. A missing field reads as
        /// 0.
        /// </summary>
        [ProtoBuf.ProtoMember(6)]
        public int pvpSeasonLengthInDays { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigQuests : ConfigBaseObject
    {
        public ConfigQuests()
        {
        }

        /// <summary>
        /// The three per-opponent-level XP rates are floats, while the point awards below are ints.
        /// Keep each type as it is when editing, because the wire encodings differ.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public float drawXpEarnedPerOpponentLevel { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public float loseXpEarnedPerOpponentLevel { get; set; }

        [ProtoBuf.ProtoMember(3)]
        public int pointsDraw { get; set; }

        [ProtoBuf.ProtoMember(4)]
        public int pointsLoss { get; set; }

        [ProtoBuf.ProtoMember(5)]
        public int pointsWin { get; set; }

        [ProtoBuf.ProtoMember(6)]
        public float winXpEarnedPerOpponentLevel { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigRangeRewardTable : ConfigBaseObject
    {
        public ConfigRangeRewardTable()
        {
        }

        [ProtoBuf.ProtoMember(1)]
        public int itemsTableId { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public string message { get; set; }

        [ProtoBuf.ProtoMember(3)]
        public int playersTableId { get; set; }

        /// <summary>
        /// start is the only bound stored for each table entry, so the end of a range can only come
        /// from the next entry. Nothing here sorts the list or rejects duplicate starts.
        /// </summary>
        [ProtoBuf.ProtoMember(4)]
        public int start { get; set; }

        [ProtoBuf.ProtoMember(5)]
        public string title { get; set; }
    }

    /// <summary>
    /// Tag 100 carries the ConfigBaseMatch subtype on the wire. It must stay unique among this
    /// class's member tags (1) and must never be renumbered, or serialized ConfigBaseMatch data
    /// would read back as a plain ConfigRangeRewards.
    /// </summary>
    [ProtoBuf.ProtoContract]
    [ProtoBuf.ProtoInclude(100, typeof(ConfigBaseMatch))]
    public class ConfigRangeRewards : ConfigBaseReward
    {
        public ConfigRangeRewards()
        {
        }

        /// <summary>
        /// A list with no entries in the payload is never assigned, so this property can stay null
        /// instead of empty. Readers should check for null before iterating.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public List<ConfigRangeRewardTable> configRangeRewardTable { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigRarity : ConfigBaseObject
    {
        public ConfigRarity()
        {
        }

        /// <summary>
        /// from and to bound the range this rarity covers. Nothing here checks that from is not
        /// greater than to, or that ranges from different entries do not overlap.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public int from { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public int growthTypeId { get; set; }

        [ProtoBuf.ProtoMember(3)]
        public int iconEmblemType { get; set; }

        [ProtoBuf.ProtoMember(4)]
        public string iconLimitedLevelTextColor { get; set; }

        [ProtoBuf.ProtoMember(5)]
        public string iconRateBarColor { get; set; }

        [ProtoBuf.ProtoMember(6)]
        public string iconRateBarUpColor { get; set; }

        [ProtoBuf.ProtoMember(7)]
        public string iconRateNumberFont { get; set; }

        [ProtoBuf.ProtoMember(8)]
        public string iconRateNumberFontColor { get; set; }

        [ProtoBuf.ProtoMember(9)]
        public string iconRateNumberUpFontColor { get; set; }

        [ProtoBuf.ProtoMember(10)]
        public string iconRebirthCountColor { get; set; }

        [ProtoBuf.ProtoMember(11)]
        public string itemBgEffectColor { get; set; }

        [ProtoBuf.ProtoMember(12)]
        public string itemClubNameFont { get; set; }

        [ProtoBuf.ProtoMember(13)]
        public string itemClubNameFontColor { get; set; }

        [ProtoBuf.ProtoMember(14)]
        public string itemCreditColor { get; set; }

        [ProtoBuf.ProtoMember(15)]
        public int itemEmblemType { get; set; }

        [ProtoBuf.ProtoMember(16)]
        public string itemGlowFilterColor { get; set; }

        [ProtoBuf.ProtoMember(17)]
        public int itemGlowFilterStrength { get; set; }

        [ProtoBuf.ProtoMember(18)]
        public string itemJerseyNameFont { get; set; }

        [ProtoBuf.ProtoMember(19)]
        public string itemJerseyNameFontColor { get; set; }

        [ProtoBuf.ProtoMember(20)]
        public string itemLimitedTextColor { get; set; }

        [ProtoBuf.ProtoMember(21)]
        public string itemRateBarColor { get; set; }

        [ProtoBuf.ProtoMember(22)]
        public string itemRateBarUpColor { get; set; }

        [ProtoBuf.ProtoMember(23)]
        public string itemRateNumberFont { get; set; }

        [ProtoBuf.ProtoMember(24)]
        public string itemRateNumberFontColor { get; set; }

        [ProtoBuf.ProtoMember(25)]
        public string itemRateNumberUpFontColor { get; set; }

        [ProtoBuf.ProtoMember(26)]
        public string itemRebirthBgColor { get; set; }

        [ProtoBuf.ProtoMember(27)]
        public string itemRebirthCountColor { get; set; }

        [ProtoBuf.ProtoMember(28)]
        public int limitbreaks { get; set; }

        [ProtoBuf.ProtoMember(29)]
        public int maturity { get; set; }

        [ProtoBuf.ProtoMember(30)]
        public int maxLevel { get; set; }

        [ProtoBuf.ProtoMember(31)]
        public int maxSkillLevel { get; set; }

        [ProtoBuf.ProtoMember(32)]
        public string name { get; set; }

        [ProtoBuf.ProtoMember(33)]
        public int numKadaiSlot { get; set; }

        [ProtoBuf.ProtoMember(34)]
        public int reqNumForEvolution { get; set; }

        [ProtoBuf.ProtoMember(35)]
        public string shortName { get; set; }

        [ProtoBuf.ProtoMember(36)]
        public int stars { get; set; }

        /// <summary>
        /// When this field is absent from the payload it reads as 0, which is a valid-looking
        /// bound. An unset range is therefore indistinguishable from one that really ends at 0.
        /// </summary>
        [ProtoBuf.ProtoMember(37)]
        public int to { get; set; }

        [ProtoBuf.ProtoMember(38)]
        public int userPreference { get; set; }
    }

    /// <summary>
    /// These coefficient records are keyed by grade or stars inside each entry, not by list
    /// position. Duplicate keys are not rejected here.
    /// </summary>
    [ProtoBuf.ProtoContract]
    public class ConfigRebirthCostGradeCoefficient
    {
        public ConfigRebirthCostGradeCoefficient()
        {
        }

        /// <summary>
        /// The coefficient is an int here but a float in the grade and target-grade records.
        /// Changing a member's numeric type changes its wire encoding (varint versus fixed 32-bit),
        /// so existing payloads would no longer decode.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public int coefficient { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public int grade { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigRebirthCostStarsCoefficient
    {
        public ConfigRebirthCostStarsCoefficient()
        {
        }

        [ProtoBuf.ProtoMember(1)]
        public int coefficient { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public int stars { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigRebirthEffect
    {
        public ConfigRebirthEffect()
        {
        }

        /// <summary>
        /// This is a float coefficient. The sibling stars tables use int, so a value copied between
        /// them can lose its fraction.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public float coefficient { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public int grade { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigRebirthMaterialGradeCoefficient
    {
        public ConfigRebirthMaterialGradeCoefficient()
        {
        }

        [ProtoBuf.ProtoMember(1)]
        public float coefficient { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public int grade { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigRebirthMaterialStarsCoefficient
    {
        public ConfigRebirthMaterialStarsCoefficient()
        {
        }

        [ProtoBuf.ProtoMember(1)]
        public int coefficient { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public int stars { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigRebirthParameters
    {
        public ConfigRebirthParameters()
        {
        }

        /// <summary>
        /// These weights are plain ints with no normalisation here. Any derived chance depends on
        /// the values taken together, not on one weight alone.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public int failureWeight { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public int massiveFailureWeight { get; set; }

        /// <summary>
        /// A missing maxRebirth reads as 0.
        /// </summary>
        [ProtoBuf.ProtoMember(3)]
        public int maxRebirth { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigRebirthTargetGradeCoefficient
    {
        public ConfigRebirthTargetGradeCoefficient()
        {
        }

        [ProtoBuf.ProtoMember(1)]
        public float coefficient { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public int grade { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigRebirthTargetStarsCoefficient
    {
        public ConfigRebirthTargetStarsCoefficient()
        {
        }

        [ProtoBuf.ProtoMember(1)]
        public int coefficient { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public int stars { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigRecoveryItem : ConfigItem
    {
        public ConfigRecoveryItem()
        {
        }

        /// <summary>
        /// The enum is written by its numeric value. Renumbering ConfigRecoveryType members changes
        /// what stored values mean.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public ConfigRecoveryType type { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigSE : ConfigBaseObject
    {
        public ConfigSE()
        {
        }

        [ProtoBuf.ProtoMember(1)]
        public string name { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigScenarioFlow : ConfigBaseLocalization
    {
        public ConfigScenarioFlow()
        {
        }

        /// <summary>
        /// Each of these lists may stay null when the payload has no entries of that kind.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public List<ConfigActionType> configActionType { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public List<ConfigFieldSquares> configFieldSquares { get; set; }

        [ProtoBuf.ProtoMember(3)]
        public List<ConfigInitialScene> configInitialScene { get; set; }

        [ProtoBuf.ProtoMember(4)]
        public List<ConfigScene> configScene { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigScene : ConfigBasicScene
    {
        public ConfigScene()
        {
        }

        /// <summary>
        /// Absent int keys read as 0 and an absent flag reads as false, so a scene without these
        /// fields still loads.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public int defKey { get; set; }

        /// <summary>
        /// The next action type and area are stored as strings, not enums. No check ties them to
        /// existing ConfigActionType entries.
        /// </summary>
        [ProtoBuf.ProtoMember(2)]
        public string nextSceneActionType { get; set; }

        [ProtoBuf.ProtoMember(3)]
        public string nextSceneArea { get; set; }

        [ProtoBuf.ProtoMember(4)]
        public int offKey { get; set; }

        [ProtoBuf.ProtoMember(5)]
        public int offLast { get; set; }

        /// <summary>
        /// starting defaults to false when missing, so at most the scenes that explicitly carry
        /// true are marked as starting.
        /// </summary>
        [ProtoBuf.ProtoMember(6)]
        public bool starting { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigScreenToBGM : ConfigBaseObject
    {
        public ConfigScreenToBGM()
        {
        }

        [ProtoBuf.ProtoMember(1)]
        public string screenName { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigScreenTopNotice : ConfigBaseObject
    {
        public ConfigScreenTopNotice()
        {
        }

        /// <summary>
        /// A missing threshold reads as 0.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public int leastStarLvThreshold { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigSelectionInfo : ConfigBaseObject
    {
        public ConfigSelectionInfo()
        {
        }

        [ProtoBuf.ProtoMember(1)]
        public string iconLevelTextColor { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public string iconPlateColor { get; set; }

        [ProtoBuf.ProtoMember(3)]
        public string iconRateBarColor { get; set; }

        [ProtoBuf.ProtoMember(4)]
        public string itemCreditText { get; set; }

        [ProtoBuf.ProtoMember(5)]
        public string itemCreditTextColor { get; set; }

        [ProtoBuf.ProtoMember(6)]
        public string itemEmblemBgType { get; set; }

        [ProtoBuf.ProtoMember(7)]
        public string itemPlateColor { get; set; }

        [ProtoBuf.ProtoMember(8)]
        public string itemPlayerNameTextColor { get; set; }

        [ProtoBuf.ProtoMember(9)]
        public string itemRateBarColor { get; set; }

        [ProtoBuf.ProtoMember(10)]
        public string itemTeamNameTextColor { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigShopItem : ConfigBaseObject
    {
        public ConfigShopItem()
        {
        }

        [ProtoBuf.ProtoMember(1)]
        public int gameItemId { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public int price { get; set; }

        /// <summary>
        /// The enum is serialized as its number, so reordering or renumbering ConfigShopCostType
        /// members silently changes the price currency of stored items.
        /// </summary>
        [ProtoBuf.ProtoMember(3)]
        public ConfigShopCostType priceType { get; set; }

        [ProtoBuf.ProtoMember(4)]
        public int shopId { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigShops : ConfigBaseLocalization
    {
        public ConfigShops()
        {
        }

        /// <summary>
        /// This may stay null when the shop config has no items.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public List<ConfigShopItem> configShopItem { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigSkill : ConfigBaseLocalization
    {
        public ConfigSkill()
        {
        }

        /// <summary>
        /// The captain and personal skill lists are independent, and either can be null when
        /// absent.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public List<ConfigCaptainSkill> configCaptainSkill { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public List<ConfigPersonalSkill> configPersonalSkill { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigSound : ConfigBaseLocalization
    {
        public ConfigSound()
        {
        }

        /// <summary>
        /// These sound tables are kept as separate lists, and each may be null when its section is
        /// empty.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public List<ConfigBGM> configBGM { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public List<ConfigEventToSE> configEventToSE { get; set; }

        [ProtoBuf.ProtoMember(3)]
        public List<ConfigSE> configSE { get; set; }

        [ProtoBuf.ProtoMember(4)]
        public List<ConfigScreenToBGM> configScreenToBGM { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigStamina
    {
        public ConfigStamina()
        {
        }

        [ProtoBuf.ProtoMember(1)]
        public int numberOfCoinsRequiredToRecoverStamina { get; set; }

        /// <summary>
        /// Recovery time is in whole seconds, and a missing value reads as 0. This record does not
        /// guard against zero.
        /// </summary>
        [ProtoBuf.ProtoMember(2)]
        public int secondsToRecoverOneStamina { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigStore : ConfigBaseLocalization
    {
        public ConfigStore()
        {
        }

        /// <summary>
        /// The platform item lists are separate, and either may be null when the payload carries no
        /// entries for it.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public List<ConfigAppleItem> configAppleItem { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public List<ConfigGoogleItem> configGoogleItem { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigTacticPoint : ConfigBaseObject
    {
        public ConfigTacticPoint()
        {
        }

        [ProtoBuf.ProtoMember(1)]
        public int balance { get; set; }

        /// <summary>
        /// The enum is stored as its numeric value, so changing ConfigPlayerPrimaryParameter
        /// numbering remaps every stored tactic point.
        /// </summary>
        [ProtoBuf.ProtoMember(2)]
        public ConfigPlayerPrimaryParameter kadaiType { get; set; }

        [ProtoBuf.ProtoMember(3)]
        public int power { get; set; }

        [ProtoBuf.ProtoMember(4)]
        public int speed { get; set; }

        [ProtoBuf.ProtoMember(5)]
        public int stars { get; set; }

        [ProtoBuf.ProtoMember(6)]
        public int technique { get; set; }
    }

#if FOX3API_DUPLICATE_TEAM_META // Built from 003_FOX3api/src/FOX3api/MasterDatabaseTypes.cs; this copy stays out.
    /// <summary>
    /// This subtype adds no members of its own. It exists so that payloads tagged 100 in
    /// ConfigTeamMetaBase deserialize as this type.
    /// </summary>
    [ProtoBuf.ProtoContract]
    public class ConfigTeamItemMeta : ConfigTeamMetaBase
    {
        public ConfigTeamItemMeta()
        {
        }
    }
#endif

    [ProtoBuf.ProtoContract]
    public class ConfigTeamItemPlayers : ConfigBaseObject
    {
        public ConfigTeamItemPlayers()
        {
        }

        [ProtoBuf.ProtoMember(1)]
        public int breakLevel { get; set; }

        /// <summary>
        /// The four mastered flags and the six standard ids are separate numbered fields rather
        /// than lists. Adding a slot needs a new, previously unused tag number.
        /// </summary>
        [ProtoBuf.ProtoMember(2)]
        public bool isUniqueKadaiMastered1 { get; set; }

        [ProtoBuf.ProtoMember(3)]
        public bool isUniqueKadaiMastered2 { get; set; }

        [ProtoBuf.ProtoMember(4)]
        public bool isUniqueKadaiMastered3 { get; set; }

        [ProtoBuf.ProtoMember(5)]
        public bool isUniqueKadaiMastered4 { get; set; }

        [ProtoBuf.ProtoMember(6)]
        public int membershipId { get; set; }

        [ProtoBuf.ProtoMember(7)]
        public int playerLevel { get; set; }

        [ProtoBuf.ProtoMember(8)]
        public int rarity { get; set; }

        [ProtoBuf.ProtoMember(9)]
        public int rebirths { get; set; }

        [ProtoBuf.ProtoMember(10)]
        public int skillLevel { get; set; }

        [ProtoBuf.ProtoMember(11)]
        public int standardKadaiId1 { get; set; }

        [ProtoBuf.ProtoMember(12)]
        public int standardKadaiId2 { get; set; }

        [ProtoBuf.ProtoMember(13)]
        public int standardKadaiId3 { get; set; }

        [ProtoBuf.ProtoMember(14)]
        public int standardKadaiId4 { get; set; }

        [ProtoBuf.ProtoMember(15)]
        public int standardKadaiId5 { get; set; }

        [ProtoBuf.ProtoMember(16)]
        public int standardKadaiId6 { get; set; }

        [ProtoBuf.ProtoMember(17)]
        public int teamId { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigTeamKit
    {
        public ConfigTeamKit()
        {
        }

        /// <summary>
        /// This may stay null for a team with no kits.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public List<ConfigKit> configKit { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public int teamId { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigTeamKits
    {
        public ConfigTeamKits()
        {
        }

        /// <summary>
        /// This may stay null if the payload carries no team kits.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public List<ConfigTeamKit> configTeamKit { get; set; }
    }

#if FOX3API_DUPLICATE_TEAM_META // Built from 003_FOX3api/src/FOX3api/MasterDatabaseTypes.cs; this copy stays out.
    /// <summary>
    /// Tag 100 marks ConfigTeamItemMeta data inside this base contract. It must not collide with
    /// member tags 1 to 15 and must keep its number, or stored subtype payloads lose their derived
    /// type.
    /// </summary>
    [ProtoBuf.ProtoContract]
    [ProtoBuf.ProtoInclude(100, typeof(ConfigTeamItemMeta))]
    public class ConfigTeamMetaBase : ConfigBaseObject
    {
        public ConfigTeamMetaBase()
        {
        }

        [ProtoBuf.ProtoMember(1)]
        public ConfigBalance autoBalance { get; set; }

        /// <summary>
        /// The groups stay as one comma-separated string, and no splitting or validation happens
        /// here. An empty or absent value reads as null.
        /// </summary>
        [ProtoBuf.ProtoMember(2)]
        public string autoGroupsCSV { get; set; }

        [ProtoBuf.ProtoMember(3)]
        public int autoLimitBreakLevel { get; set; }

        [ProtoBuf.ProtoMember(4)]
        public int autoSkillLevel { get; set; }

        [ProtoBuf.ProtoMember(5)]
        public int autoTargetPower { get; set; }

        [ProtoBuf.ProtoMember(6)]
        public int captainId { get; set; }

        [ProtoBuf.ProtoMember(7)]
        public int clubId { get; set; }

        [ProtoBuf.ProtoMember(8)]
        public int divisionId { get; set; }

        [ProtoBuf.ProtoMember(9)]
        public int formationId { get; set; }

        [ProtoBuf.ProtoMember(10)]
        public int leagueId { get; set; }

        [ProtoBuf.ProtoMember(11)]
        public int managerId { get; set; }

        [ProtoBuf.ProtoMember(12)]
        public int nationalityId { get; set; }

        [ProtoBuf.ProtoMember(13)]
        public string teamDescription { get; set; }

        [ProtoBuf.ProtoMember(14)]
        public int teamLvl { get; set; }

        [ProtoBuf.ProtoMember(15)]
        public string teamName { get; set; }
    }
#endif

    [ProtoBuf.ProtoContract]
    public class ConfigTeamStrategy : ConfigBaseLocalization
    {
        public ConfigTeamStrategy()
        {
        }

        /// <summary>
        /// These may be null when the payload omits them.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public List<ConfigTacticPoint> configTacticPoint { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public List<ConfigTeamTactic> configTeamTactic { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigTeamTactic : ConfigBaseObject
    {
        public ConfigTeamTactic()
        {
        }

        /// <summary>
        /// advantage and tactic share one enum type. Both are stored by number, so the enum's
        /// values must stay stable.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public ConfigTactic advantage { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public float defenseCoefficient { get; set; }

        [ProtoBuf.ProtoMember(3)]
        public float dribbleCoefficient { get; set; }

        [ProtoBuf.ProtoMember(4)]
        public float passCoefficient { get; set; }

        [ProtoBuf.ProtoMember(5)]
        public float physicalCoefficient { get; set; }

        [ProtoBuf.ProtoMember(6)]
        public float shootCoefficient { get; set; }

        [ProtoBuf.ProtoMember(7)]
        public ConfigTactic tactic { get; set; }

        [ProtoBuf.ProtoMember(8)]
        public int threshold { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigTournamentName : ConfigBaseObject
    {
        public ConfigTournamentName()
        {
        }

        /// <summary>
        /// The division id, match name and win count are stored as given. No uniqueness across
        /// entries is enforced here.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public int divisionId { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public string matchName { get; set; }

        [ProtoBuf.ProtoMember(3)]
        public int numWins { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigTraining : ConfigBaseLocalization
    {
        public ConfigTraining()
        {
        }

        /// <summary>
        /// Single-object members such as configLimitBreakCoefficient, configRebirthParameters and
        /// configTrainingBase stay null when absent. List members may also stay null.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public List<ConfigLimitBreak> configLimitBreak { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public ConfigLimitBreakCoefficient configLimitBreakCoefficient { get; set; }

        [ProtoBuf.ProtoMember(3)]
        public List<ConfigRebirthCostGradeCoefficient> configRebirthCostGradeCoefficient { get; set; }

        [ProtoBuf.ProtoMember(4)]
        public List<ConfigRebirthCostStarsCoefficient> configRebirthCostStarsCoefficient { get; set; }

        [ProtoBuf.ProtoMember(5)]
        public List<ConfigRebirthEffect> configRebirthEffect { get; set; }

        [ProtoBuf.ProtoMember(6)]
        public List<ConfigRebirthMaterialGradeCoefficient> configRebirthMaterialGradeCoefficient { get; set; }

        [ProtoBuf.ProtoMember(7)]
        public List<ConfigRebirthMaterialStarsCoefficient> configRebirthMaterialStarsCoefficient { get; set; }

        [ProtoBuf.ProtoMember(8)]
        public ConfigRebirthParameters configRebirthParameters { get; set; }

        [ProtoBuf.ProtoMember(9)]
        public List<ConfigRebirthTargetGradeCoefficient> configRebirthTargetGradeCoefficient { get; set; }

        [ProtoBuf.ProtoMember(10)]
        public List<ConfigRebirthTargetStarsCoefficient> configRebirthTargetStarsCoefficient { get; set; }

        [ProtoBuf.ProtoMember(11)]
        public ConfigTrainingBase configTrainingBase { get; set; }

        [ProtoBuf.ProtoMember(12)]
        public List<ConfigTrainingRarityBonus> configTrainingRarityBonus { get; set; }

        [ProtoBuf.ProtoMember(13)]
        public List<ConfigTrainingSkillLottery> configTrainingSkillLottery { get; set; }
    }

    [ProtoBuf.ProtoContract]
    public class ConfigTrainingBase
    {
        public ConfigTrainingBase()
        {
        }

        /// <summary>
        /// The base percentages are floats with no range check here. A missing value reads as 0f.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public float bigSuccessBasePercentage { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public float inheritanceXpCoefficient { get; set; }

        /// <summary>
        /// A missing hit count reads as 0.
        /// </summary>
        [ProtoBuf.ProtoMember(3)]
        public int skillLotteryHitCount { get; set; }

        [ProtoBuf.ProtoMember(4)]
        public float superSuccessBasePercentage { get; set; }

        [ProtoBuf.ProtoMember(5)]
        public float tpCoefficientByLevel { get; set; }

        [ProtoBuf.ProtoMember(6)]
        public float tpCoefficientBySkillLevel { get; set; }

        [ProtoBuf.ProtoMember(7)]
        public float xpCoefficientByLevel { get; set; }

        [ProtoBuf.ProtoMember(8)]
        public float xpCoefficientBySamePosition { get; set; }
    }
}
