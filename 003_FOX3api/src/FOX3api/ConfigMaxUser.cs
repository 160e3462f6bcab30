/*
 * Carries three size limits (maxDeckNumber, maxInventorySize and maxPresentBoxSize) as optional
 * protobuf-net int fields 1 to 3 on top of ConfigBaseObject.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigMaxUser : ConfigBaseObject
    {
        /// <summary>
        /// A missing field reads back as 0, the same as a sent 0; this class neither rejects 0 nor
        /// treats it as unlimited, so its meaning depends on the reader.
        /// </summary>
        private int _maxDeckNumber = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"maxDeckNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxDeckNumber
        {
            get { return _maxDeckNumber; }
            set { _maxDeckNumber = value; }
        }

        private int _maxInventorySize = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"maxInventorySize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxInventorySize
        {
            get { return _maxInventorySize; }
            set { _maxInventorySize = value; }
        }

        /// <summary>
        /// Held as a signed int with no range check, so negative values round-trip unchanged.
        /// </summary>
        private int _maxPresentBoxSize = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"maxPresentBoxSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxPresentBoxSize
        {
            get { return _maxPresentBoxSize; }
            set { _maxPresentBoxSize = value; }
        }
    }
}
