/*
 * Describes one player entry by player id, with a level, a limit break, a rarity and a skilLevel.
 * All are signed integers on field numbers 1 to 5, in alphabetical order of the property names.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigExtraJunkPlayers : ConfigBaseObject
    {
        private int _level = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _limitBreak = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"limitBreak", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int limitBreak
        {
            get { return _limitBreak; }
            set { _limitBreak = value; }
        }

        private int _playerId = default(int);
        /// <summary>
        /// The id is field 3 rather than 1 only because of that name ordering. Changing the number
        /// would break reading existing data.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        private int _rarity = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rarity
        {
            get { return _rarity; }
            set { _rarity = value; }
        }

        private int _skilLevel = default(int);
        /// <summary>
        /// The property is spelled skilLevel, and its wire name matches. The binary format stores
        /// the field number 5, not the spelling, so a rename keeps data readable.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"skilLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skilLevel
        {
            get { return _skilLevel; }
            set { _skilLevel = value; }
        }
    }
}
