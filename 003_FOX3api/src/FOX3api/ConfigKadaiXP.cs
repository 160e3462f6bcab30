/*
 * Groups five integer amounts keyed by outcome: a won, drawn or lost match and a successful or
 * failed action. protobuf-net serializes them as fields 1 to 5, and ConfigKadaiSystem carries one
 * such object in field 15.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigKadaiXP
    {
        /// <summary>
        /// All five use varint encoding; a negative value round-trips but takes ten bytes on the
        /// wire, and a value of 0 is not written at all.
        /// </summary>
        private int _drawMatch = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"drawMatch", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int drawMatch
        {
            get { return _drawMatch; }
            set { _drawMatch = value; }
        }

        private int _failedAction = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"failedAction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int failedAction
        {
            get { return _failedAction; }
            set { _failedAction = value; }
        }

        private int _lossMatch = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"lossMatch", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lossMatch
        {
            get { return _lossMatch; }
            set { _lossMatch = value; }
        }

        /// <summary>
        /// Tag 4 alone identifies this value in binary data; the Name string matters only to tools
        /// that work with field names, so changing the tag, not the C# name, is what breaks
        /// existing data.
        /// </summary>
        private int _succesfulAction = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"succesfulAction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int succesfulAction
        {
            get { return _succesfulAction; }
            set { _succesfulAction = value; }
        }

        private int _winMatch = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"winMatch", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int winMatch
        {
            get { return _winMatch; }
            set { _winMatch = value; }
        }
    }
}
