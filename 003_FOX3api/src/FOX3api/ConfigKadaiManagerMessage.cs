/*
 * Holds one message text tied to a kadaiManagerId, read and written with protobuf-net;
 * ConfigKadaiSystem carries a list of these as repeated field 13.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigKadaiManagerMessage : ConfigBaseObject
    {
        /// <summary>
        /// Zero is both the declared default and a value protobuf-net skips on write, so an id of 0
        /// is not sent and reads back as 0.
        /// </summary>
        private int _kadaiManagerId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"kadaiManagerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int kadaiManagerId
        {
            get { return _kadaiManagerId; }
            set { _kadaiManagerId = value; }
        }

        private string _message = "";
        [ProtoMember(2, IsRequired = false, Name = @"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
    }
}
