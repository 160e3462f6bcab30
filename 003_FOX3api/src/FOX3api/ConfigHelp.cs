/*
 * Wraps a repeated list of ConfigHelpItem entries under tag 1 as a protobuf-net message on
 * ConfigBaseLocalization. The list starts empty, never null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigHelp : ConfigBaseLocalization
    {
        private List<ConfigHelpItem> _configHelpItem = new List<ConfigHelpItem>();
        [ProtoMember(1, Name = @"configHelpItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConfigHelpItem> configHelpItem
        {
            get { return _configHelpItem; }
            set { _configHelpItem = value; }
        }
    }
}
