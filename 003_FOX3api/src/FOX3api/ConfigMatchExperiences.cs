/*
 * Groups a single ConfigDefaultMatchExperience with a list of ConfigMatchExperience rows on top of
 * ConfigBaseLocalization.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigMatchExperiences : ConfigBaseLocalization
    {
        /// <summary>
        /// Null unless field 1 is present on the wire, whereas the list below starts empty, so
        /// readers must check this one before use.
        /// </summary>
        private ConfigDefaultMatchExperience _configDefaultMatchExperience = null;
        [ProtoMember(1, IsRequired = false, Name = @"configDefaultMatchExperience", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ConfigDefaultMatchExperience configDefaultMatchExperience
        {
            get { return _configDefaultMatchExperience; }
            set { _configDefaultMatchExperience = value; }
        }

        private List<ConfigMatchExperience> _configMatchExperience = new List<ConfigMatchExperience>();
        [ProtoMember(2, Name = @"configMatchExperience", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigMatchExperience> configMatchExperience
        {
            get { return _configMatchExperience; }
            set { _configMatchExperience = value; }
        }
    }
}
