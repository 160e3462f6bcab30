/*
 * Adds five int tags to ConfigItem; each reads back as 0 when it is absent, so a missing level and
 * level 0 look the same.
 */
namespace FOX3api{[global::ProtoBuf.ProtoContract()]public class ConfigPlayerItem : ConfigItem
{[global::ProtoBuf.ProtoMember(1)]public int breakLevel { get; set; }
[global::ProtoBuf.ProtoMember(2)]public int level { get; set; }
[global::ProtoBuf.ProtoMember(3)]public int rarity { get; set; }
[global::ProtoBuf.ProtoMember(4)]public int skillLevel { get; set; }
[global::ProtoBuf.ProtoMember(5)]public int typeId { get; set; }
}}
