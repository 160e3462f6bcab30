/*
 * Adds one int, follows, at tag 1 to ConfigBasicScene as a protobuf-net message; 0 is its default
 * and is not written.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigInitialScene : ConfigBasicScene
    {
        private int _follows = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"follows", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int follows
        {
            get { return _follows; }
            set { _follows = value; }
        }
    }
}
