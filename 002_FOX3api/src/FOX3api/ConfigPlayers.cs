/*
 * Bundles the player, league, nationality, team and selection info tables as five repeated fields
 * on top of ConfigBaseLocalization. A list with no elements is not written and reads back as null
 * rather than as an empty list.
 */
using System.Collections.Generic;
namespace FOX3api{[global::ProtoBuf.ProtoContract()]public class ConfigPlayers : ConfigBaseLocalization
{[global::ProtoBuf.ProtoMember(1)]public List<ConfigPlayer> configPlayer { get; set; }
[global::ProtoBuf.ProtoMember(2)]public List<ConfigPlayerLeague> configPlayerLeague { get; set; }
[global::ProtoBuf.ProtoMember(3)]public List<ConfigPlayerNationality> configPlayerNationality { get; set; }
[global::ProtoBuf.ProtoMember(4)]public List<ConfigPlayerTeam> configPlayerTeam { get; set; }
[global::ProtoBuf.ProtoMember(5)]public List<ConfigSelectionInfo> configSelectionInfo { get; set; }
}}
