namespace FOX3api{[global::ProtoBuf.ProtoContract()]public class ConfigPlayerLeague : ConfigBaseObject
{[global::ProtoBuf.ProtoMember(1)]public string name { get; set; }
}}
