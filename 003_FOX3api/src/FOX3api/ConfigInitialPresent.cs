/*
 * Repeats ConfigInitialItem's count and item id at the same tags, 1 and 2, and adds a present
 * title and message at 3 and 4. The two classes are unrelated types, so neither converts to the
 * other even though their first two fields share a layout. Every member is optional and left out
 * when equal to its default.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigInitialPresent : ConfigBaseObject
    {
        private int _count = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        private int _itemId = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        /// <summary>
        /// Empty by default. An empty message is not written, and an absent one reads back as "",
        /// never null.
        /// </summary>
        private string _presentMessage = "";
        [ProtoMember(3, IsRequired = false, Name = @"presentMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string presentMessage
        {
            get { return _presentMessage; }
            set { _presentMessage = value; }
        }

        /// <summary>
        /// Title and message are stored separately, and nothing here requires one when the other is
        /// set.
        /// </summary>
        private string _presentTitle = "";
        [ProtoMember(4, IsRequired = false, Name = @"presentTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string presentTitle
        {
            get { return _presentTitle; }
            set { _presentTitle = value; }
        }
    }
}
