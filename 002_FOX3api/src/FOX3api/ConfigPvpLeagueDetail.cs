/*
 * Per-row settings that give XP and tp amounts for a win and a loss, plus separate item and player
 * reward table ids for each outcome.
 */
namespace FOX3api{[global::ProtoBuf.ProtoContract()]public class ConfigPvpLeagueDetail : ConfigBaseObject
{[global::ProtoBuf.ProtoMember(1)]public int baseXpForLose { get; set; }
[global::ProtoBuf.ProtoMember(2)]public int baseXpForWin { get; set; }
/// <summary>
/// Nothing here enforces a unique divisionId and leagueId pair, so duplicate rows deserialize side
/// by side in the list.
/// </summary>
[global::ProtoBuf.ProtoMember(3)]public int divisionId { get; set; }
[global::ProtoBuf.ProtoMember(4)]public int leagueId { get; set; }
[global::ProtoBuf.ProtoMember(5)]public int loseRewardItemTableId { get; set; }
[global::ProtoBuf.ProtoMember(6)]public int loseRewardPlayerTableId { get; set; }
[global::ProtoBuf.ProtoMember(7)]public int tpForLose { get; set; }
[global::ProtoBuf.ProtoMember(8)]public int tpForWin { get; set; }
[global::ProtoBuf.ProtoMember(9)]public int winRewardItemTableId { get; set; }
[global::ProtoBuf.ProtoMember(10)]public int winRewardPlayerTableId { get; set; }
}}
