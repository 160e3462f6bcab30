/*
 * Stores one string, the gacha ticket type, as length-delimited protobuf field 1, plus the
 * extension slot that IExtensible requires.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigGachaTicketItem : ConfigItem, global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A null string read from input leaves this empty initial value untouched, because the
        /// serializer assigns only non-null results.
        /// </summary>
        private string _type = "";
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }


}
