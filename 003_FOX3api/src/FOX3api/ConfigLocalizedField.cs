/*
 * Maps a lookupUniqueKey to a targetName as two optional protobuf-net string fields on top of
 * ConfigBaseObject.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigLocalizedField : ConfigBaseObject
    {
        /// <summary>
        /// An empty string equals the declared default and is not written, so an entry with an
        /// empty key reads back as "" rather than null.
        /// </summary>
        private string _lookupUniqueKey = "";
        [ProtoMember(1, IsRequired = false, Name = @"lookupUniqueKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string lookupUniqueKey
        {
            get { return _lookupUniqueKey; }
            set { _lookupUniqueKey = value; }
        }

        private string _targetName = "";
        [ProtoMember(2, IsRequired = false, Name = @"targetName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string targetName
        {
            get { return _targetName; }
            set { _targetName = value; }
        }
    }
}
