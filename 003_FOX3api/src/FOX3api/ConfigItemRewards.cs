/*
 * Groups three drop-table slots, each an id with an integer probability, plus max and min
 * integers, as protobuf fields 1 through 8 in declaration order. Every field is a varint int32
 * that defaults to zero. MasterDatabaseSerializer writes them in ascending field order and leaves
 * out any that are zero, so an all-zero object encodes to no bytes.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigItemRewards : ConfigBaseObject, global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A zero id cannot be told apart on the wire from an absent one, because the writer skips
        /// zero and the reader then keeps the initial zero.
        /// </summary>
        private int _dropTable1Id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"dropTable1Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dropTable1Id
        {
            get { return _dropTable1Id; }
            set { _dropTable1Id = value; }
        }

        /// <summary>
        /// Stored as a whole number, unlike the float dropProbability on ConfigItemReward; a value
        /// of 30 is sent as tag byte 0x10 followed by 0x1E.
        /// </summary>
        private int _dropTable1Probability = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"dropTable1Probability", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dropTable1Probability
        {
            get { return _dropTable1Probability; }
            set { _dropTable1Probability = value; }
        }

        /// <summary>
        /// The second slot follows the same id-then-probability pattern as the first, using field
        /// numbers 3 and 4.
        /// </summary>
        private int _dropTable2Id = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"dropTable2Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dropTable2Id
        {
            get { return _dropTable2Id; }
            set { _dropTable2Id = value; }
        }

        private int _dropTable2Probability = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"dropTable2Probability", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dropTable2Probability
        {
            get { return _dropTable2Probability; }
            set { _dropTable2Probability = value; }
        }

        /// <summary>
        /// The third slot uses fields 5 and 6.
        /// </summary>
        private int _dropTable3Id = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"dropTable3Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dropTable3Id
        {
            get { return _dropTable3Id; }
            set { _dropTable3Id = value; }
        }

        private int _dropTable3Probability = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"dropTable3Probability", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dropTable3Probability
        {
            get { return _dropTable3Probability; }
            set { _dropTable3Probability = value; }
        }

        /// <summary>
        /// As field 7, max is declared before min, field 8, so on the wire max comes first; readers
        /// take either order because each case assigns independently.
        /// </summary>
        private int _max = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int max
        {
            get { return _max; }
            set { _max = value; }
        }

        private int _min = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int min
        {
            get { return _min; }
            set { _min = value; }
        }

        /// <summary>
        /// Holds extension data for protobuf-net and stays null until GetExtensionObject is called
        /// with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }


}
