/*
 * Holds the list of ConfigDefaultUserName entries under field 1 and derives from
 * ConfigBaseLocalization.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigDefaultUserNames : ConfigBaseLocalization
    {
        /// <summary>
        /// The list starts empty, so reading it on a fresh object gives zero names rather than
        /// null.
        /// </summary>
        private List<ConfigDefaultUserName> _configDefaultUserName = new List<ConfigDefaultUserName>();
        [ProtoMember(1, Name = @"configDefaultUserName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigDefaultUserName> configDefaultUserName
        {
            get { return _configDefaultUserName; }
            set { _configDefaultUserName = value; }
        }
    }
}
