/*
 * Holds five integer attributes of a player item (break level, level, rarity, skill level and type
 * id) as varint protobuf fields 1 to 5. Unlike the other item classes shown, it has no ConfigItem
 * base, only IExtensible. MasterDatabaseSerializer's Read for this type fills a passed instance or
 * creates one at the first field, then assigns each field as it appears.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigPlayerItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All five ints default to zero, and a zero value reads back the same whether it was sent
        /// or omitted.
        /// </summary>
        private int _breakLevel = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"breakLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int breakLevel
        {
            get { return _breakLevel; }
            set { _breakLevel = value; }
        }

        private int _level = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _rarity = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rarity
        {
            get { return _rarity; }
            set { _rarity = value; }
        }

        private int _skillLevel = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"skillLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skillLevel
        {
            get { return _skillLevel; }
            set { _skillLevel = value; }
        }

        /// <summary>
        /// Field 5 is the highest number the reader recognizes, and any higher field number falls
        /// to its default case and is skipped.
        /// </summary>
        private int _typeId = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"typeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int typeId
        {
            get { return _typeId; }
            set { _typeId = value; }
        }

        /// <summary>
        /// Created on demand by GetExtensionObject below when createIfMissing is true, and
        /// otherwise left null.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }


}
