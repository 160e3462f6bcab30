/*
 * Describes one success coefficient row: a float coefficient tied to a settings id and a
 * SuccessType level, plus an integer weight. The fields are numbered 1 to 4 in alphabetical order
 * of the names.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigChallengeSuccessCoeff : ConfigBaseObject
    {
        private float _appliedCoeff = default(float);
        /// <summary>
        /// FixedSize keeps the coefficient as a four-byte float. 0 is the default and is omitted
        /// when written.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"appliedCoeff", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float appliedCoeff
        {
            get { return _appliedCoeff; }
            set { _appliedCoeff = value; }
        }

        private int _settingsId = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"settingsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int settingsId
        {
            get { return _settingsId; }
            set { _settingsId = value; }
        }

        private SuccessType _successLevel = default(SuccessType);
        [ProtoMember(3, IsRequired = false, Name = @"successLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(SuccessType))]
        public SuccessType successLevel
        {
            get { return _successLevel; }
            set { _successLevel = value; }
        }

        private int _weight = default(int);
        /// <summary>
        /// The weight is a signed varint. A weight of 0 is not written and reads back as 0, the
        /// same as leaving it unset.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int weight
        {
            get { return _weight; }
            set { _weight = value; }
        }
    }
}
