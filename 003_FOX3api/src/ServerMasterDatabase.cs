/*
 * Gathers the master tables into one protobuf-net message: a string-to-int dictionary plus
 * twenty-four table members, each with its own field number from 1 to 25 in declaration order.
 * Those numbers, not the property names, identify each value in the stored bytes, so reading
 * cached data depends on them staying fixed. The static classToCommand map carries no ProtoMember
 * attribute and, being static, is not part of the message. It pairs each table property's name
 * with the data set name that fills it, and every member except classHashValues has an entry
 * there.
 */
using System;
using System.Collections.Generic;
using FOX3api;
using ProtoBuf;

/// <summary>
/// Master tables downloaded from the server and cached by ServerMasterData. A null property is a
/// table not loaded yet, so the tables are properties with no default value.
/// </summary>
[Serializable, ProtoContract(Name=@"ServerMasterDatabase")]
public partial class ServerMasterDatabase
{
  /// <summary>
  /// classHashValues has no classToCommand entry, so it is not one of the tables named there. It
  /// maps strings to ints and stays null until a dictionary is assigned or read from stored data.
  /// </summary>
  private Dictionary<string,int> _classHashValues = null;
  /// <summary>
  /// Renumbering a member, or giving its number to another member, makes data stored under the old
  /// numbering load into the wrong member or be skipped on read.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"classHashValues", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public Dictionary<string,int> classHashValues
  {
    // The getter hands back the stored dictionary itself, not a copy, so changes made through it
    // show up in this object and in anything later serialized from it.
    get { return this._classHashValues; }
    set { this._classHashValues = value; }
  }

  /// <summary>
  /// Every table field starts null and only the setter or deserialization fills it, so code reading
  /// any table must be ready for null.
  /// </summary>
  private ConfigInitialTeam _ConfigInitialTeam = null;
  /// <summary>
  /// Table tags run 2 to 25 in the same order as the classToCommand entries, so the two lists can
  /// be checked against each other line by line.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ConfigInitialTeam", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigInitialTeam ConfigInitialTeam
  {
    get { return this._ConfigInitialTeam; }
    set { this._ConfigInitialTeam = value; }
  }

  /// <summary>
  /// This is the one table whose property name and data set name differ: classToCommand maps
  /// ClientTeamKits to ConfigTeamKits. Its entries are keyed by int.
  /// </summary>
  private Dictionary<int,ClientTeamKit> _ClientTeamKits = null;
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ClientTeamKits", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public Dictionary<int,ClientTeamKit> ClientTeamKits
  {
    get { return this._ClientTeamKits; }
    // Assigning null puts this table back in the same state as a fresh instance.
    set { this._ClientTeamKits = value; }
  }

  private ConfigSkill _ConfigSkill = null;
  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ConfigSkill", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigSkill ConfigSkill
  {
    get { return this._ConfigSkill; }
    set { this._ConfigSkill = value; }
  }

  private ConfigTransfer _ConfigTransfer = null;
  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ConfigTransfer", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigTransfer ConfigTransfer
  {
    get { return this._ConfigTransfer; }
    set { this._ConfigTransfer = value; }
  }

  /// <summary>
  /// ClientLocalizedStrings keeps its Client prefix in classToCommand too; only ClientTeamKits is
  /// renamed there.
  /// </summary>
  private ClientLocalizedStrings _ClientLocalizedStrings = null;
  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ClientLocalizedStrings", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ClientLocalizedStrings ClientLocalizedStrings
  {
    get { return this._ClientLocalizedStrings; }
    set { this._ClientLocalizedStrings = value; }
  }

  private ConfigLinks _ConfigLinks = null;
  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"ConfigLinks", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigLinks ConfigLinks
  {
    get { return this._ConfigLinks; }
    set { this._ConfigLinks = value; }
  }

  private ConfigDefaultUserNames _ConfigDefaultUserNames = null;
  [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ConfigDefaultUserNames", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigDefaultUserNames ConfigDefaultUserNames
  {
    get { return this._ConfigDefaultUserNames; }
    set { this._ConfigDefaultUserNames = value; }
  }

  private ConfigSound _ConfigSound = null;
  [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"ConfigSound", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigSound ConfigSound
  {
    // Reading a table never loads it: the getter returns only what the setter or deserializer
    // stored, null included.
    get { return this._ConfigSound; }
    set { this._ConfigSound = value; }
  }

  private ConfigNavigators _ConfigNavigators = null;
  [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"ConfigNavigators", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigNavigators ConfigNavigators
  {
    get { return this._ConfigNavigators; }
    set { this._ConfigNavigators = value; }
  }

  private ConfigUser _ConfigUser = null;
  [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"ConfigUser", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigUser ConfigUser
  {
    get { return this._ConfigUser; }
    set { this._ConfigUser = value; }
  }

  /// <summary>
  /// Each table property follows the same pattern: a private backing field, a ProtoMember tag, and
  /// a plain get and set with no checks or side effects.
  /// </summary>
  private ConfigFormation _ConfigFormation = null;
  [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"ConfigFormation", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigFormation ConfigFormation
  {
    get { return this._ConfigFormation; }
    set { this._ConfigFormation = value; }
  }

  private ConfigGame _ConfigGame = null;
  [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"ConfigGame", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigGame ConfigGame
  {
    get { return this._ConfigGame; }
    set { this._ConfigGame = value; }
  }

  private ConfigItems _ConfigItems = null;
  [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"ConfigItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigItems ConfigItems
  {
    get { return this._ConfigItems; }
    set { this._ConfigItems = value; }
  }

  private ConfigHelp _ConfigHelp = null;
  [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"ConfigHelp", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigHelp ConfigHelp
  {
    get { return this._ConfigHelp; }
    set { this._ConfigHelp = value; }
  }

  private ConfigStore _ConfigStore = null;
  [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"ConfigStore", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigStore ConfigStore
  {
    get { return this._ConfigStore; }
    set { this._ConfigStore = value; }
  }

  private ConfigCardTable _ConfigCardTable = null;
  [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"ConfigCardTable", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigCardTable ConfigCardTable
  {
    get { return this._ConfigCardTable; }
    set { this._ConfigCardTable = value; }
  }

  private ConfigTeamStrategy _ConfigTeamStrategy = null;
  [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"ConfigTeamStrategy", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigTeamStrategy ConfigTeamStrategy
  {
    get { return this._ConfigTeamStrategy; }
    set { this._ConfigTeamStrategy = value; }
  }

  /// <summary>
  /// Setting a table replaces the whole object; nothing merges the new value with the old one.
  /// </summary>
  private ConfigPvp _ConfigPvp = null;
  [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"ConfigPvp", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigPvp ConfigPvp
  {
    get { return this._ConfigPvp; }
    set { this._ConfigPvp = value; }
  }

  /// <summary>
  /// Keys in classToCommand are spelled as the property names, so renaming a property such as this
  /// one means changing its key there as well.
  /// </summary>
  private ConfigKadaiSystem _ConfigKadaiSystem = null;
  [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"ConfigKadaiSystem", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigKadaiSystem ConfigKadaiSystem
  {
    get { return this._ConfigKadaiSystem; }
    set { this._ConfigKadaiSystem = value; }
  }

  private ConfigMatchExperiences _ConfigMatchExperiences = null;
  [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"ConfigMatchExperiences", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigMatchExperiences ConfigMatchExperiences
  {
    get { return this._ConfigMatchExperiences; }
    set { this._ConfigMatchExperiences = value; }
  }

  private ConfigTraining _ConfigTraining = null;
  [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"ConfigTraining", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigTraining ConfigTraining
  {
    get { return this._ConfigTraining; }
    set { this._ConfigTraining = value; }
  }

  private ConfigShops _ConfigShops = null;
  [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"ConfigShops", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigShops ConfigShops
  {
    get { return this._ConfigShops; }
    set { this._ConfigShops = value; }
  }

  private ConfigScenarioFlow _ConfigScenarioFlow = null;
  [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"ConfigScenarioFlow", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigScenarioFlow ConfigScenarioFlow
  {
    get { return this._ConfigScenarioFlow; }
    set { this._ConfigScenarioFlow = value; }
  }

  /// <summary>
  /// ConfigPlayers has the highest field number, 25. A table added after it needs a number no
  /// earlier member uses, and an entry in classToCommand keyed by its property name.
  /// </summary>
  private ConfigPlayers _ConfigPlayers = null;
  [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"ConfigPlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public ConfigPlayers ConfigPlayers
  {
    get { return this._ConfigPlayers; }
    set { this._ConfigPlayers = value; }
  }

  /// <summary>
  /// Name of the master data set that fills each table, by property name. ServerMasterData asks the
  /// server again for every table whose property is null.
  /// </summary>
  public static readonly Dictionary<string, string> classToCommand = new Dictionary<string, string>
  {
    { "ConfigInitialTeam", "ConfigInitialTeam" },
    { "ClientTeamKits", "ConfigTeamKits" },
    { "ConfigSkill", "ConfigSkill" },
    { "ConfigTransfer", "ConfigTransfer" },
    { "ClientLocalizedStrings", "ClientLocalizedStrings" },
    { "ConfigLinks", "ConfigLinks" },
    { "ConfigDefaultUserNames", "ConfigDefaultUserNames" },
    { "ConfigSound", "ConfigSound" },
    { "ConfigNavigators", "ConfigNavigators" },
    { "ConfigUser", "ConfigUser" },
    { "ConfigFormation", "ConfigFormation" },
    { "ConfigGame", "ConfigGame" },
    { "ConfigItems", "ConfigItems" },
    { "ConfigHelp", "ConfigHelp" },
    { "ConfigStore", "ConfigStore" },
    { "ConfigCardTable", "ConfigCardTable" },
    { "ConfigTeamStrategy", "ConfigTeamStrategy" },
    { "ConfigPvp", "ConfigPvp" },
    { "ConfigKadaiSystem", "ConfigKadaiSystem" },
    { "ConfigMatchExperiences", "ConfigMatchExperiences" },
    { "ConfigTraining", "ConfigTraining" },
    { "ConfigShops", "ConfigShops" },
    { "ConfigScenarioFlow", "ConfigScenarioFlow" },
    { "ConfigPlayers", "ConfigPlayers" },
  };
}
