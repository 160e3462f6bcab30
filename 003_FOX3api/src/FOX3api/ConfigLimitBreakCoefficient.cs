/*
 * Pairs an integer playerParamsEffect with a float superSuccessPercentage, serialized by
 * protobuf-net as a varint and a four-byte fixed value.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigLimitBreakCoefficient
    {
        private int _playerParamsEffect = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"playerParamsEffect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playerParamsEffect
        {
            get { return _playerParamsEffect; }
            set { _playerParamsEffect = value; }
        }

        /// <summary>
        /// The type does not hold it to 0 to 100 or 0 to 1, so the scale comes only from the data;
        /// 0.0 equals the default and is omitted on write.
        /// </summary>
        private float _superSuccessPercentage = default(float);
        [ProtoMember(2, IsRequired = false, Name = @"superSuccessPercentage", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float superSuccessPercentage
        {
            get { return _superSuccessPercentage; }
            set { _superSuccessPercentage = value; }
        }
    }
}
