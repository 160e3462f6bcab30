/*
 * A season with a seasonName and a second string held in seasonsIdInCsv.
 */
namespace FOX3api{[global::ProtoBuf.ProtoContract()]public class ConfigPvpSeason : ConfigBaseObject
{[global::ProtoBuf.ProtoMember(1)]public string seasonName { get; set; }
[global::ProtoBuf.ProtoMember(2)]public string seasonsIdInCsv { get; set; }
}}
