/*
 * Groups the PvP configuration tables on top of ConfigBaseMatch as seven repeated lists and one
 * single object. A list sent with no elements reads back as null.
 */
using System.Collections.Generic;
namespace FOX3api{[global::ProtoBuf.ProtoContract()]public class ConfigPvp : ConfigBaseMatch
{[global::ProtoBuf.ProtoMember(1)]public List<ConfigPvpLeagueDefinition> configPvpLeagueDefinition { get; set; }
[global::ProtoBuf.ProtoMember(2)]public List<ConfigPvpLeagueDetail> configPvpLeagueDetail { get; set; }
[global::ProtoBuf.ProtoMember(3)]public List<ConfigPvpLeagueDivision> configPvpLeagueDivision { get; set; }
[global::ProtoBuf.ProtoMember(4)]public List<ConfigPvpRewardsByRank> configPvpRewardsByRank { get; set; }
[global::ProtoBuf.ProtoMember(5)]public List<ConfigPvpSeason> configPvpSeason { get; set; }
[global::ProtoBuf.ProtoMember(6)]public List<ConfigPvpStadium> configPvpStadium { get; set; }
/// <summary>
/// The only member that is not a list, so each message carries at most one ConfigPvpStatic, and it
/// is null after reading if none was sent.
/// </summary>
[global::ProtoBuf.ProtoMember(7)]public ConfigPvpStatic configPvpStatic { get; set; }
[global::ProtoBuf.ProtoMember(8)]public List<ConfigTournamentName> configTournamentName { get; set; }
}}
