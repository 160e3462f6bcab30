/*
 * Holds one help entry, a details string plus a section and a sub-section label, as three optional
 * strings in a protobuf-net message on ConfigBaseObject.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigHelpItem : ConfigBaseObject
    {
        private string _details = "";
        [ProtoMember(1, IsRequired = false, Name = @"details", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string details
        {
            get { return _details; }
            set { _details = value; }
        }

        /// <summary>
        /// Section and sub-section are independent strings. Nothing here groups or orders entries
        /// by them, so any grouping is left to readers of ConfigHelp's list.
        /// </summary>
        private string _section = "";
        [ProtoMember(2, IsRequired = false, Name = @"section", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string section
        {
            get { return _section; }
            set { _section = value; }
        }

        private string _subSection = "";
        [ProtoMember(3, IsRequired = false, Name = @"subSection", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string subSection
        {
            get { return _subSection; }
            set { _subSection = value; }
        }
    }
}
