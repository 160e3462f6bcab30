/*
 * Stores one event name as a string on field 1 and derives from ConfigBaseObject. An empty name is
 * the default and is skipped when written.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigEventToSE : ConfigBaseObject
    {
        private string _eventName = "";
        [ProtoMember(1, IsRequired = false, Name = @"eventName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string eventName
        {
            get { return _eventName; }
            set { _eventName = value; }
        }
    }
}
