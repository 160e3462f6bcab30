/*
 * Describes one team's crests and kits as a protobuf-net contract of 51 tags, and ConfigPlayers
 * carries a list of these. Every property except leagueId is a string that names a texture, a
 * font, a font case, a color or a placement for the away kit, the goalie kit or the home kit.
 * Because the tags follow alphabetical order, the properties fall into blocks by prefix. A null
 * string is not written and reads back as null, so any consumer has to handle a missing value.
 */
namespace FOX3api{[global::ProtoBuf.ProtoContract()]public class ConfigPlayerTeam : ConfigBaseObject
{[global::ProtoBuf.ProtoMember(1)]public string awayCrestTexture { get; set; }
[global::ProtoBuf.ProtoMember(2)]public string awayJerseyNameFont { get; set; }
[global::ProtoBuf.ProtoMember(3)]public string awayJerseyNameFontCase { get; set; }
[global::ProtoBuf.ProtoMember(4)]public string awayJerseyNameFontColor { get; set; }
[global::ProtoBuf.ProtoMember(5)]public string awayJerseyNumberBackFont { get; set; }
[global::ProtoBuf.ProtoMember(6)]public string awayJerseyNumberBackFontColor { get; set; }
[global::ProtoBuf.ProtoMember(7)]public string awayJerseyNumberFrontFont { get; set; }
[global::ProtoBuf.ProtoMember(8)]public string awayJerseyNumberFrontFontColor { get; set; }
[global::ProtoBuf.ProtoMember(9)]public string awayJerseyNumberFrontPlacement { get; set; }
[global::ProtoBuf.ProtoMember(10)]public string awayJerseyTexture { get; set; }
[global::ProtoBuf.ProtoMember(11)]public string awayShoeTexture { get; set; }
[global::ProtoBuf.ProtoMember(12)]public string awayShortsNumberFont { get; set; }
[global::ProtoBuf.ProtoMember(13)]public string awayShortsNumberFontColor { get; set; }
[global::ProtoBuf.ProtoMember(14)]public string awayShortsNumberPlacement { get; set; }
[global::ProtoBuf.ProtoMember(15)]public string awayShortsTexture { get; set; }
/// <summary>
/// The goalie block runs from tag 16 to 31: five goalieHome textures first, then the goalie font
/// and placement strings. There are no goalie away properties.
/// </summary>
[global::ProtoBuf.ProtoMember(16)]public string goalieHomeCrestTexture { get; set; }
[global::ProtoBuf.ProtoMember(17)]public string goalieHomeGloveTexture { get; set; }
[global::ProtoBuf.ProtoMember(18)]public string goalieHomeJerseyTexture { get; set; }
[global::ProtoBuf.ProtoMember(19)]public string goalieHomeShoeTexture { get; set; }
[global::ProtoBuf.ProtoMember(20)]public string goalieHomeShortsTexture { get; set; }
[global::ProtoBuf.ProtoMember(21)]public string goalieJerseyNameFont { get; set; }
[global::ProtoBuf.ProtoMember(22)]public string goalieJerseyNameFontCase { get; set; }
[global::ProtoBuf.ProtoMember(23)]public string goalieJerseyNameFontColor { get; set; }
[global::ProtoBuf.ProtoMember(24)]public string goalieJerseyNumberBackFont { get; set; }
[global::ProtoBuf.ProtoMember(25)]public string goalieJerseyNumberBackFontColor { get; set; }
[global::ProtoBuf.ProtoMember(26)]public string goalieJerseyNumberFrontFont { get; set; }
[global::ProtoBuf.ProtoMember(27)]public string goalieJerseyNumberFrontFontColor { get; set; }
[global::ProtoBuf.ProtoMember(28)]public string goalieJerseyNumberFrontPlacement { get; set; }
[global::ProtoBuf.ProtoMember(29)]public string goalieShortsNumberFont { get; set; }
[global::ProtoBuf.ProtoMember(30)]public string goalieShortsNumberFontColor { get; set; }
[global::ProtoBuf.ProtoMember(31)]public string goalieShortsNumberPlacement { get; set; }
/// <summary>
/// The home block spans tags 32 to 46 and mirrors the away block property for property: away tag n
/// maps to home tag n + 31, so awayJerseyTexture at 10 pairs with homeJerseyTexture at 41.
/// </summary>
[global::ProtoBuf.ProtoMember(32)]public string homeCrestTexture { get; set; }
[global::ProtoBuf.ProtoMember(33)]public string homeJerseyNameFont { get; set; }
[global::ProtoBuf.ProtoMember(34)]public string homeJerseyNameFontCase { get; set; }
[global::ProtoBuf.ProtoMember(35)]public string homeJerseyNameFontColor { get; set; }
[global::ProtoBuf.ProtoMember(36)]public string homeJerseyNumberBackFont { get; set; }
[global::ProtoBuf.ProtoMember(37)]public string homeJerseyNumberBackFontColor { get; set; }
[global::ProtoBuf.ProtoMember(38)]public string homeJerseyNumberFrontFont { get; set; }
[global::ProtoBuf.ProtoMember(39)]public string homeJerseyNumberFrontFontColor { get; set; }
[global::ProtoBuf.ProtoMember(40)]public string homeJerseyNumberFrontPlacement { get; set; }
[global::ProtoBuf.ProtoMember(41)]public string homeJerseyTexture { get; set; }
[global::ProtoBuf.ProtoMember(42)]public string homeShoeTexture { get; set; }
[global::ProtoBuf.ProtoMember(43)]public string homeShortsNumberFont { get; set; }
[global::ProtoBuf.ProtoMember(44)]public string homeShortsNumberFontColor { get; set; }
[global::ProtoBuf.ProtoMember(45)]public string homeShortsNumberPlacement { get; set; }
[global::ProtoBuf.ProtoMember(46)]public string homeShortsTexture { get; set; }
/// <summary>
/// The only int here; when unset it is not written, reads back as 0, and is not checked against any
/// league list.
/// </summary>
[global::ProtoBuf.ProtoMember(47)]public int leagueId { get; set; }
[global::ProtoBuf.ProtoMember(48)]public string name { get; set; }
/// <summary>
/// Team colors are strings, so no color format is parsed or checked during serialization.
/// </summary>
[global::ProtoBuf.ProtoMember(49)]public string teamColor1 { get; set; }
[global::ProtoBuf.ProtoMember(50)]public string teamColor2 { get; set; }
[global::ProtoBuf.ProtoMember(51)]public string teamJerseyName { get; set; }
}}
