/*
 * Pairs an item id with a count as a two-field protobuf-net message on ConfigBaseObject.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigInitialItem : ConfigBaseObject
    {
        /// <summary>
        /// There is no check that count is positive. 0 is the default and is omitted, so a zero
        /// count and a missing count read the same.
        /// </summary>
        private int _count = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        private int _itemId = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
    }
}
