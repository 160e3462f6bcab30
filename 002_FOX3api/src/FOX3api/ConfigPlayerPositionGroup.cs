/*
 * A position group made of two strings, name and shortName, at tags 1 and 2.
 */
namespace FOX3api{[global::ProtoBuf.ProtoContract()]public class ConfigPlayerPositionGroup : ConfigBaseObject
{[global::ProtoBuf.ProtoMember(1)]public string name { get; set; }
[global::ProtoBuf.ProtoMember(2)]public string shortName { get; set; }
}}
