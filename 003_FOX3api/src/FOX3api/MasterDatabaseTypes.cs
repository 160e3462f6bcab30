/*
 * Declares protobuf-net contracts for lighting, bitmap font, version list and team config records.
 * Each is a partial class whose private fields sit behind properties tagged with a field number.
 * The property code shapes what the serializer sees. Class-typed and dictionary members create an
 * empty object on first read, and string members read back as empty instead of null. Number and
 * enum members carry a DefaultValue that matches their initialiser, so zero or None is left off
 * the wire. ConfigTeamMetaBase and its empty subclass ConfigTeamItemMeta share one contract, with
 * the subclass carried in field 100.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

[Serializable, ProtoContract(Name=@"Gacha3DLightingData")]
public partial class Gacha3DLightingData : MasterData
  {
    
    private UnityColor _BackgroundColor;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"BackgroundColor", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UnityColor BackgroundColor
    {
      // UnityColor is a struct: an unset colour reads as all four channels zero.
      get { return this._BackgroundColor; }
      set { this._BackgroundColor = value; }
    }

    /// <summary>
    /// Starts null, but the getter creates and stores an empty UnityRenderSettings on first read,
    /// so neither callers nor the serializer ever get null from the property; assigning null only
    /// lasts until the next get.
    /// </summary>
    private UnityRenderSettings _RenderSettings = null;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"RenderSettings", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UnityRenderSettings RenderSettings
    {
      get { return this._RenderSettings ?? (this._RenderSettings = new UnityRenderSettings()); }
      set { this._RenderSettings = value; }
    }

    /// <summary>
    /// Same create-on-read rule as RenderSettings, here for field 30.
    /// </summary>
    private UnityLightmapSettings _LightmapSettings = null;
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"LightmapSettings", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UnityLightmapSettings LightmapSettings
    {
      get { return this._LightmapSettings ?? (this._LightmapSettings = new UnityLightmapSettings()); }
      set { this._LightmapSettings = value; }
    }

    /// <summary>
    /// The getter creates an empty dictionary on first access, and the serializer adds decoded
    /// entries straight into the dictionary it returns. Entries held before a read are therefore
    /// kept, and a key that arrives again makes Dictionary.Add throw.
    /// </summary>
    private Dictionary<string,ModelLightmapData> _ModelLightmapDataSet = null;
    [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"ModelLightmapDataSet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Dictionary<string,ModelLightmapData> ModelLightmapDataSet
    {
      get { return this._ModelLightmapDataSet ?? (this._ModelLightmapDataSet = new Dictionary<string,ModelLightmapData>()); }
      set { this._ModelLightmapDataSet = value; }
    }

    /// <summary>
    /// Field 100 holds string keys with float values and follows the same create-on-read rule as
    /// ModelLightmapDataSet.
    /// </summary>
    private Dictionary<string,float> _ActiveRealtimeLights = null;
    [global::ProtoBuf.ProtoMember(100, IsRequired = false, Name=@"ActiveRealtimeLights", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Dictionary<string,float> ActiveRealtimeLights
    {
      get { return this._ActiveRealtimeLights ?? (this._ActiveRealtimeLights = new Dictionary<string,float>()); }
      set { this._ActiveRealtimeLights = value; }
    }

  }
  
  [Serializable, ProtoContract(Name=@"AmbientLightingData")]
  public partial class AmbientLightingData : MasterData
  {
    
    /// <summary>
    /// Every UnityColor member of this class is a struct value, so serializing always has a colour
    /// to write.
    /// </summary>
    private UnityColor _AmbientEquatorColor;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"AmbientEquatorColor", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UnityColor AmbientEquatorColor
    {
      get { return this._AmbientEquatorColor; }
      set { this._AmbientEquatorColor = value; }
    }

    private UnityColor _AmbientGroundColor;
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"AmbientGroundColor", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UnityColor AmbientGroundColor
    {
      get { return this._AmbientGroundColor; }
      set { this._AmbientGroundColor = value; }
    }

    /// <summary>
    /// DefaultValue matches the initialiser, and protobuf-net leaves out a value equal to it, so 0
    /// is not written; FixedSize sends the float as four bytes rather than as a varint.
    /// </summary>
    private float _AmbientIntensity = default(float);
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"AmbientIntensity", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float AmbientIntensity
    {
      get { return this._AmbientIntensity; }
      set { this._AmbientIntensity = value; }
    }

    private UnityColor _AmbientLight;
    [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"AmbientLight", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UnityColor AmbientLight
    {
      get { return this._AmbientLight; }
      set { this._AmbientLight = value; }
    }

    /// <summary>
    /// TwosComplement sends the int as a plain varint, so a negative mode takes ten bytes on the
    /// wire while 0 is omitted under the DefaultValue rule.
    /// </summary>
    private int _AmbientMode = default(int);
    [global::ProtoBuf.ProtoMember(60, IsRequired = false, Name=@"AmbientMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int AmbientMode
    {
      get { return this._AmbientMode; }
      set { this._AmbientMode = value; }
    }

    private UnityColor _AmbientSkyColor;
    [global::ProtoBuf.ProtoMember(70, IsRequired = false, Name=@"AmbientSkyColor", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public UnityColor AmbientSkyColor
    {
      get { return this._AmbientSkyColor; }
      set { this._AmbientSkyColor = value; }
    }

  }
  
  [Serializable, ProtoContract(Name=@"BitmapFontData")]
  public partial class BitmapFontData : MasterData
  {
    
    /// <summary>
    /// Glyphs are keyed by int, and each entry is written as its own field 10 item; the getter
    /// never returns null because it creates an empty dictionary on first read.
    /// </summary>
    private Dictionary<int,BitmapGlyphData> _Glyphs = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"Glyphs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Dictionary<int,BitmapGlyphData> Glyphs
    {
      get { return this._Glyphs ?? (this._Glyphs = new Dictionary<int,BitmapGlyphData>()); }
      set { this._Glyphs = value; }
    }

    private int _LineHeight = default(int);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"LineHeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int LineHeight
    {
      get { return this._LineHeight; }
      set { this._LineHeight = value; }
    }

  }
  
  [Serializable, ProtoContract(Name=@"VersionManagerItem")]
  public partial class VersionManagerItem : MasterData
  {
    
    /// <summary>
    /// Reads back as an empty string when unset, so the property never returns null even though the
    /// setter accepts null; md5 and the string members of ConfigTeamMetaBase follow the same rule.
    /// </summary>
    private string _name;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return this._name ?? string.Empty; }
      set { this._name = value; }
    }

    private string _md5;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"md5", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string md5
    {
      get { return this._md5 ?? string.Empty; }
      set { this._md5 = value; }
    }

    private int _size = default(int);
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int size
    {
      get { return this._size; }
      set { this._size = value; }
    }

    /// <summary>
    /// Starts at None, which matches its DefaultValue and so is never written; only None, New and
    /// Updated have wire numbers.
    /// </summary>
    private VersionManagerItem.Status _status = VersionManagerItem.Status.None;
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(VersionManagerItem.Status.None)]
    public VersionManagerItem.Status status
    {
      get { return this._status; }
      set { this._status = value; }
    }

  /// <summary>
  /// Nested enum whose extra names repeat the three base values. Two names that share a value
  /// cannot both be case labels in one switch, and ToString on such a value may return any of the
  /// names that share it.
  /// </summary>
  [ProtoContract(Name=@"VersionManagerItem.Status")]
  public enum Status
  {
    
    [ProtoEnum(Name=@"None", Value=0)]
    None = 0,
    
    [ProtoEnum(Name=@"New", Value=1)]
    New = 1,
    
    [ProtoEnum(Name=@"Updated", Value=2)]
    Updated = 2,

    // The version managers name the three states their own way: up to date, needing an update, and
    // to be deleted. They share the wire values above, so only 0 to 2 are ever stored.
    DOWNLOADED = Updated,
    SKIP = Updated,
    NEED_DOWNLOADING = Updated,
    /// <summary>
    /// NEEDS_UPDATE, DOWNLOAD and MIGHT_UPDATED all equal New (1), so comparing a read status
    /// against any of them is the same test.
    /// </summary>
    NEEDS_UPDATE = New,
    DOWNLOAD = New,
    MIGHT_UPDATED = New,
    /// <summary>
    /// DELETE and NEED_DELETE equal None (0), the default that is never written, so an item with
    /// either status carries no status field at all.
    /// </summary>
    DELETE = None,
    NEED_DELETE = None
  }

  }

namespace FOX3api
{
  [Serializable, ProtoContract(Name=@"ConfigTeamItemMeta")]
  public partial class ConfigTeamItemMeta : ConfigTeamMetaBase
  {
  }
  
  [Serializable, ProtoContract(Name=@"ConfigTeamMetaBase")]
  [ProtoInclude(100, typeof(ConfigTeamItemMeta))]
  public partial class ConfigTeamMetaBase : ConfigBaseObject
    
  {
    
    /// <summary>
    /// ProtoInclude(100) on this class puts a ConfigTeamItemMeta's own data in field 100, so fields
    /// 1 to 15 here must stay clear of that number. None is both the initialiser and the
    /// DefaultValue, so an unset balance is omitted.
    /// </summary>
    private FOX3api.ConfigBalance _autoBalance = FOX3api.ConfigBalance.None;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"autoBalance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(FOX3api.ConfigBalance.None)]
    public FOX3api.ConfigBalance autoBalance
    {
      get { return this._autoBalance; }
      set { this._autoBalance = value; }
    }

    private string _autoGroupsCSV;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"autoGroupsCSV", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string autoGroupsCSV
    {
      get { return this._autoGroupsCSV ?? string.Empty; }
      set { this._autoGroupsCSV = value; }
    }

    /// <summary>
    /// The int members from 3 to 14 all start at 0 and carry a DefaultValue of 0. A zero id or
    /// level is therefore never sent and cannot be told apart from an unset one after reading.
    /// </summary>
    private int _autoLimitBreakLevel = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"autoLimitBreakLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int autoLimitBreakLevel
    {
      get { return this._autoLimitBreakLevel; }
      set { this._autoLimitBreakLevel = value; }
    }

    private int _autoSkillLevel = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"autoSkillLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int autoSkillLevel
    {
      get { return this._autoSkillLevel; }
      set { this._autoSkillLevel = value; }
    }

    private int _autoTargetPower = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"autoTargetPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int autoTargetPower
    {
      get { return this._autoTargetPower; }
      set { this._autoTargetPower = value; }
    }

    private int _captainId = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"captainId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int captainId
    {
      get { return this._captainId; }
      set { this._captainId = value; }
    }

    private int _clubId = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"clubId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int clubId
    {
      get { return this._clubId; }
      set { this._clubId = value; }
    }

    private int _divisionId = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"divisionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int divisionId
    {
      get { return this._divisionId; }
      set { this._divisionId = value; }
    }

    private int _formationId = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"formationId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int formationId
    {
      get { return this._formationId; }
      set { this._formationId = value; }
    }

    private int _leagueId = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"leagueId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leagueId
    {
      get { return this._leagueId; }
      set { this._leagueId = value; }
    }

    private int _managerId = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"managerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int managerId
    {
      get { return this._managerId; }
      set { this._managerId = value; }
    }

    private int _nationalityId = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"nationalityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nationalityId
    {
      get { return this._nationalityId; }
      set { this._nationalityId = value; }
    }

    private string _teamDescription;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"teamDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string teamDescription
    {
      get { return this._teamDescription ?? string.Empty; }
      set { this._teamDescription = value; }
    }

    private int _teamLvl = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"teamLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int teamLvl
    {
      get { return this._teamLvl; }
      set { this._teamLvl = value; }
    }

    private string _teamName;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"teamName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string teamName
    {
      get { return this._teamName ?? string.Empty; }
      set { this._teamName = value; }
    }

  }
}
