/*
 * One league definition that links match, ranking and tournament reward table ids, a
 * soccerLeagueId and a maxDemoteAllowed limit; all are ints that read as 0 when absent.
 */
namespace FOX3api{[global::ProtoBuf.ProtoContract()]public class ConfigPvpLeagueDefinition : ConfigBaseObject
{[global::ProtoBuf.ProtoMember(1)]public string divisonsIdInCsv { get; set; }
[global::ProtoBuf.ProtoMember(2)]public string leagueName { get; set; }
[global::ProtoBuf.ProtoMember(3)]public int matchRewardsTableId { get; set; }
[global::ProtoBuf.ProtoMember(4)]public int maxDemoteAllowed { get; set; }
[global::ProtoBuf.ProtoMember(5)]public int rankingRewardId { get; set; }
[global::ProtoBuf.ProtoMember(6)]public string seasonsIdInCsv { get; set; }
[global::ProtoBuf.ProtoMember(7)]public int soccerLeagueId { get; set; }
[global::ProtoBuf.ProtoMember(8)]public int tournamentRewardsTableId { get; set; }
}}
