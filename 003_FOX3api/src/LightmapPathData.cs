/*
 * Holds a far and a near lightmap path as strings under protobuf-net fields 10 and 20.
 */
using System;
using ProtoBuf;

[Serializable, ProtoContract(Name=@"LightmapPathData")]
public partial class LightmapPathData
{
  private string _FarPath;
  [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"FarPath", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string FarPath
  {
    // A null is read back as string.Empty while the backing field keeps null, so an unset path and
    // an empty one look alike to callers.
    get { return this._FarPath ?? string.Empty; }
    set { this._FarPath = value; }
  }

  private string _NearPath;
  [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"NearPath", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string NearPath
  {
    get { return this._NearPath ?? string.Empty; }
    set { this._NearPath = value; }
  }
}
