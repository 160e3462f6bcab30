/*
 * Holds the settings for a match result: base scout points for a win, draw or loss;
 * per-opponent-level XP rates for each outcome, held as floats; a goal-difference factor for scout
 * points; a preview score difference; and a battle history size. Each value is a separate optional
 * protobuf-net field from 1 to 9. This class only stores them and performs no arithmetic or checks
 * on them.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigMatch : ConfigBaseObject
    {
        /// <summary>
        /// Ints 1 to 4, 7 and 8 are varints, and floats 5, 6 and 9 are four-byte fixed values; any
        /// of them equal to zero is left off the wire and reads back as zero.
        /// </summary>
        private int _baseScoutPointsEarnedWhenDraw = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"baseScoutPointsEarnedWhenDraw", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int baseScoutPointsEarnedWhenDraw
        {
            get { return _baseScoutPointsEarnedWhenDraw; }
            set { _baseScoutPointsEarnedWhenDraw = value; }
        }

        private int _baseScoutPointsEarnedWhenLose = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"baseScoutPointsEarnedWhenLose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int baseScoutPointsEarnedWhenLose
        {
            get { return _baseScoutPointsEarnedWhenLose; }
            set { _baseScoutPointsEarnedWhenLose = value; }
        }

        private int _baseScoutPointsEarnedWhenWin = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"baseScoutPointsEarnedWhenWin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int baseScoutPointsEarnedWhenWin
        {
            get { return _baseScoutPointsEarnedWhenWin; }
            set { _baseScoutPointsEarnedWhenWin = value; }
        }

        /// <summary>
        /// Stored as a plain int with no lower bound here, so a value of 0 or below is kept as
        /// sent.
        /// </summary>
        private int _battleHistorySize = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"battleHistorySize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int battleHistorySize
        {
            get { return _battleHistorySize; }
            set { _battleHistorySize = value; }
        }

        /// <summary>
        /// A float rather than an int, so fractional rates survive a round trip: 1.5 written comes
        /// back as 1.5, and any rounding to whole numbers is left to the reader.
        /// </summary>
        private float _drawXpEarnedPerOpponentLevel = default(float);
        [ProtoMember(5, IsRequired = false, Name = @"drawXpEarnedPerOpponentLevel", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float drawXpEarnedPerOpponentLevel
        {
            get { return _drawXpEarnedPerOpponentLevel; }
            set { _drawXpEarnedPerOpponentLevel = value; }
        }

        private float _loseXpEarnedPerOpponentLevel = default(float);
        [ProtoMember(6, IsRequired = false, Name = @"loseXpEarnedPerOpponentLevel", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float loseXpEarnedPerOpponentLevel
        {
            get { return _loseXpEarnedPerOpponentLevel; }
            set { _loseXpEarnedPerOpponentLevel = value; }
        }

        /// <summary>
        /// Stored as a signed varint, so a negative difference round-trips but costs ten bytes on
        /// the wire.
        /// </summary>
        private int _previewScoreDiff = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"previewScoreDiff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int previewScoreDiff
        {
            get { return _previewScoreDiff; }
            set { _previewScoreDiff = value; }
        }

        /// <summary>
        /// An int, so unlike the float XP rates it cannot hold a fractional multiplier.
        /// </summary>
        private int _scoutPointsEarnedPerGoalDiffFactor = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"scoutPointsEarnedPerGoalDiffFactor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int scoutPointsEarnedPerGoalDiffFactor
        {
            get { return _scoutPointsEarnedPerGoalDiffFactor; }
            set { _scoutPointsEarnedPerGoalDiffFactor = value; }
        }

        private float _winXpEarnedPerOpponentLevel = default(float);
        [ProtoMember(9, IsRequired = false, Name = @"winXpEarnedPerOpponentLevel", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float winXpEarnedPerOpponentLevel
        {
            get { return _winXpEarnedPerOpponentLevel; }
            set { _winXpEarnedPerOpponentLevel = value; }
        }
    }
}
