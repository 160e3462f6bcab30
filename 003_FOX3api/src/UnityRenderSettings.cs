/*
 * Holds ambient, reflection, flare, halo, fog and skybox settings as one protobuf-net message,
 * with one field per setting and tags 20 through 220 in steps of 10. Colours are UnityColor
 * structs, modes and counts are plain ints written as varints, intensities and distances are
 * four-byte floats, and SkyboxPath is a string. Nothing here checks ranges or ties fields
 * together. A new instance has every number zero, every colour (0, 0, 0, 0), fog off and an empty
 * skybox path.
 */
using System;
using ProtoBuf;

[Serializable, ProtoContract(Name=@"UnityRenderSettings")]
public partial class UnityRenderSettings
{
  /// <summary>
  /// AmbientEquatorColor, AmbientGroundColor and AmbientSkyColor are three separate colours; none
  /// takes its value from another, so each must be set on its own.
  /// </summary>
  private UnityColor _AmbientEquatorColor = default(UnityColor);
  [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"AmbientEquatorColor", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public UnityColor AmbientEquatorColor
  {
    get { return this._AmbientEquatorColor; }
    set { this._AmbientEquatorColor = value; }
  }

  private UnityColor _AmbientGroundColor = default(UnityColor);
  [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"AmbientGroundColor", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public UnityColor AmbientGroundColor
  {
    get { return this._AmbientGroundColor; }
    set { this._AmbientGroundColor = value; }
  }

  private float _AmbientIntensity = default(float);
  /// <summary>
  /// FixedSize keeps the float as four raw bytes. With DefaultValue(0), protobuf-net omits a zero
  /// value when writing, and reading leaves the initializer's 0 in place, so 0 round-trips either
  /// way.
  /// </summary>
  [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"AmbientIntensity", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  [global::System.ComponentModel.DefaultValue(default(float))]
  public float AmbientIntensity
  {
    get { return this._AmbientIntensity; }
    set { this._AmbientIntensity = value; }
  }

  /// <summary>
  /// AmbientLight is a colour of its own, separate from the three ambient colours around it.
  /// </summary>
  private UnityColor _AmbientLight = default(UnityColor);
  [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"AmbientLight", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public UnityColor AmbientLight
  {
    get { return this._AmbientLight; }
    set { this._AmbientLight = value; }
  }

  /// <summary>
  /// The class gives this int no named values and no range, so any int round-trips exactly as
  /// written.
  /// </summary>
  private int _AmbientMode = default(int);
  [global::ProtoBuf.ProtoMember(60, IsRequired = false, Name=@"AmbientMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int AmbientMode
  {
    get { return this._AmbientMode; }
    set { this._AmbientMode = value; }
  }

  private UnityColor _AmbientSkyColor = default(UnityColor);
  [global::ProtoBuf.ProtoMember(70, IsRequired = false, Name=@"AmbientSkyColor", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public UnityColor AmbientSkyColor
  {
    get { return this._AmbientSkyColor; }
    set { this._AmbientSkyColor = value; }
  }

  private int _DefaultReflectionMode = default(int);
  /// <summary>
  /// TwosComplement encodes as a varint: a value like 1 takes one byte, and a negative value takes
  /// ten.
  /// </summary>
  [global::ProtoBuf.ProtoMember(80, IsRequired = false, Name=@"DefaultReflectionMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int DefaultReflectionMode
  {
    get { return this._DefaultReflectionMode; }
    set { this._DefaultReflectionMode = value; }
  }

  /// <summary>
  /// A resolution of 0 is the default. Like every zero number marked with DefaultValue here, it is
  /// not written at all.
  /// </summary>
  private int _DefaultReflectionResolution = default(int);
  [global::ProtoBuf.ProtoMember(90, IsRequired = false, Name=@"DefaultReflectionResolution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int DefaultReflectionResolution
  {
    get { return this._DefaultReflectionResolution; }
    set { this._DefaultReflectionResolution = value; }
  }

  private float _FlareFadeSpeed = default(float);
  [global::ProtoBuf.ProtoMember(100, IsRequired = false, Name=@"FlareFadeSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  [global::System.ComponentModel.DefaultValue(default(float))]
  public float FlareFadeSpeed
  {
    get { return this._FlareFadeSpeed; }
    set { this._FlareFadeSpeed = value; }
  }

  /// <summary>
  /// FlareStrength and FlareFadeSpeed are independent floats; setting one leaves the other
  /// unchanged.
  /// </summary>
  private float _FlareStrength = default(float);
  [global::ProtoBuf.ProtoMember(110, IsRequired = false, Name=@"FlareStrength", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  [global::System.ComponentModel.DefaultValue(default(float))]
  public float FlareStrength
  {
    get { return this._FlareStrength; }
    set { this._FlareStrength = value; }
  }

  /// <summary>
  /// With DefaultValue(false), fog off is not written; only true adds this field to the stored
  /// bytes.
  /// </summary>
  private bool _Fog = default(bool);
  [global::ProtoBuf.ProtoMember(120, IsRequired = false, Name=@"Fog", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(default(bool))]
  public bool Fog
  {
    get { return this._Fog; }
    set { this._Fog = value; }
  }

  /// <summary>
  /// The fog colour is kept whether or not Fog is true; turning fog off does not clear it.
  /// </summary>
  private UnityColor _FogColor = default(UnityColor);
  [global::ProtoBuf.ProtoMember(130, IsRequired = false, Name=@"FogColor", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public UnityColor FogColor
  {
    get { return this._FogColor; }
    set { this._FogColor = value; }
  }

  private float _FogDensity = default(float);
  [global::ProtoBuf.ProtoMember(140, IsRequired = false, Name=@"FogDensity", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  [global::System.ComponentModel.DefaultValue(default(float))]
  public float FogDensity
  {
    get { return this._FogDensity; }
    set { this._FogDensity = value; }
  }

  /// <summary>
  /// FogStartDistance and FogEndDistance are independent fields; nothing here keeps the start below
  /// the end.
  /// </summary>
  private float _FogEndDistance = default(float);
  [global::ProtoBuf.ProtoMember(150, IsRequired = false, Name=@"FogEndDistance", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  [global::System.ComponentModel.DefaultValue(default(float))]
  public float FogEndDistance
  {
    get { return this._FogEndDistance; }
    set { this._FogEndDistance = value; }
  }

  /// <summary>
  /// FogMode is a plain int like the other modes, stored as a varint, with no named values in this
  /// class.
  /// </summary>
  private int _FogMode = default(int);
  [global::ProtoBuf.ProtoMember(160, IsRequired = false, Name=@"FogMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int FogMode
  {
    get { return this._FogMode; }
    set { this._FogMode = value; }
  }

  private float _FogStartDistance = default(float);
  [global::ProtoBuf.ProtoMember(170, IsRequired = false, Name=@"FogStartDistance", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  [global::System.ComponentModel.DefaultValue(default(float))]
  public float FogStartDistance
  {
    get { return this._FogStartDistance; }
    set { this._FogStartDistance = value; }
  }

  private float _HaloStrength = default(float);
  [global::ProtoBuf.ProtoMember(180, IsRequired = false, Name=@"HaloStrength", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  [global::System.ComponentModel.DefaultValue(default(float))]
  public float HaloStrength
  {
    get { return this._HaloStrength; }
    set { this._HaloStrength = value; }
  }

  /// <summary>
  /// ReflectionBounces is a plain int count, stored as a varint; zero is its default and is omitted
  /// when written.
  /// </summary>
  private int _ReflectionBounces = default(int);
  [global::ProtoBuf.ProtoMember(190, IsRequired = false, Name=@"ReflectionBounces", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int ReflectionBounces
  {
    get { return this._ReflectionBounces; }
    set { this._ReflectionBounces = value; }
  }

  private float _ReflectionIntensity = default(float);
  [global::ProtoBuf.ProtoMember(200, IsRequired = false, Name=@"ReflectionIntensity", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  [global::System.ComponentModel.DefaultValue(default(float))]
  public float ReflectionIntensity
  {
    get { return this._ReflectionIntensity; }
    set { this._ReflectionIntensity = value; }
  }

  private string _SkyboxPath;
  [global::ProtoBuf.ProtoMember(210, IsRequired = false, Name=@"SkyboxPath", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string SkyboxPath
  {
    // A null path reads as an empty string without storing it, so callers can test for length 0
    // instead of null.
    get { return this._SkyboxPath ?? string.Empty; }
    set { this._SkyboxPath = value; }
  }

  private float _SkyboxExposure = default(float);
  /// <summary>
  /// SkyboxExposure has the highest tag, 220; a new setting needs a number not used above.
  /// </summary>
  [global::ProtoBuf.ProtoMember(220, IsRequired = false, Name=@"SkyboxExposure", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  [global::System.ComponentModel.DefaultValue(default(float))]
  public float SkyboxExposure
  {
    get { return this._SkyboxExposure; }
    set { this._SkyboxExposure = value; }
  }
}
