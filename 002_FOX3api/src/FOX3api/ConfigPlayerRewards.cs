/*
 * Holds three drop-table id and probability int pairs plus a card count range, with no range or
 * sum check on the probabilities.
 */
namespace FOX3api{[global::ProtoBuf.ProtoContract()]public class ConfigPlayerRewards : ConfigBaseObject
{[global::ProtoBuf.ProtoMember(1)]public int dropTable1Id { get; set; }
[global::ProtoBuf.ProtoMember(2)]public int dropTable1Probability { get; set; }
[global::ProtoBuf.ProtoMember(3)]public int dropTable2Id { get; set; }
[global::ProtoBuf.ProtoMember(4)]public int dropTable2Probability { get; set; }
[global::ProtoBuf.ProtoMember(5)]public int dropTable3Id { get; set; }
[global::ProtoBuf.ProtoMember(6)]public int dropTable3Probability { get; set; }
/// <summary>
/// Alphabetical numbering puts maxCards at tag 7, before minCards at tag 8, and nothing keeps
/// minCards at most maxCards.
/// </summary>
[global::ProtoBuf.ProtoMember(7)]public int maxCards { get; set; }
[global::ProtoBuf.ProtoMember(8)]public int minCards { get; set; }
}}
