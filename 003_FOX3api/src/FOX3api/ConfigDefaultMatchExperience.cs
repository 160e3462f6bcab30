/*
 * Holds three integer amounts for a draw, a loss and a win, on field numbers 1, 2 and 3 in
 * alphabetical order of the names. It derives from no base class.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigDefaultMatchExperience
    {
        private int _draw = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"draw", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int draw
        {
            get { return _draw; }
            set { _draw = value; }
        }

        private int _loss = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"loss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int loss
        {
            get { return _loss; }
            set { _loss = value; }
        }

        private int _win = default(int);
        /// <summary>
        /// Each amount is a signed varint defaulting to 0. A win amount of 0 is not written, and an
        /// absent one reads as 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int win
        {
            get { return _win; }
            set { _win = value; }
        }
    }
}
