/*
 * One bonus item row with four optional varint ints, tags 1 to 4: group, id, itemId and weight.
 * Each starts at 0, and a 0 is not written.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigTransferBonusItem
    {
        /// <summary>
        /// group and id are plain fields, not keys. Nothing here checks for duplicates or links a
        /// row to any other record.
        /// </summary>
        private int _group = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int group
        {
            get { return _group; }
            set { _group = value; }
        }

        private int _id = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _itemId = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        /// <summary>
        /// No range check applies, so a negative weight is accepted and takes ten bytes as a
        /// varint.
        /// </summary>
        private int _weight = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int weight
        {
            get { return _weight; }
            set { _weight = value; }
        }
    }
}
