/*
 * Wraps one default user name string and derives from ConfigBaseObject. An empty name is the
 * default and is not written.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigDefaultUserName : ConfigBaseObject
    {
        private string _name = "";
        [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
