/*
 * Holds baseTP, bonusPerLv and raretyLevel as three optional varint ints, tags 1 to 3. Each starts
 * at 0 and is skipped on write when 0.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigTransferTrainingPoints
    {
        private int _baseTP = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"baseTP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int baseTP
        {
            get { return _baseTP; }
            set { _baseTP = value; }
        }

        /// <summary>
        /// Stored only: no per-level total is computed here. baseTP and bonusPerLv are both
        /// independent of raretyLevel in this class.
        /// </summary>
        private int _bonusPerLv = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"bonusPerLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int bonusPerLv
        {
            get { return _bonusPerLv; }
            set { _bonusPerLv = value; }
        }

        private int _raretyLevel = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"raretyLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int raretyLevel
        {
            get { return _raretyLevel; }
            set { _raretyLevel = value; }
        }
    }
}
