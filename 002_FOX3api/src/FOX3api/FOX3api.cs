/*
 * Declares plain data types whose members are public auto-properties with no logic, apart from
 * empty protected constructors on the abstract bases. Data moves only by one piece of code setting
 * properties and another reading them. Input types derive from BaseInputDto, output types from
 * SingleFoxUserOutDto or AbstractOutputDto, and many record types sit under
 * AbstractChangeableObject, with AbstractDbObject and AbstractUser adding shared properties on
 * top. The IEventMetaHolder types each extend a configuration type and add an eventMeta property,
 * and ClientEvents gathers them by kind. Reference-type properties start as null, so readers must
 * handle unset lists, dictionaries and objects.
 */
namespace FOX3api
{
    using System.Collections.Generic;

    /// <summary>
    /// Adds an int-keyed reward map to the inherited single-user output. The map is null until
    /// assigned, so a reader must check it before enumerating. Because Dictionary keys are unique,
    /// each key holds at most one PlayersAndItemsReward.
    /// </summary>
    public class TransferPointsOutDto : SingleFoxUserOutDto
    {
        public Dictionary<int, PlayersAndItemsReward> rewards { get; set; }
    }

    /// <summary>
    /// Carries a version string and a step number on top of BaseInputDto. reachedTutorialStep is a
    /// plain int with no range check here, so zero, negative or very large values pass through
    /// unchanged.
    /// </summary>
    public class TutorialInDto : BaseInputDto
    {
        public string clientVersion { get; set; }
        public int reachedTutorialStep { get; set; }
    }

    /// <summary>
    /// Declares no members, so its shape is exactly that of AbstractOutputDto. Adding a property
    /// here affects only this output type.
    /// </summary>
    public class TutorialOutputDto : AbstractOutputDto
    {
    }

    /// <summary>
    /// The only input beyond BaseInputDto is an enum. A C# enum property accepts any value of its
    /// underlying integer type, so a number outside the declared ConfigRecoveryType members can
    /// arrive and must be checked by whatever acts on it.
    /// </summary>
    public class UseRecoveryItemInDto : BaseInputDto
    {
        public ConfigRecoveryType type { get; set; }
    }

    /// <summary>
    /// Carries a FoxUser preview alongside the inherited single-user data. The two are separate
    /// properties, so a reader can receive one set and the other null.
    /// </summary>
    public class ViewOnlySingleFoxUserOutDto : SingleFoxUserOutDto
    {
        public FoxUser foxUserPreview { get; set; }
    }

    /// <summary>
    /// Root base for the mutable record types below. It declares no properties, so deriving from it
    /// adds no fields, and being abstract it cannot be created directly.
    /// </summary>
    public abstract class AbstractChangeableObject
    {
        protected AbstractChangeableObject()
        {
        }
    }

    public abstract class AbstractDbObject<I> : AbstractChangeableObject, IIdProvider where I: IInfoField
    {
        protected AbstractDbObject()
        {
        }

        public string clientId { get; set; }

        /// <summary>
        /// Null until assigned. An empty list and a null list are different states, so code testing
        /// for loaded fields should treat both cases.
        /// </summary>
        public List<string> loadedFields { get; set; }

        public string name { get; set; }
    }

    /// <summary>
    /// Generic over the reward type R, so different match kinds can supply their own reward shape
    /// while sharing levelUpInfo and matchReport. R has no constraint, so a value type or reference
    /// type both fit. For a value type R, an unset reward reads as that type's default rather than
    /// null.
    /// </summary>
    public class AbstractMatchReport<R>
    {
        public LevelUpInfo levelUpInfo { get; set; }

        public MatchReport matchReport { get; set; }

        public R reward { get; set; }
    }

    public abstract class AbstractUser<I> : AbstractDbObject<I> where I: IInfoField
    {
        protected AbstractUser()
        {
        }

        public Bank bank { get; set; }
    }

    /// <summary>
    /// The three counters are independent ints. No ordering between highestStageAchieved and
    /// lastClaimedStage is enforced in this type, so any code comparing them must do so itself.
    /// </summary>
    public class Achievement : AbstractChangeableObject
    {
        public int count { get; set; }

        public int highestStageAchieved { get; set; }

        public int lastClaimedStage { get; set; }
    }

    public class Achievements : AbstractChangeableObject
    {
        /// <summary>
        /// Keyed by int, and Dictionary keys are unique. Setting an existing key through the
        /// indexer replaces that Achievement, while Add with an existing key throws.
        /// </summary>
        public Dictionary<int, Achievement> achievementMap { get; set; }
    }

    /// <summary>
    /// Unlike most record types here, Activity does not derive from AbstractChangeableObject. Its
    /// timestamp ts is a long.
    /// </summary>
    public class Activity
    {
        public int gachaPlayerId { get; set; }
        public string mes { get; set; }
        public int newLeagueId { get; set; }
        public long ts { get; set; }
        public ActivityType type { get; set; }
    }

    /// <summary>
    /// Holds two token strings as separate properties. Nothing in this type links them or checks
    /// their contents.
    /// </summary>
    public class Auth : AbstractChangeableObject
    {
        public string csToken { get; set; }

        public string token { get; set; }
    }

    /// <summary>
    /// Keeps two balances as separate long fields plus a spending map. Using long rather than int
    /// lets the totals exceed about 2.1 billion without overflowing.
    /// </summary>
    public class Bank : AbstractChangeableObject
    {
        public long appleBalance { get; set; }

        public long googleBalance { get; set; }

        /// <summary>
        /// Keyed by the SpentType enum, so there is at most one running total per enum value. A key
        /// that is absent is not the same as a stored total of zero.
        /// </summary>
        public Dictionary<SpentType, long> spentByType { get; set; }
    }

    /// <summary>
    /// Groups the amounts and item lists a reward can hold. The int amounts default to 0 and the
    /// two lists default to null, so an empty reward and an unset list look different to a reader.
    /// </summary>
    public class BaseReward
    {
        public List<EventPoint> eventPoints { get; set; }

        public int experience { get; set; }

        public List<PresentedItem> overflowPresents { get; set; }

        public int playerExp { get; set; }

        public int scoutPoints { get; set; }

        public int soccerCoins { get; set; }

        public int trainingPoints { get; set; }
    }

    /// <summary>
    /// Pairs a list of reward statuses with a single highest points value. The list starts null
    /// until assigned.
    /// </summary>
    public class BasicChallengeUserReport
    {
        public List<ConditionalRewardStatus> conditionalRewards { get; set; }

        public int highestPts { get; set; }
    }

    /// <summary>
    /// Every member is a string except eventId. Unset strings are null rather than empty.
    /// </summary>
    public class BasicEventMeta
    {
        public string bannerImage { get; set; }

        public string buttonImage { get; set; }

        public string detailsText { get; set; }

        public int eventId { get; set; }

        public string eventImage { get; set; }

        public string subtitleText { get; set; }

        public string titleText { get; set; }

        public string topImage { get; set; }

        public string webview { get; set; }
    }

    /// <summary>
    /// Two int ids on a changeable record. Both default to 0 when not set.
    /// </summary>
    public class BasicKadai : AbstractChangeableObject
    {
        public int kadaiId { get; set; }

        public int playerInvId { get; set; }
    }

    public class BasicPlayerStatus
    {
        public int x { get; set; }

        public int y { get; set; }
    }

    public class BasicTurn
    {
        public int power { get; set; }
    }

    public class BattleHistory : AbstractChangeableObject
    {
        public List<MatchReport> matchResult { get; set; }
    }

    /// <summary>
    /// A draw table plus a reset counter. Each BoxGachaDrawTableEntry is itself an
    /// AbstractChangeableObject and carries its own boxGachaId, so entries for different ids can
    /// sit in one list.
    /// </summary>
    public class BoxGacha : AbstractChangeableObject
    {
        public List<BoxGachaDrawTableEntry> drawTable { get; set; }

        public int resetCount { get; set; }
    }

    public class BoxGachaDrawTableEntry : AbstractChangeableObject
    {
        public int boxGachaId { get; set; }

        public int breakLevel { get; set; }

        public int level { get; set; }

        public int rarity { get; set; }

        public int skillLevel { get; set; }

        public int targetId { get; set; }
    }

    /// <summary>
    /// A reset count plus an int-to-int map. Unlike BoxGacha, this type does not derive from
    /// AbstractChangeableObject.
    /// </summary>
    public class BoxGachaStatus
    {
        public int resetCount { get; set; }

        public Dictionary<int, int> stats { get; set; }
    }

    public class CampaignItems
    {
        public string backgroundPattern { get; set; }

        public int campaignId { get; set; }

        public List<PresentedItem> campaignItems { get; set; }

        public string campaignMode { get; set; }

        public string naviPattern { get; set; }
    }

    /// <summary>
    /// daysClaimed is a List, not a set, so the same int can appear twice unless the code that
    /// writes it prevents this. daysCount is stored separately and is not derived from the list's
    /// length.
    /// </summary>
    public class CampaignStatus : AbstractChangeableObject
    {
        public List<int> daysClaimed { get; set; }

        public int daysCount { get; set; }

        public long previousLoginTs { get; set; }
    }

    /// <summary>
    /// All seven members are ints that default to 0 when not set.
    /// </summary>
    public class CardPresent
    {
        public int amount { get; set; }

        public int breakLevel { get; set; }

        public int level { get; set; }

        public int playerId { get; set; }

        public int rarityId { get; set; }

        public int rebirths { get; set; }

        public int skillLevel { get; set; }
    }

    /// <summary>
    /// Four independent counters. No relation between count and the win counters is enforced in
    /// this type.
    /// </summary>
    public class ChallengeMatchStats : AbstractChangeableObject
    {
        public int count { get; set; }

        public int winMatches { get; set; }

        public int winMatchesBy3Diff { get; set; }

        public int winMatchesByShutout { get; set; }
    }

    /// <summary>
    /// Implements IChallengeSpecialBoost. ClientViewChallengeSpecialBoost implements the same
    /// interface but carries only conditionId, conditionProgressCount, duration and status. It
    /// leaves out activatabledFirstTime, checkType, conditionCount and effect.
    /// </summary>
    public class ChallengeSpecialBoost : AbstractChangeableObject, IChallengeSpecialBoost
    {
        public bool activatabledFirstTime { get; set; }

        public ActivatableCheckType checkType { get; set; }

        public int conditionCount { get; set; }

        public int conditionId { get; set; }

        public int conditionProgressCount { get; set; }

        public int duration { get; set; }

        public ConfigChallengeSpecialEffect effect { get; set; }

        public BoostActiveType status { get; set; }
    }

    /// <summary>
    /// The boosts here are held as ClientViewChallengeSpecialBoost rather than
    /// ChallengeSpecialBoost, so this report carries only the reduced set of boost fields.
    /// </summary>
    public class ChallengeStatusReport : IChallengeStatusReport
    {
        public int accidentRatio { get; set; }

        public int balls { get; set; }

        public int challengeId { get; set; }

        public int challengePts { get; set; }

        public List<ClientViewChallengeSpecialBoost> challengeSpecialStatuses { get; set; }

        public int currentPower { get; set; }

        public int kadaiMgrId { get; set; }

        public KadaiSelectedForTraining kadaiSelectedForTraining { get; set; }

        public List<MatchTurn> matchTurns { get; set; }

        public bool pseudoKadaiXpCompleted { get; set; }

        public int tickets { get; set; }

        /// <summary>
        /// Int-to-int map. The keys are unique, so each key maps to exactly one level value.
        /// </summary>
        public Dictionary<int, int> trainingLevel { get; set; }

        public List<TrainingOption> trainingMenu { get; set; }

        public TurnSchedule turnSchedule { get; set; }
    }

    /// <summary>
    /// Adds eventMeta and an int-keyed stage map to ConfigAchievementEvent. Each
    /// ClientAchievementStage also has its own stage field, which is stored separately from its key
    /// in the map.
    /// </summary>
    public class ClientAchievementEvent : ConfigAchievementEvent, IEventMetaHolder
    {
        public EventMeta eventMeta { get; set; }

        public Dictionary<int, ClientAchievementStage> stages { get; set; }
    }

    public class ClientAchievementStage
    {
        public string description { get; set; }

        public int req { get; set; }

        public int rewardId { get; set; }

        public int stage { get; set; }
    }

    public class ClientCampaignEvent : ConfigCampaignEvent, IEventMetaHolder
    {
        public string dialogBannerUrl { get; set; }

        public EventMeta eventMeta { get; set; }
    }

    public class ClientDivergentMatchEvent : ConfigDivergenceMatch, IEventMetaHolder
    {
        public EventMeta eventMeta { get; set; }
    }

    /// <summary>
    /// Aggregates event lists by kind. gachaEventGroupDetails is the only dictionary: an int-keyed
    /// map of GachaEventGroupDetail, the same key type as ClientGachaEvent.groupId. Every property
    /// starts null, so an empty kind may arrive as null rather than as an empty list.
    /// </summary>
    public class ClientEvents
    {
        public List<ClientAchievementEvent> achievementEvents { get; set; }

        public List<ClientCampaignEvent> campaignEvents { get; set; }

        public List<ClientDivergentMatchEvent> divergentMatchEvents { get; set; }

        public Dictionary<int, GachaEventGroupDetail> gachaEventGroupDetails { get; set; }

        public List<ClientGachaEvent> gachaEvents { get; set; }

        public List<ClientGanbareEvent> ganbareEvents { get; set; }

        public List<ClientGroupLeagueEvent> groupLeagueEvents { get; set; }

        public List<ClientInfoEvent> infoEvents { get; set; }

        public List<ClientKadaiSystemEvent> kadaiSystemEvents { get; set; }

        public List<ClientMissionEvent> missionEvents { get; set; }

        public List<ClientNoticeEvent> noticeEvents { get; set; }

        public List<ClientPlayerBonusEvent> playerBonusEvents { get; set; }

        public List<ClientPlayerBoostEvent> playerBoostEvents { get; set; }

        public List<ClientPointsEvent> pointsEvents { get; set; }

        public List<ClientPointExchange> pointsExchangeEvents { get; set; }

        public List<ClientPointTransfer> pointsTransferEvents { get; set; }

        public List<ClientQuestEvent> questEvents { get; set; }

        public List<ClientSerialCodeEvent> serialCodeEvents { get; set; }

        public List<ClientShopBundleEvent> shopBundleEvents { get; set; }

        public List<ClientShopEvent> shopEvents { get; set; }

        public List<ClientSpecialMatchEvent> specialMatchEvents { get; set; }

        public List<ClientTotoEvent> totoEvents { get; set; }

        public List<ClientTournamentEvent> tournamentEvents { get; set; }

        public List<ClientTrainingEvent> trainingEvents { get; set; }

        public List<ClientTransferEvent> transferEvents { get; set; }
    }

    /// <summary>
    /// Unlike most IEventMetaHolder types here, it extends GachaConfig. It adds an int groupId
    /// alongside eventMeta.
    /// </summary>
    public class ClientGachaEvent : GachaConfig, IEventMetaHolder
    {
        public EventMeta eventMeta { get; set; }

        public int groupId { get; set; }
    }

    public class ClientGanbareEvent : ConfigGanbareEvent, IEventMetaHolder
    {
        public EventMeta eventMeta { get; set; }
    }

    /// <summary>
    /// Adds difficulty, group and stage lists to ConfigGroupLeagueMeta besides eventMeta. The three
    /// lists are independent and are not cross-checked here.
    /// </summary>
    public class ClientGroupLeagueEvent : ConfigGroupLeagueMeta, IEventMetaHolder
    {
        public List<GroupLeagueDifficultyConfig> difficulties { get; set; }

        public EventMeta eventMeta { get; set; }

        public List<GroupLeagueConfig> groups { get; set; }

        public List<GroupLeagueStageConfig> stages { get; set; }
    }

    public class ClientInfoEvent : ConfigInfoEvent, IEventMetaHolder
    {
        public EventMeta eventMeta { get; set; }
    }

    /// <summary>
    /// Adds a ClientKantoku to the event configuration. The ClientKantoku bundles the manager
    /// configuration, its rarity, item list and messages.
    /// </summary>
    public class ClientKadaiSystemEvent : ConfigKadaiSystemEvent, IEventMetaHolder
    {
        public EventMeta eventMeta { get; set; }

        public ClientKantoku manager { get; set; }
    }

    public class ClientKantoku
    {
        public List<ConfigKadaiItem> kadaiItems { get; set; }

        public ConfigKadaiManager manager { get; set; }

        public ConfigKadaiManagerRarity managerRarity { get; set; }

        public List<string> messages { get; set; }
    }

    /// <summary>
    /// Two strings, a category and the log text. Neither has a length limit in this type.
    /// </summary>
    public class ClientLog
    {
        public string category { get; set; }

        public string log { get; set; }
    }

    /// <summary>
    /// Nests data three levels deep: this event holds ClientMissionLevel entries, each level holds
    /// ClientMissionStage entries, and each stage wraps a ConfigMissionStage. Any list along the
    /// way can be null.
    /// </summary>
    public class ClientMissionEvent : ConfigMission, IEventMetaHolder
    {
        public EventMeta eventMeta { get; set; }

        public List<EventPoint> eventPoints { get; set; }

        public string joinWebView { get; set; }

        public List<ClientMissionLevel> levels { get; set; }
    }

    public class ClientMissionLevel
    {
        public int level { get; set; }

        public List<ClientMissionStage> stages { get; set; }
    }

    /// <summary>
    /// Pairs a stage number with its ConfigMissionStage and the team metadata and players for that
    /// stage.
    /// </summary>
    public class ClientMissionStage
    {
        public string afterMatchBannerUrl { get; set; }

        public string opponentBannerUrl { get; set; }

        public int stage { get; set; }

        public ConfigMissionStage stageConfig { get; set; }

        public ConfigTeamItemMeta teamMeta { get; set; }

        public List<ExtendedConfigTeamItemPlayers> teamPlayers { get; set; }
    }

    /// <summary>
    /// Extends ConfigNoticeEvent with an icon url string, lists of urls and widgets, and eventMeta.
    /// </summary>
    public class ClientNoticeEvent : ConfigNoticeEvent, IEventMetaHolder
    {
        public string dungeonIconUrl { get; set; }

        public EventMeta eventMeta { get; set; }

        public List<ConfigNoticeUrl> urls { get; set; }

        public List<ConfigWidgetNotice> widgets { get; set; }
    }

    public class ClientPlayerBonusEvent : ConfigPlayerBonusEvent, IEventMetaHolder
    {
        public EventMeta eventMeta { get; set; }
    }

    public class ClientPlayerBoostEvent : ConfigPlayerBoostEvent, IEventMetaHolder
    {
        public EventMeta eventMeta { get; set; }
    }

    /// <summary>
    /// Adds the ConfigExchange entries to a points-exchange configuration. Each entry has its own
    /// cost, itemId and limit.
    /// </summary>
    public class ClientPointExchange : ConfigPointsExchangeEvent, IEventMetaHolder
    {
        public EventMeta eventMeta { get; set; }

        public List<ConfigExchange> items { get; set; }
    }

    public class ClientPointTransfer : ConfigPointsTransferEvent, IEventMetaHolder
    {
        public EventMeta eventMeta { get; set; }
    }

    public class ClientPointsEvent : ConfigPointsEvent, IEventMetaHolder
    {
        public EventMeta eventMeta { get; set; }

        public string rankingRewardUrl { get; set; }
    }

    public class ClientQuestEvent : ConfigQuestEvent, IEventMetaHolder
    {
        public EventMeta eventMeta { get; set; }

        public List<ConfigQuestEventStage> stages { get; set; }
    }

    public class ClientSerialCodeEvent : ConfigSerialCodeEvent, IEventMetaHolder
    {
        public EventMeta eventMeta { get; set; }
    }

    /// <summary>
    /// Lists the IncludedItem entries of a bundle alongside eventMeta.
    /// </summary>
    public class ClientShopBundleEvent : ConfigShopBundleEvent, IEventMetaHolder
    {
        public List<IncludedItem> bundleItems { get; set; }

        public EventMeta eventMeta { get; set; }
    }

    /// <summary>
    /// Wraps each shop entry in a DiscountItemWrapper.
    /// </summary>
    public class ClientShopEvent : ConfigShopEvent, IEventMetaHolder
    {
        public EventMeta eventMeta { get; set; }

        public List<DiscountItemWrapper> items { get; set; }
    }

    /// <summary>
    /// Besides eventMeta, it carries a PublicUser opponent, join conditions, event points and two
    /// banner url strings.
    /// </summary>
    public class ClientSpecialMatchEvent : ConfigSpecialMatch, IEventMetaHolder
    {
        public string afterMatchBannerUrl { get; set; }

        public EventMeta eventMeta { get; set; }

        public List<EventPoint> eventPoints { get; set; }

        public List<ConfigJoinCondition> joinConditions { get; set; }

        public PublicUser opponent { get; set; }

        public string opponentBannerUrl { get; set; }
    }

    /// <summary>
    /// Matches are keyed by int. With unique keys, two ConfigTotoEventMatch values cannot share a
    /// key.
    /// </summary>
    public class ClientTotoEvent : ConfigTotoEvent, IEventMetaHolder
    {
        public EventMeta eventMeta { get; set; }

        public Dictionary<int, ConfigTotoEventMatch> matches { get; set; }
    }

    public class ClientTournamentEvent : ConfigTournamentMeta, IEventMetaHolder
    {
        public EventMeta eventMeta { get; set; }

        public string rewardWebviewUrl { get; set; }
    }

    public class ClientTrainingEvent : ConfigTrainingEvent, IEventMetaHolder
    {
        public EventMeta eventMeta { get; set; }
    }

    public class ClientTransferEvent : ConfigTransferEvent, IEventMetaHolder
    {
        public EventMeta eventMeta { get; set; }
    }

    /// <summary>
    /// Holds the four boost fields shared with ChallengeSpecialBoost through
    /// IChallengeSpecialBoost. It does not derive from AbstractChangeableObject.
    /// </summary>
    public class ClientViewChallengeSpecialBoost : IChallengeSpecialBoost
    {
        public int conditionId { get; set; }

        public int conditionProgressCount { get; set; }

        public int duration { get; set; }

        public BoostActiveType status { get; set; }
    }

    /// <summary>
    /// Holds unlock conditions as a list and time conditions as strings keyed by
    /// ConfigDivergenceConditionType. Because the keys are unique, there is at most one time string
    /// per condition type, and nothing declared here parses that string.
    /// </summary>
    public class ConditionalAccessObject
    {
        public List<ConfigDivergenceCondition> unlockConditions { get; set; }

        public Dictionary<ConfigDivergenceConditionType, string> utcTimeConditions { get; set; }
    }

    /// <summary>
    /// Two flags and the reward condition they refer to. The flags are independent bools, both
    /// false by default.
    /// </summary>
    public class ConditionalRewardStatus
    {
        public bool newReward { get; set; }

        public bool received { get; set; }

        public ConfigChallengeEndReward rewardCondition { get; set; }
    }

    public class ConfigAchievementEvent : ConfigCountLimitedEvent
    {
        public string type { get; set; }
    }

    /// <summary>
    /// Six table ids, one item table and one player table for each of win, draw and lose. All are
    /// ints that default to 0.
    /// </summary>
    public class ConfigBaseDivisionMatch : ConfigBaseObject
    {
        public int drawRewardItemTableId { get; set; }

        public int drawsRewardPlayerTableId { get; set; }

        public int loseRewardItemTableId { get; set; }

        public int loseRewardPlayerTableId { get; set; }

        public int winRewardItemTableId { get; set; }

        public int winRewardPlayerTableId { get; set; }
    }

    public class ConfigCampaignEvent : ConfigCountLimitedEvent
    {
        public bool displayInWebView { get; set; }

        public ConfigCampaignMode mode { get; set; }

        public int rewardId { get; set; }

        public string subText { get; set; }
    }

    /// <summary>
    /// A condition type, a count and an item id. The enum can hold values outside its declared
    /// members.
    /// </summary>
    public class ConfigChallengeEndReward : ConfigBaseObject
    {
        public int conditionCount { get; set; }

        public ChallengeEndRewardConditionType conditionType { get; set; }

        public int itemId { get; set; }
    }

    /// <summary>
    /// Derives from ConfigBaseObject2, while ConfigCountLimitedEvent derives from ConfigEventMeta.
    /// Both declare limit, limitType and resetDeltaTimeFromMidnight separately, as does
    /// ConfigDivergenceDifficulty, so a change to these properties must be repeated in each type.
    /// </summary>
    public class ConfigCountLimited : ConfigBaseObject2
    {
        public int limit { get; set; }

        public ConfigLimitType limitType { get; set; }

        public int resetDeltaTimeFromMidnight { get; set; }
    }

    public class ConfigCountLimitedEvent : ConfigEventMeta
    {
        public int limit { get; set; }

        public ConfigLimitType limitType { get; set; }

        public int resetDeltaTimeFromMidnight { get; set; }
    }

    /// <summary>
    /// Inherits the count-limit properties from ConfigCountLimited and adds display texts, bonus
    /// amounts and item ids.
    /// </summary>
    public class ConfigDiscountItem : ConfigCountLimited
    {
        public string afterPurchaseText { get; set; }

        public int bonusAmount { get; set; }

        public string discountText { get; set; }

        public string eyeCatcher { get; set; }

        public int filterGroupId { get; set; }

        public string iconText { get; set; }

        public int omakeItemTableId { get; set; }

        public int targetItemId { get; set; }
    }

    /// <summary>
    /// Shared base of ConfigDivergenceDifficulty and ConfigDivergenceLeague. Its three font sizes
    /// are held as strings, while widgetId and widgetType are ints.
    /// </summary>
    public class ConfigDivergenceBasicChoice : ConfigBaseObject
    {
        public string detailsFontSize { get; set; }

        public string detailsText { get; set; }

        public string subtitleFontSize { get; set; }

        public string subtitleText { get; set; }

        public string titleFontSize { get; set; }

        public string titleText { get; set; }

        public int widgetId { get; set; }

        public int widgetType { get; set; }
    }

    /// <summary>
    /// conditionValue is a string and conditionCount an int. This type does not convert between
    /// them.
    /// </summary>
    public class ConfigDivergenceCondition : ConfigBaseObject
    {
        public int conditionCount { get; set; }

        public ConfigDivergenceConditionType conditionType { get; set; }

        public string conditionValue { get; set; }

        public string description { get; set; }
    }

    /// <summary>
    /// Ids are held in conditionsIdCSV and leaguesIdCSV as single strings. Nothing declared here
    /// splits them into numbers.
    /// </summary>
    public class ConfigDivergenceDifficulty : ConfigDivergenceBasicChoice
    {
        public string conditionsIdCSV { get; set; }

        public string leaguesIdCSV { get; set; }

        public int limit { get; set; }

        public ConfigLimitType limitType { get; set; }

        public int resetDeltaTimeFromMidnight { get; set; }
    }

    /// <summary>
    /// Adds depth and entryStagesIdCSV to the shared choice fields. The CSV string is kept
    /// unparsed, like the other CSV-named fields here.
    /// </summary>
    public class ConfigDivergenceLeague : ConfigDivergenceBasicChoice
    {
        public string conditionsIdCSV { get; set; }

        public int depth { get; set; }

        public string entryStagesIdCSV { get; set; }

        public bool showLoop { get; set; }

        public bool showNumber { get; set; }
    }

    /// <summary>
    /// Base of ClientDivergentMatchEvent. Its difficultiesIdCSV is one string, not a list of ids.
    /// </summary>
    public class ConfigDivergenceMatch : ConfigEventMeta
    {
        public bool canReplayPreviousMatch { get; set; }

        public string difficultiesIdCSV { get; set; }
    }

    /// <summary>
    /// Unlike its sibling divergence types, this stage type has no base class and declares its own
    /// stageId. Its six next-stage ids are fixed slots rather than a list, so a reader must check
    /// nextStageId1 to nextStageId6 one by one. Reward tables are separate for first play, first
    /// win, win, draw and lose.
    /// </summary>
    public class ConfigDivergenceMatchStage
    {
        public bool canResetEvent { get; set; }

        public string conditionsIdCSV { get; set; }

        public int drawRewardItemTableId { get; set; }

        public int drawsRewardPlayerTableId { get; set; }

        public bool endless { get; set; }

        public int firstPlayRewardItemTableId { get; set; }

        public int firstPlayRewardPlayerTableId { get; set; }

        public int firstWinRewardItemTableId { get; set; }

        public int firstWinRewardPlayerTableId { get; set; }

        public int fontSize { get; set; }

        public int loseRewardItemTableId { get; set; }

        public int loseRewardPlayerTableId { get; set; }

        public int managerLevel { get; set; }

        public int nextStageId1 { get; set; }

        public int nextStageId2 { get; set; }

        public int nextStageId3 { get; set; }

        public int nextStageId4 { get; set; }

        public int nextStageId5 { get; set; }

        public int nextStageId6 { get; set; }

        public string opponentDescription { get; set; }

        public int opponentDescriptionFontSize { get; set; }

        public int opponentTeamId { get; set; }

        public int requiredStaminaPoints { get; set; }

        public bool showWebViewIfCleared { get; set; }

        public bool showWebViewIfNextStageUnlocked { get; set; }

        public int stageId { get; set; }

        public int subtitleFontSize { get; set; }

        public string subtitleText { get; set; }

        public string titleFontSize { get; set; }

        public string titleText { get; set; }

        public int widgetId { get; set; }

        public int widgetType { get; set; }

        public int winRewardItemTableId { get; set; }

        public int winRewardPlayerTableId { get; set; }
    }

    /// <summary>
    /// Extends ConfigBaseDivisionMatch with an opponent id and a stamina requirement, keeping the
    /// six inherited reward table ids.
    /// </summary>
    public class ConfigDivisionOfficialMatch : ConfigBaseDivisionMatch
    {
        public int opponentId { get; set; }

        public int requiredStamina { get; set; }
    }

    /// <summary>
    /// Each of six placements has a show flag and a redirect type: home button, home top, match
    /// event, match pvp, scout banner and scout top. Only home button, home top and scout top also
    /// have a priority int.
    /// </summary>
    public class ConfigEventMeta : ConfigBaseObject
    {
        public string clientWidgetColor { get; set; }

        public string detailsText { get; set; }

        public string goButtonText { get; set; }

        public int homeButtonPriority { get; set; }

        public ConfigRedirectType homeButtonRedirectType { get; set; }

        public int homeTopPriority { get; set; }

        public ConfigRedirectType homeTopRedirectType { get; set; }

        public bool isDungeonEvent { get; set; }

        public ConfigRedirectType matchEventRedirectType { get; set; }

        public ConfigRedirectType matchPvpRedirectType { get; set; }

        public ConfigRedirectType scoutBannerRedirectType { get; set; }

        public int scoutTopPriority { get; set; }

        public ConfigRedirectType scoutTopRedirectType { get; set; }

        public bool showHomeButton { get; set; }

        public bool showHomeTop { get; set; }

        public bool showMatchEvent { get; set; }

        public bool showMatchPvp { get; set; }

        public bool showRemainingTime { get; set; }

        public bool showScoutBanner { get; set; }

        public bool showScoutTop { get; set; }

        public string subtitleText { get; set; }

        public string titleText { get; set; }

        public string webviewBtnTxt { get; set; }
    }

    /// <summary>
    /// Derives from ConfigBaseObject2, like ConfigCountLimited. Its limit has no limitType of its
    /// own.
    /// </summary>
    public class ConfigExchange : ConfigBaseObject2
    {
        public int cost { get; set; }

        public int itemId { get; set; }

        public int limit { get; set; }
    }

    /// <summary>
    /// Holds three cost slots with the same four parts each: amount, rarity type, ticket type and
    /// cost type. The first slot has no number, and the other two use the prefixes cost2 and cost3.
    /// Adding a slot means adding all four properties.
    /// </summary>
    public class ConfigGachaMeta : ConfigCountLimitedEvent
    {
        public int boxGachaId { get; set; }

        public string clientAnimationId { get; set; }

        public int clientWidgetId { get; set; }

        public int cost2Amount { get; set; }

        public int cost2RarityType { get; set; }

        public string cost2TicketType { get; set; }

        public ConfigCostType cost2Type { get; set; }

        public int cost3Amount { get; set; }

        public int cost3RarityType { get; set; }

        public string cost3TicketType { get; set; }

        public ConfigCostType cost3Type { get; set; }

        public int costAmount { get; set; }

        public int costRarityType { get; set; }

        public string costText { get; set; }

        public string costTicketType { get; set; }

        public ConfigCostType costType { get; set; }

        public bool disable { get; set; }

        public int discountLimit { get; set; }

        /// <summary>
        /// Stored as float, so a fractional value such as 0.1 is held only approximately.
        /// Comparisons with it should allow for that.
        /// </summary>
        public float discountValue { get; set; }

        /// <summary>
        /// drawGroupIds and pickupTeamIds are plain strings. Nothing declared here turns them into
        /// id lists.
        /// </summary>
        public string drawGroupIds { get; set; }

        public string noCostText { get; set; }

        public string numScoutsPossibleText { get; set; }

        public string omakeDetailsTxt { get; set; }

        public int omakeItemTableId { get; set; }

        public string pickupTeamIds { get; set; }

        public string remainingTimeText { get; set; }

        public int retryCount { get; set; }

        public ConfigStepLoopType stepLoopType { get; set; }

        public int stepToNext { get; set; }
    }

    /// <summary>
    /// Adds a match result enum, a target reward table, a winning bonus bundle id and texts to
    /// ConfigEventMeta. The enum can hold values outside its declared members.
    /// </summary>
    public class ConfigGanbareEvent : ConfigEventMeta
    {
        public string enterEventText { get; set; }

        public GanbareMatchResultType matchResult { get; set; }

        public int targetRewardTableId { get; set; }

        public int winningBonusBundleId { get; set; }

        public string winningBonusDescription { get; set; }

        public string winningBonusTitle { get; set; }
    }
}
