/*
 * Pairs a float cost with an int game item id as a protobuf-net message on ConfigBaseObject2.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigGoogleItem : ConfigBaseObject2
    {
        /// <summary>
        /// Written as a 32-bit float, so a fractional cost keeps only single precision; a cost of 0
        /// is left out of the encoding.
        /// </summary>
        private float _cost = default(float);
        [ProtoMember(1, IsRequired = false, Name = @"cost", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float cost
        {
            get { return _cost; }
            set { _cost = value; }
        }

        private int _gameItemId = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"gameItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gameItemId
        {
            get { return _gameItemId; }
            set { _gameItemId = value; }
        }
    }
}
