/*
 * Pairs a reward int with a ConfigPlayerParameterValueType in rewardType, next to name and
 * shortName strings.
 */
namespace FOX3api{[global::ProtoBuf.ProtoContract()]public class ConfigPlayerParameterRarity : ConfigBaseObject
{[global::ProtoBuf.ProtoMember(1)]public string name { get; set; }
[global::ProtoBuf.ProtoMember(2)]public int reward { get; set; }
[global::ProtoBuf.ProtoMember(3)]public ConfigPlayerParameterValueType rewardType { get; set; }
[global::ProtoBuf.ProtoMember(4)]public string shortName { get; set; }
}}
