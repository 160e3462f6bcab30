/*
 * Holds a piece's hotspots keyed by ConfigKitHotspotType, written as map entries on field 10.
 */
using System;
using System.Collections.Generic;
using FOX3api;
using ProtoBuf;

[Serializable, ProtoContract(Name=@"ClientKitPiece")]
public partial class ClientKitPiece
{
  private Dictionary<ConfigKitHotspotType,ClientKitHotspot> _ClientKitHotspots = null;
  [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"ClientKitHotspots", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public Dictionary<ConfigKitHotspotType,ClientKitHotspot> ClientKitHotspots
  {
    // Creates an empty dictionary on first read, so callers can add entries without a null check.
    get { return this._ClientKitHotspots ?? (this._ClientKitHotspots = new Dictionary<ConfigKitHotspotType,ClientKitHotspot>()); }
    set { this._ClientKitHotspots = value; }
  }
}
