/*
 * Carries a filter as four optional protobuf-net members: a category string and three integers for
 * an item id, an item rarity and a manager id. A value equal to its default, an empty category or
 * zero, is not written, and a reader that finds it absent keeps that same default. As a result,
 * zero and "not set" cannot be told apart after a round trip.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigKadaiFilter : ConfigBaseObject
    {
        private string _kadaiItemCategory = "";
        [ProtoMember(1, IsRequired = false, Name = @"kadaiItemCategory", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string kadaiItemCategory
        {
            get { return _kadaiItemCategory; }
            set { _kadaiItemCategory = value; }
        }

        private int _kadaiItemId = default(int);
        /// <summary>
        /// The integers use TwosComplement, a plain varint. 300 takes two bytes (0xAC 0x02), while
        /// any negative id would take ten.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"kadaiItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int kadaiItemId
        {
            get { return _kadaiItemId; }
            set { _kadaiItemId = value; }
        }

        private int _kadaiItemRarity = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"kadaiItemRarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int kadaiItemRarity
        {
            get { return _kadaiItemRarity; }
            set { _kadaiItemRarity = value; }
        }

        private int _kadaiManagerId = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"kadaiManagerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int kadaiManagerId
        {
            get { return _kadaiManagerId; }
            set { _kadaiManagerId = value; }
        }
    }
}
