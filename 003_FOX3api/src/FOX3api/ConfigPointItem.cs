/*
 * Wraps a single ConfigPoint enum as varint protobuf field 1; the serializer's reader and writer
 * map only the numbers 0, 1 and 2 and throw for any other.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigPointItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Initialized to BONDS, and that value stays on a new instance when field 1 is absent from
        /// the input.
        /// </summary>
        private ConfigPoint _type = FOX3api.ConfigPoint.BONDS;
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(FOX3api.ConfigPoint.BONDS)]
        public ConfigPoint type
        {
            get { return _type; }
            set { _type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }


}
