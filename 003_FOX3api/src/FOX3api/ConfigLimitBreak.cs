/*
 * Stores four values for one limit-break entry (abilityPoints, count, emblemCount and emblemRank),
 * serialized by protobuf-net as fields 1 to 4 in alphabetical order of name.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigLimitBreak
    {
        /// <summary>
        /// The int fields here use varint encoding and are skipped on write when 0, so an absent
        /// value and a zero look the same to a reader.
        /// </summary>
        private int _abilityPoints = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"abilityPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int abilityPoints
        {
            get { return _abilityPoints; }
            set { _abilityPoints = value; }
        }

        private int _count = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        private int _emblemCount = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"emblemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int emblemCount
        {
            get { return _emblemCount; }
            set { _emblemCount = value; }
        }

        /// <summary>
        /// Held as text, not a number; this class neither parses nor validates it, and an empty
        /// value equals the default and is not written.
        /// </summary>
        private string _emblemRank = "";
        [ProtoMember(4, IsRequired = false, Name = @"emblemRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string emblemRank
        {
            get { return _emblemRank; }
            set { _emblemRank = value; }
        }
    }
}
