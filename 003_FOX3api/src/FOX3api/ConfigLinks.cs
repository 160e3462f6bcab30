/*
 * Wraps a list of ConfigLink entries as repeated field 1 on top of ConfigBaseLocalization; an
 * absent list reads back empty, not null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigLinks : ConfigBaseLocalization
    {
        private List<ConfigLink> _configLink = new List<ConfigLink>();
        [ProtoMember(1, Name = @"configLink", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigLink> configLink
        {
            get { return _configLink; }
            set { _configLink = value; }
        }
    }
}
