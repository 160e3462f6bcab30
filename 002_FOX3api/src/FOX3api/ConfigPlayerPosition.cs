/*
 * Holds a pair of float screen coordinates, each sent as a fixed 4-byte value, and a subGroupId
 * int.
 */
namespace FOX3api{[global::ProtoBuf.ProtoContract()]public class ConfigPlayerPosition : ConfigBaseObject
{[global::ProtoBuf.ProtoMember(1)]public float screenX { get; set; }
[global::ProtoBuf.ProtoMember(2)]public float screenY { get; set; }
[global::ProtoBuf.ProtoMember(3)]public int subGroupId { get; set; }
}}
