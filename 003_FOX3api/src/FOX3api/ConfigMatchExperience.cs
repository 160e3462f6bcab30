/*
 * Holds one row of match-result values for a level and a matchType string: draw, loss and win
 * integers as protobuf-net fields 1 to 5. ConfigMatchExperiences collects these rows.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigMatchExperience : ConfigBaseObject
    {
        private int _draw = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"draw", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int draw
        {
            get { return _draw; }
            set { _draw = value; }
        }

        /// <summary>
        /// The class does not enforce one row per level or per matchType, so duplicates survive
        /// deserialization in list order.
        /// </summary>
        private int _level = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _loss = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"loss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int loss
        {
            get { return _loss; }
            set { _loss = value; }
        }

        /// <summary>
        /// Free text, not an enum, so any value round-trips; an empty string is omitted on write
        /// and reads back as "".
        /// </summary>
        private string _matchType = "";
        [ProtoMember(4, IsRequired = false, Name = @"matchType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string matchType
        {
            get { return _matchType; }
            set { _matchType = value; }
        }

        /// <summary>
        /// Tags follow alphabetical property order, so win is 5 and matchType is 4; only these
        /// tags, not the declaration order, must stay fixed for existing data to read correctly.
        /// </summary>
        private int _win = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int win
        {
            get { return _win; }
            set { _win = value; }
        }
    }
}
