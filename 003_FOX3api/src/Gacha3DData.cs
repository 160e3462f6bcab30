/*
 * Carries gacha 3D scene lighting as a protobuf-net contract, with a lighting list under field 10
 * and an ambient lighting object under field 30.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

[Serializable, ProtoContract(Name=@"Gacha3DData")]
public partial class Gacha3DData
{
  private List<Gacha3DLightingData> _LightingDataList = null;
  [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"LightingDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public List<Gacha3DLightingData> LightingDataList
  {
    // The getter never returns null. When the field is null it creates an empty list and stores
    // it, so even after a null is set, the next read yields a new empty list; field 30 below does
    // the same with a new object.
    get { return this._LightingDataList ?? (this._LightingDataList = new List<Gacha3DLightingData>()); }
    set { this._LightingDataList = value; }
  }

  private AmbientLightingData _GachaAmbientLightingEventData = null;
  [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"GachaAmbientLightingEventData", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public AmbientLightingData GachaAmbientLightingEventData
  {
    get { return this._GachaAmbientLightingEventData ?? (this._GachaAmbientLightingEventData = new AmbientLightingData()); }
    set { this._GachaAmbientLightingEventData = value; }
  }
}
