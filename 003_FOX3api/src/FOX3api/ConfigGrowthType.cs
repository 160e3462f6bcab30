/*
 * Describes a growth type with a name and two yes/no flags as a protobuf-net message on
 * ConfigBaseObject.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigGrowthType : ConfigBaseObject
    {
        /// <summary>
        /// A false flag equals the default and is not written, so encoded data carries only the
        /// true flags, and an absent flag reads as false.
        /// </summary>
        private bool _limitBreakable = default(bool);
        [ProtoMember(1, IsRequired = false, Name = @"limitBreakable", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool limitBreakable
        {
            get { return _limitBreakable; }
            set { _limitBreakable = value; }
        }

        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Independent of limitBreakable; nothing here ties the two flags together or forbids any
        /// combination of them.
        /// </summary>
        private bool _rebirthable = default(bool);
        [ProtoMember(3, IsRequired = false, Name = @"rebirthable", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool rebirthable
        {
            get { return _rebirthable; }
            set { _rebirthable = value; }
        }
    }
}
