/*
 * Bundles formation data and derives from ConfigBaseLocalization. It holds a list of formation
 * definitions, one parameters object, and three lists for player positions, position groups and
 * position subgroups, on field numbers 1 to 5.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigFormation : ConfigBaseLocalization
    {
        /// <summary>
        /// The lists start empty and carry no DefaultValue. An empty list writes nothing, so it
        /// decodes back as an empty list.
        /// </summary>
        private List<ConfigFormationDefinition> _configFormationDefinition = new List<ConfigFormationDefinition>();
        [ProtoMember(1, Name = @"configFormationDefinition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigFormationDefinition> configFormationDefinition
        {
            get { return _configFormationDefinition; }
            set { _configFormationDefinition = value; }
        }

        /// <summary>
        /// Unlike the lists, the parameters object starts null and has no lazy getter. Code reading
        /// it must handle null when field 2 was absent.
        /// </summary>
        private ConfigFormationParameters _configFormationParameters = null;
        [ProtoMember(2, IsRequired = false, Name = @"configFormationParameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ConfigFormationParameters configFormationParameters
        {
            get { return _configFormationParameters; }
            set { _configFormationParameters = value; }
        }

        private List<ConfigPlayerPosition> _configPlayerPosition = new List<ConfigPlayerPosition>();
        /// <summary>
        /// Positions, groups and subgroups are separate flat lists, and this class holds no links
        /// between them.
        /// </summary>
        [ProtoMember(3, Name = @"configPlayerPosition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigPlayerPosition> configPlayerPosition
        {
            get { return _configPlayerPosition; }
            set { _configPlayerPosition = value; }
        }

        private List<ConfigPlayerPositionGroup> _configPlayerPositionGroup = new List<ConfigPlayerPositionGroup>();
        [ProtoMember(4, Name = @"configPlayerPositionGroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigPlayerPositionGroup> configPlayerPositionGroup
        {
            get { return _configPlayerPositionGroup; }
            set { _configPlayerPositionGroup = value; }
        }

        private List<ConfigPlayerPositionSubGroup> _configPlayerPositionSubGroup = new List<ConfigPlayerPositionSubGroup>();
        [ProtoMember(5, Name = @"configPlayerPositionSubGroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigPlayerPositionSubGroup> configPlayerPositionSubGroup
        {
            get { return _configPlayerPositionSubGroup; }
            set { _configPlayerPositionSubGroup = value; }
        }
    }
}
