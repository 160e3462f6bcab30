/*
 * Pairs a lotterySize with a skillLevel as two optional varint ints at tags 1 and 2. Both start at
 * 0 and a 0 is left off the wire, so an empty message reads back as 0 and 0.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigTrainingSkillLottery
    {
        private int _lotterySize = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"lotterySize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lotterySize
        {
            get { return _lotterySize; }
            set { _lotterySize = value; }
        }

        private int _skillLevel = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"skillLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skillLevel
        {
            get { return _skillLevel; }
            set { _skillLevel = value; }
        }
    }
}
