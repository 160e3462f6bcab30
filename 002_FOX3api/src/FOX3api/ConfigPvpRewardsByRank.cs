/*
 * Pairs leagueId and minRank ints with item and player reward table ids; nothing here sorts the
 * rows or requires distinct minRank values.
 */
namespace FOX3api{[global::ProtoBuf.ProtoContract()]public class ConfigPvpRewardsByRank : ConfigBaseObject
{[global::ProtoBuf.ProtoMember(1)]public int itemRewardsTableId { get; set; }
[global::ProtoBuf.ProtoMember(2)]public int leagueId { get; set; }
[global::ProtoBuf.ProtoMember(3)]public int minRank { get; set; }
[global::ProtoBuf.ProtoMember(4)]public int playerRewardsTableId { get; set; }
}}
