/*
 * Adds a single url string, protobuf field 1, to ConfigBaseObject2; ConfigLinks holds these in a
 * list.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigLink : ConfigBaseObject2
    {
        private string _url = "";
        [ProtoMember(1, IsRequired = false, Name = @"url", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string url
        {
            get { return _url; }
            set { _url = value; }
        }
    }
}
