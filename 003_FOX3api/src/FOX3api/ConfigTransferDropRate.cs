/*
 * One drop-rate row with five optional varint ints at tags 1 to 5. Each starts at 0 to match its
 * DefaultValue, so zeros are skipped on write and absent fields read back as 0.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigTransferDropRate
    {
        /// <summary>
        /// A raw int; no scale or bound is applied here.
        /// </summary>
        private int _dropRate = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"dropRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dropRate
        {
            get { return _dropRate; }
            set { _dropRate = value; }
        }

        private int _group = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int group
        {
            get { return _group; }
            set { _group = value; }
        }

        /// <summary>
        /// An int rather than an enum, so any number is accepted as is.
        /// </summary>
        private int _growthType = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"growthType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int growthType
        {
            get { return _growthType; }
            set { _growthType = value; }
        }

        private int _id = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The spelling matches the Name in the attribute. Renaming the property leaves the wire
        /// format unchanged, because only tag 5 is sent.
        /// </summary>
        private int _rarety = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"rarety", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rarety
        {
            get { return _rarety; }
            set { _rarety = value; }
        }
    }
}
