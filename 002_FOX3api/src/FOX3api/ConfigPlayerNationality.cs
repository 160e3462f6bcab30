namespace FOX3api{[global::ProtoBuf.ProtoContract()]public class ConfigPlayerNationality : ConfigBaseObject
{[global::ProtoBuf.ProtoMember(1)]public string name { get; set; }
}}
