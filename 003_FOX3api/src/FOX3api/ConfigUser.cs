/*
 * Holds user configuration tables as a protobuf-net contract: five lists of row objects and two
 * single objects, each mapped to a fixed field number from 1 to 6. The class is partial and
 * derives from ConfigBaseLocalization, so more of its members may sit in other declarations. The
 * list fields start as empty lists and the single objects start as null. Every setter stores
 * whatever it is given, null included.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigUser : ConfigBaseLocalization
    {
        /// <summary>
        /// Because the list starts out empty, a freshly built instance reads as an empty list
        /// rather than null; only an explicit null through the setter makes this property return
        /// null.
        /// </summary>
        private List<ConfigExtraJunkPlayers> _configExtraJunkPlayers = new List<ConfigExtraJunkPlayers>();
        [ProtoMember(1, Name = @"configExtraJunkPlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigExtraJunkPlayers> configExtraJunkPlayers
        {
            get { return _configExtraJunkPlayers; }
            set { _configExtraJunkPlayers = value; }
        }

        private List<ConfigInitialItem> _configInitialItem = new List<ConfigInitialItem>();
        [ProtoMember(2, Name = @"configInitialItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigInitialItem> configInitialItem
        {
            get { return _configInitialItem; }
            set { _configInitialItem = value; }
        }

        private List<ConfigInitialPresent> _configInitialPresent = new List<ConfigInitialPresent>();
        [ProtoMember(3, Name = @"configInitialPresent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigInitialPresent> configInitialPresent
        {
            get { return _configInitialPresent; }
            set { _configInitialPresent = value; }
        }

        private ConfigInitialUser _configInitialUser = null;
        /// <summary>
        /// With IsRequired = false and a null start, this property stays null when no field 4 has
        /// been assigned, so callers must check it before use; configMaxUser under field 6 behaves
        /// the same way.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"configInitialUser", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ConfigInitialUser configInitialUser
        {
            get { return _configInitialUser; }
            set { _configInitialUser = value; }
        }

        private List<ConfigLevelInformation> _configLevelInformation = new List<ConfigLevelInformation>();
        [ProtoMember(5, Name = @"configLevelInformation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigLevelInformation> configLevelInformation
        {
            get { return _configLevelInformation; }
            set { _configLevelInformation = value; }
        }

        private ConfigMaxUser _configMaxUser = null;
        [ProtoMember(6, IsRequired = false, Name = @"configMaxUser", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ConfigMaxUser configMaxUser
        {
            get { return _configMaxUser; }
            set { _configMaxUser = value; }
        }
    }
}
