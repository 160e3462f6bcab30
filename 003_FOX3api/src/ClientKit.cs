/*
 * Maps each ConfigKitHotspotsType key to a ClientKitPiece. protobuf-net writes the dictionary
 * under field 1 as key/value entries.
 */
using System;
using System.Collections.Generic;
using FOX3api;
using ProtoBuf;

[Serializable, ProtoContract(Name=@"ClientKit")]
public partial class ClientKit
{
  private Dictionary<ConfigKitHotspotsType,ClientKitPiece> _ClientKitPieces = null;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ClientKitPieces", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public Dictionary<ConfigKitHotspotsType,ClientKitPiece> ClientKitPieces
  {
    // The getter never returns null: if the field is null, even right after null was set, it
    // creates and stores an empty dictionary.
    get { return this._ClientKitPieces ?? (this._ClientKitPieces = new Dictionary<ConfigKitHotspotsType,ClientKitPiece>()); }
    set { this._ClientKitPieces = value; }
  }
}
