/*
 * Describes one player as a protobuf-net contract of 79 properties with tags 1 to 79. The tags
 * follow the alphabetical order of the property names, so the tag, not the name or the declaration
 * order, fixes where each value sits on the wire. Instances travel inside ConfigPlayers through
 * its configPlayer list. The class only holds data: nothing here checks ranges, resolves ids
 * against other tables, or keeps the Init and Max pairs consistent. Renaming a property leaves the
 * wire format intact, but renumbering or reusing a tag breaks data written with the old numbers.
 */
namespace FOX3api{[global::ProtoBuf.ProtoContract()]public class ConfigPlayer : ConfigBaseObject
{[global::ProtoBuf.ProtoMember(1)]public int autogenerateGroup { get; set; }
/// <summary>
/// A null string is not written and is still null after reading, so code that reads this or any
/// other string property here must handle null.
/// </summary>
[global::ProtoBuf.ProtoMember(2)]public string bgPhotoVersion { get; set; }
[global::ProtoBuf.ProtoMember(3)]public string birthday { get; set; }
[global::ProtoBuf.ProtoMember(4)]public string bodyTexture { get; set; }
[global::ProtoBuf.ProtoMember(5)]public string captainSkillId { get; set; }
[global::ProtoBuf.ProtoMember(6)]public string description { get; set; }
[global::ProtoBuf.ProtoMember(7)]public int fifaId { get; set; }
[global::ProtoBuf.ProtoMember(8)]public int growthType { get; set; }
[global::ProtoBuf.ProtoMember(9)]public string hairColor { get; set; }
[global::ProtoBuf.ProtoMember(10)]public string hairModel { get; set; }
[global::ProtoBuf.ProtoMember(11)]public string hairTexture { get; set; }
[global::ProtoBuf.ProtoMember(12)]public bool hasPicture { get; set; }
[global::ProtoBuf.ProtoMember(13)]public string headModel { get; set; }
[global::ProtoBuf.ProtoMember(14)]public string headTexture { get; set; }
[global::ProtoBuf.ProtoMember(15)]public int height { get; set; }
/// <summary>
/// Tag 15 is the last tag that fits a one-byte field key. From this tag on, each key takes two
/// bytes, because the key is (tag &lt;&lt; 3) | wireType; for example (16 &lt;&lt; 3) | 0 = 128,
/// which needs a second varint byte.
/// </summary>
[global::ProtoBuf.ProtoMember(16)]public int initialRating { get; set; }
[global::ProtoBuf.ProtoMember(17)]public bool isRateUp { get; set; }
[global::ProtoBuf.ProtoMember(18)]public bool isUnique { get; set; }
[global::ProtoBuf.ProtoMember(19)]public int kadaiSkillId1 { get; set; }
[global::ProtoBuf.ProtoMember(20)]public int kadaiSkillId2 { get; set; }
[global::ProtoBuf.ProtoMember(21)]public int kadaiSkillId3 { get; set; }
[global::ProtoBuf.ProtoMember(22)]public int kadaiSkillId4 { get; set; }
[global::ProtoBuf.ProtoMember(23)]public int lastYearGameCount { get; set; }
[global::ProtoBuf.ProtoMember(24)]public int lastYearGoalCount { get; set; }
[global::ProtoBuf.ProtoMember(25)]public int leagueId { get; set; }
[global::ProtoBuf.ProtoMember(26)]public bool limited { get; set; }
[global::ProtoBuf.ProtoMember(27)]public string limitedText { get; set; }
[global::ProtoBuf.ProtoMember(28)]public string name { get; set; }
[global::ProtoBuf.ProtoMember(29)]public string nameShort { get; set; }
[global::ProtoBuf.ProtoMember(30)]public bool nationalTeam { get; set; }
[global::ProtoBuf.ProtoMember(31)]public int nationalityId { get; set; }
/// <summary>
/// Each param slot is a run of three tags: the parameter at 32, 35, 38, 41 or 44, then its Init and
/// Max ints. For example, param2 is tag 35, param2Init is 36 and param2Max is 37. Nothing here
/// requires Init to be at most Max.
/// </summary>
[global::ProtoBuf.ProtoMember(32)]public ConfigPlayerPrimaryParameter param1 { get; set; }
[global::ProtoBuf.ProtoMember(33)]public int param1Init { get; set; }
[global::ProtoBuf.ProtoMember(34)]public int param1Max { get; set; }
[global::ProtoBuf.ProtoMember(35)]public ConfigPlayerPrimaryParameter param2 { get; set; }
[global::ProtoBuf.ProtoMember(36)]public int param2Init { get; set; }
[global::ProtoBuf.ProtoMember(37)]public int param2Max { get; set; }
[global::ProtoBuf.ProtoMember(38)]public ConfigPlayerPrimaryParameter param3 { get; set; }
[global::ProtoBuf.ProtoMember(39)]public int param3Init { get; set; }
[global::ProtoBuf.ProtoMember(40)]public int param3Max { get; set; }
[global::ProtoBuf.ProtoMember(41)]public ConfigPlayerPrimaryParameter param4 { get; set; }
[global::ProtoBuf.ProtoMember(42)]public int param4Init { get; set; }
[global::ProtoBuf.ProtoMember(43)]public int param4Max { get; set; }
[global::ProtoBuf.ProtoMember(44)]public ConfigPlayerPrimaryParameter param5 { get; set; }
[global::ProtoBuf.ProtoMember(45)]public int param5Init { get; set; }
[global::ProtoBuf.ProtoMember(46)]public int param5Max { get; set; }
[global::ProtoBuf.ProtoMember(47)]public ConfigPerformanceFoot performanceFoot { get; set; }
[global::ProtoBuf.ProtoMember(48)]public int photoType { get; set; }
[global::ProtoBuf.ProtoMember(49)]public string photoVersion { get; set; }
[global::ProtoBuf.ProtoMember(50)]public ConfigPlayerItemType playerItemType { get; set; }
[global::ProtoBuf.ProtoMember(51)]public string playerJerseyName { get; set; }
[global::ProtoBuf.ProtoMember(52)]public int position1 { get; set; }
[global::ProtoBuf.ProtoMember(53)]public int position2 { get; set; }
[global::ProtoBuf.ProtoMember(54)]public int position3 { get; set; }
[global::ProtoBuf.ProtoMember(55)]public int position4 { get; set; }
[global::ProtoBuf.ProtoMember(56)]public int position5 { get; set; }
[global::ProtoBuf.ProtoMember(57)]public string releaseDate { get; set; }
[global::ProtoBuf.ProtoMember(58)]public int releaseVersionId { get; set; }
[global::ProtoBuf.ProtoMember(59)]public int selectionId { get; set; }
[global::ProtoBuf.ProtoMember(60)]public string shortsStyle { get; set; }
[global::ProtoBuf.ProtoMember(61)]public string skillId { get; set; }
/// <summary>
/// The subparam slots repeat the param layout: ConfigPlayerSubParameter sits at tags 62, 65, 68, 71
/// and 74, and each is followed by its Init and Max ints.
/// </summary>
[global::ProtoBuf.ProtoMember(62)]public ConfigPlayerSubParameter subparam1 { get; set; }
[global::ProtoBuf.ProtoMember(63)]public int subparam1Init { get; set; }
[global::ProtoBuf.ProtoMember(64)]public int subparam1Max { get; set; }
[global::ProtoBuf.ProtoMember(65)]public ConfigPlayerSubParameter subparam2 { get; set; }
[global::ProtoBuf.ProtoMember(66)]public int subparam2Init { get; set; }
[global::ProtoBuf.ProtoMember(67)]public int subparam2Max { get; set; }
[global::ProtoBuf.ProtoMember(68)]public ConfigPlayerSubParameter subparam3 { get; set; }
[global::ProtoBuf.ProtoMember(69)]public int subparam3Init { get; set; }
[global::ProtoBuf.ProtoMember(70)]public int subparam3Max { get; set; }
[global::ProtoBuf.ProtoMember(71)]public ConfigPlayerSubParameter subparam4 { get; set; }
[global::ProtoBuf.ProtoMember(72)]public int subparam4Init { get; set; }
[global::ProtoBuf.ProtoMember(73)]public int subparam4Max { get; set; }
[global::ProtoBuf.ProtoMember(74)]public ConfigPlayerSubParameter subparam5 { get; set; }
[global::ProtoBuf.ProtoMember(75)]public int subparam5Init { get; set; }
[global::ProtoBuf.ProtoMember(76)]public int subparam5Max { get; set; }
[global::ProtoBuf.ProtoMember(77)]public int teamId { get; set; }
[global::ProtoBuf.ProtoMember(78)]public int teamJerseyNumber { get; set; }
/// <summary>
/// Tag 79 is the highest tag in the class, so a new property needs a tag above 79 wherever its name
/// falls alphabetically.
/// </summary>
[global::ProtoBuf.ProtoMember(79)]public int weight { get; set; }
}}
