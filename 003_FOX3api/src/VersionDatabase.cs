/*
 * Holds two string-keyed dictionaries as a protobuf-net message: per-key lists of
 * VersionManagerItem, and extra string values.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// Downloaded file versions by manager name, saved by VersionData.
/// </summary>
[Serializable, ProtoContract(Name=@"VersionDatabase")]
public partial class VersionDatabase
{
  /// <summary>
  /// These are plain public fields with no initializer, so a new instance holds null in both until
  /// a dictionary is assigned.
  /// </summary>
  [global::ProtoBuf.ProtoMember(100, IsRequired = false, Name=@"versionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public Dictionary<string,List<VersionManagerItem>> versionList;

  [global::ProtoBuf.ProtoMember(101, IsRequired = false, Name=@"additionalData", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public Dictionary<string,string> additionalData;
}
