/*
 * Describes one manager record as a protobuf-net contract of twenty-three optional members on tags
 * 1 to 23. They comprise eleven strings, including name, description, ability and eight whose
 * names end in CoeffRef; nine ints, such as cost, level, rarity, the three stage rates and a
 * division value; and three enums. All properties are plain field accessors with no checks, and
 * this class does not resolve or validate any of the reference strings. Members and tags run in
 * alphabetical name order. Default values are not serialized.
 */
using ProtoBuf;

namespace FOX3api
{
    [ProtoContract()]
    public partial class ConfigKadaiManager : ConfigBaseObject
    {
        /// <summary>
        /// ability is a string rather than an enum, so any text is kept as given and only an empty
        /// value is omitted.
        /// </summary>
        private string _ability = "";
        [ProtoMember(1, IsRequired = false, Name = @"ability", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string ability
        {
            get { return _ability; }
            set { _ability = value; }
        }

        private KadaiManagerContractType _contractType = default(KadaiManagerContractType);
        [ProtoMember(2, IsRequired = false, Name = @"contractType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(KadaiManagerContractType))]
        public KadaiManagerContractType contractType
        {
            get { return _contractType; }
            set { _contractType = value; }
        }

        /// <summary>
        /// cost on tag 3 and costType on tag 4 are separate members, an int amount and an enum
        /// kind. Neither setter checks the other, so a nonzero cost is still written even when
        /// costType stays at its default.
        /// </summary>
        private int _cost = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cost
        {
            get { return _cost; }
            set { _cost = value; }
        }

        private ConfigCostType _costType = default(ConfigCostType);
        [ProtoMember(4, IsRequired = false, Name = @"costType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ConfigCostType))]
        public ConfigCostType costType
        {
            get { return _costType; }
            set { _costType = value; }
        }

        /// <summary>
        /// The CoeffRef strings come in two groups. Three lack Kadai in the name (defense, forward,
        /// midfield), and five have it (defense, dribble, pass, physical, shoot). Each has its own
        /// tag and is stored as an opaque string, and an empty reference is the default and is not
        /// written.
        /// </summary>
        private string _defenseCoeffRef = "";
        [ProtoMember(5, IsRequired = false, Name = @"defenseCoeffRef", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string defenseCoeffRef
        {
            get { return _defenseCoeffRef; }
            set { _defenseCoeffRef = value; }
        }

        private string _defenseKadaiCoeffRef = "";
        [ProtoMember(6, IsRequired = false, Name = @"defenseKadaiCoeffRef", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string defenseKadaiCoeffRef
        {
            get { return _defenseKadaiCoeffRef; }
            set { _defenseKadaiCoeffRef = value; }
        }

        private string _description = "";
        [ProtoMember(7, IsRequired = false, Name = @"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }

        private string _dribbleKadaiCoeffRef = "";
        [ProtoMember(8, IsRequired = false, Name = @"dribbleKadaiCoeffRef", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string dribbleKadaiCoeffRef
        {
            get { return _dribbleKadaiCoeffRef; }
            set { _dribbleKadaiCoeffRef = value; }
        }

        /// <summary>
        /// duration is a plain int whose unit is not set by this code. Zero is its default and is
        /// omitted.
        /// </summary>
        private int _duration = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        /// <summary>
        /// The three stage rates sit on non-adjacent tags (easy 10, medium 14, hard 12) because of
        /// the alphabetical ordering. Nothing requires them to sum to any total, so 30, 50 and 20,
        /// or any other ints, are stored as given.
        /// </summary>
        private int _easyStageRate = default(int);
        [ProtoMember(10, IsRequired = false, Name = @"easyStageRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int easyStageRate
        {
            get { return _easyStageRate; }
            set { _easyStageRate = value; }
        }

        private string _forwardCoeffRef = "";
        [ProtoMember(11, IsRequired = false, Name = @"forwardCoeffRef", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string forwardCoeffRef
        {
            get { return _forwardCoeffRef; }
            set { _forwardCoeffRef = value; }
        }

        private int _hardStageRate = default(int);
        [ProtoMember(12, IsRequired = false, Name = @"hardStageRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hardStageRate
        {
            get { return _hardStageRate; }
            set { _hardStageRate = value; }
        }

        /// <summary>
        /// level on tag 13 still fits a one-byte key, (13 &lt;&lt; 3) | 0 = 104. Every member from
        /// name on tag 16 onward needs two key bytes.
        /// </summary>
        private int _level = default(int);
        [ProtoMember(13, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _mediumStageRate = default(int);
        [ProtoMember(14, IsRequired = false, Name = @"mediumStageRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mediumStageRate
        {
            get { return _mediumStageRate; }
            set { _mediumStageRate = value; }
        }

        private string _midfieldCoeffRef = "";
        [ProtoMember(15, IsRequired = false, Name = @"midfieldCoeffRef", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string midfieldCoeffRef
        {
            get { return _midfieldCoeffRef; }
            set { _midfieldCoeffRef = value; }
        }

        private string _name = "";
        [ProtoMember(16, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// nationalityId is an integer id. A value of 0 cannot be told apart from an unset id after
        /// serialization, because both are omitted.
        /// </summary>
        private int _nationalityId = default(int);
        [ProtoMember(17, IsRequired = false, Name = @"nationalityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nationalityId
        {
            get { return _nationalityId; }
            set { _nationalityId = value; }
        }

        private string _passKadaiCoeffRef = "";
        [ProtoMember(18, IsRequired = false, Name = @"passKadaiCoeffRef", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string passKadaiCoeffRef
        {
            get { return _passKadaiCoeffRef; }
            set { _passKadaiCoeffRef = value; }
        }

        private string _physicalKadaiCoeffRef = "";
        [ProtoMember(19, IsRequired = false, Name = @"physicalKadaiCoeffRef", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string physicalKadaiCoeffRef
        {
            get { return _physicalKadaiCoeffRef; }
            set { _physicalKadaiCoeffRef = value; }
        }

        /// <summary>
        /// rarity is an int here, as in ConfigKadaiItem. No member of this class holds a
        /// ConfigKadaiItemRarity object directly.
        /// </summary>
        private int _rarity = default(int);
        [ProtoMember(20, IsRequired = false, Name = @"rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rarity
        {
            get { return _rarity; }
            set { _rarity = value; }
        }

        private string _shootKadaiCoeffRef = "";
        [ProtoMember(21, IsRequired = false, Name = @"shootKadaiCoeffRef", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string shootKadaiCoeffRef
        {
            get { return _shootKadaiCoeffRef; }
            set { _shootKadaiCoeffRef = value; }
        }

        /// <summary>
        /// type uses KadaiManagerType, which differs from contractType's KadaiManagerContractType,
        /// so values of the two enums cannot be assigned to each other without a cast.
        /// </summary>
        private KadaiManagerType _type = default(KadaiManagerType);
        [ProtoMember(22, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(KadaiManagerType))]
        public KadaiManagerType type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// unlockWithDivision sits on tag 23, the highest tag declared here, and its zero default
        /// is omitted. A new member must take an unused tag of 24 or higher, since readers match
        /// fields by tag number, not by name.
        /// </summary>
        private int _unlockWithDivision = default(int);
        [ProtoMember(23, IsRequired = false, Name = @"unlockWithDivision", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int unlockWithDivision
        {
            get { return _unlockWithDivision; }
            set { _unlockWithDivision = value; }
        }
    }
}
