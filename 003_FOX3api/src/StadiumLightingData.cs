/*
 * Bundles one lighting setup as a protobuf-net message: a background colour, nested render and
 * lightmap settings, the FXLightIntensity float, per-model lightmap data keyed by string, a crowd
 * lightmap texture path and a string-to-float ActiveRealtimeLights map. The reference members
 * create empty objects on first read and the path falls back to an empty string. Because of this,
 * only the colour and the float can be read without allocating anything.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

[Serializable, ProtoContract(Name=@"StadiumLightingData")]
public partial class StadiumLightingData
{
  /// <summary>
  /// Defaults to all-zero components, which convert to Color(0, 0, 0, 0), fully transparent black.
  /// </summary>
  private UnityColor _BackgroundColor = default(UnityColor);
  [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"BackgroundColor", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public UnityColor BackgroundColor
  {
    get { return this._BackgroundColor; }
    set { this._BackgroundColor = value; }
  }

  private UnityRenderSettings _RenderSettings = null;
  [global::ProtoBuf.ProtoMember(250, IsRequired = false, Name=@"RenderSettings", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public UnityRenderSettings RenderSettings
  {
    // Reading creates and keeps an empty settings object, so a message without field 250 still
    // yields an object whose own numbers are all zero.
    get { return this._RenderSettings ?? (this._RenderSettings = new UnityRenderSettings()); }
    set { this._RenderSettings = value; }
  }

  private UnityLightmapSettings _LightmapSettings = null;
  [global::ProtoBuf.ProtoMember(330, IsRequired = false, Name=@"LightmapSettings", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public UnityLightmapSettings LightmapSettings
  {
    get { return this._LightmapSettings ?? (this._LightmapSettings = new UnityLightmapSettings()); }
    set { this._LightmapSettings = value; }
  }

  private float _FXLightIntensity = default(float);
  /// <summary>
  /// FixedSize writes the float as four bytes. With DefaultValue of 0, a zero intensity is left out
  /// of the stored bytes and reads back as 0 from the field's initializer.
  /// </summary>
  [global::ProtoBuf.ProtoMember(350, IsRequired = false, Name=@"FXLightIntensity", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  [global::System.ComponentModel.DefaultValue(default(float))]
  public float FXLightIntensity
  {
    get { return this._FXLightIntensity; }
    set { this._FXLightIntensity = value; }
  }

  private Dictionary<string,ModelLightmapData> _ModelLightmapDataSet = null;
  [global::ProtoBuf.ProtoMember(500, IsRequired = false, Name=@"ModelLightmapDataSet", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public Dictionary<string,ModelLightmapData> ModelLightmapDataSet
  {
    // Values are ModelLightmapData structs, copied out on read. To change an entry, assign
    // dict[key] = modifiedCopy; setting a field on the returned value does not change the stored
    // entry.
    get { return this._ModelLightmapDataSet ?? (this._ModelLightmapDataSet = new Dictionary<string,ModelLightmapData>()); }
    set { this._ModelLightmapDataSet = value; }
  }

  private string _CrowdLightmapDataTexPath;
  [global::ProtoBuf.ProtoMember(505, IsRequired = false, Name=@"CrowdLightmapDataTexPath", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string CrowdLightmapDataTexPath
  {
    // A missing path reads as an empty string, but that empty string is not stored; the field
    // keeps null until assigned.
    get { return this._CrowdLightmapDataTexPath ?? string.Empty; }
    set { this._CrowdLightmapDataTexPath = value; }
  }

  private Dictionary<string,float> _ActiveRealtimeLights = null;
  [global::ProtoBuf.ProtoMember(520, IsRequired = false, Name=@"ActiveRealtimeLights", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public Dictionary<string,float> ActiveRealtimeLights
  {
    get { return this._ActiveRealtimeLights ?? (this._ActiveRealtimeLights = new Dictionary<string,float>()); }
    set { this._ActiveRealtimeLights = value; }
  }
}
