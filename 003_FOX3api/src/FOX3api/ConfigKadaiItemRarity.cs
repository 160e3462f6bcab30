/*
 * Holds one rarity entry as five optional protobuf-net members: a cost, a name, a short name, a
 * star count and an activation XP amount. The properties only store values. Nothing ties stars to
 * cost or checks that xpToActivate is positive, so zero or negative numbers are kept as set.
 * Members at their defaults are omitted when written.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigKadaiItemRarity : ConfigBaseObject
    {
        private int _cost = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cost
        {
            get { return _cost; }
            set { _cost = value; }
        }

        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _shortName = "";
        [ProtoMember(3, IsRequired = false, Name = @"shortName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string shortName
        {
            get { return _shortName; }
            set { _shortName = value; }
        }

        private int _stars = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int stars
        {
            get { return _stars; }
            set { _stars = value; }
        }

        /// <summary>
        /// xpToActivate is on tag 5 with key byte 0x28, which is (5 &lt;&lt; 3) | 0. A value of
        /// 1000 follows as the two varint bytes 0xE8 0x07.
        /// </summary>
        private int _xpToActivate = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"xpToActivate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int xpToActivate
        {
            get { return _xpToActivate; }
            set { _xpToActivate = value; }
        }
    }
}
