/*
 * Top of the kit tree: each ConfigKitType maps to a ClientKit, which maps pieces to hotspots. The
 * map is field 1.
 */
using System;
using System.Collections.Generic;
using FOX3api;
using ProtoBuf;

[Serializable, ProtoContract(Name=@"ClientTeamKit")]
public partial class ClientTeamKit
{
  private Dictionary<ConfigKitType,ClientKit> _ClientKits = null;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ClientKits", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public Dictionary<ConfigKitType,ClientKit> ClientKits
  {
    // Never null when read; a fresh object starts with no kits.
    get { return this._ClientKits ?? (this._ClientKits = new Dictionary<ConfigKitType,ClientKit>()); }
    set { this._ClientKits = value; }
  }
}
