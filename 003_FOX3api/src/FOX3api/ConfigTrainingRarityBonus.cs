/*
 * Holds one row of training numbers, including its own rarity value, as a protobuf-net contract
 * with twelve optional fields, tags 1 to 12, and no base type. Ints are varints and floats are
 * four-byte fixed values. Any field at 0 or 0.0 is skipped on write and reads back as 0 when
 * absent. The class computes nothing: XP bounds, coefficients, costs and the penalty value are
 * stored exactly as given.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigTrainingRarityBonus
    {
        /// <summary>
        /// A plain int with no check. A 0 is not written and reads back as 0.
        /// </summary>
        private int _coachXp = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"coachXp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int coachXp
        {
            get { return _coachXp; }
            set { _coachXp = value; }
        }

        /// <summary>
        /// Stored as given. No evolution value is derived from it in this class.
        /// </summary>
        private int _evolutionBaseValue = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"evolutionBaseValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int evolutionBaseValue
        {
            get { return _evolutionBaseValue; }
            set { _evolutionBaseValue = value; }
        }

        /// <summary>
        /// The two coefficients, tags 3 and 4, are separate FixedSize floats. For example, 1.5 and
        /// 0.5 each take four bytes plus a tag, while a 0.0 is left off.
        /// </summary>
        private float _evolutionCoeffDifferentFifaId = default(float);
        [ProtoMember(3, IsRequired = false, Name = @"evolutionCoeffDifferentFifaId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float evolutionCoeffDifferentFifaId
        {
            get { return _evolutionCoeffDifferentFifaId; }
            set { _evolutionCoeffDifferentFifaId = value; }
        }

        private float _evolutionCoeffSameFifaId = default(float);
        [ProtoMember(4, IsRequired = false, Name = @"evolutionCoeffSameFifaId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float evolutionCoeffSameFifaId
        {
            get { return _evolutionCoeffSameFifaId; }
            set { _evolutionCoeffSameFifaId = value; }
        }

        /// <summary>
        /// A plain int; this class adds nothing to it and subtracts nothing from it.
        /// </summary>
        private int _evolutionCost = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"evolutionCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int evolutionCost
        {
            get { return _evolutionCost; }
            set { _evolutionCost = value; }
        }

        /// <summary>
        /// A whole-number int with no bound applied here. A value of 0 is skipped on write.
        /// </summary>
        private int _evolutionFailedLevelPenaltyPerc = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"evolutionFailedLevelPenaltyPerc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int evolutionFailedLevelPenaltyPerc
        {
            get { return _evolutionFailedLevelPenaltyPerc; }
            set { _evolutionFailedLevelPenaltyPerc = value; }
        }

        /// <summary>
        /// maxXp at tag 7 and minXp at tag 8 are separate ints, and nothing keeps minXp at or below
        /// maxXp. For example, minXp 50 with maxXp left at 0 reads back as 50 and 0.
        /// </summary>
        private int _maxXp = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"maxXp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxXp
        {
            get { return _maxXp; }
            set { _maxXp = value; }
        }

        private int _minXp = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"minXp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int minXp
        {
            get { return _minXp; }
            set { _minXp = value; }
        }

        /// <summary>
        /// An ordinary field at tag 9, not a key. Two rows with the same rarity both survive a
        /// round trip.
        /// </summary>
        private int _rarity = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rarity
        {
            get { return _rarity; }
            set { _rarity = value; }
        }

        /// <summary>
        /// Stored as given; no lottery logic uses it within this class.
        /// </summary>
        private int _skillLotteryBonus = default(int);
        [ProtoMember(10, IsRequired = false, Name = @"skillLotteryBonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skillLotteryBonus
        {
            get { return _skillLotteryBonus; }
            set { _skillLotteryBonus = value; }
        }

        /// <summary>
        /// A plain varint int. Negative values are accepted and take ten bytes.
        /// </summary>
        private int _tpBaseCostLimitBreak = default(int);
        [ProtoMember(11, IsRequired = false, Name = @"tpBaseCostLimitBreak", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int tpBaseCostLimitBreak
        {
            get { return _tpBaseCostLimitBreak; }
            set { _tpBaseCostLimitBreak = value; }
        }

        /// <summary>
        /// A FixedSize float at tag 12. It is left off the wire at 0.0 and otherwise costs four
        /// bytes.
        /// </summary>
        private float _tpExtraCoefficient = default(float);
        [ProtoMember(12, IsRequired = false, Name = @"tpExtraCoefficient", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float tpExtraCoefficient
        {
            get { return _tpExtraCoefficient; }
            set { _tpExtraCoefficient = value; }
        }
    }
}
