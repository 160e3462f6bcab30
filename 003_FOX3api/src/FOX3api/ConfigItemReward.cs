/*
 * Describes one reward entry as a float drop probability in field 1, fixed 32-bit, and an integer
 * item id in field 2, varint; it derives from ConfigBaseObject rather than ConfigItem. The
 * serializer omits either field when it equals zero.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigItemReward : ConfigBaseObject, global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The FixedSize format makes this four little-endian bytes on the wire at any magnitude;
        /// for example 0.5f is sent as tag 0x0D followed by 00 00 00 3F.
        /// </summary>
        private float _dropProbability = default(float);
        [ProtoMember(1, IsRequired = false, Name = @"dropProbability", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float dropProbability
        {
            get { return _dropProbability; }
            set { _dropProbability = value; }
        }

        private int _itemId = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }


}
