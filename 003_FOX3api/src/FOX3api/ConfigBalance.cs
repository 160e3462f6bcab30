/*
 * Seven protobuf-net enum values: None as 0, then G, F, M, D, FM and MD as 1 to 6, each with a
 * matching wire name and number.
 */
using ProtoBuf;

namespace FOX3api
{
  [ProtoContract(Name=@"ConfigBalance")]
  public enum ConfigBalance
  {
        
    [ProtoEnum(Name=@"None", Value=0)]
    None = 0,
        
    [ProtoEnum(Name=@"G", Value=1)]
    G = 1,
        
    [ProtoEnum(Name=@"F", Value=2)]
    F = 2,
        
    [ProtoEnum(Name=@"M", Value=3)]
    M = 3,
        
    [ProtoEnum(Name=@"D", Value=4)]
    D = 4,
        
    [ProtoEnum(Name=@"FM", Value=5)]
    FM = 5,
        
    [ProtoEnum(Name=@"MD", Value=6)]
    MD = 6
  }
}
