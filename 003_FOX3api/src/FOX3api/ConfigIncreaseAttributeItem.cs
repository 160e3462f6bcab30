/*
 * Extends ConfigItem with one enum member under tag 1. ConfigItem's ProtoInclude tag 104 is what
 * lets a ConfigItem read from data come back as this type.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigIncreaseAttributeItem : ConfigItem
    {
        private ConfigIncreaseAttributeType _type = default(ConfigIncreaseAttributeType);
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigIncreaseAttributeType))]
        public ConfigIncreaseAttributeType type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
