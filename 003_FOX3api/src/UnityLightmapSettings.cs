/*
 * Holds a list of lightmap path entries and an int lightmaps mode, nested inside each
 * StadiumLightingData.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

[Serializable, ProtoContract(Name=@"UnityLightmapSettings")]
public partial class UnityLightmapSettings
{
  private List<LightmapPathData> _LightmapPathList = null;
  [global::ProtoBuf.ProtoMember(300, IsRequired = false, Name=@"LightmapPathList", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public List<LightmapPathData> LightmapPathList
  {
    // When none is stored, the getter creates and keeps an empty list, so callers can Add without
    // a null check.
    get { return this._LightmapPathList ?? (this._LightmapPathList = new List<LightmapPathData>()); }
    set { this._LightmapPathList = value; }
  }

  private int _LightmapsMode = default(int);
  /// <summary>
  /// TwosComplement stores the int as a varint: small non-negative values take one or two bytes,
  /// while any negative value takes ten.
  /// </summary>
  [global::ProtoBuf.ProtoMember(310, IsRequired = false, Name=@"LightmapsMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int LightmapsMode
  {
    get { return this._LightmapsMode; }
    set { this._LightmapsMode = value; }
  }
}
