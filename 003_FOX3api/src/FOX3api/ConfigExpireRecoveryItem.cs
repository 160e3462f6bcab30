/*
 * Pairs an integer expireTimeMin with a recovery type enum as protobuf fields 1 and 2, both varint
 * encoded. MasterDatabaseSerializer writes each one only when it is nonzero. On reading it accepts
 * only the enum numbers 0 and 1 and throws for any other, while unknown field numbers are skipped.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigExpireRecoveryItem : ConfigItem, global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// There is no range check here, and a negative value is sent as a ten-byte varint because
        /// of the two's-complement format.
        /// </summary>
        private int _expireTimeMin = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"expireTimeMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int expireTimeMin
        {
            get { return _expireTimeMin; }
            set { _expireTimeMin = value; }
        }

        private ConfigRecoveryType _type = FOX3api.ConfigRecoveryType.STAMINA;
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(FOX3api.ConfigRecoveryType.STAMINA)]
        public ConfigRecoveryType type
        {
            get { return _type; }
            set { _type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }


}
