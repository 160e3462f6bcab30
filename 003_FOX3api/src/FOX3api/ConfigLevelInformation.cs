/*
 * Holds per-level values (level, maxStamina, xpToLevelUp and unlockedManagerIds) as optional
 * protobuf-net fields 1 to 4 on top of ConfigBaseObject.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigLevelInformation : ConfigBaseObject
    {
        private int _level = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _maxStamina = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"maxStamina", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxStamina
        {
            get { return _maxStamina; }
            set { _maxStamina = value; }
        }

        /// <summary>
        /// Kept as one string rather than a list; this class does no parsing, so the separator
        /// inside it is set by whatever reads it, and an empty string is omitted on write.
        /// </summary>
        private string _unlockedManagerIds = "";
        [ProtoMember(3, IsRequired = false, Name = @"unlockedManagerIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string unlockedManagerIds
        {
            get { return _unlockedManagerIds; }
            set { _unlockedManagerIds = value; }
        }

        /// <summary>
        /// Zero is omitted on write and reads back as zero, so a level sent without this field
        /// cannot be told apart from one set to 0.
        /// </summary>
        private int _xpToLevelUp = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"xpToLevelUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int xpToLevelUp
        {
            get { return _xpToLevelUp; }
            set { _xpToLevelUp = value; }
        }
    }
}
