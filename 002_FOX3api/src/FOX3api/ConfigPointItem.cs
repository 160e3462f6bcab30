namespace FOX3api{[global::ProtoBuf.ProtoContract()]public class ConfigPointItem : ConfigItem
{[global::ProtoBuf.ProtoMember(1)]public ConfigPoint type { get; set; }
}}
