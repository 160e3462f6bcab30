/*
 * Holds a count limit and a ConfigEffectDuration value as a two-field protobuf-net message, with
 * both encoded as varints.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigGroupKadaiLimit
    {
        /// <summary>
        /// A plain int with no bound check. 0 equals the default and is not written, so zero and
        /// absent read back alike.
        /// </summary>
        private int _countLimit = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"countLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int countLimit
        {
            get { return _countLimit; }
            set { _countLimit = value; }
        }

        private ConfigEffectDuration _type = default(ConfigEffectDuration);
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigEffectDuration))]
        public ConfigEffectDuration type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
