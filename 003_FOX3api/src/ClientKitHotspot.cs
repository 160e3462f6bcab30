/*
 * Stores one rectangle's edges as four floats. bottom and left are on field numbers 1 and 2, and
 * right and top are on 4 and 5; number 3 is not used by this class.
 */
using System;
using ProtoBuf;

[Serializable, ProtoContract(Name=@"ClientKitHotspot")]
public partial class ClientKitHotspot
{
  private float _bottom = default(float);
  /// <summary>
  /// Every edge is a FixedSize float, written as four bytes. An edge of exactly 0 matches the
  /// DefaultValue and is left out, and decoding gives 0 back, so 0 and absent read the same.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bottom", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  [global::System.ComponentModel.DefaultValue(default(float))]
  public float bottom
  {
    get { return this._bottom; }
    set { this._bottom = value; }
  }

  private float _left = default(float);
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"left", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  [global::System.ComponentModel.DefaultValue(default(float))]
  public float left
  {
    get { return this._left; }
    set { this._left = value; }
  }

  private float _right = default(float);
  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"right", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  [global::System.ComponentModel.DefaultValue(default(float))]
  public float right
  {
    get { return this._right; }
    set { this._right = value; }
  }

  private float _top = default(float);
  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"top", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  [global::System.ComponentModel.DefaultValue(default(float))]
  public float top
  {
    get { return this._top; }
    set { this._top = value; }
  }
}
