/*
 * One weighted row of player reward settings: playerId, level, limitBreak, rarity and skillLevel,
 * with weight as a plain int that nothing here range-checks.
 */
namespace FOX3api{[global::ProtoBuf.ProtoContract()]public class ConfigPlayerTableReward : ConfigBaseObject
{[global::ProtoBuf.ProtoMember(1)]public int level { get; set; }
[global::ProtoBuf.ProtoMember(2)]public int limitBreak { get; set; }
[global::ProtoBuf.ProtoMember(3)]public int playerId { get; set; }
[global::ProtoBuf.ProtoMember(4)]public int rarity { get; set; }
[global::ProtoBuf.ProtoMember(5)]public int skillLevel { get; set; }
[global::ProtoBuf.ProtoMember(6)]public int weight { get; set; }
}}
