/*
 * Holds one enum field, the currency type, sent as protobuf field 1 in varint form;
 * MasterDatabaseSerializer reads it back accepting only the number 0 and throws for any other
 * number.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigCurrencyItem : ConfigItem, global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Initialized to COINS to match the DefaultValue attribute, and a message without field 1
        /// leaves this value in place when read into a new instance.
        /// </summary>
        private ConfigCurrencyType _type = FOX3api.ConfigCurrencyType.COINS;
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(FOX3api.ConfigCurrencyType.COINS)]
        public ConfigCurrencyType type
        {
            get { return _type; }
            set { _type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }


}
