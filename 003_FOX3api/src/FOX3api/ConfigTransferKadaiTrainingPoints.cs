/*
 * Holds a raretyId and a masterBonusTP as two optional varint ints, tags 1 and 2, both starting at
 * 0. Zeros are not written, so a row with both values at 0 serializes to no bytes.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigTransferKadaiTrainingPoints
    {
        private int _masterBonusTP = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"masterBonusTP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int masterBonusTP
        {
            get { return _masterBonusTP; }
            set { _masterBonusTP = value; }
        }

        private int _raretyId = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"raretyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int raretyId
        {
            get { return _raretyId; }
            set { _raretyId = value; }
        }
    }
}
