/*
 * One expiration rule: an expirationMin int, a targetId, title and message strings, and a
 * ConfigPresentBoxExpirationType in type; absent ints read back as 0.
 */
namespace FOX3api{[global::ProtoBuf.ProtoContract()]public class ConfigPresentBoxExpiration : ConfigBaseObject
{[global::ProtoBuf.ProtoMember(1)]public int expirationMin { get; set; }
[global::ProtoBuf.ProtoMember(2)]public string message { get; set; }
[global::ProtoBuf.ProtoMember(3)]public int targetId { get; set; }
[global::ProtoBuf.ProtoMember(4)]public string title { get; set; }
[global::ProtoBuf.ProtoMember(5)]public ConfigPresentBoxExpirationType type { get; set; }
}}
