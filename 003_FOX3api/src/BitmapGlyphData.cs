/*
 * Holds one glyph's entry for a bitmap font as a protobuf-net contract: four floats for X, Y,
 * Width and Height, an integer advance and a vector offset. Each value is identified in the binary
 * data by its field number rather than its name, so the numbers 10 to 90 must stay fixed for saved
 * data to read back.
 */
using System;
using ProtoBuf;

[Serializable, ProtoContract(Name=@"BitmapGlyphData")]
public partial class BitmapGlyphData
{
  private float _X = default(float);
  /// <summary>
  /// Floats use FixedSize, so each is written as four bytes. A value equal to the DefaultValue of 0
  /// is not written, and a missing field reads back as 0.
  /// </summary>
  [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"X", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  [global::System.ComponentModel.DefaultValue(default(float))]
  public float X
  {
    get { return this._X; }
    set { this._X = value; }
  }

  private float _Y = default(float);
  [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"Y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  [global::System.ComponentModel.DefaultValue(default(float))]
  public float Y
  {
    get { return this._Y; }
    set { this._Y = value; }
  }

  private float _Width = default(float);
  [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"Width", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  [global::System.ComponentModel.DefaultValue(default(float))]
  public float Width
  {
    get { return this._Width; }
    set { this._Width = value; }
  }

  private float _Height = default(float);
  [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"Height", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  [global::System.ComponentModel.DefaultValue(default(float))]
  public float Height
  {
    get { return this._Height; }
    set { this._Height = value; }
  }

  private int _AdvancePixels = default(int);
  /// <summary>
  /// TwosComplement writes a varint: small positive advances take one or two bytes, but a negative
  /// value takes ten.
  /// </summary>
  [global::ProtoBuf.ProtoMember(80, IsRequired = false, Name=@"AdvancePixels", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int AdvancePixels
  {
    get { return this._AdvancePixels; }
    set { this._AdvancePixels = value; }
  }

  private UnityVector2 _OffsetPixels = default(UnityVector2);
  [global::ProtoBuf.ProtoMember(90, IsRequired = false, Name=@"OffsetPixels", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public UnityVector2 OffsetPixels
  {
    get { return this._OffsetPixels; }
    set { this._OffsetPixels = value; }
  }
}
