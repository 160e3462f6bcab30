/*
 * Wraps a list of StadiumLightingData objects as one protobuf-net message under tag 30.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

[Serializable, ProtoContract(Name=@"StadiumData")]
public partial class StadiumData
{
  private List<StadiumLightingData> _LightingDataList = null;
  [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"LightingDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public List<StadiumLightingData> LightingDataList
  {
    // When nothing is stored, reading creates and keeps an empty list, so callers never get null
    // and can add to it directly.
    get { return this._LightingDataList ?? (this._LightingDataList = new List<StadiumLightingData>()); }
    set { this._LightingDataList = value; }
  }
}
