/*
 * Holds three float multipliers as a protobuf-net message with tags 1 to 3. Each value is written
 * as a fixed 32-bit float, and a value of 0 is left out of the output, so a missing field and an
 * explicit 0 read back the same.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigFormationParameters
    {
        private float _noMatchMult = default(float);
        /// <summary>
        /// Tag 1 is this value's identity on the wire; renumbering it makes data encoded earlier
        /// land in the wrong member.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"noMatchMult", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float noMatchMult
        {
            get { return _noMatchMult; }
            set { _noMatchMult = value; }
        }

        private float _primaryPositionMatchMult = default(float);
        [ProtoMember(2, IsRequired = false, Name = @"primaryPositionMatchMult", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float primaryPositionMatchMult
        {
            get { return _primaryPositionMatchMult; }
            set { _primaryPositionMatchMult = value; }
        }

        private float _subMult = default(float);
        [ProtoMember(3, IsRequired = false, Name = @"subMult", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float subMult
        {
            get { return _subMult; }
            set { _subMult = value; }
        }
    }
}
