/*
 * Carries a groupId int and two name strings; nothing here checks that groupId matches an existing
 * entry.
 */
namespace FOX3api{[global::ProtoBuf.ProtoContract()]public class ConfigPlayerPositionSubGroup : ConfigBaseObject
{[global::ProtoBuf.ProtoMember(1)]public int groupId { get; set; }
[global::ProtoBuf.ProtoMember(2)]public string name { get; set; }
[global::ProtoBuf.ProtoMember(3)]public string shortName { get; set; }
}}
