using System;
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// The client's own master data (stadium lighting, goal transforms, fonts, gacha lighting), loaded from
/// Resources by MasterData. Tables are public fields, which MasterData.GetData finds by type.
/// </summary>
[Serializable, ProtoContract(Name=@"MasterDatabase")]
public partial class MasterDatabase
{
  [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"PlayerModelBindPoseMatrices", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public UnityMatrix4x4[] PlayerModelBindPoseMatrices;

  [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"GoalTransformDataSet", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public Dictionary<string,TransformData> GoalTransformDataSet;

  [global::ProtoBuf.ProtoMember(70, IsRequired = false, Name=@"StadiumDataSet", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public Dictionary<string,StadiumData> StadiumDataSet;

  [global::ProtoBuf.ProtoMember(80, IsRequired = false, Name=@"Gacha3DDataSet", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public Gacha3DData Gacha3DDataSet;

  [global::ProtoBuf.ProtoMember(90, IsRequired = false, Name=@"BitmapFontDataSet", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public Dictionary<string,BitmapFontData> BitmapFontDataSet;
}
